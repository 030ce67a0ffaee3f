/*
 * Keeps the camera angle and time of day in static fields and keeps the scene in step with the
 * time of day. Setting CurrentGameTime activates the matching player, shows night clamps only at
 * night and dims the inactive label. Setup repeats the clamp and label work after each scene load.
 * Update switches day and night from Shift and Control keys.
 */
using Assets.Scripts.Managers;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoSingleton<GameManager>
{
	[SerializeField]
	private GameObject _dayPlayer;
	[SerializeField]
	private GameObject _nightPlayer;

	private static CameraAngle _currentAngle = CameraAngle.FrontAngle;
	private static GameTime _currentGameTime = GameTime.Day;
	private NightClamp[] _nightClamps;

	private GameObject _dayUI;
	private GameObject _nightUI;

	public static CameraAngle CurrentAngle
	{
		get { return _currentAngle; }
		set { _currentAngle = value; }
	}

	public static GameTime CurrentGameTime
	{
		get { return _currentGameTime; }
		set
		{
			_currentGameTime = value;
			// These calls go through Instance, so a GameManager must exist first.
			Instance.SwitchCharacter();
			Instance.ToggleClamps();
			Instance.FixUIElements();
		}
	}

	protected override void AwakeEx()
	{
		// Setup then runs on every scene load and finds the clamps and labels again.
		SceneManager.sceneLoaded += Setup;
	}

	void Update()
	{
		if (Input.GetKey(KeyCode.LeftShift))
			DayNightManager.SetDay();
		else if (Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.RightControl))
			DayNightManager.SetNight();
	}

	private void Setup(Scene scene, LoadSceneMode lsm)
	{
		_nightClamps = FindObjectsOfType<NightClamp>();
		ToggleClamps();

		_dayUI = GameObject.Find("Day Text");
		_nightUI = GameObject.Find("Night Text");

		FixUIElements();
	}

	public void SwitchCharacter()
	{
		if (_dayPlayer != null) _dayPlayer.SetActive(CurrentGameTime == GameTime.Day);
		if (_nightPlayer != null) _nightPlayer.SetActive(CurrentGameTime == GameTime.Night);
	}

	private void ToggleClamps()
	{
		foreach (var clamp in _nightClamps)
		{
			clamp.gameObject.SetActive(CurrentGameTime == GameTime.Night);
		}
	}

	private void FixUIElements()
	{
		// The active label gets full alpha and the other a quarter.
		_dayUI.GetComponent<Text>().color = new Color(1, 1, 1, CurrentGameTime == GameTime.Day ? 1 : 0.25f);
		_nightUI.GetComponent<Text>().color = new Color(1, 1, 1, CurrentGameTime == GameTime.Night ? 1 : 0.25f);
	}
}
