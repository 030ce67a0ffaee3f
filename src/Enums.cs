/// <summary>
/// Game-wide states: time of day, camera angle and phase progress.
/// </summary>
public enum GameTime
{
	None,
	Day,
	Night
}
public enum CameraAngle
{
	FrontAngle,
	BackAngle
}

public enum PhaseState
{
	Inactive,
	Start,
	Action,
	Complete
}
