/// <summary>
/// Declares a parameterless callback delegate and names the available dialogues.
/// </summary>
public delegate void DialoguerCallback();

public enum DialoguerDialogues
{
	StartDayOne,
	TutorialArrowKeys,
	EndDayOne,
	TutorialCtrlKey,
	StartNightOne,
	TutorialNightBar,
	EndNightOne
}
