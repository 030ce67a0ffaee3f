// Stand-in for the Dialoguer framework: plays the lines of Dialogues.xml and raises its events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace DialoguerCore
{
	public class DialoguerTextData
	{
		public string text;
	}
}

namespace DialoguerUnity
{
	using DialoguerCore;

	public class DialoguerEvents
	{
		public delegate void TextPhaseHandler(DialoguerTextData data);

		public DialoguerCallback onStarted;
		public DialoguerCallback onEnded;
		public TextPhaseHandler onTextPhase;
	}

	public static class Dialoguer
	{
		public static readonly DialoguerEvents events = new DialoguerEvents();

		private static Dictionary<string, List<string>> _dialogues;
		private static List<string> _lines;
		private static int _line;

		/// <summary>
		/// Reads the dialogues from Dialogues.xml in the program's folder, once.
		/// </summary>
		public static void Initialize()
		{
			if (_dialogues != null)
				return;
			_dialogues = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Dialogues.xml")).Root.Elements("dialogue")
				.ToDictionary(d => (string)d.Attribute("name"), d => d.Elements("text").Select(t => t.Value).ToList());
		}

		public static void StartDialogue(DialoguerDialogues dialogue)
		{
			_lines = _dialogues[dialogue.ToString()];
			_line = 0;
			events.onStarted?.Invoke();
			events.onTextPhase?.Invoke(new DialoguerTextData { text = _lines[_line] });
		}

		/// <summary>
		/// Shows the next line, or ends the dialogue after its last.
		/// </summary>
		public static void ContinueDialogue()
		{
			if (_lines == null)
				return;
			if (++_line < _lines.Count)
			{
				events.onTextPhase?.Invoke(new DialoguerTextData { text = _lines[_line] });
				return;
			}
			_lines = null;
			events.onEnded?.Invoke();
		}
	}
}
