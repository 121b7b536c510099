// Stand-in for the MediaPortal host program, which is not rebuilt here. It does MediaPortal's part
// for the plug-ins on a console: loads the plug-in assemblies from a folder, lists their
// ISetupForm entries and opens their setup (ShowPlugin), creates, registers and Init()s their
// windows, prints the active window's controls as text, and takes typed commands. On quit every
// window gets DeInit, as at MediaPortal's shutdown; a setup runs between a DeInit and a new Init.
//   MediaPortalHost --plugins <folder> [--pattern <*.dll>] --skin <folder> --config <folder>
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using MediaPortal.Configuration;
using MediaPortal.Dialogs;
using MediaPortal.GUI.Library;

namespace MediaPortalHost
{
	public static class Host
	{
		public const string Commands =
			"commands: setups | setup <n> | open <window id> | click <control id> | focus <list id> <item> | sort <control id> | menu | back | show | quit";

		public static readonly List<ISetupForm> SetupForms = new List<ISetupForm>();
		private static string[] _started;

		[STAThread]
		public static int Main(string[] args)
		{
			Dictionary<string, string> options = new Dictionary<string, string>();
			for (int i = 0; i + 1 < args.Length; i += 2) options[args[i].TrimStart('-')] = args[i + 1];
			if (!options.ContainsKey("plugins") || !options.ContainsKey("skin") || !options.ContainsKey("config"))
			{
				Console.Error.WriteLine("usage: MediaPortalHost --plugins <folder> [--pattern <*.dll>] --skin <folder> --config <folder>");
				return 2;
			}
			Start(options["plugins"], options.ContainsKey("pattern") ? options["pattern"] : "*.dll", options["skin"], options["config"]);
			Console.WriteLine(Commands);
			Execute("setups");
			while (true)
			{
				Console.Write("mp> ");
				string line = Console.ReadLine();
				if (line == null || !Execute(line)) break;
			}
			Stop();
			return 0;
		}

		/// <summary>Sets the folders, registers the dialogs, then loads the plug-ins' setup entries and windows.</summary>
		public static void Start(string pluginFolder, string pattern, string skinFolder, string configFolder)
		{
			_started = new string[] { pluginFolder, pattern, skinFolder, configFolder };
			GUIWindowManager.Clear();
			SetupForms.Clear();
			GUIGraphicsContext.Skin = skinFolder;
			Config.SetDirectory(Config.Dir.Skin, skinFolder);
			Config.SetDirectory(Config.Dir.Config, configFolder);
			Directory.CreateDirectory(configFolder);
			GUIWindowManager.Add(new GUIDialogMenu());
			GUIWindowManager.Add(new GUIDialogText());
			GUIWindowManager.Add(new VirtualKeyboard());
			foreach (string file in Directory.GetFiles(pluginFolder, pattern))
			{
				foreach (Type type in Assembly.LoadFrom(file).GetTypes())
				{
					if (!type.IsPublic || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) continue;
					if (typeof(ISetupForm).IsAssignableFrom(type)) SetupForms.Add((ISetupForm)Activator.CreateInstance(type));
					if (typeof(GUIWindow).IsAssignableFrom(type))
					{
						GUIWindow window = (GUIWindow)Activator.CreateInstance(type);
						if (window.Init()) GUIWindowManager.Add(window);
						else Console.WriteLine("window " + type.FullName + " did not load");
					}
				}
			}
		}

		/// <summary>Every window gets DeInit, as when MediaPortal closes.</summary>
		public static void Stop()
		{
			foreach (GUIWindow window in GUIWindowManager.Windows) window.DeInit();
		}

		/// <summary>Runs one typed command and prints what is on screen; false on quit.</summary>
		public static bool Execute(string line)
		{
			string[] words = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return true;
			GUIWindow active = GUIWindowManager.GetWindow(GUIWindowManager.ActiveWindow);
			try
			{
				switch (words[0])
				{
					case "quit":
						return false;
					case "setups":
						for (int i = 0; i < SetupForms.Count; i++)
						{
							ISetupForm form = SetupForms[i];
							Console.WriteLine(i + ". " + form.PluginName() + " - " + form.Description() + " (" + form.Author() + ")" + (form.HasSetup() ? ", setup" : string.Empty) + (form.GetWindowId() > 0 ? ", window " + form.GetWindowId() : string.Empty));
						}
						return true;
					case "setup":
						// As in MediaPortal's configuration program: the windows are closed during the setup and loaded again after it.
						ISetupForm setup = SetupForms[int.Parse(words[1])];
						Stop();
						setup.ShowPlugin();
						Start(_started[0], _started[1], _started[2], _started[3]);
						return true;
					case "open":
						GUIWindowManager.ActivateWindow(int.Parse(words[1]), false);
						break;
					case "click":
						active.OnMessage(new GUIMessage(GUIMessage.MessageType.GUI_MSG_CLICKED, int.Parse(words[1]), 0));
						break;
					case "focus":
						GUIListControl list = (GUIListControl)active.GetControl(int.Parse(words[1]));
						list.SelectedListItemIndex = int.Parse(words[2]);
						active.FocusedControlId = list.GetID;
						active.OnMessage(new GUIMessage(GUIMessage.MessageType.GUI_MSG_ITEM_FOCUS_CHANGED, list.GetID, 0));
						break;
					case "sort":
						((GUISortButtonControl)active.GetControl(int.Parse(words[1]))).ToggleSortDirection();
						break;
					case "menu":
						active.OnAction(new MediaPortal.GUI.Library.Action(MediaPortal.GUI.Library.Action.ActionType.ACTION_CONTEXT_MENU));
						break;
					case "back":
						active.OnAction(new MediaPortal.GUI.Library.Action(MediaPortal.GUI.Library.Action.ActionType.ACTION_PREVIOUS_MENU));
						break;
					case "show":
						break;
					default:
						Console.WriteLine(Commands);
						return true;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("cannot do that: " + e.Message);
			}
			Console.WriteLine(Screen());
			return true;
		}

		/// <summary>The active window's controls as text: '>' marks the focus, '*' a list's selected item.</summary>
		public static string Screen()
		{
			GUIWindow window = GUIWindowManager.GetWindow(GUIWindowManager.ActiveWindow);
			if (window == null) return "-- no window --";
			System.Text.StringBuilder text = new System.Text.StringBuilder("-- window " + window.GetID + " --\n");
			foreach (GUIControl control in window.Controls)
			{
				text.Append(control.GetID == window.FocusedControlId ? "> " : "  ").Append("[" + control.GetID + "] " + control.SkinType + ": " + control.Label);
				GUISortButtonControl sort = control as GUISortButtonControl;
				if (sort != null) text.Append(sort.IsAscending ? " (ascending)" : " (descending)");
				text.Append('\n');
				GUIListControl list = control as GUIListControl;
				if (list != null)
					for (int i = 0; i < list.Items.Count; i++)
						text.Append(i == list.SelectedListItemIndex ? "     * " : "       ").Append(i + ". " + list.Items[i] + "\n");
			}
			return text.ToString();
		}
	}
}
