/*
 * Tests shared library parts through their public calls: sorting a name/value collection by
 * property name, background tasks that run on their own thread and report through events, named
 * system semaphores, and trace sessions whose output is caught from the process-wide Trace
 * listeners. Each test builds its own objects. The semaphore names carry a fresh GUID. The trace
 * capture removes its listener again, so text from one test cannot leak into another.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using RENMETIX.Common;
using RENMETIX.Common.Collections;
using RENMETIX.Common.Threading;
using RENMETIX.Diagnostics;
using RENMETIX.Diagnostics.SmartInspect;
using Xunit;

namespace RENMETIX.Tests
{
	public class CollectionSortTests
	{
		[Fact]
		public void SortsByPropertyBothWays()
		{
			C3NameValueCollection items = new C3NameValueCollection();
			items.Add("b", "2");
			items.Add("c", "3");
			items.Add("a", "1");

			// Sort takes the name of an item property, not an index. Ascending on Name turns the
			// insertion order b,c,a into a,b,c.
			items.Sort("Name", SortOrders.Ascending);
			Assert.Equal("a,b,c", items[0].Name + "," + items[1].Name + "," + items[2].Name);

			items.Sort("Name", SortOrders.Descending);
			Assert.Equal("c,b,a", items[0].Name + "," + items[1].Name + "," + items[2].Name);
		}

		[Fact]
		public void UnsetOrUnknownSortColumnFailsWithMessageFromResources()
		{
			C3NameValueCollection items = new C3NameValueCollection();
			items.Add("a", "1");
			items.Add("b", "2");

			// An empty column name and a name that is not a property of the item type both throw
			// C3Exception. Only the start of the second message is fixed, because the rest names
			// the type.
			C3Exception notset = Assert.Throws<C3Exception>(() => items.Sort(string.Empty, SortOrders.Ascending));
			Assert.Equal("The SortColumn property must be set before sorting.", notset.Message);

			C3Exception invalid = Assert.Throws<C3Exception>(() => items.Sort("Nope", SortOrders.Ascending));
			Assert.Contains("The sort column Nope is not a property of type", invalid.Message);
		}
	}

	public class TaskTests
	{
		private class CountingTask : C3TaskBase
		{
			public uint ThreadId;
			/// <summary>
			/// Keeps the unmanaged id of the thread that ran Task, so the test can show the work
			/// ran on a real thread (id not 0).
			/// </summary>
			protected override void Task() { ThreadId = TaskThreadUnmanagedId; }
		}

		private class EndlessTask : C3TaskBase
		{
			public ManualResetEvent Running = new ManualResetEvent(false);
			/// <summary>
			/// Signals once it is inside Task and never returns, so only StopTask can end it.
			/// </summary>
			protected override void Task() { Running.Set(); while (true) Thread.Sleep(10); }
		}

		[Fact]
		public void DerivedTaskRunsOnItsThreadToCompleted()
		{
			CountingTask task = new CountingTask();
			int started = 0;
			ManualResetEvent completed = new ManualResetEvent(false);
			task.TaskStarted += delegate { started++; };
			task.TaskCompleted += delegate { completed.Set(); };

			task.StartTask();

			// Waits for the completion event and then joins the thread, so TaskState is read after
			// the task thread has ended. The 10-second bounds make a hang fail instead of block.
			Assert.True(completed.WaitOne(10000));
			task.TaskThread.Join(10000);
			Assert.Equal(C3TaskBase.TaskStates.Completed, task.TaskState);
			Assert.True(task.TaskIsComplete);
			Assert.Equal(1, started);
			Assert.NotEqual(0u, task.ThreadId);

			// A task stopped while it runs completes once, as Abended, with the abort status.
			EndlessTask endless = new EndlessTask();
			endless.TaskSummary = "Endless";
			int stopped = 0;
			string status = null;
			// The handler runs on the task thread, hence Interlocked. The count of 1 shows
			// TaskCompleted fires once even for an aborted task.
			endless.TaskCompleted += delegate { Interlocked.Increment(ref stopped); };
			endless.TaskUpdated += delegate(object sender, C3TaskUpdateEventArgs e) { status = e.StatusText; };
			endless.StartTask();
			// Stopping only after Running is set makes the abort hit a task inside its loop, not
			// one that has not begun.
			Assert.True(endless.Running.WaitOne(10000));
			endless.StopTask();
			Assert.True(endless.TaskThread.Join(10000));
			Assert.Equal(1, stopped);
			Assert.Equal(C3TaskBase.TaskStates.Abended, endless.TaskState);
			Assert.Equal("The thread task Endless was aborted.", status);
		}
	}

	public class SemaphoreTests
	{
		[Fact]
		public void SecondInstanceWaitsUntilFirstReleases()
		{
			string name = "RENMETIX.Tests." + Guid.NewGuid().ToString("N");
			using (C3Semaphore first = new C3Semaphore(name))
			using (C3Semaphore second = new C3Semaphore(name))
			{
				// second is a separate object with the same name, yet it times out after 100 ms
				// and stays UnOwned while first holds the semaphore.
				Assert.Equal(C3SemaphoreTakeStates.Acquired, first.Acquire(1000));
				Assert.Equal(C3SemaphoreTakeStates.TimeOutExceeded, second.Acquire(100));
				Assert.Equal(C3SemaphoreStates.UnOwned, second.State);

				first.Release();
				Assert.Equal(C3SemaphoreTakeStates.Acquired, second.Acquire(1000));
				Assert.True(second.IsCurrentOwner);
			}
		}

		[Fact]
		public void ReleaseBeyondMaximumFailsAndClosedSemaphoreIsRefused()
		{
			C3Semaphore semaphore = new C3Semaphore("RENMETIX.Tests." + Guid.NewGuid().ToString("N"));
			// A Release with no prior Acquire fails with a plain Exception, not C3Exception.
			Exception overflow = Assert.Throws<Exception>(() => semaphore.ReleaseWithoutStateCheck());
			Assert.StartsWith("Failed to release semaphore!", overflow.Message);

			semaphore.Dispose();
			Assert.Equal(C3SemaphoreStates.Invalid, semaphore.State);
			Assert.Throws<Exception>(() => semaphore.Acquire(10));
		}
	}

	public class TraceTests
	{
		/// <summary>
		/// Adds a StringWriter to the global Trace listeners while action runs and returns what was
		/// written. Flush runs before the removal, and the finally removes the listener even when
		/// action throws.
		/// </summary>
		private static string Capture(Action action)
		{
			StringWriter text = new StringWriter();
			TextWriterTraceListener listener = new TextWriterTraceListener(text);
			System.Diagnostics.Trace.Listeners.Add(listener);
			try { action(); System.Diagnostics.Trace.Flush(); }
			finally { System.Diagnostics.Trace.Listeners.Remove(listener); }
			return text.ToString();
		}

		[Fact]
		public void ActiveSessionWritesAtOrAboveItsLevelOnly()
		{
			C3TraceSession session = new C3TraceSession("Unit");
			// At level Verbose, the Verbose and Warning entries are written but LogDebug's is not.
			// Each line starts with the bracketed session name and the level.
			session.Level = Level.Verbose;
			string written = Capture(delegate
			{
				session.EnterMethod(Level.Verbose);
				session.LogDebug("hidden");
				session.LogValue(Level.Warning, "Count", 3);
			});
			Assert.Contains("[Unit] Verbose: Enter ", written);
			Assert.Contains("[Unit] Warning: Count = 3", written);
			Assert.DoesNotContain("hidden", written);
		}

		[Fact]
		public void InactiveSessionsWriteNothing()
		{
			C3TraceSession session = new C3TraceSession("Off");
			session.Active = false;
			string written = Capture(delegate
			{
				session.LogWarning("one");
				C3Trace.NoTrace.LogWarning("two");
			});
			Assert.Equal(string.Empty, written);
		}
	}
}
