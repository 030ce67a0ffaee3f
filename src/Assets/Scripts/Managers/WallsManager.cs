using UnityEngine;

namespace Assets.Scripts.Managers
{
	public class WallsManager : MonoBehaviour
	{
		public static CameraAngle SwitchCameraAngle(CameraAngle cameraAngle, GameTime gameTime)
		{
			if (cameraAngle == CameraAngle.FrontAngle)
			{
				SetBackAngle(gameTime);
				return CameraAngle.BackAngle;
			}

			SetFrontAngle(gameTime);
			return CameraAngle.FrontAngle;
		}

		public static void SetCameraAngle(CameraAngle cameraAngle, GameTime gameTime = GameTime.Day)
		{
			if (cameraAngle == CameraAngle.FrontAngle)
				SetFrontAngle(gameTime);
			else
				SetBackAngle(gameTime);
		}

		public static void SetFrontAngle(GameTime gameTime)
		{
			if (gameTime != GameTime.Day) return;

			LayersManager.ShowLayer("FrontAngle");
			LayersManager.HideLayer("BackAngle");
		}

		public static void SetBackAngle(GameTime gameTime)
		{
			if (gameTime != GameTime.Day) return;

			LayersManager.ShowLayer("BackAngle");
			LayersManager.HideLayer("FrontAngle");
		}

		public static void HideAllWalls()
		{
			LayersManager.HideLayer("FrontAngle");
			LayersManager.HideLayer("BackAngle");
		}
	}
}
