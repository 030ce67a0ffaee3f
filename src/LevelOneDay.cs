/*
 * Once activated, this day event tile queues a switch to night, then locks player controls and
 * plays the next dialogue.
 */
using Assets.Scripts.Managers;
using UnityEngine;

public class LevelOneDay : EventTile
{
    public override void Activate()
    {
        // Runs only after the final dialogue ends, then gets cleared.
        _dialogueManager.NextEvent = SwitchToNight;
        base.Activate();
    }

    private void SwitchToNight()
    {
        DayNightManager.SetNight();
        PlayerMovement.SetUserControl(false);
        FindObjectOfType<DialogueManager>().Play();
    }
}
