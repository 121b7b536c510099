using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using MediaPortalHost;

namespace RENMETIX.Tests
{
	/// <summary>
	/// The stand-in MediaPortal host started on the built plug-ins, with a fresh config folder and a
	/// copy of the sample calendar store whose events start tomorrow. Dialog answers are read from
	/// the lines given; what the host prints is collected.
	/// </summary>
	public class MediaPortalSession
	{
		public static readonly string Bin = Path.GetDirectoryName(typeof(Host).Assembly.Location);
		public readonly string Config = Path.Combine(Path.GetTempPath(), "RENMETIX.Tests." + Guid.NewGuid().ToString("N"));
		private readonly StringWriter _output = new StringWriter();
		private readonly string _pattern;

		public MediaPortalSession(string pattern)
		{
			_pattern = pattern;
			string store = SampleStore.Use();
			XmlDocument document = new XmlDocument();
			document.Load(store);
			TimeSpan shift = DateTime.Today.AddDays(1) - new DateTime(2026, 12, 15);
			foreach (XmlAttribute date in document.SelectNodes("//event/@start | //event/@end"))
				date.Value = XmlConvert.ToString(XmlConvert.ToDateTime(date.Value, XmlDateTimeSerializationMode.Unspecified) + shift, XmlDateTimeSerializationMode.Unspecified);
			document.Save(store);
			Directory.CreateDirectory(Config);
			global::MediaPortal.Configuration.Config.SetDirectory(global::MediaPortal.Configuration.Config.Dir.Config, Config);
			Console.SetOut(_output);
			// A new MediaPortal process starts with the 12-hour format.
			typeof(RENMETIX.MediaPortal.GoogleCalendar.frmMain).GetField("TimeFormatString", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "hh:mm tt");
		}

		public void Start()
		{
			Host.Start(Bin, _pattern, Path.Combine(Bin, "skin"), Config);
		}

		/// <summary>Runs host commands, answering the dialogs with the given lines; returns what was printed.</summary>
		public string Run(string commands, params string[] answers)
		{
			Console.SetIn(new StringReader(string.Join("\n", answers) + "\n"));
			_output.GetStringBuilder().Clear();
			foreach (string command in commands.Split(';')) Host.Execute(command);
			return _output.ToString();
		}

		public static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
		}
	}

	/// <summary>
	/// Drives modal WinForms dialogs from a timer: an open message box is answered (OK unless an
	/// answer is queued) and its text kept; otherwise the next step runs on the top dialog.
	/// </summary>
	public class DialogScript
	{
		public readonly List<string> Messages = new List<string>();
		public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
		private readonly Queue<Action<Form>> _steps = new Queue<Action<Form>>();
		private readonly Timer _timer = new Timer();
		private readonly HashSet<Form> _busy = new HashSet<Form>();

		public DialogScript Then(Action<Form> step) { _steps.Enqueue(step); return this; }

		/// <summary>Starts the script, then runs what opens the dialog.</summary>
		public void Run(Action open)
		{
			_timer.Interval = 50;
			_timer.Tick += delegate { Tick(); };
			_timer.Start();
			try { open(); } finally { _timer.Stop(); }
		}

		private void Tick()
		{
			List<Form> forms = new List<Form>();
			foreach (Form form in Application.OpenForms) forms.Add(form);
			if (forms.Count == 0) return;
			Form top = forms[forms.Count - 1];
			if (top.GetType().Name == "MessageBoxForm")
			{
				Messages.Add(top.Text + ": " + MediaPortalSession.Field<string>(top, "msgbox_text"));
				top.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
				top.Close();
			}
			else if (_steps.Count > 0 && top.Visible && !_busy.Contains(top))
			{
				// Run outside the tick, so that a dialog the step opens lets the timer tick again.
				Action<Form> step = _steps.Dequeue();
				_busy.Add(top);
				top.BeginInvoke((MethodInvoker)delegate { try { step(top); } finally { _busy.Remove(top); } });
			}
		}

		public static Control Find(Form form, string name)
		{
			return form.Controls.Find(name, true)[0];
		}
	}
}
