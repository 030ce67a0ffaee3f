using Assets.Scripts.Constants;
using Assets.Scripts.Managers;
using UnityEngine;

/// <summary>
/// InitController.cs
/// 
/// Defines the initial game state for the first level.
/// Overwrites this in manager class instead of settings things
/// inside of unity.
/// </summary>
public class InitController : MonoBehaviour
{
    private void Start()
    {
        // Only Night is hidden here, and the Day layer keeps its scene setting.
        LayersManager.HideLayer(Layers.Night);
    }
}
