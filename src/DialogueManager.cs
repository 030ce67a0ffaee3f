using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// DialogueManager.cs
/// 
/// Dialogue manager for controlling dialogue sequences:
/// 
/// This sequential dialogue manager has been made
/// so that the design team may write dialogue in
/// any order.
/// </summary>
    public class DialogueManager : MonoBehaviour
{
    /// <summary>
    /// List of the dialogue controller within this component.
    /// </summary>
    private DialogueController[] _dialogues;

    /// <summary>
    /// The next event to play when this dialogue sequence finishes.
    /// </summary>
    public Action NextEvent;

    /// <summary>
    /// The current active dialogue sequence.
    /// </summary>
    private int _sequence = 0;

    private void Awake()
    {
        // Gets all dialogues stored in children.
        _dialogues = transform.GetComponentsInChildren<DialogueController>();
        // Every controller is disabled first, so only the one Play enables reaches its Start and
        // plays.
        foreach (var dialogue in _dialogues)
            dialogue.enabled = false; // Disables them from playing.
        Play();
    }

    /// <summary>
    /// Plays a dialogue sequence based on where it is durning the game.
    /// </summary>
    public void Play()
    {
        // _sequence is one past the playing controller. For example, after two calls _sequence is
        // 2 and controller 1 is active.
        if (_sequence > 0) // Diasble the previous dialogue in sequence.
            _dialogues[_sequence - 1].enabled = false;
        // Checks if ending.
        if (_sequence >= _dialogues.Length)
            return;
        // Play next dialogue.
        _dialogues[_sequence].enabled = true;
        // Enabling only schedules Start for later, so the manager is set before the controller
        // plays.
        _dialogues[_sequence].SetManager(this);
        _sequence = _sequence + 1;
    }



}
