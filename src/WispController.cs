using Assets.Scripts.Constants;
using UnityEngine;

/// <summary>
/// WispController.cs
/// 
/// This Wisp is with its imperfect camouflage, it is trying to help the player to find a way.
/// </summary>
public class WispController : MonoBehaviour
{
    //*************
    //* Functions *
    //*************
    private void OnBecameVisible()
    {
        // Moves the object to Default once any camera renders it. Nothing here sets it back.
        gameObject.layer = LayerMask.NameToLayer(Layers.Default);
    }
}
