/*
 * Enumerates the kinds of dialogue phase and how a wait phase measures its delay.
 */
namespace DialoguerEditor
{
		public enum DialogueEditorPhaseTypes {
			TextPhase,
			BranchedTextPhase,
			WaitPhase,
			SetVariablePhase,
			ConditionalPhase,
			SendMessagePhase,
			EndPhase,
			EmptyPhase
		}

		public enum DialogueEditorWaitTypes {
			Seconds,
			Frames,
			Continue
		}

}
