/*
 * Turns named layers on or off in the main camera's culling mask.
 */
using UnityEngine;

namespace Assets.Scripts.Managers
{
	public class LayersManager : MonoBehaviour
	{
		public static void ShowLayer(string layerName)
		{
			Camera.main.cullingMask |= 1 << LayerMask.NameToLayer(layerName);
		}

		public static void HideLayer(string layerName)
		{
			// Clears only that layer's bit, leaving other layers unchanged.
			Camera.main.cullingMask &= ~(1 << LayerMask.NameToLayer(layerName));
		}
	}
}
