using Assets.Scripts.Managers;
using UnityEngine;

public class EventTile : MonoBehaviour
{
    /// <summary>
    /// GameTime.None lets the tile fire at any time of day.
    /// </summary>
    [SerializeField] private GameTime _interactTime;

    protected DialogueManager _dialogueManager;
    protected EventManager _eventManager;

    /// <summary>
    /// Whether this event tile starts a dialogue sequence.
    /// </summary>
    [SerializeField]
    private bool _hasDialogue = true;

    /// <summary>
    /// Gets the GameTime type for when this tile
    /// can interact with the player.
    /// </summary>
    public GameTime InteractTime
    {
        get { return _interactTime; }
    }

    private void Awake()
    {
        _dialogueManager = FindObjectOfType<DialogueManager>();
    }

    /// <summary>
    /// Activates the event.
    /// </summary>
    public virtual void Activate()
    {
        // Checks if the current game time is what
        // this event defines as the condition for it
        // to be active.

        //  If it is just the initialisation value, then
        // it will excute whenever the player hits it
        // regardless of the current game time.
        if (_interactTime == GameManager.CurrentGameTime ||
            _interactTime == GameTime.None)
        {
            // A subclass may set NextEvent before this runs, as LevelOneDay does.
            if (_hasDialogue)
                _dialogueManager.Play();
            // SetEventManager must have been called before Activate runs.
            _eventManager.Next();
        }
    }

    public void SetEventManager(EventManager em)
    {
        _eventManager = em;
    }
}
