using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DialoguerCore;
using DialoguerUnity;

/// <summary>
/// Plays one Dialoguer dialogue. Start runs on the first enable, so the dialogue begins only once
/// DialogueManager enables this controller, and only once per component.
/// </summary>
public class DialogueController : MonoBehaviour
{
    /// <summary>
    /// The dialoguer manager for this controller.
    /// </summary>
    private DialogueManager _dialogueManager;

    /// <summary>
    /// Used for finding the dialogue panel.
    /// </summary>
    private CanvasController _canvasController;

    /// <summary>
    /// Object for the dialogue box.
    /// </summary>
    private GameObject _dialogueBox;

    /// <summary>
    /// Text component for the dialogue box.
    /// </summary>
    private Text _dialogueTextBox;

    /// <summary>
    /// The .xml data which defines the dialogue sequence for Dialoguer Framework.
    /// </summary>
    [SerializeField]
    protected DialoguerDialogues _dialogue;

    /// <summary>
    /// The name of the dialogue panel to show when playing.
    /// </summary>
    [SerializeField]
    protected string _textboxName;

    /// <summary>
    /// The key to bind to for advancing the dialogue sequence.
    /// </summary>
    [SerializeField]
    protected KeyCode _keyBinding = KeyCode.None;

    /// <summary>
    /// Whether this dialogue sequence is part of a whole sequence.
    /// </summary>
    [SerializeField]
    protected bool _continues = false;

    /// <summary>
    /// Whether input can be enabled when this dialogue has finished playing.
    /// </summary>
    [SerializeField]
    protected bool _enableControls = true;

    private void Awake()
    {
        _canvasController = FindObjectOfType<CanvasController>();
        Dialoguer.Initialize();
    }

    private void Start()
    {
        // Handlers are subscribed before StartDialogue so that onStarted reaches this controller.
        AddDialogueEvents();
        Dialoguer.StartDialogue(_dialogue);
    }

    private void Update()
    {
        // Advance the dialogue sequence.
        if ((_keyBinding == KeyCode.None && Input.anyKeyDown)
            || Input.GetKeyDown(_keyBinding))
        {
            // With _keyBinding left at None, any key advances; otherwise only the bound key does.
            Dialoguer.ContinueDialogue();
        }
    }

    /// <summary>
    /// Sets the parent manager for this dialogue controller.
    /// </summary>
    /// <param name="dm"></param>
    public void SetManager(DialogueManager dm)
    {
        _dialogueManager = dm;
    }

    /// <summary>
    /// Subscribes this controller to the events needed to display the
    /// dialogue correctly and play it.
    /// </summary>
    public void AddDialogueEvents()
    {
        // Dialoguer.events is reached through the class, so every subscribed controller receives
        // every event. Unsubscribing on end keeps only the active controller listening.
        Dialoguer.events.onStarted += onDialogueStartedHandler;
        Dialoguer.events.onEnded += onDialogueEndedHandler;
        Dialoguer.events.onTextPhase += onDialogueTextPhaseHandler;
    }

    /// <summary>
    /// Unsubscribes this controller from the dialogue functions so that
    /// there isn't any overlap when playing this controller again. This
    /// function is called after the dialogue sequence has ended.
    /// </summary>
    public void RemoveDialogueEvents()
    {
        Dialoguer.events.onStarted -= onDialogueStartedHandler;
        Dialoguer.events.onEnded -= onDialogueEndedHandler;
        Dialoguer.events.onTextPhase -= onDialogueTextPhaseHandler;
    }

    /// <summary>
    /// Event subscribed to Dialoguer which is called when the dialogue
    /// starts.
    /// </summary>
    private void onDialogueStartedHandler()
    {
        // Disable input while playing.
        PlayerMovement.SetUserControl(false);

        // Enable the dialogue box.
        _dialogueBox = _canvasController.GetPanel(_textboxName);
        // _textboxName must name a Canvas_Dynamic panel: GetPanel gives null for an unknown name,
        // and SetPanel throws.
        _canvasController.SetPanel(_textboxName, true);
        // Uses the first Text component found under the panel.
        _dialogueTextBox = _dialogueBox.GetComponentInChildren<Text>();
    }

    /// <summary>
    /// Event subscribed to Dialoguer which is called when the dialogue
    /// has ended.
    /// </summary>
    private void onDialogueEndedHandler()
    {
        // Disables the dialogue box.
        _canvasController.SetPanel(_textboxName, false);

        // Unsubscribes.
        RemoveDialogueEvents();

        // If this sequence continues, then play the next one.
        if (_continues)
        {
            // Play enables the next controller in the chain, and controls stay disabled across
            // chained sequences.
            _dialogueManager.Play();
        }
        // Re-enable player movement, but wait 0.25 seconds so a repeated key press doesn't move the player.
        else if (_enableControls)
        {
            StartCoroutine(EnableControls());
        }

        // NextEvent fires only after the last sequence of a chain, and it is cleared afterwards so
        // it runs once.
        if(_dialogueManager.NextEvent != null && !_continues)
        {
            // Execute next event action, typically an event to perform
            // after the final dialogue sequence.
            _dialogueManager.NextEvent();
            _dialogueManager.NextEvent = null;
        }
    }

    /// <summary>
    /// Event subscribed to Dialoguer which is called when a text
    /// phase is active.
    /// </summary>
    /// <param name="data">Data on what to display</param>
    private void onDialogueTextPhaseHandler(DialoguerTextData data)
    {
        // Each text phase replaces the whole box text.
        _dialogueTextBox.text = data.text;
    }

    /// <summary>
    /// Simply waits 0.25 seconds and then re-enables player input.
    /// </summary>
    private IEnumerator EnableControls()
    {
        yield return new WaitForSeconds(0.25f);
        PlayerMovement.SetUserControl(true);
    }
}
