// Stand-in dialogs of the MediaPortal host (see Library.cs): each prints its heading and items on
// the console and reads the choice from it.
using System;
using System.Collections.Generic;
using MediaPortal.GUI.Library;

namespace MediaPortal.Dialogs
{
	/// <summary>A menu: the answer is the item's number; an empty line cancels.</summary>
	public class GUIDialogMenu : GUIWindow
	{
		private readonly List<string> _items = new List<string>();
		private string _heading = string.Empty;

		public GUIDialogMenu() { GetID = (int)Window.WINDOW_DIALOG_MENU; }

		public int SelectedLabel { get; set; }
		public int SelectedId { get; private set; }
		public string SelectedLabelText { get; private set; }

		public void Reset()
		{
			_items.Clear();
			_heading = string.Empty;
			SelectedLabel = -1;
			SelectedId = -1;
			SelectedLabelText = string.Empty;
		}

		public void SetHeading(string heading) { _heading = heading; }
		public void Add(string item) { _items.Add(item); }

		public void DoModal(int parentId)
		{
			Console.WriteLine("== " + _heading + " ==");
			for (int i = 0; i < _items.Count; i++)
				Console.WriteLine((i == SelectedLabel ? " *" : "  ") + i + ". " + _items[i]);
			Console.Write("choice (empty cancels)> ");
			string line = Console.ReadLine();
			int choice;
			SelectedId = -1;
			if (line != null && int.TryParse(line.Trim(), out choice) && choice >= 0 && choice < _items.Count)
			{
				SelectedLabel = choice;
				SelectedId = choice + 1;
				SelectedLabelText = _items[choice];
			}
		}
	}

	/// <summary>A text box shown until the user goes on; nothing to answer.</summary>
	public class GUIDialogText : GUIWindow
	{
		private string _heading = string.Empty;
		private string _text = string.Empty;

		public GUIDialogText() { GetID = 7900; }

		public void SetHeading(string heading) { _heading = heading; }
		public void SetText(string text) { _text = text; }

		public void DoModal(int parentId)
		{
			Console.WriteLine("== " + _heading + " ==");
			Console.WriteLine(_text);
		}
	}

	/// <summary>The on-screen keyboard: one line of text; an empty line cancels.</summary>
	public class VirtualKeyboard : GUIWindow
	{
		public VirtualKeyboard() { GetID = (int)Window.WINDOW_VIRTUAL_KEYBOARD; }

		public string Text { get; set; }
		public bool IsConfirmed { get; private set; }

		public void Reset()
		{
			Text = string.Empty;
			IsConfirmed = false;
		}

		public void DoModal(int parentId)
		{
			Console.Write("keyboard (empty cancels)> ");
			string line = Console.ReadLine();
			IsConfirmed = !string.IsNullOrEmpty(line);
			if (IsConfirmed) Text = line;
		}
	}
}
