using UnityEngine;
using UnityEngine.Events;

namespace DialoguerCore
{
	/// <summary>
	/// Helper class for holding the original SubStrings to be used when replacing methods which change the text.
	/// </summary>
	public class PhaseVarSubStrings {
		/// <summary>
		/// Changing these letters changes which substrings the replacing methods look for.
		/// </summary>
		public const string GLOBAL = "g";
		public const string LOCAL = "l";
		public const string BOOLEAN = "b";
		public const string FLOAT = "f";
		public const string STRING = "s";
	}
}
