/*
 * Keeps an ordered list of input queues read from an XML config and turns the job files those
 * queues report into a first-in, first-out working list. Each file in that list is handed to an
 * RpsFileTransferMgr on its own background thread. A threading timer ticks every 500 ms and starts
 * the next transfer when no file is in progress and input is not paused. The transfer manager's
 * progress, finish and error callbacks are raised again as this class's events. On finish the
 * source file is deleted and the head job is dropped; on error only the head job is dropped.
 * _workingName marks the current file and is shared by the timer thread, the transfer callbacks
 * and callers, with most writes made under lock(this). Set ConfigFileName and the folder
 * properties before StartAllInput, because that call loads the queues and subscribes to their
 * events.
 */
using System;
using System.Collections;
using System.Threading;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace Zalnoro.Rps2
{
	/// <summary>
	/// Typed collection of RpsInputQueue built on CollectionBase; the typed members below cast to
	/// and from the untyped inner List, and the same object also runs the transfer scheduling.
	/// </summary>
	public class RpsInputQueueMgr : CollectionBase, IDisposable
	{
        #region event declaration
        /// <summary>
        /// Handler types for the events below; the transfer-related ones pass through the
        /// TransferEventArgs received from the transfer manager unchanged.
        /// </summary>
        public delegate void ReadFileErrorEventHandler(object sender, RpsInputQueue.ReadFileErrorEventArgs e);
        public delegate void InputProgressEventHandler(object sender, RpsFileTransferMgr.TransferEventArgs e);
        public delegate void InputFinishEventHandler(object sender, RpsFileTransferMgr.TransferEventArgs e);
        public delegate void InputErrorEventHandler(object sender, RpsFileTransferMgr.TransferEventArgs e);
        public delegate void NewInputJobEventHandler(object sender, NewInputJobEventArgs e);
        public delegate void CheckIfJobOutputEventHandler(object sender, CheckIfJobOutputEventArgs e);
        /// <summary>
        /// InputProgressEvent, InputFinishEvent and NewInputJobEvent are raised without a null
        /// check, so a handler must be attached to each before any job arrives or a transfer
        /// starts.
        /// </summary>
        public event ReadFileErrorEventHandler ReadFileErrorEvent;
        public event InputProgressEventHandler InputProgressEvent;
        public event InputFinishEventHandler InputFinishEvent;
        public event InputErrorEventHandler InputErrorEvent;
        public event NewInputJobEventHandler NewInputJobEvent;
        public event CheckIfJobOutputEventHandler CheckIfJobOutputEvent;

        /// <summary>
        /// Carries a copy of the job's name, queue and rotation settings to subscribers when a
        /// queue reports a new file.
        /// </summary>
        public class NewInputJobEventArgs : System.EventArgs
        {
            public string FileName;
            public string JobName;
            public string QueueName;
            public bool CalRotate;
            public bool EnableRotate;
            public int RotateType;
            public int ManualRotate;
            public int AutoRotate;
            public NewInputJobEventArgs(string fileName, string jobName, string queueName, bool calRotate, bool enableRotate, int rotateType, int manualRotate, int autoRotate)
            {
                this.FileName = fileName;
                this.JobName = jobName;
                this.QueueName = queueName;
                this.CalRotate = calRotate;
                this.EnableRotate = enableRotate;
                this.RotateType = rotateType;
                this.ManualRotate = manualRotate;
                this.AutoRotate = autoRotate;
            }
        }

        /// <summary>
        /// Raised before a new transfer is started; a handler sets OutputFlag to true to stop this
        /// tick from starting one, and a later tick tries again.
        /// </summary>
        public class CheckIfJobOutputEventArgs : System.EventArgs
        {
            public bool OutputFlag;
            public CheckIfJobOutputEventArgs(bool outputFlag)
            {
                this.OutputFlag = outputFlag;
            }
        }
        #endregion

        #region Constants
        private const string InputQuerueConfigXmlRoot = "RpsInputQueueConfig";
        #endregion

        #region class internal timerstate
        /// <summary>
        /// Passed to the timer as its state; holds a reference to the timer so this object keeps
        /// it.
        /// </summary>
        private class InputTimerState
        {
            public int counter;
            public System.Threading.Timer tmr;
        }
        #endregion
        
        #region private properties
        /// <summary>
        /// Pending jobs as RpsInputQueue.InputJobInfo in arrival order; index 0 is the job being
        /// transferred or the next one to start. It is reached through ArrayList.Synchronized
        /// wrappers.
        /// </summary>
        private ArrayList _workingList = new ArrayList();
        /// <summary>
        /// Full path of the file now being transferred; the empty string means idle, and the timer
        /// only starts a new transfer while it is empty.
        /// </summary>
        private string _workingName = "";
        private ApplicationConfig _appCfg;
        private PrintDriverObj.OutputDeviceConfig _devCfg;
        private PrintDriverObj.DevicePageLayout _pageLayout;
        private string _configFileName;
        private string _filenameRuleCfgFile;
        private string _readyFolder;
        private string _activeFolder;
        private string _inputFolder;
        /// <summary>
        /// Thread running DoTransferFunction for the current file, or null when none has been
        /// started or after StopAllInput.
        /// </summary>
        private Thread _workingThread;
        /// <summary>
        /// Set at the end of each timer tick.
        /// </summary>
        private ManualResetEvent _timerEvent;
        private RpsFileTransferMgr _transferMgr = new RpsFileTransferMgr();
        private InputTimerState timerState = new InputTimerState();

        /// <summary>
        /// _bPauseInput blocks new transfers from starting; _bSuspendInput records that the convert
        /// thread was suspended, so resume acts only after a suspend.
        /// </summary>
        private bool _bPauseInput;
        private bool _bSuspendInput;
        private bool _genJpgThumbnail;
        #endregion

        #region public properties
        /// <summary>
        /// Reads GenJpg from decomcfg.ini in the executable's folder, where only the value 1 turns
        /// thumbnails on. It then starts the timer at once, so ticks begin before StartAllInput.
        /// With an empty working list a tick starts nothing.
        /// </summary>
        public RpsInputQueueMgr(ApplicationConfig appCfg, 
            PrintDriverObj.OutputDeviceConfig devCfg,
            PrintDriverObj.DevicePageLayout pageLayout)
        {
            _appCfg = appCfg;
            _devCfg = devCfg;
            _pageLayout = pageLayout;
            _workingThread = null;
            string section = "Config";
            string key = "GenJpg";
            string Filename = Path.GetDirectoryName(Application.ExecutablePath) + "\\decomcfg.ini";
            int ret = WinAPIFun.GetPrivateProfileInt(section, key, 0, Filename);
            _genJpgThumbnail = (ret == 1 ? true : false);
            _timerEvent = new System.Threading.ManualResetEvent(false);
            System.Threading.TimerCallback timerDelegate = new System.Threading.TimerCallback(CheckJobReadyToTransfer);
            // First tick after 1 second, then every 500 ms on a thread-pool thread.
            System.Threading.Timer stateTimer = new System.Threading.Timer(timerDelegate, timerState, System.TimeSpan.FromSeconds(1), System.TimeSpan.FromMilliseconds(500));
            timerState.tmr = stateTimer;
            // Subscribed once here; the transfer manager is reused for every job, so these
            // handlers serve all transfers.
            _transferMgr.TransferProgressEvent +=	new RpsFileTransferMgr.TransferProgressEventHandler(this.OnTransferProgress);
            _transferMgr.TransferFinishEvent +=new RpsFileTransferMgr.TransferFinishEventHandler(OnTransferFinish);
            _transferMgr.TransferErrorEvent +=	new RpsFileTransferMgr.TransferErrorEventHandler(OnTransferError);

            _bPauseInput = false;
            _bSuspendInput = false;
        }
        
        public string ConfigFileName
        {
            get
            {
                return _configFileName;
            }
            set
            {
                _configFileName = value;
            }
        }
        public string FilenameRuleCfgFile
        {
            get
            {
                return _filenameRuleCfgFile;
            }
            set
            {
                _filenameRuleCfgFile = value;
            }
        }
        /// <summary>
        /// Destination used when the job's queue targets "Ready Queue"; any other target, including
        /// a queue that was not found, uses ActiveFolder.
        /// </summary>
        public string ReadyFolder
        {
            set
            {
                _readyFolder = value;
            }

        }
        public string ActiveFolder
        {
            set
            {
                _activeFolder = value;
            }
        }
        /// <summary>
        /// Passed to each queue's StartInput together with the filename rule file.
        /// </summary>
        public string InputFolder
        {
            set
            {
                _inputFolder = value;
            }
        }
        #endregion

        #region collection definition
        public virtual bool IsSynchronized {
            get
            {
                return false;
            }
        }
        public virtual object SyncRoot {
            get
            {
                return List.SyncRoot;
            }
        }
        public virtual void CopyTo(RpsInputQueue[] array, int index) {
            List.CopyTo(array, index);
        }
        
        public virtual bool IsFixedSize {
            get
            {
                return false;
            }
        }
        public virtual bool IsReadOnly {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The getter casts, so an element stored through the untyped list that is not an
        /// RpsInputQueue throws InvalidCastException.
        /// </summary>
        public virtual RpsInputQueue this[int index] {
            get
            {
                return (RpsInputQueue)List[index];
            }
            set {
                List[index] = value;
            }
        }

        /// <summary>
        /// Returns the new element's index.
        /// </summary>
        public virtual int Add(RpsInputQueue queue) {
            return List.Add(queue);
        }
        public virtual bool Contains(RpsInputQueue queue) {
            return List.Contains(queue);
        }
        public virtual int IndexOf(RpsInputQueue queue) {
            return List.IndexOf(queue);
        }
        public virtual void Insert(int index, RpsInputQueue queue) {
            List.Insert(index, queue);
        }
        public virtual void Remove(RpsInputQueue queue) {
            List.Remove(queue);
        }
        #endregion

        #region interface entry for input queue
        public void Dispose()
        {
        }

        /// <summary>
        /// Moves the queue at i one place toward the front; i outside 1..Count-1 is ignored.
        /// Example: with A,B,C and i=2, C is removed and inserted at 1, giving A,C,B.
        /// </summary>
        public void MoveBefore(int i)
        {
            if (i > 0 && i < this.Count)
            {
                RpsInputQueue temp = this[i];
                this.RemoveAt(i);
                this.Insert(i-1, temp);
            }
        }
        /// <summary>
        /// Moves the queue at i one place toward the end; i outside 0..Count-2 is ignored. Example:
        /// with A,B,C and i=0, A is removed and inserted at 1, giving B,A,C.
        /// </summary>
        public void MoveAfter(int i)
        {
            if (i >= 0 && i < this.Count-1)
            {
                RpsInputQueue temp = this[i];
                this.RemoveAt(i);
                this.Insert(i+1, temp);
            }
        }

        /// <summary>
        /// Timer callback. While idle and not paused, it starts the next transfer only when no
        /// worker thread exists or the previous one has reached Stopped, so two workers never share
        /// the transfer manager. The nested lock in StartTransferFileToHeldFolder is taken again by
        /// the same thread, which Monitor allows.
        /// </summary>
        private void CheckJobReadyToTransfer(Object state)
        {
            lock(this)
            {
                // Cast State object.
                InputTimerState currState = (InputTimerState)state;
                if (_workingName == "" && this._bPauseInput == false)
                {
                    if(_workingThread != null)
                    {
                        if(_workingThread.ThreadState == System.Threading.ThreadState.Stopped)
                        {
                            _workingThread = null;
                            StartTransferFileToHeldFolder();
                        }
                    }
                    else
                    {
                        StartTransferFileToHeldFolder();
                    }
                }
                // If the current file disappears from disk, the idle marker is restored so that a
                // vanished file cannot block later jobs.
                if(_workingName != "" && File.Exists(_workingName) == false)
                {
                    _workingName = "";
                }
                _timerEvent.Set();
            }
        }

        /// <summary>
        /// Loading the config first replaces the queue list, so the queues started here are the
        /// freshly loaded, subscribed ones.
        /// </summary>
        public void StartAllInput(System.ComponentModel.ISynchronizeInvoke ctrl, bool bColorExpress, long cassetteWidth)
        {
            LoadInputQueueConfig();
            foreach(RpsInputQueue queue in List)
            {
                queue.StartInput(ctrl, _filenameRuleCfgFile, _inputFolder, bColorExpress);
            }
        }
        
        /// <summary>
        /// Discards every pending job and aborts a running worker, which raises
        /// ThreadAbortException inside DoTransferFunction; files already in the input folders are
        /// not deleted here.
        /// </summary>
        public void StopAllInput()
        {
            foreach(RpsInputQueue queue in List)
            {
                queue.StopInput();
            }
            _workingList.Clear();            
            _workingName = "";
            if(_workingThread != null)
            {
                _workingThread.Abort();
                _workingThread = null;
            }
        }

        /// <summary>
        /// Appends at the tail while the timer takes from the head, so files transfer in the order
        /// their queues reported them.
        /// </summary>
        private void OnNewFileArrived(object sender, RpsInputQueue.InputFileEventArgs e)
        {
            ArrayList al =  ArrayList.Synchronized(this._workingList);
            al.Add(e.JobInfo);
            NewInputJobEvent(this, new NewInputJobEventArgs(e.JobInfo.FileName, e.JobInfo.JobName, e.JobInfo.QueueName, e.JobInfo.CalRotate, e.JobInfo.EnableRotate, e.JobInfo.RotateType, e.JobInfo.ManualRotate, e.JobInfo.AutoRotate));
        }

        private void OnReadFileError(object sender, RpsInputQueue.ReadFileErrorEventArgs e)
        {
            if(ReadFileErrorEvent != null)
            {
                ReadFileErrorEvent(sender, e);
            }
        }

        /// <summary>
        /// Starts one transfer for the head job under lock(this). If the head file is missing, the
        /// job is dropped and this tick ends, so the next tick moves on to the following job.
        /// Settings come from the first queue whose QueueName matches the job's queue. If none
        /// matches, colour id 0, the active folder and empty settings paths are used.
        /// </summary>
        private void StartTransferFileToHeldFolder()
        {
            string queueName = "";
            int colorId = 0;
            string targetQueue = "";
            string targetPath = "";
            string colorFile = "";
            string userdevFile = "";
            string devCfgFile = "";
            bool userdef = false;
            string backupPath = "";
            bool backup = false;
            bool enableRotate = false;
            int rotateType = 0;
            int manualRotate = 0;
            int autoRotate = 0;
            int rotation = 0;

            ArrayList al =  ArrayList.Synchronized(this._workingList);
            lock(this)
            {
                // A handler that reports output in progress cancels this attempt before anything
                // is read or changed.
                if(this.CheckIfJobOutputEvent != null)
                {
                    CheckIfJobOutputEventArgs param = new CheckIfJobOutputEventArgs(false);
                    this.CheckIfJobOutputEvent(this, param);
                    if(param.OutputFlag == true)
                    {
                        return;
                    }
                }
                if(al.Count > 0 && this._workingName == "")
                {
                    _workingName = ((RpsInputQueue.InputJobInfo)al[0]).FileName;
                    if(File.Exists(_workingName) == false)
                    {
                        _workingName = "";
                        if(al.Count > 0)
                        { 	al.RemoveAt(0);
                        }
                        return;
                    }

                    queueName = ((RpsInputQueue.InputJobInfo)al[0]).QueueName;
                    enableRotate = ((RpsInputQueue.InputJobInfo)al[0]).EnableRotate;
                    rotateType = ((RpsInputQueue.InputJobInfo)al[0]).RotateType;
                    manualRotate = ((RpsInputQueue.InputJobInfo)al[0]).ManualRotate;
                    autoRotate = ((RpsInputQueue.InputJobInfo)al[0]).AutoRotate;
                    foreach(RpsInputQueue queue in this)
                    {
                        if(queue.QueueName == queueName)
                        {
                            colorId = queue.ColorIdHandle;
                            targetQueue = queue.TargetQueue;
                            // Per-queue settings live in a subfolder named by QueueID under the
                            // user and config folders; the device config file name comes from the
                            // device name.
                            userdevFile = _appCfg.GetConfigInputUserFolder() + "\\" + queue.QueueID + "\\UserDef.cfg";
                            devCfgFile = _appCfg.GetConfigInputConfigFolder() + "\\" + queue.QueueID + "\\" + PluginConfigDllFun.GetConfigDeviceFileName(_devCfg.DeviceName);
                            userdef = queue.UserDefinedDeviceSettings;
                            backupPath = queue.BackupFolder;
                            backup = queue.EnableBackup;
                            break;
                        }
                    }
                    if(targetQueue == "Ready Queue")
                    {
                        targetPath = _readyFolder;
                    } 
                    else
                    {
                        targetPath = _activeFolder;
                    }
                    colorFile = _appCfg.GetConfigColorFolder() + "\\CslColorTable.tbe";
                    // Settings files are passed only when the queue has UserDefinedDeviceSettings
                    // and the file exists; otherwise an empty path is passed.
                    if(File.Exists(userdevFile) == false)
                    {
                        userdevFile = "";
                    }
                    if(File.Exists(devCfgFile) == false)
                    {
                        devCfgFile = "";
                    }
                    if(userdef == false)
                    {
                        userdevFile = "";
                        devCfgFile = "";
                    }
                    // An empty backup path tells the transfer that backup is off for this queue.
                    if(backup == false)
                    {
                        backupPath = "";
                    }
                    rotation = GetRotationValue(_workingName, enableRotate, rotateType, manualRotate, autoRotate);

                    // Clears only the ReadOnly flag (XOR after confirming it is set) so the file
                    // can later be deleted; File.Delete throws on a read-only file.
                    if(File.Exists(_workingName))
                    {
                        System.IO.FileAttributes attrs = System.IO.File.GetAttributes(_workingName);
                        if((attrs & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                        {
                            attrs = attrs ^ System.IO.FileAttributes.ReadOnly;
                            System.IO.File.SetAttributes(_workingName, attrs);
                        }
                    }
                    _transferMgr.InitTransferFunction(_workingName, targetPath, colorId, colorFile, userdevFile, 
                        devCfgFile, userdef, backupPath, _appCfg.FFPriority, _appCfg.FFSuspend, rotation, this._genJpgThumbnail);
                    // If the file vanished after setup, the manager stays idle and the head job
                    // remains; the next tick finds it missing and removes it.
                    if(File.Exists(_workingName))
                    {
                        _workingThread = new Thread(new ThreadStart(_transferMgr.DoTransferFunction));
                        _workingThread.Start();
                    } 
                    else
                    {
                        _workingThread = null;
                        _workingName = "";
                    }

                }
            }
        }

        /// <summary>
        /// Acts only when a worker thread exists. It lowers the convert priority to -100 and then
        /// suspends the convert thread; the value returned is the result of the suspend call.
        /// </summary>
        public int SuspendFileTransfertThread()
        {
            int rtn = 0;
            if(_workingThread != null)
            {
                rtn = _transferMgr.SetFileConvertPriority(-100);
                rtn = _transferMgr.SuspendFileConvertThread();
                _bSuspendInput = true;
            }
            return rtn;
        }
        /// <summary>
        /// Acts only after a suspend. It resumes the convert thread and then sets priority -1 when
        /// FFPriority is nonzero, else 0; the value returned is the result of the priority call.
        /// </summary>
        public int ResumeFileTransferThread()
        {
            int rtn = 0;
            int priority = 0;
            if(_workingThread != null && _bSuspendInput == true)
            {
                if(_appCfg.FFPriority != 0)
                { 	priority = -1;
                }
                rtn = _transferMgr.ResumeFileConvertThread();
                rtn = _transferMgr.SetFileConvertPriority(priority);
                _bSuspendInput = false;
            }
            return rtn;
        }
        /// <summary>
        /// Passes the sleep value to the convert thread only while a worker thread exists;
        /// otherwise it returns 0.
        /// </summary>
        public int SetFileTransferSleep(int sleep)
        {
            int rtn = 0;
            if(_workingThread != null)
            {
                rtn = _transferMgr.SetFileConvertSleep(sleep);
            }
            return rtn;
        }
        /// <summary>
        /// Returns a rotation in degrees (0, 90, 180 or 270). Disabled rotation gives 0. rotateType
        /// 1 chooses from image shape and device type through autoRotate; any other rotateType maps
        /// manualRotate directly.
        /// </summary>
        private int GetRotationValue(string fileName, bool enableRotate, int rotateType, int manualRotate, int autoRotate)
        {
            if(enableRotate == true)
            {
                int rtn = 0;
                long mWidth = 0;
                NorteRo.DrvDeviceType dType;
                RasterFileInfo imgInfo = null;
                bool bLandscape = false;
                if(rotateType == 1)
                {
                    //calculated rotate value
                    // set values
                    mWidth = _pageLayout.MediaWidth;
                    dType = _pageLayout.dType;
                    switch(autoRotate)
                    {
                        // Fit mode: when bLandscape is false, 90 on the TECAN scanner or compact
                        // devices and 0 elsewhere; when it is true, 90 only on CUTTER_COMPACT and
                        // 0 elsewhere.
                        case 1: //Autorotate to fit
                            imgInfo = new RasterFileInfo(fileName);
                            mWidth = (int)(mWidth / 10000.0 * (double)imgInfo.XResolution);
                            // bLandscape is true when height is at least width. Example: a 1000
                            // wide by 2000 high image gives true, and on a TECAN_SCANNER fit mode
                            // returns 0 while mode 2 returns 90.
                            if(imgInfo.ImageHeight >= imgInfo.ImageWidth)
                            {
                                bLandscape = true;
                            }
                            else
                            {
                                bLandscape = false;
                            }
                            if(bLandscape == false)
                            {
                                if(dType == NorteRo.DrvDeviceType.TECAN_SCANNER || dType == NorteRo.DrvDeviceType.TECAN_COMPACT)
                                {
                                    rtn = 90;
                                } 
                                else
                                {
                                    rtn = 0;
                                }
                            } 
                            else
                            {
                                if(dType == NorteRo.DrvDeviceType.TECAN_SCANNER || dType == NorteRo.DrvDeviceType.TECAN_COMPACT)
                                {
                                    rtn = 0;
                                } 
                                else if(dType == NorteRo.DrvDeviceType.CUTTER_COMPACT)
                                {
                                    rtn = 90;
                                } 
                                else
                                {
                                    rtn = 0;
                                }
                            }
                            break;
                        // Gives 90 only when bLandscape is true and the device is a TECAN scanner
                        // or compact; every other combination gives 0.
                        case 2: //Autorotate landscape to portrait
                            imgInfo = new RasterFileInfo(fileName);
                            mWidth = (int)(mWidth / 10000.0 * (double)imgInfo.XResolution);
                            if(imgInfo.ImageHeight >= imgInfo.ImageWidth)
                            {
                                bLandscape = true;
                            }
                            else
                            {
                                bLandscape = false;
                            }
                            if(bLandscape == false)
                            {
                                rtn = 0;
                            } 
                            else
                            {
                                if(dType == NorteRo.DrvDeviceType.TECAN_SCANNER || dType == NorteRo.DrvDeviceType.TECAN_COMPACT)
                                {
                                    rtn = 90;
                                } 
                                else
                                {
                                    rtn = 0;
                                }
                            }
                            break;
                        // Any autoRotate value other than 1 or 2 gives no rotation.
                        case 0: //allow user to rotate the job but no rotation is applied
                        default:
                            rtn = 0;
                            break;

                    }
                    return rtn;
                } 
                else
                {
                    //Manual rotate value
                    // 1 = 90
                    // 2 = 180
                    // 3 = 270
                    switch(manualRotate)
                    {
                        case 1: //CW
                            rtn = 90;
                            break;
                        case 2:
                            rtn = 180;
                            break;
                        case 3: //CWW
                            rtn = 270;
                            break;
                        case 0: //do not rotate
                        default:
                            rtn = 0;
                            break;
                    }
                    return rtn;
                }
            } 
            else
            {
                //Not calculate rotate value
                // reset to zero
                return 0;
            }
        }
        #endregion

        #region private functions
        /// <summary>
        /// Forwards progress with this manager as the sender.
        /// </summary>
        private void OnTransferProgress(object sender, RpsFileTransferMgr.TransferEventArgs e)
        {
            InputProgressEvent(this, e);
        }
        /// <summary>
        /// Raises the finish event, deletes the source file, marks the manager idle and drops the
        /// head job, all under lock(this). If any step throws, it waits one second and repeats the
        /// whole sequence once. A second failure propagates out of the catch, and subscribers may
        /// see InputFinishEvent twice for one job.
        /// </summary>
        private void OnTransferFinish(object sender, RpsFileTransferMgr.TransferEventArgs e)
        {
            ArrayList al =  ArrayList.Synchronized(this._workingList);
            lock(this)
            {
                try
                {
                    InputFinishEvent(this, e);
                    if(File.Exists(_workingName))
                    {
                        File.Delete(_workingName);
                    }
                    _workingName = "";
                    if(al.Count > 0)
                    { 	al.RemoveAt(0);
                    }
                }
                catch
                {
                    Thread.Sleep(1000);
                    InputFinishEvent(this, e);
                    if(File.Exists(_workingName))
                    {
                        File.Delete(_workingName);
                    }
                    _workingName = "";
                    if(al.Count > 0)
                    { 	al.RemoveAt(0);
                    }
                }
            }
        }
        /// <summary>
        /// The error event is raised outside the lock. The head job is then dropped without
        /// deleting its file, so the failed file stays on disk and is not retried from this list.
        /// </summary>
        private void OnTransferError(object sender, RpsFileTransferMgr.TransferEventArgs e)
        {
            if(InputErrorEvent != null)
            {
                InputErrorEvent(this, e);
            }
            ArrayList al =  ArrayList.Synchronized(this._workingList);
            lock(this)
            {
                _workingName = "";
                if(al.Count > 0)
                { 	al.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Only stops new transfers from starting at the next tick; a transfer already running
        /// continues.
        /// </summary>
        public void PauseTheInputProcess()
        {
            this._bPauseInput = true;
        }
        public void RestoreTheInputProcess()
        {
            this._bPauseInput = false;
        }

        /// <summary>
        /// True from the moment a transfer is set up until it finishes, fails or its file
        /// disappears.
        /// </summary>
        public bool IsDoingInput()
        {
            bool rtn = false;
            if(_workingName != "")
            {
                rtn = true;
            }
            return rtn;
        }

        /********************************************************
        * functionto get a new queue name
        * from index 1-... search for any valid name
        * 
        * check for existed queue ids
        * 
        * ***************************************************** */
        public string GetNewInputQueueID()
        {
            // Counts up from 1, zero-padded to three digits, and returns the first ID no queue
            // uses. Example: with Queue001 and Queue003 taken, it returns Queue002. Past 999 the
            // padding leaves four digits, as in Queue1000.
            int i = 1;
            string tmpName = "Queue";
            string resultName = "";
            while(resultName == "")
            {
                resultName = tmpName + String.Format("{0:000}", i);
                if(!IsQueueIDExisted(resultName))
                {
                    break;
                } 
                else
                {
                    resultName = "";
                    i++;
                }
            }
            return resultName;
        }

        /// <summary>
        /// Exact, case-sensitive comparison against each queue's QueueID.
        /// </summary>
        public bool IsQueueIDExisted(string id)
        {
            bool rtn = false;
            foreach(RpsInputQueue queue in List)
            {
                if(queue.QueueID == id)
                {
                    //rtn queue id existed
                    rtn = true;
                    break;
                }
            }
            return rtn;
        }

        /// <summary>
        /// A missing config file leaves the current list and its subscriptions unchanged. Otherwise
        /// the list is cleared and refilled from XML, and only the loaded queues get the
        /// file-arrived and read-error handlers; a queue added later is not subscribed until the
        /// next load.
        /// </summary>
        public void LoadInputQueueConfig()
        {

            if(File.Exists(_configFileName) == false)
            {
                //file not exist, use default
                return;
            }
            Clear();
            Rps2XmlFunction.LoadXmlRpsInputQueues(_configFileName, this);
            foreach(RpsInputQueue queue in this)
            {
                queue.InputFileEvent += new RpsInputQueue.InputFileEventHandler(OnNewFileArrived);
                queue.ReadFileErrorEvent += new RpsInputQueue.ReadFileErrorEventHandler(OnReadFileError);
            }
        }
        public void SaveInputQueueConfig()
        {
            // Writes the current list, in its current order, to ConfigFileName.
            Rps2XmlFunction.SaveXmlRpsInputQueues(_configFileName, this);
        }

        /// <summary>
        /// The new settings are used by the next transfer setup and rotation calculation; a
        /// transfer already started keeps the values it was given.
        /// </summary>
        public void ResetDeviceSetting(ApplicationConfig appCfg, 
            PrintDriverObj.OutputDeviceConfig devCfg,
            PrintDriverObj.DevicePageLayout pageLayout)
        {
            _appCfg = appCfg;
            _devCfg = devCfg;
            _pageLayout = pageLayout;
        }

        /// <summary>
        /// Acts only on an empty list, so the loop below finds no queue and the spool queue is
        /// created, with ID Queue001 because no ID is taken yet. It is saved at once, and its
        /// events are subscribed only when the config is next loaded.
        /// </summary>
        public void CreateDefaultSpoolQueue()
        {
            if(this.Count > 0)
            {
                //not first run, nothing to do
                return;
            }
            //first run, check if spool queue is existed
            bool existed = false;
            foreach(RpsInputQueue queue in this)
            {
                if(queue.QueueName == "SpoolFolder")
                {
                    existed = true;
                }
            }
            if(existed == false)
            {
                RpsInputQueue queue = new RpsInputQueue();
                queue.QueueID = this.GetNewInputQueueID();
                queue.QueueName = "SpoolFolder";
                queue.InputType = RpsInputQueue.InputTypeEnum.SpoolFolder;
                queue.PortNumber = 1024;
                queue.SpoolFolder = _appCfg.GetAppSpoolFolder();
                queue.FileType = RpsInputQueue.FileTypeEnum.NFR;
                queue.FilenameRuleName = "Harlequin TIFFs";
                queue.TargetQueue = "Active Queue";
                queue.UserDefinedDeviceSettings = false;
                queue.Exposure = 100;
                queue.Negative = false;
                queue.Enable = true;
                this.Add(queue);
                SaveInputQueueConfig();
            }
        }
        #endregion

	}
}
