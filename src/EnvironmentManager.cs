using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// EnvironmentManager.cs
/// 
/// Toggles walls when player is hidden behind them.
/// </summary>
public class EnvironmentManager : MonoBehaviour
{
    /// <summary>
    /// The player.
    /// </summary>
    [SerializeField]
    protected GameObject _player;

    //Stores the current wall that the player is hiding behind.
    protected WallController _overlapping;

    private void Awake()
    {
        // This returns null when no active object is tagged Player, and the component then stays
        // disabled so Update never runs.
        _player = GameObject.FindGameObjectWithTag("Player");
        //Checks if player is null, if it is then it disables it.
        if (_player == null)
            enabled = false; // Don't update.
    }

    private void Update()
    {
        // Creates ray from camera to player.
        var direction = _player.transform.position - Camera.main.transform.position;
        var ray = new Ray(Camera.main.transform.position, direction);
        var hit = new RaycastHit();

        // Checks if object hit is a wall by checking its layer.
        if (Physics.Raycast(ray, out hit, 100))
        {
            // Only the Environment layer counts as a wall, and any other first hit, including the
            // player, restores the faded wall.
            if(hit.transform.gameObject.layer == LayerMask.NameToLayer("Environment"))
            {
                // Environment objects need a WallController, because Toggle is called on the
                // result.
                var visibility = hit.transform.GetComponent<WallController>();
                if(visibility != _overlapping)
                {
                    if(_overlapping != null)
                        _overlapping.Toggle(true);
                    _overlapping = visibility;
                    _overlapping.Toggle(false);
                }
            }
            else if(_overlapping != null)
            {
                //Player is now visible.
                _overlapping.Toggle(true);
                _overlapping = null;

            }
        }
    }

    private void OnDrawGizmos()
    {
        if (_player != null)
        {
            var direction = _player.transform.position - Camera.main.transform.position;
            var ray = new Ray(Camera.main.transform.position, direction);
            Gizmos.DrawRay(ray);
        }
    }
}
