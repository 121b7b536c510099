// Stand-in for MediaPortal, the media-centre host program that loads the plug-ins; it is not
// rebuilt here. These are the GUI library members that the plug-ins call, doing MediaPortal's part
// in plain form: windows load their skin file and bind their [SkinControl] fields, the window
// manager activates windows with the init and deinit messages and keeps their history, and the
// dialogs talk on the console (see Dialogs.cs). The host program is in ../Host.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace MediaPortal.GUI.Library
{
	/// <summary>The entry that MediaPortal's configuration lists for a plug-in.</summary>
	public interface ISetupForm
	{
		string PluginName();
		string Description();
		string Author();
		void ShowPlugin();
		bool CanEnable();
		int GetWindowId();
		bool DefaultEnabled();
		bool HasSetup();
		bool GetHome(out string buttonText, out string buttonImage, out string buttonImageFocus, out string pictureImage);
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SkinControlAttribute : Attribute
	{
		public SkinControlAttribute(int id) { ID = id; }
		public int ID { get; private set; }
	}

	public static class GUIGraphicsContext
	{
		/// <summary>Folder of the active skin.</summary>
		public static string Skin = string.Empty;
	}

	/// <summary>The busy animation; a console has nothing to draw.</summary>
	public static class GUIWaitCursor
	{
		public static void Show() {}
		public static void Hide() {}
	}

	public class Action
	{
		public enum ActionType
		{
			ACTION_INVALID = 0,
			ACTION_PREVIOUS_MENU = 10,
			ACTION_SELECT_ITEM = 7,
			ACTION_CONTEXT_MENU = 117
		}

		public Action(ActionType type) { wID = type; }
		public ActionType wID { get; private set; }
		public override string ToString() { return wID.ToString(); }
	}

	public class GUIMessage
	{
		public enum MessageType
		{
			GUI_MSG_WINDOW_INIT,
			GUI_MSG_WINDOW_DEINIT,
			GUI_MSG_CLICKED,
			GUI_MSG_ITEM_FOCUS_CHANGED
		}

		public GUIMessage(MessageType message, int senderControlId, int param1)
		{
			Message = message;
			SenderControlId = senderControlId;
			Param1 = param1;
		}

		public MessageType Message { get; private set; }
		public int SenderControlId { get; private set; }
		public int Param1 { get; private set; }
		public override string ToString() { return Message + " sender=" + SenderControlId + " param1=" + Param1; }
	}

	#region Controls
	public class GUIControl
	{
		public virtual int GetID { get; set; }
		public string Label { get; set; }
		/// <summary>Type name of the control in the skin file.</summary>
		public string SkinType { get; internal set; }

		/// <summary>Moves the focus of a window to one of its controls.</summary>
		public static void FocusControl(int windowId, int controlId)
		{
			GUIWindow window = GUIWindowManager.GetWindow(windowId);
			if (window != null) window.FocusedControlId = controlId;
		}

		public override string ToString() { return SkinType + " " + GetID + " '" + Label + "'"; }
	}

	public class GUIButtonControl : GUIControl {}

	public class GUIFadeLabel : GUIControl {}

	public class GUITextScrollUpControl : GUIControl {}

	public delegate void SortEventHandler(object sender, SortEventArgs e);

	public class SortEventArgs : EventArgs
	{
		public SortEventArgs(SortOrder order) { Order = order; }
		public SortOrder Order { get; private set; }
	}

	/// <summary>A button with a sort direction; changing the direction raises SortChanged.</summary>
	public class GUISortButtonControl : GUIButtonControl
	{
		public bool IsAscending { get; set; }
		public event SortEventHandler SortChanged;

		/// <summary>What MediaPortal does when the direction arrow is clicked.</summary>
		public void ToggleSortDirection()
		{
			IsAscending = !IsAscending;
			if (SortChanged != null) SortChanged(this, new SortEventArgs(IsAscending ? SortOrder.Ascending : SortOrder.Descending));
		}
	}

	public class GUIListItem
	{
		public GUIListItem() {}
		public GUIListItem(string label, string label2, string path, bool isFolder, object fileInformation)
		{
			Label = label;
			Label2 = label2;
			IsFolder = isFolder;
		}
		public string Label { get; set; }
		public string Label2 { get; set; }
		public bool IsFolder { get; set; }
		public object MusicTag { get; set; }
		public override string ToString() { return Label + " | " + Label2; }
	}

	public class GUIListControl : GUIControl
	{
		private readonly List<GUIListItem> _items = new List<GUIListItem>();
		public IList<GUIListItem> Items { get { return _items; } }
		public void Clear() { _items.Clear(); SelectedListItemIndex = -1; }
		public void Add(GUIListItem item) { _items.Add(item); }
		public int SelectedListItemIndex { get; set; }
		public int SelectedItem { set { SelectedListItemIndex = value; } }
		public GUIListItem SelectedListItem
		{
			get { return SelectedListItemIndex >= 0 && SelectedListItemIndex < _items.Count ? _items[SelectedListItemIndex] : null; }
		}
	}
	#endregion

	/// <summary>A MediaPortal window: its skin's controls and the events MediaPortal sends it.</summary>
	public class GUIWindow
	{
		public enum Window
		{
			WINDOW_VIRTUAL_KEYBOARD = 1002,
			WINDOW_DIALOG_MENU = 2012
		}

		private readonly List<GUIControl> _controls = new List<GUIControl>();

		public virtual int GetID { get; set; }
		public IList<GUIControl> Controls { get { return _controls; } }
		public int FocusedControlId { get; set; }

		public GUIControl GetControl(int id)
		{
			foreach (GUIControl control in _controls) if (control.GetID == id) return control;
			return null;
		}

		public virtual bool Init() { return true; }
		public virtual void DeInit() {}
		public virtual void OnAdded() {}

		/// <summary>
		/// Reads the skin file: each &lt;control&gt; with its &lt;type&gt;, &lt;id&gt; and &lt;label&gt;
		/// becomes a control, and the window's [SkinControl(id)] fields are bound to them.
		/// </summary>
		public bool Load(string skinFileName)
		{
			XmlDocument skin = new XmlDocument();
			skin.Load(skinFileName);
			_controls.Clear();
			foreach (XmlElement element in skin.SelectNodes("/window/controls/control"))
			{
				string type = element.SelectSingleNode("type").InnerText;
				GUIControl control;
				switch (type)
				{
					case "button": control = new GUIButtonControl(); break;
					case "sortbutton": control = new GUISortButtonControl(); break;
					case "listcontrol": control = new GUIListControl(); break;
					case "textboxscrollup": control = new GUITextScrollUpControl(); break;
					case "fadelabel": control = new GUIFadeLabel(); break;
					default: control = new GUIControl(); break;
				}
				control.SkinType = type;
				control.GetID = int.Parse(element.SelectSingleNode("id").InnerText);
				XmlNode label = element.SelectSingleNode("label");
				control.Label = label == null ? string.Empty : label.InnerText;
				_controls.Add(control);
			}
			for (Type type = GetType(); type != typeof(GUIWindow); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					SkinControlAttribute attribute = (SkinControlAttribute)Attribute.GetCustomAttribute(field, typeof(SkinControlAttribute));
					if (attribute != null) field.SetValue(this, GetControl(attribute.ID));
				}
			}
			OnWindowLoaded();
			return true;
		}

		/// <summary>Init and deinit messages open and close the page; a click goes to OnClicked.</summary>
		public virtual bool OnMessage(GUIMessage message)
		{
			switch (message.Message)
			{
				case GUIMessage.MessageType.GUI_MSG_WINDOW_INIT:
					OnPageLoad();
					break;
				case GUIMessage.MessageType.GUI_MSG_WINDOW_DEINIT:
					OnPageDestroy(message.Param1);
					break;
				case GUIMessage.MessageType.GUI_MSG_CLICKED:
					GUIControl control = GetControl(message.SenderControlId);
					FocusedControlId = message.SenderControlId;
					OnClickedDown(message.SenderControlId, control, Action.ActionType.ACTION_SELECT_ITEM);
					OnClicked(message.SenderControlId, control, Action.ActionType.ACTION_SELECT_ITEM);
					OnClickedUp(message.SenderControlId, control, Action.ActionType.ACTION_SELECT_ITEM);
					break;
			}
			return true;
		}

		/// <summary>The context menu key opens the context menu; back returns to the previous window.</summary>
		public virtual void OnAction(Action action)
		{
			if (action.wID == Action.ActionType.ACTION_CONTEXT_MENU) OnShowContextMenu();
			else if (action.wID == Action.ActionType.ACTION_PREVIOUS_MENU) GUIWindowManager.ShowPreviousWindow();
		}

		protected virtual void OnPageLoad() {}
		protected virtual void OnPageDestroy(int new_windowId) {}
		protected virtual void OnWindowLoaded() {}
		protected virtual void OnShowContextMenu() {}
		protected virtual void OnClicked(int controlId, GUIControl control, Action.ActionType actionType) {}
		protected virtual void OnClickedDown(int controlId, GUIControl control, Action.ActionType actionType) {}
		protected virtual void OnClickedUp(int controlId, GUIControl control, Action.ActionType actionType) {}
	}

	/// <summary>The windows by id, the active one and the history that back returns through.</summary>
	public static class GUIWindowManager
	{
		private static readonly Dictionary<int, GUIWindow> _windows = new Dictionary<int, GUIWindow>();
		private static readonly Stack<int> _history = new Stack<int>();

		public static int ActiveWindow { get; private set; }

		public static void Add(GUIWindow window)
		{
			_windows[window.GetID] = window;
			window.OnAdded();
		}

		public static GUIWindow GetWindow(int windowId)
		{
			GUIWindow window;
			return _windows.TryGetValue(windowId, out window) ? window : null;
		}

		public static IEnumerable<GUIWindow> Windows { get { return _windows.Values; } }

		/// <summary>The active window gets the deinit message, the new one the init message naming the window left.</summary>
		public static void ActivateWindow(int windowId, bool replaceWindow)
		{
			if (!_windows.ContainsKey(windowId)) return;
			int previous = ActiveWindow;
			if (previous != 0 && !replaceWindow) _history.Push(previous);
			Switch(previous, windowId);
		}

		public static void ShowPreviousWindow()
		{
			if (_history.Count == 0) return;
			Switch(ActiveWindow, _history.Pop());
		}

		private static void Switch(int from, int to)
		{
			GUIWindow left = GetWindow(from);
			if (left != null) left.OnMessage(new GUIMessage(GUIMessage.MessageType.GUI_MSG_WINDOW_DEINIT, 0, to));
			ActiveWindow = to;
			GetWindow(to).OnMessage(new GUIMessage(GUIMessage.MessageType.GUI_MSG_WINDOW_INIT, 0, from));
		}

		/// <summary>Renders one frame; here it only yields to the other threads.</summary>
		public static void Process()
		{
			Thread.Sleep(1);
		}

		/// <summary>Forgets every window, for a new start of the host.</summary>
		public static void Clear()
		{
			_windows.Clear();
			_history.Clear();
			ActiveWindow = 0;
		}
	}
}

namespace MediaPortal.Configuration
{
	using System.IO;

	/// <summary>Names the embedded icons that the configuration shows for a plug-in.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class PluginIconsAttribute : Attribute
	{
		public PluginIconsAttribute(string activeImageName, string deactiveImageName)
		{
			ActivateImageName = activeImageName;
			DeactivateImageName = deactiveImageName;
		}
		public string ActivateImageName { get; private set; }
		public string DeactivateImageName { get; private set; }
	}

	/// <summary>MediaPortal's folders; the host sets them.</summary>
	public static class Config
	{
		public enum Dir
		{
			Config,
			Skin
		}

		private static readonly Dictionary<Dir, string> _folders = new Dictionary<Dir, string>();

		public static void SetDirectory(Dir dir, string path)
		{
			_folders[dir] = path;
		}

		public static DirectoryInfo GetDirectoryInfo(Dir dir)
		{
			string path;
			return new DirectoryInfo(_folders.TryGetValue(dir, out path) ? path : Directory.GetCurrentDirectory());
		}
	}
}
