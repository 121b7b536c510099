/*
 * Loads the test assembly's own plug-in class through the plug-in host and drives it through a
 * failed start, a good start, status updates, host property requests, background thread tasks,
 * stop and restart. Further tests check descriptor counts on empty and repeated loads, and the
 * single-instance rule. Each loaded host gets a fresh application data folder, so settings saved
 * in one test cannot reach another.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RENMETIX.Common.PlugIns;
using RENMETIX.Diagnostics;
using Xunit;

namespace RENMETIX.Tests
{
	/// <summary>
	/// The host reads these attributes into the descriptor's title and single-instance flag checked
	/// below.
	/// </summary>
	[C3PlugInTitle("Sample plug-in")]
	[C3PlugInDescription("Plug-in of the tests")]
	[C3PlugInAllowMultipleInstances(false)]
	public class SamplePlugIn : C3PlugIn
	{
		public string Loaded = string.Empty;
		public bool FailStart;

		public SamplePlugIn()
		{
			// Throwing here makes the host's start fail while FailStart is set. The save handler
			// writes one value and the load handler reads it back with "none" as default, which
			// shows whether settings survived a stop.
			PlugInStart += delegate { if (FailStart) throw new InvalidOperationException("no start"); };
			PlugInSaveSettings += delegate(object sender, C3PlugInSettingsEventArgs e) { e.SetValue("Color", "blue"); };
			PlugInLoadSettings += delegate(object sender, C3PlugInSettingsEventArgs e) { Loaded = e.GetValue("Color", "none"); };
		}
	}

	public class SampleTask : C3PlugInThreadTask
	{
		/// <summary>
		/// Created signalled, so a task runs straight through unless a test resets the gate first.
		/// The ten-second wait keeps a stuck test from hanging.
		/// </summary>
		public readonly ManualResetEvent Gate = new ManualResetEvent(true);
		public string Status = "working";
		public SampleTask(IC3PlugIn parent) : base(parent) {}
		protected override void Task() { Gate.WaitOne(10000); SetTaskStatus(Status); }
	}

	public class PlugInTests
	{
		private static string Folder()
		{
			// A unique folder per call keeps the settings of separate hosts apart.
			string folder = Path.Combine(Path.GetTempPath(), "RENMETIX.Tests." + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		private static C3PlugInHost LoadedHost()
		{
			C3PlugInHost host = new C3PlugInHost(new Form(), C3Trace.NoTrace);
			host.ApplicationDataPath = Folder() + Path.DirectorySeparatorChar;
			// Only RENMETIX.Tests.dll in the folder holding the test assembly is scanned.
			host.LoadPlugInDescriptors(Path.GetDirectoryName(typeof(SamplePlugIn).Assembly.Location), "RENMETIX.Tests.dll");
			return host;
		}

		[Fact]
		public void HostRunsAPlugInFromItsFolder()
		{
			C3PlugInHost host = LoadedHost();
			C3PlugInDescriptor descriptor = host.FindDescriptor(typeof(SamplePlugIn));
			Assert.Equal("Sample plug-in", descriptor.Title);
			Assert.False(descriptor.AllowMultipleInstances);

			string events = string.Empty;
			host.PlugInStarted += delegate { events += "started "; };
			host.PlugInStopped += delegate { events += "stopped "; };
			host.PlugInStatusChanged += delegate(object sender, C3PlugInStatusChangedEventArgs e) { events += "status:" + e.StatusText + " "; };
			host.PlugInPropertyRequested += delegate(object sender, C3PlugInPropertyRequestedEventArgs e) { return "value of " + e.Name; };

			SamplePlugIn plugin = (SamplePlugIn)host.CreatePlugInInstance(descriptor);
			plugin.FailStart = true;
			// The start handler's exception reaches the caller wrapped, with the plug-in type name
			// and the inner message, and the plug-in stays stopped.
			Assert.Equal("Error starting the plug-in RENMETIX.Tests.SamplePlugIn: no start", Assert.Throws<C3PlugInException>(() => host.StartPlugIn(plugin)).Message);
			Assert.False(plugin.IsPlugInStarted);
			plugin.FailStart = false;
			Assert.True(host.StartPlugIn(plugin));
			Assert.True(plugin.IsPlugInStarted);
			// No settings have been saved yet, so the load handler falls back to "none".
			Assert.Equal("none", plugin.Loaded);

			plugin.UpdatePlugInStatus("ready", C3PlugInStatusTypes.Information);
			// The request is answered by the PlugInPropertyRequested handler attached above, which
			// builds the returned text.
			Assert.Equal("value of Color", plugin.GetPlugInHostProperty("Color"));

			ManualResetEvent done = new ManualResetEvent(false);
			plugin.PlugInThreadTaskStop += delegate { done.Set(); };
			SampleTask task = new SampleTask(plugin);
			plugin.StartPlugInThreadTask(task);
			// The task runs on its own thread. Waiting for the stop event keeps the status check
			// from racing it.
			Assert.True(done.WaitOne(10000));
			Assert.Equal("working", plugin.PlugInStatus);

			// A second task started while the first runs still reports after the first completes.
			SampleTask first = new SampleTask(plugin);
			SampleTask second = new SampleTask(plugin);
			// Both gates are closed so the two tasks run at once. The first is released and joined
			// before the second, and the final status must still come from the second.
			first.Gate.Reset();
			second.Gate.Reset();
			second.Status = "second";
			plugin.StartPlugInThreadTask(first);
			plugin.StartPlugInThreadTask(second);
			first.Gate.Set();
			Assert.True(first.TaskThread.Join(10000));
			second.Gate.Set();
			Assert.True(second.TaskThread.Join(10000));
			Assert.Equal("second", plugin.PlugInStatus);

			Assert.True(host.StopPlugIn(plugin));
			Assert.False(plugin.IsPlugInStarted);
			Assert.True(host.StartPlugIn(plugin));
			// Stopping ran the save handler, so this second start loads "blue" instead of "none".
			Assert.Equal("blue", plugin.Loaded);
			Assert.Contains("started ", events);
			Assert.Contains("status:ready ", events);
			Assert.Contains("status:working ", events);
			Assert.Contains("stopped ", events);
		}

		[Fact]
		public void EmptyFolderGivesNoDescriptorsAndLoadingTwiceAddsNone()
		{
			C3PlugInHost host = new C3PlugInHost(new Form(), C3Trace.NoTrace);
			// A null file name on an empty folder yields no descriptors.
			host.LoadPlugInDescriptors(Folder(), null);
			Assert.Equal(0, host.DescriptorCount);

			host = LoadedHost();
			int count = host.DescriptorCount;
			Assert.True(count > 0);
			// Loading the same file again must not duplicate descriptors.
			host.LoadPlugInDescriptors(Path.GetDirectoryName(typeof(SamplePlugIn).Assembly.Location), "RENMETIX.Tests.dll");
			Assert.Equal(count, host.DescriptorCount);
		}

		[Fact]
		public void SingleInstancePlugInRefusesASecondInstance()
		{
			C3PlugInHost host = LoadedHost();
			C3PlugInDescriptor descriptor = host.FindDescriptor(typeof(SamplePlugIn));
			// Once one instance exists, a second request for the same descriptor is refused with
			// the plug-in title in the message.
			host.CreatePlugInInstance(descriptor);
			C3PlugInException refused = Assert.Throws<C3PlugInException>(() => host.CreatePlugInInstance(descriptor));
			Assert.Equal("The plug-in Sample plug-in allows only one instance.", refused.Message);
		}
	}
}
