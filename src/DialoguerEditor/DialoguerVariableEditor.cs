/*
 * Lists variable scopes and types, and the operations for setting a variable and for comparing it
 * in a condition.
 */
namespace DialoguerEditor
{
		public enum VariableEditorScopes {
			Global,
			Local
		}

		public enum VariableEditorTypes {
			Boolean,
			Float,
			String
		}

		public enum VariableEditorSetEquation {
			Equals,
			Add,
			Subtract,
			Multiply,
			Divide,
			Toggle
		}

		public enum VariableEditorGetEquation {
			Equals,
			NotEquals,
			GreaterThan,
			LessThan,
			EqualOrGreaterThan,
			EqualOrLessThan
		}

}
