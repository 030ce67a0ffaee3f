using Assets.Scripts.Managers;
using UnityEngine;

/// <summary>
/// GameCamera.cs
/// 
/// Controller and camera manager class. Is responsible for moving
/// the camera and rotating the camera when player requests it.
/// </summary>
public class GameCamera : MonoBehaviour
{
    /// <summary>
    /// The target rotation for the camera to move towards.
    /// </summary>
    private Quaternion _targetRotation;

    /// <summary>
    /// Holder GameObject used for setting the camera at a fixed
    /// 60 degree angle.
    /// </summary>
    private GameObject _moveController;

    /// <summary>
    /// The current player that the camera is pointed at.
    /// </summary>
    private Transform _activePlayer;

    /// <summary>
    /// The amount of degrees to rotate by.
    /// </summary>
    private float _rotationAmount = 180;

    /// <summary>
    /// The camera's animation speed for translation and rotation.
    /// </summary>
    private float _animSpeed = 5f;

    private void Awake()
    {
        // Initially sets the camera's rotation.
        _targetRotation = this.transform.rotation;

        // The same MoveController is used by PlayerMovement, so rotating it also rotates the input
        // directions.
        _moveController = GameObject.FindGameObjectWithTag("MoveController");

        // Sets necessary values for the current time and angle.
        WallsManager.SetFrontAngle(GameManager.CurrentGameTime);
    }

    private void Update()
    {
        // Checks if user has inputted a move, e.g. the 'spacebar'.
        // Note that they can only do this if the player can move.
        if (Input.GetKeyDown(KeyCode.Space) && PlayerMovement.ControlsEnabled)
        {
            // Rotates the camera by 180 degrees.
            _targetRotation = Quaternion.Euler(_targetRotation.eulerAngles + new Vector3(0, _rotationAmount, 0));

            // Rotates the parent GameObject with the camera
            // which provides the fixed 60degree angle.
            _moveController.transform.RotateAround(Vector3.zero, Vector3.up, _rotationAmount);

            // Inverts the rotation amount so that it moves pseudo-
            // realistically, i.e. swaps S<-->N and W<-->E
            _rotationAmount = -_rotationAmount;

            // Sets the angle that's being moved to.
            GameManager.CurrentAngle = WallsManager.SwitchCameraAngle(GameManager.CurrentAngle, GameManager.CurrentGameTime);
        }

        // This is an exponential approach: at 60 fps each frame closes about 8% (5/60) of the
        // remaining angle.
        this.transform.rotation = Quaternion.Lerp(this.transform.rotation, _targetRotation, Time.deltaTime * _animSpeed);
    }

    /// <summary>
    /// Called every 0.02 seconds and moves the camera to the current player's location.
    /// </summary>
    private void FixedUpdate()
    {
        // This needs SetActivePlayer, which PlayerMovement.OnEnable calls. In FixedUpdate,
        // Time.deltaTime returns the fixed step.
        this.transform.position = Vector3.Lerp(this.transform.position, _activePlayer.position, Time.deltaTime * _animSpeed);
    }

    /// <summary>
    /// Sets the player that the camera is to point at.
    /// </summary>
    /// <param name="t">Player's transform component</param>
    public void SetActivePlayer(Transform t)
    {
        _activePlayer = t;
    }
}
