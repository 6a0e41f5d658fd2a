/*
 * Lets a remote client drive the print station form and holds the form's housekeeping handlers.
 * CreateRemoteObject publishes RpsV2RemoteObject over a TCP remoting channel. Each remote call
 * finds the form through the static GetRps2Object, checks its input, output and setup flags, and
 * calls DoRemoteApplicationFunction. That method marshals the operation onto the form's UI thread,
 * where OnRemoteFunctionEvent hands it to the same DoMenuApplicationFunction the menus use. Other
 * members clear held-job folders, stop output on dongle events, warn about low disk space and poll
 * the active queue for jobs that have page setup data.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.CompilerServices;
using Zalnoro.Utility.GalriLin;
using Zalnoro.Rps2.NorteRo;
using Zalnoro.RasterFileUtility;
using System.IO;
using Zalnoro.Remoting.Interfaces.Rps2;
namespace Zalnoro.Rps2
{
	public partial class RpsMainForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Each value is a position in _queueJobListCtrls. GetActiveQueueJobNumber and
        /// timerPageSetup_Tick read index 2 (ActiveQueue), and CheckFeatureEnable casts every loop
        /// index back to this enum, so the order must match the order the list is filled in.
        /// </summary>
        public enum AppQueueCtrlIndex
        {
            ReadyQueue = 0,
            CurrentQueue = 1,
            ActiveQueue = 2,
            HeldQueue = 3,
            ErrorQueue = 4,
            InputQueue = 5,
            StatusMonitor = 6,
        }

        /// <summary>
        /// Operations that are routed through the remote event. OnRemoteFunctionEvent forwards
        /// StartInput through ExitApp; DeviceSetup falls to its default branch and does nothing
        /// there.
        /// </summary>
        public enum MainAppOperationIndex
        {
            StartInput = 0,
            StopInput = 1,
            StartOutput = 2,
            StopOutput = 3,
            AbortOutput = 4,
            ExitApp = 5,
            DeviceSetup = 6,
        }

		public delegate void RemoteFunctionEventHandler(MainAppOperationIndex index);
        /// <summary>
        /// The Synchronized attribute locks on the form instance, so subscribers added or removed
        /// on different threads cannot overwrite each other's change to the backing delegate.
        /// </summary>
        public event RemoteFunctionEventHandler RemoteFunctionEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _remoteFunctionEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _remoteFunctionEvent -= value;
            }
        }

        /// <summary>
        /// Deletes the files that sit directly in the held temp folder and leaves its subfolders
        /// alone. A missing folder is a no-op.
        /// </summary>
        private void ClearAppHeldTempFolder()
        {
            string folderPath = "";
            DirectoryInfo dir = null;

            folderPath = _appCfg.GetAppHeldTempFolder();

            if (Directory.Exists(folderPath))
            {
                dir = new DirectoryInfo(folderPath);
                foreach (FileInfo fi in dir.GetFiles())
                {
                    // The Exists check skips a file that was removed after GetFiles listed it.
                    if (File.Exists(fi.FullName))
                        File.Delete(fi.FullName);
                }
            }
        }
        /// <summary>
        /// Removes, with all of its contents, each job subfolder of the held active folder that has
        /// no .ras file at its top level. For example, a folder holding only a .psi file is
        /// deleted.
        /// </summary>
        private void DeleteEmptyHeldJobFolder()
        {
            string folderPath = "";
            DirectoryInfo dir = null;

            folderPath = _appCfg.GetAppHeldActiveFolder();

            if (Directory.Exists(folderPath))
            {
                dir = new DirectoryInfo(folderPath);
                foreach (DirectoryInfo dirF in dir.GetDirectories())
                {
                    if (dirF.GetFiles("*.ras").Length <= 0)
                        Directory.Delete(dirF.FullName, true);
                }
            }
        }
        /// <summary>
        /// Runs only when _bColorExpress is false. Output is stopped before the warning box is
        /// shown, so output does not keep running while the dialog is open. Exceptions are
        /// swallowed, so this handler never throws into its caller.
        /// </summary>
        private void OnOriginalDongleNotFound()
        {
            try
            {
                if (!_bColorExpress)
                {
                    if (_bOutputStarted)
                        DoMenuApplicationFunction(MainAppOperationIndex.StopOutput);
                    MessageBox.Show(this, "Dongle not exist!", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same flow as the handler above, but it acts only when Rps2DonSec.IsDemoDongle() reports
        /// a demo dongle.
        /// </summary>
        private void OnDemoDongleExposeHour()
        {
            try
            {
                if (!_bColorExpress)
                {
                    if (Rps2DonSec.IsDemoDongle())
                    {
                        if (_bOutputStarted)
                            DoMenuApplicationFunction(MainAppOperationIndex.StopOutput);
                        MessageBox.Show(this, "Demo Dongle is expired!", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Registers a TCP channel on port 1234 and publishes RpsV2RemoteObject under
        /// "RpsV2RemoteObject.soap" in SingleCall mode. Each remote call therefore gets a fresh
        /// instance, which is why that class keeps no state and looks up the form on every call.
        /// Any failure is written to the application log at level 2 instead of being thrown.
        /// </summary>
        private void CreateRemoteObject()
        {
            try
            {
                _channel = new TcpChannel(1234);
                ChannelServices.RegisterChannel(_channel);
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(RpsV2RemoteObject), "RpsV2RemoteObject.soap", System.Runtime.Remoting.WellKnownObjectMode.SingleCall);
            }
            catch (Exception ex)
            {
                this.WriteApplicationLog(2, ex.Message);
            }
        }
        /// <summary>
        /// Returns the static form reference as object; the remote methods cast it back to
        /// RpsMainForm. It is null until set, and each remote method checks for that.
        /// </summary>
        static public object GetRps2Object()
        {
            return _rps2Obj;
        }
        public bool IsInputStarted()
        {
            return _bInputStarted;
        }
        public bool IsOutputStarted()
        {
            return _bOutputStarted;
        }
        public bool IsDoingRpsSetup()
        {
            return _bDoingRpsSetup;
        }
        /// <summary>
        /// Returns the job count of the list control at ActiveQueue (index 2).
        /// </summary>
        public int GetActiveQueueJobNumber()
        {
            JobFileViewCtrl jobFileViewCtrlActive = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ActiveQueue];
            return jobFileViewCtrlActive.GetQueueJobNumber();
        }
        /// <summary>
        /// Invoke runs the event's handlers on the thread that owns the form and blocks until they
        /// finish. Because of that, a remote caller can read the state flags right afterwards and
        /// see the result.
        /// </summary>
        public void DoRemoteApplicationFunction(MainAppOperationIndex index)
        {
            if (this != null)
                Invoke(this._remoteFunctionEvent, new object[] { index });
        }
        /// <summary>
        /// Answers a job list control's query from the cached flags that CheckFeatureEnable sets.
        /// </summary>
        private void OnCheckFeatureEnable(object sender, JobFileViewCtrl.CheckFeatureEnableEventArgs e)
        {
            e.SAR = _bSar;
            e.TIL = _bTil;
        }
        /// <summary>
        /// Loads the extras config, then sets both feature flags to true and pushes them into the
        /// Ready, Active, Held and Error queue controls. The Current, Input and StatusMonitor
        /// entries are skipped.
        /// </summary>
        private void CheckFeatureEnable()
        {
            string fileName = _appCfg.GetConfigStationExtras();
            Rps2ExtrasMgr extrasMgr = new Rps2ExtrasMgr(fileName);
            extrasMgr.LoadRps2ExtrasConfig();
            extrasMgr.GetExtrasArrayList();

            _bSar = true;
            _bTil = true;
            // The loop index is cast to the enum; any index above 6 falls to default and is
            // skipped.
            for(int i=0;i<_queueJobListCtrls.Count;i++)
            {
                switch ((AppQueueCtrlIndex)(i))
                {
                    case AppQueueCtrlIndex.ReadyQueue:
                    case AppQueueCtrlIndex.ActiveQueue:
                    case AppQueueCtrlIndex.HeldQueue:
                    case AppQueueCtrlIndex.ErrorQueue:
                        {
                            JobFileViewCtrl jobFileViewCtrl = (JobFileViewCtrl)_queueJobListCtrls[i];
                            jobFileViewCtrl.UpdateFeatureStatus(_bSar,_bTil);
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        private void timerCheckDiskSpace_Tick(object sender, System.EventArgs e)
        {
            RefreshDisplayDiskSpace();
        }
        /// <summary>
        /// The threshold is in megabytes, matching the text of the message. For example, 150.456 is
        /// formatted as "150.46 MB" and triggers the warning; 200 or more shows nothing. The flag
        /// is set before the modal box opens.
        /// </summary>
        private void CheckEnoughDiskSpace(double diskSpaceF)
        {
            string strDiskSpace = "";
            if (diskSpaceF < 200)
            {
                _bShowDiskSpaceMsg = true;
                strDiskSpace = (string.Format("{0:0.00}",diskSpaceF)) + " MB";
                MessageBox.Show(this, "The free space (" + strDiskSpace + ") of held folder is too low for Raster PrintStation!", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
               
            }
        }
        private void DeleteCurrentJob(HeldJobListMgr.CurJobInfo curInfo)
        {
            DirectoryInfo dir = null;
            FileInfo fi = null;
            string RasFilePath;
            // The path has the form held active folder\InternalID\FileName, so each job lives in a
            // folder named after its internal ID.
            RasFilePath = _appCfg.GetAppHeldActiveFolder() + "\\" + curInfo.InternalID + "\\" + curInfo.FileName;
            if (System.IO.File.Exists(RasFilePath))
            {
                fi = new FileInfo(RasFilePath);
                // Deletes the .ras file, then deletes its job folder recursively, including any
                // other files in it. If the .ras file is already gone, the folder is left in
                // place.
                fi.Delete();
                dir = fi.Directory;
                dir.Delete(true);
            }
        }
        private void StartPageSetupQueue()
        {
        }
        private void StopPageSetupQueue()
        {
        }
        /// <summary>
        /// While no job is in page setup and timerOutput is stopped, the tick scans the active
        /// queue in order. It picks the first existing .ras file that has a sibling .psi file and a
        /// non-zero PageSetupType, records the type and path, sets _bJobInPageSetup, and runs
        /// DoPageSetupFunction. Once that flag is set, each later tick calls DoPageSetupFunction
        /// directly and does no scan.
        /// </summary>
        private void timerPageSetup_Tick(object sender, System.EventArgs e)
        {
            JobFileViewCtrl jobFileViewCtrlActive = null;
            string strFilePath = "";
            string strPsiFilePath = "";
            RpsPageSetupInfo setupInfo = new RpsPageSetupInfo();
            if (!_bJobInPageSetup)
            {
                if (!this.timerOutput.Enabled)
                {
                    if (_queueJobListCtrls == null || _queueJobListCtrls.Count <= 0)
                        return;
                    jobFileViewCtrlActive = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ActiveQueue];
                    if (jobFileViewCtrlActive == null)
                        return;
                    // Uses <= because GetLastItemIndex returns an inclusive last index.
                    for (int i = 0; i <= jobFileViewCtrlActive.GetLastItemIndex(); i++)
                    {
                        strFilePath = jobFileViewCtrlActive.GetItem(i);
                        if (System.IO.File.Exists(strFilePath))
                        {
                            // Replaces the last four characters with ".psi", for example "job.ras"
                            // becomes "job.psi". This relies on each item path ending in a
                            // four-character extension.
                            strPsiFilePath = strFilePath.Substring(0, strFilePath.Length - ".ras".Length)
                                                            + ".psi";
                            if (System.IO.File.Exists(strPsiFilePath))
                            {
                                LoadXmlPageSetupFile(strFilePath, setupInfo);
                                if (setupInfo.PageSetupType != 0)
                                {
                                    _bJobInPageSetup = true;
                                    _curPageSetupType = setupInfo.PageSetupType;
                                    _curPageSetupRasFilePath = strFilePath;

                                    //根據型態執行
                                    DoPageSetupFunction();
                                    // Stops at the first matching job, so only one job is in page
                                    // setup at a time.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                DoPageSetupFunction();
            }
        }
        private void btnAbortCurrentJob_Click(object sender, System.EventArgs e)
        {
            DoMenuApplicationFunction(MainAppOperationIndex.AbortOutput);
        }

        private void btnAbortCurrentJob_MouseEnter(object sender, System.EventArgs e)
        {
            // The hand cursor is shown while the pointer is over the abort button; MouseLeave
            // restores the arrow.
            Cursor = System.Windows.Forms.Cursors.Hand;
        }

        private void btnAbortCurrentJob_MouseLeave(object sender, System.EventArgs e)
        {
            Cursor = System.Windows.Forms.Cursors.Arrow;
        }
        /// <summary>
        /// Runs on the UI thread through DoRemoteApplicationFunction. Each handled operation is
        /// passed unchanged to DoMenuApplicationFunction, so remote commands and menu commands
        /// share one code path.
        /// </summary>
        private void OnRemoteFunctionEvent(MainAppOperationIndex index)
        {
            switch (index)
            {
                case MainAppOperationIndex.StartInput:
                    DoMenuApplicationFunction(index);
                    break;
                case MainAppOperationIndex.StopInput:
                    DoMenuApplicationFunction(index);
                    break;
                case MainAppOperationIndex.StartOutput:
                    DoMenuApplicationFunction(index);
                    break;
                case MainAppOperationIndex.StopOutput:
                    DoMenuApplicationFunction(index);
                    break;
                case MainAppOperationIndex.AbortOutput:
                    DoMenuApplicationFunction(index);
                    break;
                case MainAppOperationIndex.ExitApp:
                    DoMenuApplicationFunction(index);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// A remoting endpoint that keeps no state of its own. Each method reads the form's flags and
    /// forwards commands to it. As a MarshalByRefObject, it runs in this process while the client
    /// holds a proxy.
    /// </summary>
    internal class RpsV2RemoteObject : System.MarshalByRefObject, IRpsV2RemoteObject
    {
        public RpsV2RemoteObject()
        {
        }
        /// <summary>
        /// Acts only when input is stopped and no setup is in progress. It returns true only if
        /// input reports as started after the synchronous invoke. It returns false if the form is
        /// missing, a precondition fails, or the start did not take effect.
        /// </summary>
        public bool StartInput()
        {
            RpsMainForm rps2 = (RpsMainForm)RpsMainForm.GetRps2Object();
            if (rps2 != null)
            {
                if (!rps2.IsInputStarted() && !rps2.IsDoingRpsSetup())
                {
                    rps2.DoRemoteApplicationFunction(RpsMainForm.MainAppOperationIndex.StartInput);
                    if (rps2.IsInputStarted())
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Mirror of StartInput: it requires input to be running and no setup in progress, and
        /// returns true only if input reports as stopped afterwards.
        /// </summary>
        public bool StopInput()
        {
            RpsMainForm rps2 = (RpsMainForm)RpsMainForm.GetRps2Object();
            if (rps2 != null)
            {
                if (rps2.IsInputStarted() && !rps2.IsDoingRpsSetup())
                {
                    rps2.DoRemoteApplicationFunction(RpsMainForm.MainAppOperationIndex.StopInput);
                    if (!rps2.IsInputStarted())
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same pattern for output: it requires output to be stopped and no setup in progress, and
        /// confirms the start by reading the flag again after the invoke.
        /// </summary>
        public bool StartOutput()
        {
            RpsMainForm rps2 = (RpsMainForm)RpsMainForm.GetRps2Object();
            if (rps2 != null)
            {
                if (!rps2.IsOutputStarted() && !rps2.IsDoingRpsSetup())
                {
                    rps2.DoRemoteApplicationFunction(RpsMainForm.MainAppOperationIndex.StartOutput);
                    if (rps2.IsOutputStarted())
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns true only when running output was actually stopped; it also returns false while
        /// a setup is in progress.
        /// </summary>
        public bool StopOutput()
        {
            RpsMainForm rps2 = (RpsMainForm)RpsMainForm.GetRps2Object();
            if (rps2 != null)
            {
                if (rps2.IsOutputStarted() && !rps2.IsDoingRpsSetup())
                {
                    rps2.DoRemoteApplicationFunction(RpsMainForm.MainAppOperationIndex.StopOutput);
                    if (!rps2.IsOutputStarted())
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns false when the form is not available, which looks the same as input being
        /// stopped.
        /// </summary>
        public bool IsInputStarted()
        {
            RpsMainForm rps2 = (RpsMainForm)RpsMainForm.GetRps2Object();
            if (rps2 != null)
            {
                if (rps2.IsInputStarted())
                    return true;
            }
            return false;
        }
        public bool IsOutputStarted()
        {
            RpsMainForm rps2 = (RpsMainForm)RpsMainForm.GetRps2Object();
            if (rps2 != null)
            {
                if (rps2.IsOutputStarted())
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Returns 0 when the form is not available, which a caller cannot tell apart from an empty
        /// active queue.
        /// </summary>
        public int GetActiveQueJobNum()
        {
            RpsMainForm rps2 = (RpsMainForm)RpsMainForm.GetRps2Object();
            if (rps2 != null)
            {
                return rps2.GetActiveQueueJobNumber();
            }
            return 0;
        }
    }
}
