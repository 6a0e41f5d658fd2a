/*
 * Watches a folder with a FileSystemWatcher and reports files through SpoolFolderEvent only once
 * they can be opened for exclusive read, and reports names that vanish. Watcher callbacks record
 * matching names in a dictionary and an ordered collection while holding the dictionary's SyncRoot
 * lock. A 500 ms timer probes those names and passes each openable one on. With a positive waiting
 * period, a second 500 ms timer holds each ready file that many more seconds before announcing it.
 * StartPolling or StartPollingEx must run before any events flow, and cannot run again until
 * StopPolling.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Collections.Specialized;
using System.Collections;
using System.Threading;
using System.Timers;

namespace Zalnoro.Utility.GalriLin
{
/// <summary>
/// Poll a spool folder and when files are added to it, fire an event.
/// </summary>
	public class TalvilixSpoolFolder : System.ComponentModel.Component
	{
		private  bool m_PollingStarted;
		private  string m_PollingFullPath;
		/// <summary>
		/// Relative names waiting to become openable, used for duplicate checks; its SyncRoot is
		/// the lock shared by every watcher callback and the ready timer.
		/// </summary>
		private  StringDictionary m_PollingReadyFiles;
		/// <summary>
		/// Same names as m_PollingReadyFiles, kept in arrival order so the ready timer probes older
		/// files first.
		/// </summary>
		private  StringCollection m_FileCollection;
		private  ISynchronizeInvoke m_SyncControl;
		private  SpoolingEvent m_EventMask;
		/// <summary>
		/// Uppercase extensions with leading dot, such as ".PDF"; an empty array makes
		/// CheckInFilterList accept every name.
		/// </summary>
		private string[] extFilterList;
		/// <summary>
		/// Extra delay in seconds after a file becomes openable; zero or less announces it at once.
		/// </summary>
		private int m_WaitingSecond;
		private System.Timers.Timer waitingTimer;
		/// <summary>
		/// ClsWaitingFile entries, created only when m_WaitingSecond is positive.
		/// </summary>
		private ArrayList waitingFileList;

		public delegate void SpoolFolderEventHandler(string Filename, SpoolingEvent e);
		public event SpoolFolderEventHandler SpoolFolderEvent;

		private System.IO.FileSystemWatcher fileSysWatcher;
		private System.Timers.Timer FileReadytimer;

		/// <summary>
		/// Initializes a new instance of the TalvilixSpoolFolder class with the specified container.
		/// </summary>
		/// <param name="container">An IContainer that represents the container for the TalvilixSpoolFolder.</param>
		public TalvilixSpoolFolder(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
			m_PollingStarted = false;
			m_PollingReadyFiles = new StringDictionary();
			m_FileCollection = new StringCollection();
	
		}
	
		/// <summary>
		///  Initializes a new instance of the TalvilixSpoolFolder class.
		/// </summary>
		public TalvilixSpoolFolder()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			InitializeComponent();
			m_PollingStarted = false; 
			m_PollingReadyFiles = new StringDictionary();
			m_FileCollection = new StringCollection();
		}

		private void InitializeComponent()
		{
			this.fileSysWatcher = new System.IO.FileSystemWatcher();
			this.FileReadytimer = new System.Timers.Timer();
			((System.ComponentModel.ISupportInitialize)(this.fileSysWatcher)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FileReadytimer)).BeginInit();
			// 
			// fileSysWatcher
			// 
			this.fileSysWatcher.EnableRaisingEvents = true;
			this.fileSysWatcher.NotifyFilter = System.IO.NotifyFilters.FileName;
			this.fileSysWatcher.Deleted += new System.IO.FileSystemEventHandler(this.fileSysWatcher_Deleted);
			this.fileSysWatcher.Renamed += new System.IO.RenamedEventHandler(this.fileSysWatcher_Renamed);
			this.fileSysWatcher.Changed += new System.IO.FileSystemEventHandler(this.FileSystem_Event);
			this.fileSysWatcher.Created += new System.IO.FileSystemEventHandler(this.fileSysWatcher_Created);
			// 
			// FileReadytimer
			// 
			this.FileReadytimer.Interval = 500;
			this.FileReadytimer.Elapsed += new System.Timers.ElapsedEventHandler(this.FileReadytimer_Elapsed);
			((System.ComponentModel.ISupportInitialize)(this.fileSysWatcher)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FileReadytimer)).EndInit();
		}
		/// <summary>
		/// Start polling a spool folder for a specific file extension.
		/// </summary>
		/// <param name="SpoolerFullPath">Path of the folder to be polled.</param>
		/// <param name="Extension">File extension for files to be polled.</param>
		/// <param name="bPollingSubPath">Recursive polling or just to root of folder path.</param>
		/// <param name="EventMask">Mask</param>
		/// <param name="SyncControl">An ISynchronizeInvoke that represents the Windows Form control to be used for synchronization.</param>
		public void StartPolling(string SpoolerFullPath, string Extension, bool bPollingSubPath,  SpoolingEvent EventMask, ISynchronizeInvoke SyncControl)
		{
			this.StartPolling(SpoolerFullPath, Extension, bPollingSubPath,  EventMask, 0, SyncControl);
		}

		/// <summary>
		/// Same as the shorter overload, plus a waitingSecond delay between a file becoming
		/// openable and FileAdded being raised.
		/// </summary>
		public void StartPolling(string SpoolerFullPath, string Extension, bool bPollingSubPath,  SpoolingEvent EventMask, int waitingSecond,  ISynchronizeInvoke SyncControl)
		{

			if (m_PollingStarted)
			{
				throw new TalvilixSpoolFolderException(SpoolFolderError.PollingStarted);
			}

			if (!Directory.Exists(SpoolerFullPath))
			{
				throw new TalvilixSpoolFolderException(SpoolFolderError.SpoolFolderNotExist);
			}
			
			m_PollingFullPath = SpoolerFullPath;
			// The trailing separator lets later code build full paths as m_PollingFullPath +
			// relative name, and lets OnSpoolFolderEvent cut that prefix off by length.
			if (!m_PollingFullPath.EndsWith(@"\")) 
			{
				m_PollingFullPath += Path.DirectorySeparatorChar;
			}
			m_SyncControl = SyncControl;
			m_EventMask = EventMask;
			// An empty list disables name filtering in the callbacks, because here the watcher's
			// own Filter does that work.
			this.extFilterList = new string[0];			
						
			this.m_WaitingSecond = waitingSecond;
			this.waitingTimer = null;
			this.waitingFileList = null;

			String realFilter;
			// A null or empty extension becomes an empty watcher Filter, which watches every file
			// name.
			if (Extension==null || Extension.Length == 0) 
			{
				realFilter = "";
			} 
			else 
			{
				realFilter = Extension;
			}

			this.fileSysWatcher.BeginInit();
			this.fileSysWatcher.NotifyFilter = System.IO.NotifyFilters.FileName;
			this.fileSysWatcher.Path = Path.GetFullPath(this.m_PollingFullPath);
			this.fileSysWatcher.Filter = realFilter;
			this.fileSysWatcher.IncludeSubdirectories = bPollingSubPath;
			this.fileSysWatcher.EndInit();

			// AddReadyFileToWaitingList touches waitingFileList only when m_WaitingSecond is
			// positive, so it is created under the same condition.
			if (this.m_WaitingSecond > 0) 
			{
				this.waitingFileList = new ArrayList();
				this.waitingTimer = new System.Timers.Timer();
				this.waitingTimer.BeginInit();
				this.waitingTimer.Interval = 500;
				this.waitingTimer.Elapsed +=new ElapsedEventHandler(WaitingTimer_Elapsed);  
				this.waitingTimer.EndInit();
				this.waitingTimer.Enabled = true;	
			}

			this.m_PollingStarted = true;
			this.FileReadytimer.Enabled = true;
			this.fileSysWatcher.EnableRaisingEvents = true;
		}

		/// <summary>
		/// Start polling a spool folder for specific file extensions.
		/// </summary>
		/// <param name="SpoolerFullPath">Path to the folder to be polled.</param>
		/// <param name="FilterList">File extensions for files to be polled, for tempFile Name that ends with '.tmp', please  use "*".</param>
		/// <param name="bPollingSubPath">Recursive polling or just the root of the polling folder path.</param>
		/// <param name="EventMask">Mask</param>
		/// <param name="SyncControl">An ISynchronizeInvoke that represents the Windows Form control to be used for synchronization.</param>
		public void StartPollingEx(string SpoolerFullPath, string[] FilterList, bool bPollingSubPath, SpoolingEvent EventMask, ISynchronizeInvoke SyncControl)
		{
			this.StartPollingEx(SpoolerFullPath, FilterList, bPollingSubPath, EventMask, 0, SyncControl);
		}

	
		public void StartPollingEx(string SpoolerFullPath, string[] FilterList, bool bPollingSubPath, SpoolingEvent EventMask, int waitingSecond, ISynchronizeInvoke SyncControl)
		{

			if (m_PollingStarted)
			{
				throw new TalvilixSpoolFolderException(SpoolFolderError.PollingStarted);
			}

			if (!Directory.Exists(SpoolerFullPath))
			{
				throw new TalvilixSpoolFolderException(SpoolFolderError.SpoolFolderNotExist);
			}
			
			m_PollingFullPath = SpoolerFullPath;
			if (!m_PollingFullPath.EndsWith(@"\")) 
			{
				m_PollingFullPath += Path.DirectorySeparatorChar;
			}
			
			this.m_WaitingSecond = waitingSecond;
			this.waitingTimer = null;
			this.waitingFileList = null;

			m_SyncControl = SyncControl;
			m_EventMask = EventMask;
			// The watcher below gets an empty Filter, so every name reaches the callbacks and this
			// list does the filtering; {"*.pdf","*.txt"} becomes {".PDF",".TXT"}.
			this.extFilterList = this.MakeFilterListArray(FilterList);			

			this.fileSysWatcher.BeginInit();
			this.fileSysWatcher.NotifyFilter = System.IO.NotifyFilters.FileName;
			this.fileSysWatcher.Path = Path.GetFullPath(this.m_PollingFullPath);
			this.fileSysWatcher.Filter = "";
			this.fileSysWatcher.IncludeSubdirectories = bPollingSubPath;
			this.fileSysWatcher.EndInit();

			if (this.m_WaitingSecond > 0) 
			{
				this.waitingFileList = new ArrayList();
				this.waitingTimer = new System.Timers.Timer();
				this.waitingTimer.BeginInit();
				this.waitingTimer.Interval = 500;
				this.waitingTimer.Elapsed +=new ElapsedEventHandler(WaitingTimer_Elapsed);  
				this.waitingTimer.EndInit();
				this.waitingTimer.Enabled = true;	
			}

			this.m_PollingStarted = true;
			this.FileReadytimer.Enabled = true;
			this.fileSysWatcher.EnableRaisingEvents = true;
		}
		/// <summary>
		/// Stop Polling.
		/// </summary>
		public void StopPolling()
		{
			// Waiting structures exist only if a positive waitingSecond was given.
			if (this.waitingTimer != null)
			{
				this.waitingTimer.Enabled = false;  
				this.waitingTimer.Dispose();
				this.waitingTimer = null;

				this.waitingFileList.Clear();
				this.waitingFileList = null;
			}

			this.FileReadytimer.Enabled = false;
			this.fileSysWatcher.EnableRaisingEvents = false;
			this.m_PollingStarted = false;
			// Queued names are dropped without raising any event.
			this.m_PollingReadyFiles.Clear();
			this.m_FileCollection.Clear();
		}
		/// <summary>
		/// Serves Created, Deleted and Changed events. It chooses by whether the file exists now,
		/// not by the event type. An existing file is queued once, and a missing one is dropped
		/// from both lists and reported as FileRemoved. e.Name is relative to the watched folder
		/// and includes the subfolder when watching recursively.
		/// </summary>
		private void FileSystem_Event(object sender, System.IO.FileSystemEventArgs e)
		{
			lock(m_PollingReadyFiles.SyncRoot) 
			{
				if (!this.CheckInFilterList(e.Name))
				{
					return;
				}
				// Names lying directly in the two subfolders listed in CheckInIgnoreHardPath are
				// skipped.
				if (this.CheckInIgnoreHardPath(e.Name))
				{
					return;
				}
				if (System.IO.File.Exists(e.FullPath))
				{
					if (!m_PollingReadyFiles.ContainsKey(e.Name))
					{
						m_PollingReadyFiles.Add(e.Name, e.Name);
						m_FileCollection.Add(e.Name);
					}
				}
				else
				{
					m_PollingReadyFiles.Remove(e.Name);
					if (this.m_FileCollection.Contains(e.Name)) 
					{
						m_FileCollection.Remove(e.Name);
					}
					OnSpoolFolderEvent(e.Name, SpoolingEvent.FileRemoved);
				}
			}
		}

		/// <summary>
		/// Opening with FileShare.None succeeds only when no other process holds the file, so
		/// success marks it ready.
		/// </summary>
		private void FileReadytimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			lock(m_PollingReadyFiles.SyncRoot) 
			{
				if (m_PollingReadyFiles.Count > 0)
				{
					StringEnumerator enm = this.m_FileCollection.GetEnumerator();
					// At most one name leaves the queue per tick. The break also stops MoveNext
					// running after the collection was changed, which would throw. Three files
					// that are ready together are handed on over about three ticks, or 1.5 s.
					while (enm.MoveNext()) 
					{
						string newFile = enm.Current;
						string fullName = m_PollingFullPath + newFile;
						try 
						{
							System.IO.FileStream fileStream = new System.IO.FileStream(fullName, System.IO.FileMode.Open, 
								System.IO.FileAccess.Read, System.IO.FileShare.None);
							fileStream.Close();
							m_PollingReadyFiles.Remove(newFile);
							this.m_FileCollection.Remove(newFile);
							AddReadyFileToWaitingList(newFile);
							break;
						} 
						catch(FileNotFoundException) 
						{
							m_PollingReadyFiles.Remove(enm.Current);
							this.m_FileCollection.Remove(newFile);
							OnSpoolFolderEvent(enm.Current, SpoolingEvent.FileRemoved);
							break;
						} 
						catch (System.IO.IOException) 
						{
						}
						catch (System.UnauthorizedAccessException) 
						{
						}
					}
				}
			}
		}
		private void fileSysWatcher_Deleted(object sender, System.IO.FileSystemEventArgs e)
		{
			this.FileSystem_Event(sender, e);
		}

		private void fileSysWatcher_Created(object sender, System.IO.FileSystemEventArgs e)
		{
			this.FileSystem_Event(sender, e);
		}

		/// <summary>
		/// Only the new name is checked against the filter, so a rename from ".tmp" to ".pdf" gets
		/// queued. If the new name fails the filter, the method returns early and the old name
		/// stays queued until the ready timer fails to find it. Unlike FileSystem_Event, there is
		/// no ignored-folder check here.
		/// </summary>
		private void fileSysWatcher_Renamed(object sender, System.IO.RenamedEventArgs e)
		{
			lock(m_PollingReadyFiles.SyncRoot) 
			{
				if (!this.CheckInFilterList(e.Name))
				{
					return;
				}
				if (System.IO.File.Exists(e.FullPath))
				{
					if (!m_PollingReadyFiles.ContainsKey(e.Name))
					{
						m_PollingReadyFiles.Add(e.Name, e.Name);
						m_FileCollection.Add(e.Name);
					}
				}
				// The old name is reported removed only if no file exists at the old path any
				// more.
				if (!System.IO.File.Exists(e.OldFullPath))
				{
					m_PollingReadyFiles.Remove(e.OldName);
					if (this.m_FileCollection.Contains(e.OldName)) 
					{
						m_FileCollection.Remove(e.OldName);
					}
					OnSpoolFolderEvent(e.OldName, SpoolingEvent.FileRemoved);
				}
			}
		}

		/// <summary>
		/// The event is skipped when nobody subscribes or when the mask lacks this event's bit.
		/// </summary>
		private void OnSpoolFolderEvent(string Filename, SpoolingEvent e)
		{
			if (SpoolFolderEvent == null)
			{
				return;
			}
			if ((m_EventMask & e) == 0)
			{
				return;
			}

			// The name is used as a search pattern so the reported name takes its on-disk form.
			// When nothing matches, as after a removal, the name is passed on unchanged.
			string[] found = Directory.GetFiles(m_PollingFullPath, Filename);
			if (found.Length > 0)
			{
				Filename = found[0].Substring(m_PollingFullPath.Length);
			}

			// With a sync control the handler runs on that control's thread. Invoke blocks the
			// timer or watcher thread until it finishes, while BeginInvoke queues it. Without a
			// control the handler runs on the timer or watcher thread.
			if (m_SyncControl != null)
			{
				if (m_SyncControl.InvokeRequired == true)
				{
					m_SyncControl.Invoke(SpoolFolderEvent, new object[] {Filename, e} );
				}
				else
				{
					m_SyncControl.BeginInvoke(SpoolFolderEvent, new object[] {Filename, e} );
				}
			}
			else
			{
				SpoolFolderEvent(Filename, e);
			}
		}

		/// <summary>
		/// Keeps only "*.ext" entries with at least one character after the dot, so "*.Log" gives
		/// ".LOG" while "*" and "*." are dropped. A list holding only "*" therefore accepts every
		/// name.
		/// </summary>
		private string[] MakeFilterListArray(string[] FilterList) 
		{
			ArrayList retList = new ArrayList();
			foreach(string ft in FilterList) 
			{
				if (ft.StartsWith("*.") && ft.Length > 2) 
				{
					retList.Add(ft.Substring(1).ToUpper());
				}
			}
			return (string[])retList.ToArray(typeof(System.String));
		}

		private bool CheckInFilterList(string filename)
		{
			if (this.extFilterList.Length == 0) 
			{			
				return true;
			}
			foreach(string filt in this.extFilterList) 
			{
				// The comparison ignores case; "Report.Pdf" matches ".PDF".
				if (filename.ToUpper().EndsWith(filt))  
				{
					return true;
				}
			}   
			return false;
		}
		
		/// <summary>
		/// Without a waiting period the file is announced straight away; otherwise it is
		/// time-stamped and queued for WaitingTimer_Elapsed.
		/// </summary>
		private void AddReadyFileToWaitingList(string readyFile) 
		{
			if (this.m_WaitingSecond <= 0) 
			{
				OnSpoolFolderEvent(readyFile, SpoolingEvent.FileAdded);
				return;
			}

			ClsWaitingFile newWaitingFile = new ClsWaitingFile();
			newWaitingFile.waitingFileKey = readyFile;
			newWaitingFile.startWaitTime = System.DateTime.Now;

			lock(waitingFileList.SyncRoot) 
			{
				waitingFileList.Add(newWaitingFile);
			}
		}

		/// <summary>
		/// Iterating a clone lets entries be removed from the original list inside the loop. At
		/// most one file is announced per tick. Files that disappear while waiting are dropped
		/// without a FileRemoved event. With waitingSecond 5, a file queued at t=0 is announced on
		/// the first tick after more than 5 seconds, so about 5 to 5.5 s later.
		/// </summary>
		private void WaitingTimer_Elapsed(object sender, ElapsedEventArgs e) 
		{
			System.DateTime nowTime = System.DateTime.Now;
			lock(waitingFileList.SyncRoot) 
			{
				ArrayList busyList = (ArrayList)waitingFileList.Clone();
				foreach (ClsWaitingFile waitFile in busyList) 
				{
					string fullname = m_PollingFullPath + waitFile.waitingFileKey;
					if (File.Exists(fullname)) 
					{
						TimeSpan span = nowTime.Subtract(waitFile.startWaitTime);
						if (span.TotalSeconds > m_WaitingSecond) 
						{
							this.waitingFileList.Remove(waitFile);
							OnSpoolFolderEvent(waitFile.waitingFileKey, SpoolingEvent.FileAdded);
							break;
						}
					} 
					else 
					{
						this.waitingFileList.Remove(waitFile);
					}
				}
				
			}
		}
		/// <summary>
		/// Compares the whole directory part of the relative name, so only
		/// "THEFINDBYCONTENTFOLDER\x" matches, not "A\THEFINDBYCONTENTFOLDER\x". Names in the
		/// watched root have an empty directory part and are never ignored.
		/// </summary>
		private bool CheckInIgnoreHardPath(string filename) 
		{
			string dirname = System.IO.Path.GetDirectoryName(filename).ToUpper();
			if (dirname == string.Empty) 
			{
				return false;
			}
			if (dirname == "THEFINDBYCONTENTFOLDER") 
			{
				return true;
			}
			if (dirname == "THEVOLUMESETTINGSFOLDER") 
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Pairs a queued relative name with the time it became openable.
		/// </summary>
		private class ClsWaitingFile 
		{
			public string waitingFileKey;
			public System.DateTime startWaitTime;
		}
	}
#region Class TalvilixSpoolFolderException 
/// <summary>
/// Exception thrown by this component.
/// </summary>
	public class TalvilixSpoolFolderException : System.Exception
	{
		/// <summary>
		/// Exception thrown by this component.
		/// </summary>
		public SpoolFolderError	Error;
		/// <summary>
		/// Construct exception.
		/// </summary>
		/// <param name="err">Error type</param>
		public TalvilixSpoolFolderException(SpoolFolderError err)
		{
			// The exception keeps the base class's default message; callers tell cases apart by
			// Error.
			Error = err;
		}
	}
#endregion
#region Enum SpoolingEvent
/// <summary>
/// Different types of errors from this component.
/// </summary>
	public enum SpoolFolderError
	{
		/// <summary>
		/// NoError
		/// </summary>
		NoError,
		/// <summary>
		/// SpoolFolderNotExist
		/// </summary>
		SpoolFolderNotExist,
		/// <summary>
		/// PollingStarted
		/// </summary>
		PollingStarted,
	};

	/// <summary>
	/// Values are distinct bits and are tested with &amp; against the event mask, so a mask of 3
	/// passes both events and 0 suppresses every event.
	/// </summary>
	public enum SpoolingEvent
	{
		FileAdded = 1,
		FileRemoved = 2,
	}
#endregion
}
