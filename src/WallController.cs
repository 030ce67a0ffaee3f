using System;
using UnityEngine;

/// <summary>
/// WallController.cs
/// 
/// Component for walls that allows them to be
/// toggled on and off with a cross-fade effect.
/// </summary>
public class WallController : MonoBehaviour
{
    /// <summary>
    /// The renderer component for the mesh in this scene.
    /// </summary>
    private Renderer _renderer;

    /// <summary>
    /// The target opacity for the transition effect.
    /// </summary>
    private float _targetOpacity = 1;

    /// <summary>
    /// Transition speed for transition effect.
    /// </summary>
    private float _transitionSpeed = 5;

    private void Awake()
    {
        // Component initialisation.
        _renderer = GetComponent<Renderer>();
    }

    private void Update()
    {
        // Performs a transition effect to the target opacity
        // which can either be 0 or 1
        var col = _renderer.material.color;
        // This is an exponential approach: at 60 fps each frame closes about 8% (5/60) of the gap,
        // so alpha nears the target without exactly reaching it.
        col.a = Mathf.Lerp(col.a, _targetOpacity, Time.deltaTime * _transitionSpeed);
        // renderer.material creates a per-renderer copy, so each wall fades on its own.
        _renderer.material.color = col;
    }

    /// <summary>
    /// Toggles this wall either on or off.
    /// </summary>
    /// <param name="show"></param>
    public void Toggle(bool show)
    {
        // true maps to 1 and false to 0.
        _targetOpacity = Convert.ToSingle(show);
    }
}
