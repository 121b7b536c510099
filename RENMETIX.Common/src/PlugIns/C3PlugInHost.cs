using System;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;
using RENMETIX.Diagnostics;

namespace RENMETIX.Common.PlugIns
{	
	public class C3PlugInHost : C3TraceBase
	{
		#region delegate declarations

		/// <summary>
		/// These delegate types match the Raise methods' signatures. Control.Invoke needs them to
		/// call those methods back on the parent's thread.
		/// </summary>
		internal delegate void PlugInDelegate(IC3PlugIn PlugIn);

		internal delegate void SetPropertyDelegate(IC3PlugIn PlugIn, string Name, string Value);

		internal delegate void GetPropertyDelegate(IC3PlugIn PlugIn, string Name, ref object Value);

		internal delegate void SetStatusTextDelegate(IC3PlugIn PlugIn, string StatusText, C3PlugInStatusTypes StatusType, bool ShowMessageBox);

		internal delegate void RequestPlugInExecutionDelegate(IC3PlugIn PlugIn, Type PlugInTypeToExecute, C3PlugInParameters Parameters);
		#endregion

		#region constants

		private const string MENU_FAVORITES_MANAGE = "MENU_FAVORITES_MANAGE";
		private const int MENU_FAVORITES_PROFILE_ADD = 1;
		private const int MENU_FAVORITES_SHARED_ADD = 2;
		private const int MENU_FAVORITES_KEY = 3;

		private const string SETTINGSSECTIONNAME = "PlugInHost Settings";
		private const string SETTINGS = " Settings";
		private const string FAVORITES = " Favorites";
		private const string FAVORITESEXTN = ".xml";

		/// <summary>
		/// This folder is appended to each special data folder. The trailing backslash lets file
		/// names be appended without a separator.
		/// </summary>
		public const string DALDEZO_FOLDER = @"DaldeZo\V90\";
		public const string PLUGINSETTINGSDEFAULTTITLE = @"PlugIn Settings";

		#endregion

		#region fields

		private string _id;
		private string _applicationdatapath;
		private string _localapplicationdatapath;
		private string _commonapplicationdatapath;
		private C3Settings _hostsettings = null;
		private Hashtable _plugininstances = new Hashtable();
		private ArrayList _plugindescriptors = new ArrayList();
		private SortedList _pluginassemblydescriptors = new SortedList();	
		private Control _parent;
		private IC3PlugIn _selectedPlugIn;

		#endregion

		#region events

		//AfterPlugInDescriptorsLoaded event variables and implementation
		public event EventHandler AfterPlugInDescriptorsLoaded;

		/// <summary>
		/// Each On method swallows handler exceptions. If one handler throws, the handlers after it
		/// in the list are skipped and the host carries on.
		/// </summary>
		protected virtual void OnAfterPlugInDescriptorsLoaded(object sender, EventArgs e)
		{
			try
			{
				if (AfterPlugInDescriptorsLoaded != null)
					AfterPlugInDescriptorsLoaded(sender, e);
			} 
			catch(Exception) {/* suppress everything */} 
			finally 
			{
			}
		}

		//BeforePlugInsStopped event variables and implementation
		public event EventHandler BeforePlugInsStopped;

		protected virtual void OnBeforePlugInsStopped(object sender, EventArgs e)
		{
			try
			{
				if (BeforePlugInsStopped != null)
					BeforePlugInsStopped(sender, e);
			} 
			catch(Exception) {/* suppress everything */} 
			finally 
			{
			}
		}

		//PlugInDescriptorLoaded event variables and implementation
		public event C3PlugInEventHandler PlugInDescriptorLoaded;

		protected virtual void OnPlugInDescriptorLoaded(object sender, C3PlugInEventArgs e)
		{
			try
			{
				if (PlugInDescriptorLoaded != null)
					PlugInDescriptorLoaded(sender, e);
			} 
			catch(Exception) {/* suppress everything */} 
			finally 
			{
			}
		}

		//PlugInStarted event variables and implementation
		public event C3PlugInEventHandler PlugInStarted;

		protected virtual void OnPlugInStarted(object sender, C3PlugInEventArgs e)
		{
			try
			{
				if (PlugInStarted != null)
					PlugInStarted(sender, e);
			} 
			catch(Exception) {/* suppress everything */} 
			finally 
			{
			}
		}

		//PlugInStopped event variables and implementation
		public event C3PlugInEventHandler PlugInStopped;

		protected virtual void OnPlugInStopped(object sender, C3PlugInEventArgs e)
		{
			try
			{
				if (PlugInStopped != null)
					PlugInStopped(sender, e);
			} 
			catch(Exception) {/* suppress everything */} 
			finally 
			{
			}
		}	

		//PlugInSelected event variables and implementation
		public event C3PlugInEventHandler PlugInSelected;

		protected virtual void OnPlugInSelected(object sender, C3PlugInEventArgs e)
		{
			try
			{
				if (PlugInSelected != null)
					PlugInSelected(sender, e);
			} 
			catch(Exception) {/* suppress everything */} 
			finally 
			{
			}
		}
		
		//PlugInStatusChanged event variables and implementation
		public event C3PlugInStatusChangedEventHandler PlugInStatusChanged;


		/// <summary>
		/// RaisePlugInStatusChanged
		/// 
		/// This method should be called by the PlugIn on the PlugIn thread
		/// This method in turn will call the host parent thread which is
		/// not recommended as the primary way of doing this.  It is here
		/// just as a convenience.
		/// 
		/// </summary>
		public void RaisePlugInStatusChanged(IC3PlugIn PlugIn, string StatusText, C3PlugInStatusTypes StatusType, bool ShowMessageBox)
		{
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("PlugIn status has changed.");
				this.Trace.LogValue("PlugIn", PlugIn);
				this.Trace.LogValue("StatusText", StatusText);
				this.Trace.LogValue("StatusType", StatusType);
				this.Trace.LogValue("ShowMessageBox", ShowMessageBox);

				// With no parent control, the event is raised directly on the calling thread.
				if (_parent != null && _parent.InvokeRequired == true)
				{
					this.Trace.LogDebug("Delegating to parent thread.");
					SetStatusTextDelegate md = new SetStatusTextDelegate(RaisePlugInStatusChanged);
					object[] args = new object[] { PlugIn, StatusText, StatusType, ShowMessageBox };	
					// The same arguments are passed in the same order as the delegate signature.
					// Invoke runs this method again on the UI thread, where InvokeRequired is
					// false and the event is raised.
					_parent.Invoke(md, args);
					return;
				}

				C3PlugInStatusChangedEventArgs ce = new C3PlugInStatusChangedEventArgs(PlugIn, StatusText, StatusType, ShowMessageBox);
				this.OnPlugInStatusChanged(this, ce);
			}
			catch {/* suppress everything */}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}

		//PlugInPropertyChanged event variables and implementation
		public event C3PlugInPropertyChangedEventHandler PlugInPropertyChanged;

		/// <summary>
		/// RaisePlugInPropertyChanged
		/// 
		/// This method should be called by the PlugIn on the PlugIn thread
		/// This method in turn will call the host parent thread which is
		/// not recommended as the primary way of doing this.  It is here
		/// just as a convenience.
		/// 
		/// </summary>
		public void RaisePlugInPropertyChanged(IC3PlugIn PlugIn, string Name, string Value)
		{
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("PlugIn property has changed.");
				this.Trace.LogValue("PlugIn", PlugIn);
				this.Trace.LogValue("Name", Name);
				this.Trace.LogValue("Value", Value);

				if (_parent != null && _parent.InvokeRequired == true)
				{
					this.Trace.LogDebug("Delegating to parent thread.");
					SetPropertyDelegate md = new	SetPropertyDelegate(RaisePlugInPropertyChanged);
					object[] args = new object[] { PlugIn, Name, Value };	
					_parent.Invoke(md, args);
					return;
				}

				C3PlugInPropertyChangedEventArgs ce = new C3PlugInPropertyChangedEventArgs(PlugIn, Name, Value);
				this.OnPlugInPropertyChanged(this, ce);
			}
			catch {/* suppress everything */}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}

		//PlugInPropertyRequested event variables and implementation
		public event C3PlugInPropertyRequestedEventHandler PlugInPropertyRequested;

		/// <summary>
		/// RaisePlugInPropertyRequested
		/// 
		/// This method should be called by the PlugIn on the PlugIn thread
		/// PlugIns should avoid this method, but it works if needed.
		/// This method in turn will call the host parent thread which is
		/// not recommended as the primary way of doing this, but needed here.
		/// 
		/// </summary>
		public object RaisePlugInPropertyRequested(IC3PlugIn PlugIn, string propertyName)
		{
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("PlugIn has requested host property value.");
				this.Trace.LogValue("PlugIn", PlugIn);
				this.Trace.LogValue("propertyName", propertyName);

				// A value cannot be returned across threads here. Throwing is caught below, so a
				// request made off the UI thread always gets null rather than a value.
				if (_parent != null && _parent.InvokeRequired == true)
				{
					throw new Exception("Cross-thread Host PlugIn property requests are not allowed!");
				}

				C3PlugInPropertyRequestedEventArgs ce = new C3PlugInPropertyRequestedEventArgs(PlugIn, propertyName);
				// If no handler is attached, or a handler throws, the result is null. Callers
				// cannot tell "no value" from "failed".
				return this.OnPlugInPropertyRequested(this, ce);
			}
			catch 
			{
				return null;/* suppress everything */
			}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}

		protected virtual void OnPlugInStatusChanged(object sender, C3PlugInStatusChangedEventArgs e)
		{
			try
			{
				if (PlugInStatusChanged != null)
					PlugInStatusChanged(sender, e);
			} 
			catch(Exception) {/* suppress everything */} 
			finally 
			{
			}
		}

		protected virtual void OnPlugInPropertyChanged(object sender, C3PlugInPropertyChangedEventArgs e)
		{
			try
			{
				if (PlugInPropertyChanged != null)
					PlugInPropertyChanged(sender, e);
			} 
			catch(Exception) {/* suppress everything */} 
			finally 
			{
			}
		}

		/// <summary>
		/// The returned value comes from the last handler in the invocation list, because a
		/// multicast delegate returns only its final result.
		/// </summary>
		protected virtual object OnPlugInPropertyRequested(object sender, C3PlugInPropertyRequestedEventArgs e)
		{
			try
			{
				if (PlugInPropertyRequested != null)
					return PlugInPropertyRequested(sender, e);
				else
					return null;
			} 
			catch(Exception) 
			{
				return null;/* suppress everything */
			} 
		}

		//PlugInExecuteRequested event variables and implementation
		public event C3PlugInThreadTaskExecuteEventHandler PlugInExecuteRequested;
		
		/// <summary>
		/// RaisePlugInExecuteRequested
		/// 
		/// This method should be called by the PlugIn on the PlugIn thread
		/// This method in turn will call the host parent thread which is
		/// not recommended as the primary way of doing this.  It is here
		/// just as a convenience.
		/// 
		/// </summary>
		public void RaisePlugInExecuteRequested(IC3PlugIn PlugIn, Type PlugInTypeToExecute, C3PlugInParameters Parameters)
		{
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("PlugIn has requested to execute a new instance of another plugin type.");
				this.Trace.LogValue("PlugIn", PlugIn);
				this.Trace.LogValue("PlugInTypeToExecute", PlugInTypeToExecute);
				this.Trace.LogValue("Parameters", Parameters);

				if (_parent != null && _parent.InvokeRequired == true)
				{
					this.Trace.LogDebug("Delegating to parent thread.");
					RequestPlugInExecutionDelegate md = new RequestPlugInExecutionDelegate(RaisePlugInExecuteRequested);
					object[] args = new object[] { PlugIn, PlugInTypeToExecute, Parameters };	
					_parent.Invoke(md, args);
					return;
				}

				C3PlugInThreadTaskExecuteEventArgs ce = new C3PlugInThreadTaskExecuteEventArgs(PlugIn, PlugInTypeToExecute, Parameters);
				this.OnPlugInExecuteRequested(this, ce);
			}
			catch {/* suppress everything */}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}
	
		protected virtual void OnPlugInExecuteRequested(object sender, C3PlugInThreadTaskExecuteEventArgs e)
		{
			try
			{
				if (PlugInExecuteRequested != null)
					PlugInExecuteRequested(sender, e);
			} 
			catch(Exception) {/* suppress everything */} 
			finally 
			{
			}
		}

		//PlugInStartedUI event variables and implementation
		public event C3PlugInEventHandler PlugInStartedUI;

		protected virtual void OnPlugInStartedUI(object sender, C3PlugInEventArgs e)
		{
			try
			{
				if (PlugInStartedUI != null)
					PlugInStartedUI(sender, e);
			} 
			catch(Exception) {/* suppress everything */} 
			finally 
			{
			}
		}

		//PlugInStoppedUI event variables and implementation
		public event C3PlugInEventHandler PlugInStoppedUI;

		protected virtual void OnPlugInStoppedUI(object sender, C3PlugInEventArgs e)
		{
			try
			{
				if (PlugInStoppedUI != null)
					PlugInStoppedUI(sender, e);
			} 
			catch(Exception) {/* suppress everything */} 
			finally 
			{
			}
		}

		//PlugInThreadTaskStarted event variables and implementation
		public event C3PlugInEventHandler PlugInThreadTaskStarted;

		protected virtual void OnPlugInThreadTaskStarted(object sender, C3PlugInEventArgs e)
		{
			try
			{
				if (PlugInThreadTaskStarted != null)
					PlugInThreadTaskStarted(sender, e);
			} 
			catch(Exception) {/* suppress everything */} 
			finally 
			{
			}
		}

		public void RaisePlugInThreadTaskStarted(IC3PlugIn PlugIn)
		{
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("PlugIn thread task has started.");
				this.Trace.LogValue("PlugIn", PlugIn);

				if (_parent != null && _parent.InvokeRequired == true)
				{
					this.Trace.LogDebug("Delegating to parent thread.");
					PlugInDelegate md = new	PlugInDelegate(RaisePlugInThreadTaskStarted);
					object[] args = new object[] { PlugIn };
					_parent.Invoke(md, args);
					return;
				}

				// PlugIn must not be null. A null here throws inside the try and is silently
				// swallowed, so no event is raised.
				C3PlugInEventArgs ce = new C3PlugInEventArgs(PlugIn, PlugIn.PlugInDescriptor);
				this.OnPlugInThreadTaskStarted(this, ce);
			}
			catch {/* suppress everything */}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}

		//PlugInThreadTaskStopped event variables and implementation
		public event C3PlugInEventHandler PlugInThreadTaskStopped;

		protected virtual void OnPlugInThreadTaskStopped(object sender, C3PlugInEventArgs e)
		{
			try
			{
				if (PlugInThreadTaskStopped != null)
					PlugInThreadTaskStopped(sender, e);
			} 
			catch(Exception) {/* suppress everything */} 
			finally 
			{
			}
		}

		public void RaisePlugInThreadTaskStopped(IC3PlugIn PlugIn)
		{
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("PlugIn thread task has stopped.");
				this.Trace.LogValue("PlugIn", PlugIn);

				if (_parent != null && _parent.InvokeRequired == true)
				{
					this.Trace.LogDebug("Delegating to parent thread.");
					PlugInDelegate md = new	PlugInDelegate(RaisePlugInThreadTaskStopped);
					object[] args = new object[] { PlugIn };
					_parent.Invoke(md, args);
					return;
				}

				C3PlugInEventArgs ce = new C3PlugInEventArgs(PlugIn, PlugIn.PlugInDescriptor);
				this.OnPlugInThreadTaskStopped(this, ce);
			}
			catch {/* suppress everything */}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}

		//PlugInStopRequested event variables and implementation
		public event C3PlugInEventHandler PlugInStopRequested;

		protected virtual void OnPlugInStopRequested(object sender, C3PlugInEventArgs e)
		{
			try
			{
				if (PlugInStopRequested != null)
					PlugInStopRequested(sender, e);
			} 
			catch(Exception) {/* suppress everything */} 
			finally 
			{
			}
		}

		public void RaisePlugInStopRequested(IC3PlugIn PlugIn)
		{
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("PlugIn has requested that it be stopped.");
				this.Trace.LogValue("PlugIn", PlugIn);

				if (_parent != null && _parent.InvokeRequired == true)
				{
					this.Trace.LogDebug("Delegating to parent thread.");
					PlugInDelegate md = new	PlugInDelegate(RaisePlugInStopRequested);
					object[] args = new object[] { PlugIn };
					_parent.Invoke(md, args);
					return;
				}

				C3PlugInEventArgs ce = new C3PlugInEventArgs(PlugIn, PlugIn.PlugInDescriptor);
				this.OnPlugInStopRequested(this, ce);
			}
			catch {/* suppress everything */}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}

		//SettingsLoading event variables and implementation
		public event C3PlugInSettingsEventHandler SettingsLoading;
		
		//SettingsSaving event variables and implementation
		public event C3PlugInSettingsEventHandler SettingsSaving;
		
		protected virtual void OnSettingsLoading(object sender, C3PlugInSettingsEventArgs e)
		{
			try
			{
				if (SettingsLoading != null)
					SettingsLoading(sender, e);
			} 
			catch(Exception) {/* suppress everything */} 
			finally 
			{
			}
		}
		
		protected virtual void OnSettingsSaving(object sender, C3PlugInSettingsEventArgs e)
		{
			try
			{
				if (SettingsSaving != null)
					SettingsSaving(sender, e);
			} 
			catch(Exception) {/* suppress everything */} 
			finally 
			{
			}
		}

		#endregion

		#region properties

		/// <summary>
		/// ID
		/// 
		/// Read only public property which returns the host's id.
		/// 
		/// </summary>
		public string ID
		{
			get
			{
				return _id;
			}
		}

		/// <summary>
		/// LocalApplicationDataPath
		/// </summary>
		public string LocalApplicationDataPath
		{
			get
			{
				return _localapplicationdatapath;
			}
			set
			{
				// A null assignment is ignored, so the path set in the constructor stays in place.
				if (value != null)
					_localapplicationdatapath = value;
			}
		}

		/// <summary>
		/// CommonApplicationDataPath
		/// </summary>
		public string CommonApplicationDataPath
		{
			get
			{
				return _commonapplicationdatapath;
			}
			set
			{
				if (value != null)
					_commonapplicationdatapath = value;
			}
		}

		/// <summary>
		/// ApplicationDataPath
		/// 
		/// Public property which sets and returns the application data path.
		/// 
		/// </summary>
		public string ApplicationDataPath
		{
			get
			{
				return _applicationdatapath;
			}
			set
			{
				if (value != null)
					_applicationdatapath = value;
			}
		}

		public IC3PlugIn SelectedPlugIn
		{
			get
			{
				return _selectedPlugIn;
			}
		}

		public int DescriptorCount
		{
			get
			{
				return _plugindescriptors.Count;
			}
		}

		public Control Parent
		{
			get
			{
				return _parent;
			}
		}

		public int AssemblyDescriptorCount
		{
			get
			{
				return _pluginassemblydescriptors.Count;
			}
		}

		public int InstanceCount
		{
			get
			{
				return _plugininstances.Count;
			}
		}

		#endregion

		#region constructors

		/// <summary>
		/// ConstructorC3PlugInHost
		/// 
		/// Constructor for the PlugIn Host.
		/// 
		/// </summary>
		public C3PlugInHost(Control parent, C3TraceSession TraceSession) : base(TraceSession)
		{
			try
			{
				// Each host gets a new GUID, so the ID is different on every run.
				_id = Guid.NewGuid().ToString();
				_parent = parent;

				// Each data path ends with a backslash, so file names can be appended directly.
				_applicationdatapath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + DALDEZO_FOLDER;
				_commonapplicationdatapath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + DALDEZO_FOLDER;
				_localapplicationdatapath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\" + DALDEZO_FOLDER;
			}
			catch (C3PlugInException)
			{
				throw;
			}
			catch (Exception e)
			{
				C3PlugInException ce = new C3PlugInException(PlugInErrors.HOST_CONSTRUCTOR, e.Message, e);
				throw ce;
			}
		}

		#endregion

		#region methods

		//the main PlugIn engine of the PlugIn Host, provides the logic for
		//looking for, loading assemblies, types and instances and providing
		//all the logic for services provided for in the IC3PlugInHost interface

		/// <summary>
		/// LoadPlugInDescriptors
		/// 
		/// This method will load PlugIn descriptors from the file path
		/// specifiec into this Host's internal store of descriptors.  A 
		/// PlugIn descriptor is an object which wraps a specific PlugIn 
		/// type (C# class type).
		/// 
		/// </summary>
		public void LoadPlugInDescriptors(string PlugInPath, string FileSearchPattern)
		{
			C3PlugInAssemblyDescriptor aDescriptor;
			C3PlugInDescriptor pDescriptor;

			bool found = false;

			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("Loading plugin descriptors.");
				this.Trace.LogValue("PlugInPath", PlugInPath);
				this.Trace.LogValue("FileSearchPattern", FileSearchPattern);

				// A null pattern means every .dll file in PlugInPath is scanned.
				if (FileSearchPattern == null)
					FileSearchPattern = "*.dll";

				//first read all of the available types in the directory
				//note that this method means that ALL plugins MUST
				//implement IC3PlugIn (for now), otherwise it will be missed
				Type[] types = C3PlugInManager.LoadPlugInTypes(C3PlugInManager.C3PluginCriteria.InterFace, typeof(IC3PlugIn), PlugInPath, FileSearchPattern, this.Trace);
				
				//if no plugin types can be found just exit
				if (types != null) 
				{
					//load the assemblies
					foreach (Type type in types)
					{
						// Assembly descriptors are keyed by Assembly.FullName. Several add-in
						// types from one library share a single assembly descriptor, and loading
						// the same folder twice adds no new entry.
						int whichone = _pluginassemblydescriptors.IndexOfKey(type.Assembly.FullName);
						if (whichone > -1)
							aDescriptor = (C3PlugInAssemblyDescriptor)_pluginassemblydescriptors.GetByIndex(whichone);
						else
						{
							aDescriptor = new C3PlugInAssemblyDescriptor(type.Assembly);
							_pluginassemblydescriptors.Add(type.Assembly.FullName, aDescriptor);
						}
						
						//first check to ensure that the duplicate has not been previously loaded
						//i.e. same directory twice
						found = false;
						// The check is on Type identity, so a type already known is skipped and
						// raises no PlugInDescriptorLoaded event a second time. The same class
						// loaded from a different copy of its library is a different Type and is
						// added again.
						foreach (C3PlugInDescriptor d in _plugindescriptors)
						{
							//similarly could have checked the Assembly property of the PlugInDescriptor rather
							//than inspecting the types themselves
							if (d.Type == type)
							{
								found = true;
								break;
							}
						}
						
						//if the type is not found we want to create one - note this does nothing
						//with instances etc.
						if(found == false) 
						{
							//add the descriptors
							pDescriptor = new C3PlugInDescriptor(type, aDescriptor);
							_plugindescriptors.Add(pDescriptor);
							
							this.Trace.LogObject("PlugIn type found.", pDescriptor);
							
							//raise the event
							C3PlugInEventArgs ce = new C3PlugInEventArgs(null, pDescriptor);
							OnPlugInDescriptorLoaded(this, ce);
						}
					}
				}
				
				//call our event to see if anyone needs to do any post processing
				this.OnAfterPlugInDescriptorsLoaded(this, EventArgs.Empty);
			}
			catch (C3PlugInException)
			{
				throw;
			}
			catch(Exception e) 
			{
				C3PlugInException ce = new C3PlugInException(PlugInErrors.HOST_LOADPLUGINDESCRIPTORS, PlugInPath, e.Message, e);
				throw ce;
			}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}

		/// <summary>
		/// StopAllPlugIns
		/// 
		/// This method will stop all active plugins that are hosted in this PlugIn host.
		/// No error checking/handling is done to determine the success or failure of 
		/// this method.   
		/// 
		/// </summary>
		public void StopAllPlugIns()
		{
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("Stopping ALL plugin instances.");

				//clean up all PlugIn instances
				
				//event first
				this.OnBeforePlugInsStopped(this, EventArgs.Empty);

				//all the stopping...
				IC3PlugIn[] plugins = new IC3PlugIn[_plugininstances.Count];
				// The instances are copied to an array first. StopPlugIn and its event handlers
				// then run without enumerating the live Hashtable, so a handler that destroys an
				// instance does not break the loop.
				_plugininstances.Values.CopyTo(plugins, 0);
				// If one add-in fails to stop, the exception leaves the loop and the remaining
				// add-ins stay running.
				foreach (IC3PlugIn plugin in plugins)
					StopPlugIn(plugin);
			}
			catch (C3PlugInException)
			{
				throw;
			}
			catch (Exception e)
			{
				C3PlugInException ce = new C3PlugInException(PlugInErrors.HOST_STOPALLPLUGINS, e.Message, e);
				throw ce;
			}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}

		/// <summary>
		/// StopPlugIn
		/// 
		/// This method will stop a currently running PlugIn. Note that the PlugIn instance
		/// is not destroyed, and can be started again if needed. No error catching is done
		/// to determine the success or failure of this method.  However, once destroyed, the
		/// plugin instance will not exist in this Host's store and will have to be recreated.
		/// 
		/// </summary>
		public bool StopPlugIn(IC3PlugIn plugin)
		{
			C3Settings settings = null;
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("Stopping plugin instance.");
				this.Trace.LogValue("plugin", plugin);

				if (plugin == null)
					return false;
				
				// Stopping an add-in that is already stopped succeeds without touching settings or
				// raising events.
				if (plugin.IsPlugInStarted == false)
					return true;

				// The favourites file is named after the add-in's full type name, so every
				// instance of one type shares the same file. For example, with type MyTools.Viewer
				// the path is ApplicationDataPath + "MyTools.Viewer Favorites.xml".
				settings = new C3Settings(ApplicationDataPath + plugin.PlugInDescriptor.Type.FullName + FAVORITES + FAVORITESEXTN, C3Trace.NoTrace);

				// Settings are saved while the add-in is still running, before StopPlugIn, so it
				// can still read its own state.
				plugin.SavePlugInSettings(PLUGINSETTINGSDEFAULTTITLE, settings, PLUGINSETTINGSDEFAULTTITLE);
				
				plugin.StopPlugIn();
				C3PlugInEventArgs ce = new C3PlugInEventArgs(plugin, plugin.PlugInDescriptor);
				OnPlugInStopped(this, ce);
				
				// A stopped add-in cannot stay selected. Selection is cleared with no
				// PlugInSelected event, because SetSelectedPlugIn(null) returns early.
				if (_selectedPlugIn != null && _selectedPlugIn.PlugInID == plugin.PlugInID)
					SetSelectedPlugIn(null);

				return true;
			}
			catch (C3PlugInException)
			{
				throw;
			}
			catch(Exception e) 
			{
				// If plugin is null this path is never reached, because the null check returns
				// first.
				C3PlugInException ce = new C3PlugInException(PlugInErrors.HOST_STOPPLUGIN, plugin.PlugInDescriptor.Title, e.Message, e);
				throw ce;
			}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}

		/// <summary>
		/// StartPlugIn
		/// 
		/// This method will start a previously stopped plugin instance.  Note, however, that
		/// the method cannot be used to create a NEW instance or RESTART a previously destroyed
		/// PlugIn instance.  No error checking/handling is done.
		/// 
		/// </summary>
		public bool StartPlugIn(IC3PlugIn plugin)
		{
			C3Settings settings = null;
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("Start plugin instance.");
				this.Trace.LogValue("plugin", plugin);

				if (plugin == null)
					return false;
				
				// Starting an add-in that is already running succeeds without reloading settings
				// or raising PlugInStarted.
				if (plugin.IsPlugInStarted == true)
					return true;

				settings = new C3Settings(ApplicationDataPath + plugin.PlugInDescriptor.Type.FullName + FAVORITES + FAVORITESEXTN, C3Trace.NoTrace);
				// Favourites are loaded before StartPlugIn, so the add-in starts with its saved
				// state. This is the same file StopPlugIn writes.
				plugin.LoadPlugInSettings(PLUGINSETTINGSDEFAULTTITLE, settings, PLUGINSETTINGSDEFAULTTITLE);
				
				plugin.StartPlugIn();
				C3PlugInEventArgs ce = new C3PlugInEventArgs(plugin, plugin.PlugInDescriptor);
				OnPlugInStarted(this, ce);

				return true;
			}
			catch (C3PlugInException)
			{
				throw;
			}
			catch(Exception e) 
			{
				C3PlugInException ce = new C3PlugInException(PlugInErrors.HOST_STARTPLUGIN, plugin.PlugInDescriptor.Title, e.Message, e);
				throw ce;
			}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}

		/// <summary>
		/// FindDescriptor
		/// 
		/// This method will look for a specific descriptor in the internal store
		/// of descriptors based upon the type which the descriptor wraps.  Returns
		/// null if not found.
		/// 
		/// </summary>
		public C3PlugInDescriptor FindDescriptor(Type PlugInType)
		{
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("Finding plugin descriptor.");
				this.Trace.LogValue("PlugInType", PlugInType);

				foreach (C3PlugInDescriptor d in _plugindescriptors)
				{
					// Object.Equals on Type matches only the exact same loaded Type, not a
					// same-named type from another assembly load.
					if (Object.Equals(d.Type, PlugInType))
					{
						return d;
					}
				}
				this.Trace.LogDebug("Plugin descriptor not found!");

				return null;
			}
			catch (C3PlugInException)
			{
				throw;
			}
			catch(Exception e) 
			{
				C3PlugInException ce = new C3PlugInException(PlugInErrors.HOST_FINDDESCRIPTOR, PlugInType.FullName, e.Message, e);
				throw ce;
			}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}

		/// <summary>
		/// IsInstanceCreated
		/// 
		/// This method tells one if a specific instance has been created for
		/// the specific plugin descriptor passed in.  Useful when checking
		/// for singleton and non-singleton references to be properly observed.
		/// 
		/// False is returned if no plugin can be found.
		/// 
		/// </summary>
		public bool IsInstanceCreated(C3PlugInDescriptor descriptor)
		{
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("Finding plugin instance by descriptor.");
				this.Trace.LogValue("descriptor", descriptor);

				// The match is on the type's full-name string, unlike FindDescriptor, so instances
				// of a same-named type from another library copy also count. A null descriptor
				// throws and is reported as "unknown".
				foreach (IC3PlugIn p in _plugininstances.Values)
				{
					if (p.PlugInDescriptor.Type.FullName == descriptor.Type.FullName)
					{
						this.Trace.LogDebug("Plugin instance found!");
						return true;
					}
				}
                
				this.Trace.LogDebug("Plugin instance not found!");

				return false;
			}
			catch (C3PlugInException)
			{
				throw;
			}
			catch(Exception e) 
			{
				string descriptor_error = descriptor == null ? "unknown" : descriptor.Type.FullName.ToString();
				C3PlugInException ce = new C3PlugInException(PlugInErrors.HOST_FINDINSTANCE, descriptor_error, e.Message, e);
				throw ce;
			}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}

		/// <summary>
		/// FindInstance
		/// 
		/// This method will look for a specific instance in the internal store
		/// of instances based upon the plugin IC3PlugInID (not file path).
		/// Returns null if not found.
		/// 
		/// Note that this method is useful in determining if a plugin with a specific
		/// ID should not be created by mistake if the plugin is allowed to have MULTI-instances.
		/// Thus, you can check to see if this method returns null and only create a
		/// new PlugIn instance if null is returned. That way you can avoid having
		/// multiple instances being started by mistake.
		/// 
		/// </summary>
		public IC3PlugIn FindInstance(string PlugInID)
		{
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("Finding plugin instance by ID.");
				this.Trace.LogValue("PlugInID", PlugInID);

				// A null PlugInID makes Hashtable.ContainsKey throw, and the error is reported as
				// HOST_FINDINSTANCE.
				if (_plugininstances.ContainsKey(PlugInID))
					return (IC3PlugIn)_plugininstances[PlugInID];
				
				this.Trace.LogDebug("Plugin instance not found!");

				return null;
			}
			catch (C3PlugInException)
			{
				throw;
			}
			catch(Exception e) 
			{
				C3PlugInException ce = new C3PlugInException(PlugInErrors.HOST_FINDINSTANCE, PlugInID, e.Message, e);
				throw ce;
			}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}

		/// <summary>
		/// SetSelectedPlugIn
		/// 
		/// This method allows a client of the host to set the start-time selected
		/// plugin instance.  Note that this method works in association only with
		/// the DaldeZo PlugIn Tab Host UI.
		/// 
		/// </summary>
		public void SetSelectedPlugIn(string PlugInID)
		{
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("Setting selected plugin instance by ID.");
				this.Trace.LogValue("PlugInID", PlugInID);
				//need to check to see that it isn't null
				if (PlugInID == null)
				{
					_selectedPlugIn = null;
					return;
				}
				
				//not null
				IC3PlugIn plugin = FindInstance(PlugInID);
				
				//not found
				if (plugin == null)
				{
					// An ID that is not in the instance store is an error, not a silent no-op.
					throw new C3PlugInException(PlugInErrors.HOST_PLUGIN_ID_NOT_FOUND, PlugInID, null);
				}
				
				//found
				if (this._selectedPlugIn != null && _selectedPlugIn.PlugInID == plugin.PlugInID)
				{
					C3PlugInEventArgs cea = new C3PlugInEventArgs(_selectedPlugIn, _selectedPlugIn.PlugInDescriptor);
                    OnPlugInSelected(this, cea);
					return;
				}

				_selectedPlugIn = plugin;
				_selectedPlugIn.SelectPlugIn();

				// The new selection's current status is pushed to the UI so that the status
				// display matches the add-in that was just selected.
				RaisePlugInStatusChanged(_selectedPlugIn, _selectedPlugIn.PlugInStatus, _selectedPlugIn.PlugInStatusType, false);
				
				C3PlugInEventArgs ce = new C3PlugInEventArgs(_selectedPlugIn, _selectedPlugIn.PlugInDescriptor);
				OnPlugInSelected(this, ce);
			}
			catch (C3PlugInException)
			{
				throw;
			}
			catch(Exception e) 
			{
				C3PlugInException ce = new C3PlugInException(PlugInErrors.HOST_SETSELECTEDPLUGIN, PlugInID, e.Message, e);
				throw ce;
			}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}

		/// <summary>
		/// ShowPlugInUI
		/// 
		/// This method calls the specified PlugIn's ShowPlugInUI method. Note
		/// that this is a synchronous call and that this call will block until
		/// the plugin method returns.
		/// 
		/// </summary>
		public void ShowPlugInUI(IC3PlugIn plugin, PlugInRequesterTypes requester, C3PlugInParameters parameters)
		{
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("Calling PlugIn ShowPlugInUI method.");
				this.Trace.LogValue("plugin", plugin);
				this.Trace.LogValue("requester", requester);
				this.Trace.LogValue("parameters", parameters);
				
				plugin.ShowPlugInUI(requester, parameters);
			}
			catch (C3PlugInException)
			{
				throw;
			}
			catch(Exception e) 
			{
				C3PlugInException ce = new C3PlugInException(PlugInErrors.HOST_EXECUTEPLUGIN, plugin.PlugInDescriptor.Title, e.Message, e);
				throw ce;
			}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}

		/// <summary>
		/// LoadPlugInUI
		/// 
		/// This method calls the specified PlugIn's LoadPlugInUI method. Note
		/// that this is a synchronous call and that this call will block until
		/// the plugin method returns.
		/// 
		/// </summary>
		public void LoadPlugInUI(IC3PlugIn plugin, PlugInRequesterTypes requester, C3PlugInParameters parameters)
		{
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("Calling PlugIn LoadPlugInUI method.");
				this.Trace.LogValue("plugin", plugin);
				this.Trace.LogValue("requester", requester);
				this.Trace.LogValue("parameters", parameters);
				
				plugin.LoadPlugInUI(requester, parameters);
			}
			catch (C3PlugInException)
			{
				throw;
			}
			catch(Exception e) 
			{
				C3PlugInException ce = new C3PlugInException(PlugInErrors.HOST_EXECUTEPLUGIN, plugin.PlugInDescriptor.Title, e.Message, e);
				throw ce;
			}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}

		//this StartPlugInUI and StopPlugInUI are to support the PlugIns
		//ability to be UIless, or if Requesters like the ANNIE PlugIn Manager
		//to be able to control when the PlugIn talks to the console (start, stop)
		//where (i.e. not all PlugIns should be allowed to video, some will have to
		//start and stop cyclicly after they are created based on user interaction,
		//timers in some cases and at create-time for others).

		/// <summary>
		/// StartPlugInUI
		/// 
		/// This method will allow PlugIns and/or Hosts Requesters to start the
		/// PlugIn displaying and reflecting itself to the PlugIn console UI.
		/// 
		/// </summary>
		public bool StartPlugInUI(IC3PlugIn plugin)
		{
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("Start plugin control UI thread task.");
				this.Trace.LogValue("plugin", plugin);

				if (plugin == null)
					return false;
				
				// Asking to start a UI task that is already running returns false and raises no
				// event.
				if (plugin.IsPlugInThreadTaskRunning == true)
					return false;
				
				plugin.StartPlugInUI();
				C3PlugInEventArgs ce = new C3PlugInEventArgs(plugin, plugin.PlugInDescriptor);
				OnPlugInStartedUI(this, ce);
				return true;
			}
			catch (C3PlugInException)
			{
				throw;
			}
			catch(Exception e) 
			{
				C3PlugInException ce = new C3PlugInException(PlugInErrors.HOST_STARTPLUGIN, plugin.PlugInDescriptor.Title, e.Message, e);
				throw ce;
			}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}

		/// <summary>
		/// StopPlugInUI
		/// 
		/// This method will allow PlugIns and/or Hosts Requesters to stop the
		/// PlugIn displaying and reflecting itself to the PlugIn console UI.
		/// 
		/// </summary>
		public bool StopPlugInUI(IC3PlugIn plugin)
		{
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("Stop plugin control UI thread task.");
				this.Trace.LogValue("plugin", plugin);

				if (plugin == null)
					return false;
				
				// Asking to stop a UI task that is not running returns false and raises no event.
				if (plugin.IsPlugInThreadTaskRunning == false)
					return false;
				
				plugin.StopPlugInUI();
				C3PlugInEventArgs ce = new C3PlugInEventArgs(plugin, plugin.PlugInDescriptor);
				OnPlugInStoppedUI(this, ce);
				return true;
			}
			catch (C3PlugInException)
			{
				throw;
			}
			catch(Exception e) 
			{
				C3PlugInException ce = new C3PlugInException(PlugInErrors.HOST_STOPPLUGIN, plugin.PlugInDescriptor.Title, e.Message, e);
				throw ce;
			}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}
		
		/// <summary>
		/// _CreateObject
		/// 
		/// This method uses .NET Reflection to attempt to create a C# class
		/// from the specified type.  If there is no proper no-arg constructor
		/// for the specified type, null will be returned.
		/// 
		/// </summary>
		private object _CreateObject(Type oType)
		{
			try
			{
				// Only a public parameterless constructor is looked up. Types without one give
				// null, and the caller's cast then fails on use.
				ConstructorInfo cInfo = oType.GetConstructor(new Type[] {});
				if (cInfo == null)
					return null;
				return cInfo.Invoke(new object[] {});
			}
			catch (C3PlugInException)
			{
				throw;
			}
			catch (TargetInvocationException tiex)
			{
				string the_type = "Unknown Type";
				if (oType != null)
					the_type = oType.FullName;
				// Exceptions thrown by the constructor arrive wrapped in
				// TargetInvocationException. The inner exception's text is reported so the
				// add-in's own error is visible.
				if (tiex.InnerException != null)
				{
					C3PlugInException pe = new C3PlugInException(PlugInErrors.HOST_CREATEPLUGIN, the_type, tiex.InnerException.ToString(), tiex);
					throw pe;
				}
				else
				{
					C3PlugInException pe = new C3PlugInException(PlugInErrors.HOST_CREATEPLUGIN, the_type, tiex.ToString(), tiex);
					throw pe;
				}
			}
			catch(Exception ex)
			{
				string the_type = "Unknown Type";
				if (oType != null)
					the_type = oType.FullName;
				C3PlugInException pe = new C3PlugInException(PlugInErrors.HOST_CREATEPLUGIN, the_type, ex.Message, ex);
				throw pe;
			}
		}

		/// <summary>
		/// CreatePlugInInstance
		/// 
		/// This method will create a new instance of a specified PlugIn based
		/// upon the C3PlugInDescriptor provided.  This method will check to
		/// see if the allowmultiple instance flag is set on the descriptor and
		/// throw if that plugin already has an instance created.
		/// 
		/// The host ALWAYS calls the InitializePlugIn() method on the IC3PlugIn
		/// object after it has been created. This is very important, as the
		/// PlugIn session is created there.
		/// 
		/// </summary>
		public IC3PlugIn CreatePlugInInstance(C3PlugInDescriptor descriptor)
		{
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("Creating plugin instance from plugin descriptor.");
				this.Trace.LogValue("descriptor", descriptor);

				// A single-instance add-in that already has an instance is rejected before
				// anything is created.
				if (descriptor.AllowMultipleInstances == false && this.IsInstanceCreated(descriptor))
				{
					C3PlugInException ex = new C3PlugInException(PlugInErrors.HOST_MULTIINSTANCE_NOT_ALLOWED, descriptor.Title, null);
					throw ex;
				}
				
				// If _CreateObject returns null, the next call throws a NullReferenceException,
				// which is reported as HOST_CREATEPLUGININSTANCE.
				IC3PlugIn plugin = (IC3PlugIn)_CreateObject(descriptor.Type);

				//the plugin MUST implement the host callback interface, to work properly
				plugin.InitializePlugIn(this, descriptor, this.Trace);
				// The store is keyed by the add-in's own ID. Hashtable.Add throws if two instances
				// report the same ID.
				_plugininstances.Add(plugin.PlugInID, plugin);
				
				return plugin;
			}
			catch (C3PlugInException)
			{
				throw;
			}
			catch(Exception e) 
			{
				C3PlugInException ce = new C3PlugInException(PlugInErrors.HOST_CREATEPLUGININSTANCE, descriptor.Title, descriptor.Type.FullName, e.Message, e);
				throw ce;
			}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}

		/// <summary>
		/// DestroyPlugInInstance
		/// 
		/// This method will remove the specified plugin instance from the host store
		/// effectively and finally destroying it.  Thus once destroyed the PlugIn
		/// cannot be restarted until asked for to be created (via CreatePlugInInstance).
		/// 
		/// </summary>
		public void DestroyPlugInInstance(IC3PlugIn PlugIn)
		{
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("Destroying plugin instance.");
				this.Trace.LogValue("PlugIn", PlugIn);
				
				// Removing an instance only drops it from the store. It is neither stopped nor
				// deselected here, so call StopPlugIn first if it is running.
				if (_plugininstances.ContainsKey(PlugIn.PlugInID))
					_plugininstances.Remove(PlugIn.PlugInID);
			}
			catch (C3PlugInException)
			{
				throw;
			}
			catch(Exception e) 
			{
				C3PlugInException ce = new C3PlugInException(PlugInErrors.HOST_DESTROYPLUGININSTANCE, PlugIn.PlugInDescriptor.Title, PlugIn.PlugInDescriptor.Type.FullName, PlugIn.PlugInID, e.Message, e);
				throw ce;
			}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}

		/// <summary>
		/// IsThreadTaskRunning
		/// 
		/// This method iterates through the instances and see if any
		/// of the instances are running.  Note that the threads are
		/// really tasks in the .NET world (as opposed to threads).
		/// 
		/// </summary>
		public bool IsThreadTaskRunning()
		{
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("Determines if any plugin thread tasks are currently running.");

				// The instances are copied to an array before the add-ins are queried, so the
				// Hashtable is not enumerated while their properties run.
				IC3PlugIn[] plugins = new IC3PlugIn[_plugininstances.Count];
				_plugininstances.Values.CopyTo(plugins, 0);
				foreach (IC3PlugIn plugin in plugins)
				{
					if (plugin.IsPlugInThreadTaskRunning == true)
						return true;
				}
				
				this.Trace.LogDebug("No plugin thread tasks are currently running.");

				return false;
			}
			catch (C3PlugInException)
			{
				throw;
			}
			catch (Exception e)
			{
				C3PlugInException ce = new C3PlugInException(PlugInErrors.HOST_ISTHREADTASKRUNNING, e.Message, e);
				throw ce;
			}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}

		/// <summary>
		/// LoadSettings
		/// 
		/// This method will load the settings for the host from the
		/// settings file of the specified application id.
		/// 
		/// </summary>
		public void LoadSettings(string ApplicationID)
		{
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("Loading plugin host settings.");
				this.Trace.LogValue("ApplicationID", ApplicationID);

				// There is one settings file per application ID. For example, ID "Main" gives
				// ApplicationDataPath + "C3PlugIn Host - Main Settings.xml".
				_hostsettings = new C3Settings(ApplicationDataPath + "C3PlugIn Host - " + ApplicationID + " Settings.xml", C3Trace.NoTrace);
				C3PlugInSettingsEventArgs ce = new C3PlugInSettingsEventArgs(SETTINGSSECTIONNAME, _hostsettings, SETTINGSSECTIONNAME);
				// Handlers read their values from the loaded settings under the section name.
				OnSettingsLoading(this, ce);
			}
			catch (C3PlugInException)
			{
				// On any failure the settings are dropped, so a later SaveSettings does nothing
				// instead of writing partial state.
				_hostsettings = null;
				throw;
			}
			catch (Exception e)
			{
				_hostsettings = null;
				C3PlugInException ce = new C3PlugInException(PlugInErrors.HOST_LOADSETTINGS, e.Message, e);
				throw ce;
			}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}

		/// <summary>
		/// SaveSettings
		/// 
		/// This method will save the previously loaded settings for the
		/// host from memory to the disk.
		/// 
		/// </summary>
		public void SaveSettings()
		{
			try
			{
				this.Trace.EnterMethod();
				this.Trace.LogDebug("Saving plugin host settings.");

				// Saving before a successful LoadSettings does nothing.
				if (_hostsettings == null)
					return;
				C3PlugInSettingsEventArgs ce = new C3PlugInSettingsEventArgs(SETTINGSSECTIONNAME, _hostsettings, SETTINGSSECTIONNAME);
				// Handlers write their values into the settings first, and only then is the file
				// written to disk.
				OnSettingsSaving(this, ce);
				_hostsettings.SaveSettings();
			}
			catch (C3PlugInException)
			{
				throw;
			}
			catch (Exception e)
			{
				C3PlugInException ce = new C3PlugInException(PlugInErrors.HOST_SAVESETTINGS, e.Message, e);
				throw ce;
			}
			finally
			{
				this.Trace.LeaveMethod();
			}
		}
	
		#endregion
	} 
}
