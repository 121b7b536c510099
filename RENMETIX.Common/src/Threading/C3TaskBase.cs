using System;
using System.Threading;
using System.Security;
using System.Diagnostics;
using System.Windows.Forms;
using System.ServiceProcess;
using System.ServiceProcess.Design;
using Microsoft.Win32;
using RENMETIX.Win32;
using RENMETIX.Diagnostics;

namespace RENMETIX.Common.Threading
{
	/// <summary>Abstract Base Class defining a RENMETIX Thread Task.
	/// Derived classes implement the actual Task to perform with a thread.
	/// Derived class must implement the Task method.</summary>
	public abstract class C3TaskBase : C3TraceBase
	{
		/// <summary>String table enumeration ids for C3TaskBase</summary>
		internal enum Msgs
		{
			/// <summary>No message</summary>
			NONE = 0,
			/// <summary>Indicates an error occurred while starting the task thread.</summary>
			TASK_START = 4001,
			/// <summary>Indicates an error occurred while stopping the task thread.</summary>
			TASK_STOP = 4002,
			/// <summary>Indicates an error occurred when creating the thread task.</summary>
			TASK_CREATE = 4003,
			/// <summary>Indicates the task thread was aborted.</summary>
			TASK_ABORT = 4004,
			/// <summary>Indicates the task thread was interrupted.</summary>
			TASK_INTERRUPTED = 4005
		}

		/// <summary>TaskStates enumeration indicates the possible states of a thread task.</summary>
		public enum TaskStates
		{
			/// <summary>Indicates task has not started</summary>
			NotStarted = 0,
			/// <summary>Indicates task has completed</summary>
			Completed = 1,
			/// <summary>Indicates task has abended</summary>
			Abended = 2,
			/// <summary>Indicates task is running</summary>
			Running = 3,
			/// <summary>Indicates task is interrupted</summary>
			Interrupted = 4
		}

		#region Event Handler Types

		public event C3TaskUpdateEventHandler TaskUpdated;

		public event EventHandler TaskStarted;

		public event EventHandler TaskCompleted;

		#endregion

		#region Declarations

		private		bool							_taskiscomplete;
		private		bool							_taskstoprequested;

		private		string							_tasksummary = "Task Summary";
		private		string							_taskdescription = string.Empty;
		private		string							_taskstatus = string.Empty;
		
		private		TaskStates						_taskstate;
		private		Exception						_taskinnerexception;
		private		Guid							_taskid;
		private		Thread							_taskthread;
		private		System.Windows.Forms.Control	_taskuicontrol;
		private		uint							_taskthreadunmanagedid;

		#endregion Declarations

		#region Properties

		#region IsComplete

		/// <summary>Indicates whether the task has finished</summary>
		public bool	TaskIsComplete
		{
			get {return(_taskiscomplete);}
		}

		#endregion IsComplete

		#region StopRequested

		/// <summary>Indicates whether the Task Stop has been requested</summary>
		public bool	TaskStopRequested
		{
			get {return(_taskstoprequested);}
		}

		#endregion StopRequested

		#region TaskThread

		/// <summary>TaskThread</summary>
		public Thread	TaskThread
		{
			get {return(_taskthread);}
		}

		#endregion TaskThread

		#region TaskThreadUnmanagedId

		/// <summary>TaskThreadUnmanagedId</summary>
		public uint	TaskThreadUnmanagedId
		{
			get {return(_taskthreadunmanagedid);}
		}

		#endregion TaskThreadUnmanagedId

		#region TaskState

		/// <summary>State of the thread task task</summary>
		public TaskStates	TaskState
		{
			// The state is publicly settable. Task may set its own final state, and PerformTask
			// keeps it as long as it is not Running.
			set {_taskstate = value;}
			get {return(_taskstate);}
		}
	
		#endregion TaskState

		#region TaskInnerException

		/// <summary>Exception error when task ends abnormally</summary>
		public Exception	TaskInnerException
		{
			set {_taskinnerexception = value;}
			get {return(_taskinnerexception);}
		}
	
		#endregion TaskError

		#region TaskSummary

		/// <summary>Short Summary description of the thread task task</summary>
		public string	TaskSummary
		{
			set {if (value == null){value = string.Empty;};_tasksummary = value;}
			get {return(_tasksummary);}
		}
	
		#endregion TaskSummary

		#region TaskDescription

		/// <summary>Long Description of the thread task task</summary>
		public string	TaskDescription
		{
			set {if (value == null){value = string.Empty;};_taskdescription = value;}
			get {return(_taskdescription);}
		}
	
		#endregion TaskDescription

		#region TaskStatus

		/// <summary>Status of the thread task window</summary>
		public string	TaskStatus
		{
			set {if (value == null){value = string.Empty;};_taskstatus = value;}
			get {return(_taskstatus);}
		}
	
		#endregion TaskStatus

		#region TaskID

		/// <summary>Unique Identifier for the task</summary>
		public Guid	TaskID
		{
			get {return(_taskid);}
		}

		#endregion TaskID

		#region UIControl

		/// <summary>Reference to the User Interface Control</summary>
		public System.Windows.Forms.Control	TaskUIControl
		{
			get {return(_taskuicontrol);}
		}

		#endregion UIControl

		#endregion Properties

		#region Methods

		#region Constructors

		/// <summary>Constructor for the C3TaskBase class.</summary>
		public C3TaskBase() : base(C3Trace.Trace)
		{			
			try
			{
				Trace.EnterMethod();
				InternalConstructor();
			}
			catch (Exception e)
			{
				Log.LogException(e);
				throw(new C3TaskException(Msgs.TASK_CREATE,Thread.CurrentThread.ManagedThreadId.ToString(),TaskSummary,e.Message));
			}
			finally
			{
				Trace.LeaveMethod();
			}
		}

		/// <summary>Constructor for the C3TaskBase class.</summary>
		public C3TaskBase(C3TraceSession TraceSession) : base(TraceSession)
		{			
			try
			{
				Trace.EnterMethod();
				InternalConstructor();
			}
			catch (Exception e)
			{
				Log.LogException(e);
				throw(new C3TaskException(Msgs.TASK_CREATE,Thread.CurrentThread.ManagedThreadId.ToString(),TaskSummary,e.Message));
			}
			finally
			{
				Trace.LeaveMethod();
			}
		}

		private void InternalConstructor()
		{
			_taskid = Guid.NewGuid();
			// The thread is created once per object and a Thread can be started only once, so each
			// task object runs a single time. A second StartTask call fails inside Thread.Start
			// and surfaces as a TASK_START C3TaskException.
			_taskthread = new Thread(new ThreadStart(PerformTask));
		}
		#endregion Constructors

		#region PerformTask

		// Method that does the actual task work
		private void PerformTask()
		{
			try
			{
				Trace.EnterMethod();
				_taskiscomplete = false;
				_taskstate = TaskStates.Running;
				// This id is read on the task thread itself, so it stays zero until PerformTask
				// begins. StopTaskUnmanaged depends on it, so that method has nothing valid to
				// target before the thread has started.
				_taskthreadunmanagedid = RENMETIX.Win32.NativeMethods.GetCurrentThreadId();
				Log.LogObject(RENMETIX.Diagnostics.SmartInspect.Level.Verbose,"Calling Task method of thread task - Task object",this);
				Task();
				Log.LogObject(RENMETIX.Diagnostics.SmartInspect.Level.Verbose,"Returned from Task method of thread task - Task object",this);
				// The state only moves to Completed if it is still Running. Interrupted (set by
				// RequestTaskStop), Abended (set by StopTask) or any state Task set itself through
				// the public setter is kept.
				if (_taskstate == TaskStates.Running) {_taskstate = TaskStates.Completed;}
				// This clears any exception that Task may have stored, so a normal return always
				// reports no inner exception.
				_taskinnerexception = null;
				RaiseTaskCompleted();
			}
			catch (ThreadAbortException)
			{
				// StopTask aborted the thread: it has set the state and status and raises
				// TaskCompleted itself.
			}
			catch (Exception e)
			{
				Log.LogException("Task method of thread task threw an exception!",e);
				// As on the success path, a state already set to Interrupted or Abended is kept
				// rather than overwritten.
				if (_taskstate == TaskStates.Running) {_taskstate = TaskStates.Abended;}
				_taskinnerexception = e;
				// The status is set before the completion event, so completion handlers can read
				// the exception message as the current status.
				SetTaskStatus(e.Message);
				RaiseTaskCompleted();
				_taskiscomplete = true;
				System.Threading.Thread.CurrentThread.Abort(); // Terminate the thread
			}
			finally
			{
				// This runs on every exit path, so TaskIsComplete becomes true however PerformTask
				// ends.
				_taskiscomplete = true;
				Trace.LeaveMethod();
			}
		}
		#endregion PerformTask

		#region RequestTaskStop

		/// <summary>Request a task to stop (it must poll its _stopRequested field (i.e. via 
		/// the TaskStopRequested property)) to check for the request.</summary>
		public void RequestTaskStop()
		{
			try
			{
				Trace.EnterMethod();
				Log.LogObject(RENMETIX.Diagnostics.SmartInspect.Level.Verbose,"Requesting thread task to Stop - Task object",this);
				// The stop request is only a flag. Task must poll TaskStopRequested and return on
				// its own, or it keeps running.
				_taskstoprequested = true;
				// The state becomes Interrupted at once, even while Task is still working.
				// PerformTask then keeps this state when Task returns.
				_taskstate = TaskStates.Interrupted;
				C3Exception c3exception = new C3Exception(Msgs.TASK_INTERRUPTED,_tasksummary); 
				SetTaskStatus(c3exception.Message);
			}
			catch (Exception e)
			{
				Log.LogException(e);
				throw;
			}
			finally
			{
				Trace.LeaveMethod();
			}
		}

		/// <summary>Request a task to stop (it must poll its _stopRequested field (i.e. via 
		/// the TaskStopRequested property)) to check for the request and then wait for 
		/// the _intervalInMilliseconds before exiting.</summary>
		/// <param name="interval">Interval in Milliseconds to wait for task to exits.</param>
		/// <remarks>Use this method with caution, it is more appropriate to call the RequestTaskStop() 
		/// method without the interval in a GUI thread task.</remarks>
		public void RequestTaskStop(double interval)
		{
			try
			{
				Trace.EnterMethod();
				Log.LogObject(RENMETIX.Diagnostics.SmartInspect.Level.Verbose,"Requesting thread task to Stop - Task object",this);
				Log.LogValue(RENMETIX.Diagnostics.SmartInspect.Level.Debug,"interval",interval);
				// If the task has already finished, this does nothing and does not call StopTask.
				if (!_taskiscomplete)
				{
					RequestTaskStop();
					// The wait runs in 10 ms steps with a floor of one step. For example, 250
					// gives 25 steps (about 250 ms), 255 also gives 25 steps, and anything below
					// 10 gives a single step.
					if (interval < 10) {interval = 10;}
					int k =  System.Convert.ToInt32(interval) / 10;
					for(int j = 0; j < k; j++) 
					{
						// Sleep for 10 milliseconds
						System.Threading.Thread.Sleep(10);
						// DoEvents pumps messages while the caller waits. If the caller is the UI
						// thread, this lets Invoke calls from the task thread (status and
						// completion) run. Without it, the task thread would block in Invoke and
						// never reach completion.
						System.Windows.Forms.Application.DoEvents();
						if (_taskiscomplete)
						{
							break;
						}
					}
					// Check if task thread has finished - if not automatically force the thread to stop
					if (TaskThread.IsAlive)
					{
						Log.LogWarning("Task thread is still alive - forcefully stopping the task thread!");
						StopTask();
					}
				}
			}
			catch (Exception e)
			{
				Log.LogException(e);
				throw;
			}
			finally
			{
				Trace.LeaveMethod();
			}
		}
		#endregion RequestTaskStop

		#region StartTask

		/// <summary>Start the Task</summary>
		public void StartTask()
		{
			try
			{
				Trace.EnterMethod();
				Log.LogObject(RENMETIX.Diagnostics.SmartInspect.Level.Verbose,"Starting thread task - Task object",this);
				// Request a thread to start
				_taskthread.Start();
				// The started event is raised on the calling thread after Thread.Start returns. By
				// then Task may already be running, or may even have completed.
				RaiseTaskStarted();
			}
			catch (Exception e)
			{
				Log.LogException(e);
				throw(new C3TaskException(Msgs.TASK_START,Thread.CurrentThread.ManagedThreadId.ToString(),_tasksummary,e.Message));
			}
			finally
			{
				Trace.LeaveMethod();
			}
		}
		#endregion StartTask

		#region StopTask

		/// <summary>Abruptly stop the Task by sending an Abort to it. This could seriously 
		/// affect the host C3Task object and it could be left in an invalid or affected state. Call
		/// this method as a last resort!</summary>
		public void StopTask()
		{
			try
			{
				Trace.EnterMethod();
				Log.LogObject(RENMETIX.Diagnostics.SmartInspect.Level.Verbose,"Forcefully Stopping thread task - Task object",this);
				// The state and status are set before the abort, so listeners see Abended and the
				// abort message whatever the aborted thread does next.
				_taskstate = TaskStates.Abended;
				C3Exception c3exception = new C3Exception(Msgs.TASK_ABORT,_tasksummary); 
				SetTaskStatus(c3exception.Message);
				_taskthread.Abort();
				RaiseTaskCompleted();
			}
			catch (ThreadAbortException tae)
			{
				Log.LogException(tae);
				C3Exception c3exception = new C3Exception(Msgs.TASK_ABORT,_tasksummary); 
				SetTaskStatus(c3exception.Message);
				RaiseTaskCompleted();
			}
			catch (Exception e)
			{
				Log.LogException(e);
				throw(new C3TaskException(Msgs.TASK_STOP,Thread.CurrentThread.ManagedThreadId.ToString(),_tasksummary,e.Message));
			}
			finally
			{
				// TaskIsComplete is set even when the abort itself failed and a TASK_STOP
				// exception is thrown.
				_taskiscomplete = true;
				Trace.LeaveMethod();
			}
		}
		#endregion StopTask

		#region StopTaskUnmanaged

		/// <summary>Stop Task by using unmanaged method via P/Invoke to Windows OS TerminateThread method</summary>
		public void StopTaskUnmanaged()
		{
			try
			{
				Trace.EnterMethod();
				Log.LogWarning("Stopping thread task via unmanaged TerminateThread API call!");
				Log.LogObject(RENMETIX.Diagnostics.SmartInspect.Level.Verbose,"Forcefully Stopping thread task - Task object",this);
				_taskstate = TaskStates.Abended;
				C3Exception c3exception = new C3Exception(Msgs.TASK_ABORT,_tasksummary); 
				SetTaskStatus(c3exception.Message);
				_taskthread.Abort();
				// This gives the managed abort 100 ms to unwind before the native call.
				Thread.Sleep(100);
				uint error = 16;
				// This uses the unmanaged id captured in PerformTask, not ManagedThreadId.
				NativeMethods.TerminateThread(_taskthreadunmanagedid,error);
				RaiseTaskCompleted();
			}
			catch (ThreadAbortException tae)
			{
				Log.LogException(tae);
				C3Exception c3exception = new C3Exception(Msgs.TASK_ABORT,_tasksummary); 
				SetTaskStatus(c3exception.Message);
				RaiseTaskCompleted();
			}
			catch (Exception e)
			{
				Log.LogException(e);
				throw(new C3TaskException(Msgs.TASK_STOP,Thread.CurrentThread.ManagedThreadId.ToString(),_tasksummary,e.Message));
			}
			finally
			{
				_taskiscomplete = true;
				Trace.LeaveMethod();
			}
		}
		#endregion StopTaskUnmanaged

		#region SetUIControl

		/// <summary>Set UI Control </summary>
		public void SetUIControl(Control uicontrol)
		{
			try
			{
				Trace.EnterMethod();
				Log.LogObject(RENMETIX.Diagnostics.SmartInspect.Level.Verbose,"Setting UI Control Reference - Task object",this);
				_taskuicontrol = uicontrol;
			}
			catch (Exception e)
			{
				Log.LogException(e);
				throw;
			}
			finally
			{
				Trace.LeaveMethod();
			}
		}
		#endregion SetUIControl

		#region SetTaskStatus

		internal delegate void SetTaskStatusDelegate(string StatusText);

		/// <summary>Set Task Status. Raise event to perform actual job of providing information
		/// to a client of the task thread. This gets delegated to an intended UI if one is 
		/// specified via the SetUIControl method (such as a C3TaskWindow).</summary>
		public void SetTaskStatus(string StatusText)
		{
			try
			{
				Trace.EnterMethod();
				Log.LogVerbose("Updating thread task status: " + StatusText);
				// With no UI control set, the event is raised on whichever thread called this
				// method, often the task thread itself. Handlers must then do their own
				// marshaling.
				if (_taskuicontrol == null)
				{
					C3TaskUpdateEventArgs e = new C3TaskUpdateEventArgs(StatusText);
					OnTaskUpdated(this,e);
				}
				else
				{
					if (_taskuicontrol.InvokeRequired)
					{
						Log.LogDebug("Delegating TaskUpdated event to UI Control thread.");
						SetTaskStatusDelegate set_task_status_delegate = new SetTaskStatusDelegate(SetTaskStatus);
						object[]  set_task_status_delegate_params = new object [] {StatusText};
						// This re-enters SetTaskStatus on the control's thread, where
						// InvokeRequired is false. Invoke is synchronous, so the task thread waits
						// until the handlers finish.
						_taskuicontrol.Invoke(set_task_status_delegate,set_task_status_delegate_params);
					}
					else
					{
						C3TaskUpdateEventArgs e = new C3TaskUpdateEventArgs(StatusText);
						OnTaskUpdated(this,e);
					}
				}
			}
			catch (Exception e)
			{
				// Reporting failures are logged and swallowed so that a status update never ends
				// the task or the caller.
				Log.LogException(e);
			}
			finally
			{
				Trace.LeaveMethod();
			}
		}
		#endregion SetTaskStatus

		#region RaiseTaskCompleted

		internal delegate void RaiseTaskCompletedDelegate();

		// Try to raise event and delegate via SetUIControl method if needed
		private void RaiseTaskCompleted()
		{
			try
			{
				Trace.EnterMethod();
				Log.LogObject(RENMETIX.Diagnostics.SmartInspect.Level.Verbose,"Task has completed - Task object",this);
				if (_taskuicontrol == null)
				{
					OnTaskCompleted(this,EventArgs.Empty);
				}
				else
				{
					if (_taskuicontrol.InvokeRequired)
					{
						Log.LogDebug("Delegating TaskCompleted event to UI Control thread.");
						RaiseTaskCompletedDelegate raise_task_completed_delegate = new RaiseTaskCompletedDelegate(RaiseTaskCompleted);
						// The same synchronous self-marshaling is used as in SetTaskStatus. The
						// calling thread blocks until completion handlers return on the UI thread.
						_taskuicontrol.Invoke(raise_task_completed_delegate);
					}
					else
					{
						OnTaskCompleted(this,EventArgs.Empty);
					}
				}
			}
			catch (Exception e)
			{
				Log.LogException(e);
			}
			finally
			{
				Trace.LeaveMethod();
			}
		}
		#endregion RaiseTaskCompleted

		#region RaiseTaskStarted

		internal delegate void RaiseTaskStartedDelegate();

		// Try to raise event and delegate via SetUIControl method if needed
		private void RaiseTaskStarted()
		{
			try
			{
				Trace.EnterMethod();
				Log.LogObject(RENMETIX.Diagnostics.SmartInspect.Level.Verbose,"Task has started - Task object",this);
				if (_taskuicontrol == null)
				{
					OnTaskStarted(this,EventArgs.Empty);
				}
				else
				{
					if (_taskuicontrol.InvokeRequired)
					{
						Log.LogDebug("Delegating TaskStarted event to UI Control thread.");
						RaiseTaskStartedDelegate raise_task_started_delegate = new RaiseTaskStartedDelegate(RaiseTaskStarted);
						// This runs on the thread that called StartTask. When that is already the
						// UI thread, no marshaling happens.
						_taskuicontrol.Invoke(raise_task_started_delegate);
					}
					else
					{
						OnTaskStarted(this,EventArgs.Empty);
					}
				}
			}
			catch (Exception e)
			{
				Log.LogException(e);
			}
			finally
			{
				Trace.LeaveMethod();
			}
		}
		#endregion RaiseTaskCompleted
 
		#region Task

		/// <summary>Task method (must be implemented in derived classes)</summary>
		protected abstract void Task();
		#endregion Task
 
		#region OnTaskUpdated

		/// <summary>Raises the OnTaskUpdated event</summary>    
		protected virtual void OnTaskUpdated(object sender,C3TaskUpdateEventArgs e)
		{
			try
			{
				// Exceptions from handlers are swallowed, so one failing subscriber cannot break
				// the task thread. Later subscribers in the invocation list are skipped, though.
				if (TaskUpdated != null)
				{
					TaskUpdated(sender,e);
				}
			}
#pragma warning disable 168
			catch (Exception secondex)
#pragma warning restore 168
			{}
		}
		#endregion OnTaskUpdated

		#region OnTaskStarted

		/// <summary>Raises the OnTaskStarted event</summary>    
		protected virtual void OnTaskStarted(object sender, EventArgs e)
		{
			try
			{
				if (TaskStarted != null)
				{
					TaskStarted(sender,e);
				}
			}
#pragma warning disable 168
			catch (Exception secondex)
#pragma warning restore 168
			{}
		}
		#endregion OnTaskStarted

		#region OnTaskCompleted

		/// <summary>Raises the OnTaskCompleted event</summary>    
		protected virtual void OnTaskCompleted(object sender, EventArgs e)
		{
			try
			{
				if (TaskCompleted != null)
				{
					TaskCompleted(sender,e);
				}
			}
#pragma warning disable 168
			catch (Exception secondex)
#pragma warning restore 168
			{}
		}
		#endregion OnTaskCompleted

		#endregion Methods
	}
}
