/*
 * Chooses which of two wall layers the main camera draws, one per camera angle, by showing one and
 * hiding the other. Angle changes only alter layers during the day.
 */
using Assets.Scripts.Constants;
using UnityEngine;

namespace Assets.Scripts.Managers
{
	public class WallsManager : MonoBehaviour
	{
		/// <summary>
		/// Flips the angle and returns the new one, even when the time of day blocks the layer
		/// change.
		/// </summary>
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
			// Outside the day nothing happens, so the visible walls stay as they were.
			if (gameTime != GameTime.Day) return;

			LayersManager.ShowLayer(Layers.FrontAngle);
			LayersManager.HideLayer(Layers.BackAngle);
		}

		public static void SetBackAngle(GameTime gameTime)
		{
			if (gameTime != GameTime.Day) return;

			LayersManager.ShowLayer(Layers.BackAngle);
			LayersManager.HideLayer(Layers.FrontAngle);
		}

		/// <summary>
		/// Hides both layers whatever the time of day.
		/// </summary>
		public static void HideAllWalls()
		{
			LayersManager.HideLayer(Layers.FrontAngle);
			LayersManager.HideLayer(Layers.BackAngle);
		}
	}
}
