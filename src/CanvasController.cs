using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// CanvasController.cs
/// 
/// This class is responsible for storing GameObjects on
/// the canvas and providing access for toggling their
/// visiiblity.
/// </summary>
public class CanvasController : MonoBehaviour
{
    /// <summary>
    /// Keyed by GameObject name. Unity does not serialize a Dictionary, so this is filled only in
    /// Awake.
    /// </summary>
    [SerializeField] private Dictionary<string, GameObject> _panels;

    private void Awake()
    {
        _panels = new Dictionary<string, GameObject>();
        var panelGOS = GameObject.FindGameObjectsWithTag("Canvas_Dynamic");
        foreach (var panel in panelGOS)
        {
            // A duplicate panel name throws here. FindGameObjectsWithTag returns only active
            // objects, so tagged panels must start active in the scene.
            _panels.Add(panel.name, panel);
            panel.SetActive(false);
        }
    }

    /// <summary>
    /// Changes a panel's show state.
    /// </summary>
    /// <param name="panel">Panel to change</param>
    /// <param name="show">Whether it should be shown or hidden</param>
    public void SetPanel(string panel, bool show)
    {
        // An unknown name throws KeyNotFoundException here, whereas GetPanel returns null.
        _panels[panel].SetActive(show);
    }

    /// <summary>
    /// Gets a panel object by its name.
    /// </summary>
    /// <param name="panel">The name of the panel to get.</param>
    /// <returns></returns>
    public GameObject GetPanel(string panel)
    {
        if (_panels.ContainsKey(panel))
            return _panels[panel];
        return null;
    }
}
