using Assets.Scripts.Constants;
using UnityEngine;

/// <summary>
/// PlayerMovement.cs
/// 
/// Base class controller for player entity.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
    /// <summary>
    /// The player's rigidbody actor component
    /// </summary>
    protected Rigidbody _rigidbody;

    /// <summary>
    /// The player's animator component
    /// </summary>
    protected Animator _animator;

    /// <summary>
    /// The camera component for this scene.
    /// </summary>
    protected Transform _camera;

    /// <summary>
    /// A GameObject that is fixed at a 60 degree
    /// angle that's used for converting input to
    /// directions.
    /// </summary>
    protected Transform _moveController;

    /// <summary>
    /// The speed for which this player moves at.
    /// </summary>
    protected float _moveSpeed = 2.5f;

    /// <summary>
    /// True if this player is allowed to move.
    /// </summary>
    private static bool _controlsEnabled = true;

    /// <summary>
    /// Returns if this player has free control of the player.
    /// i.e. if the user can move it.
    /// </summary>
    public static bool ControlsEnabled
    {
        // The flag is static, so it is shared by every PlayerMovement. GameCamera reads it, and
        // dialogues set it through SetUserControl.
        get { return _controlsEnabled; }
    }

    private void Awake()
    {
        _camera = Camera.main.transform;
        _rigidbody = GetComponent<Rigidbody>();
        _animator = transform.GetComponentInChildren<Animator>();
    }

    private void Start()
    {
        // This is the object GameCamera rotates 180 degrees per turn, so the input axes stay
        // relative to the view.
        _moveController = GameObject.FindGameObjectWithTag("MoveController").transform;
    }

    /// <summary>
    /// Called every 0.02 seconds and responsible for movement for this player.
    /// </summary>
    private void FixedUpdate()
    {
        if (ControlsEnabled)
        {
            // Gets the user input.
            float horizontalInput = Input.GetAxisRaw("Horizontal");
            // GetAxisRaw gives unsmoothed input.
            float verticalInput = Input.GetAxisRaw("Vertical");

            // Checks for an event with the tile it's on and the one it's going
            // towards.
            if (CheckForEvent())
            {
                // Disable controls so that players don't carry on moving
                // after they've initiated a dialogue box.
                SetUserControl(false);
            }

            // Horizontal wins when both axes are held, so there is never diagonal movement.
            if (horizontalInput != 0)
            {
                // Turn towards the direction and move forwards.
                _rigidbody.rotation = Quaternion.LookRotation(_moveController.TransformDirection(Vector3.right) * horizontalInput);
                // The player only steps when a Tile lies under the point half a unit ahead. The
                // rotation above still applies at an edge, so the player can turn without stepping
                // off.
                if (CheckInFront())
                    _rigidbody.MovePosition(transform.position + transform.TransformDirection(Vector3.forward) * _moveSpeed * Time.deltaTime);
            }
            else if (verticalInput != 0)
            {
                // Turn towards the direction and move forwards.
                _rigidbody.rotation = Quaternion.LookRotation(_moveController.TransformDirection(Vector3.forward) * verticalInput);
                if (CheckInFront())
                    _rigidbody.MovePosition(transform.position + transform.TransformDirection(Vector3.forward) * _moveSpeed * Time.deltaTime);
            }
        }

        // Check if the player is moving and sets the animation appropriately.
        _animator.SetBool("isWalking", _rigidbody.velocity != Vector3.zero);
    }

    /// <summary>
    /// Wake up this component when it's enabled.
    /// </summary>
    private void OnEnable()
    {
        // This runs after Awake, so _animator is set. Enabling a player also makes the camera
        // follow it.
        _animator.Rebind();
        FindObjectOfType<GameCamera>().SetActivePlayer(transform);
    }

    /// <summary>
    /// Returns if there is a tile in front of this player.
    /// </summary>
    /// <returns></returns>
    private bool CheckInFront()
    {
        // Gets the direction of where the player is facing and the position
        // directly in front.
        var front = transform.TransformDirection(Vector3.forward) / 2;
        // The ray starts 3 units up and half a unit ahead and is cast 3 units down, so it ends at
        // the player's own height. For example, from y 0 it checks from 3 down to 0.
        var pos = transform.position + Vector3.up * 3 + front;

        // The point to check from and the collider it hits.
        var ray = new Ray(pos, Vector3.down);
        RaycastHit rc;

        if (Physics.Raycast(ray, out rc, 3))
        {
            // The first collider hit decides: anything not tagged Tile blocks the move.
            if(rc.transform.tag == "Tile")
                return true;
        }

        return false;
    }

    /// <summary>
    /// Checks if the player is in front of a tile with an EventTile
    /// component on it.
    /// </summary>
    /// <returns></returns>
    private bool CheckForEvent()
    {
        // Gets the direction of where the player is facing and the position
        // directly in front.
        var front = transform.TransformDirection(Vector3.forward) / 2;
        var pos = transform.position + Vector3.up * 3 + front;

        // The point to check from and the collider it hits.
        var ray = new Ray(pos, Vector3.down);
        // The layer mask limits the hit to the Events layer, so tiles on other layers are ignored.
        RaycastHit rc;

        // Raycast to find tile below the player.
        if (Physics.Raycast(ray, out rc, 3, 1 << LayerMask.NameToLayer(Layers.Events)))
        {
            // Only an event at its interact time stops the player.
            var interactTime = rc.transform.GetComponent<EventTile>().InteractTime;
            // Every Events-layer object needs an EventTile. This is the same time test as
            // EventTile.Activate.
            if (interactTime != GameTime.None && interactTime != GameManager.CurrentGameTime)
                return false;

            // Activates whatever event it went to.
            rc.transform.SendMessage("Activate");
            // SendMessage reaches overrides such as LevelOneDay.Activate. Getting here always
            // makes the caller disable controls.
            return true;
        }
        return false;
    }

    private void OnDrawGizmos()
    {
        var front = transform.TransformDirection(Vector3.forward) / 2;
        var pos = transform.position + Vector3.up * 3 + front;
        var ray = new Ray(pos, Vector3.down);

        Gizmos.DrawRay(ray);
    }

    /// <summary>
    /// Locks user movement or unlocks it.
    /// </summary>
    /// <param name="controlsEnabled">Whether the player can move or not</param>
    public static void SetUserControl(bool controlsEnabled)
    {
        // This is static, so it affects every player.
        PlayerMovement._controlsEnabled = controlsEnabled;
    }
}
