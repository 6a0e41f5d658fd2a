/*
 * Moves the job being output between the active, current, held and error queue controls, and
 * drives the output device through _outputDriver. The file CurJobInfo.inf in the held-current
 * folder is the stored record of the current job: most methods read it with
 * CurOutputViewCtrl.ReadXmlCurJobFile and do nothing when it is absent, and the copy counters are
 * kept by rewriting it. Output starts when a raster file path is handed to the driver. It stops
 * through the output timer and the StopOutput menu action, or is aborted through the driver while
 * a hidden modal window blocks. InitOutputDriver finds the driver file, creates the driver and, if
 * it reports ready, builds the device menu, whose items map by index to entries in
 * _devMenuCollect. The progress methods treat values outside 0–100 as a reset and paint the
 * progress panel directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Resources;
using System.Reflection;

using Zalnoro.Rps2.NorteRo;
using Zalnoro.Utility.CslAppInstanceManager;

using Zalnoro.Remoting.Interfaces.Rps2;

namespace Zalnoro.Rps2
{
    public partial class RpsMainForm : System.Windows.Forms.Form
    {
        private void MoveFirstJobFromActiveToCurOutput(Image thumbnail)
        {
            JobFileViewCtrl jobFileCtrl = null;
            CurOutputViewCtrl curOutputCtrl = null;

            // The queue controls are looked up in _queueJobListCtrls by AppQueueCtrlIndex and cast
            // to their concrete view types, so the entry at each index must be of the cast type or
            // an InvalidCastException is thrown.
            jobFileCtrl = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ActiveQueue];
            jobFileCtrl.GetItem(0);
            curOutputCtrl = (CurOutputViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.CurrentQueue];
            // The head of the active queue is handed to the current-output view, with the
            // held-current folder as its storage folder and the given thumbnail passed through.
            jobFileCtrl.MoveFirstJobToCurOutput(curOutputCtrl, _appCfg.GetAppHeldCurrentFolder(), thumbnail);

        }

        private void MoveCurOutputJobToActiveAndDisableOutput(int ErrTypeCode)
        {
            // The job is moved first, while CurJobInfo.inf still exists, because the move does
            // nothing once that file is gone; only then are the timer and output disabled.
            MoveCurOutputJobToActiveHead(ErrTypeCode);
            timerOutput.Enabled = false;
            ForceDisableOutput();
        }
        private void MoveCurOutputJobToHeldAndDisableOutput(bool bOutputSucceed, int ErrTypeCode)
        {
            // Same order as the active-queue variant, but the job goes to the end of the held
            // queue.
            MoveCurOutputJobToHeldEnd(bOutputSucceed, ErrTypeCode);
            timerOutput.Enabled = false;
            ForceDisableOutput();
        }

        private void MoveCurOutputJobToActiveHead(int ErrTypeCode)
        {
            string tmpPath = "";
            // Every method here builds this same path by appending a backslash and the file name
            // to the held-current folder, so they all share one record of the current job.
            tmpPath = _appCfg.GetAppHeldCurrentFolder() + "\\CurJobInfo.inf";
            if (File.Exists(tmpPath))
            {
                CurOutputViewCtrl.ReadXmlCurJobFile(tmpPath);
                CurOutputViewCtrl orgCurOutputViewCtrl = (CurOutputViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.CurrentQueue];
                JobFileViewCtrl dstJobFileCtrl = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ActiveQueue];
                string internalFolder = _appCfg.GetAppHeldActiveFolder();

                // The active-queue move passes true and the error text for ErrTypeCode; the held
                // and error moves below pass false.
                orgCurOutputViewCtrl.MoveJobToOtherQueue(dstJobFileCtrl, internalFolder, true, GetOutputErrorString(ErrTypeCode));
            }
        }
        private void MoveCurOutputJobToHeldEnd(bool OutputSucceed, int ErrTypeCode)
        {
            HeldJobListMgr.CurJobInfo curJobInfo = null;
            string tmpPath = "";
            tmpPath = _appCfg.GetAppHeldCurrentFolder() + "\\CurJobInfo.inf";
            if (File.Exists(tmpPath))
            {
                curJobInfo = CurOutputViewCtrl.ReadXmlCurJobFile(tmpPath);
                // When DeleteMode is 2 the job is deleted through DeleteCurrentJob instead of
                // being moved, and the method returns before the held queue is touched.
                if (_generalConfig.DeleteMode == 2)
                {
                    DeleteCurrentJob(curJobInfo);
                    return;
                }
                CurOutputViewCtrl orgCurOutputViewCtrl = (CurOutputViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.CurrentQueue];
                JobFileViewCtrl dstJobFileCtrl = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.HeldQueue];
                string internalFolder = _appCfg.GetAppHeldHeldFolder();

                orgCurOutputViewCtrl.MoveJobToOtherQueue(dstJobFileCtrl, internalFolder, false, GetOutputErrorString(ErrTypeCode));
            }
        }
        private void MoveCurPageSetupJobToHeldEnd(string oRasFile, string nRasFile)
        {
            string tmpPath = "";
            tmpPath = _appCfg.GetAppHeldCurrentFolder() + "\\CurJobInfo.inf";
        }
        private void InValidCancelJobJobFromActive()
        {
            JobFileViewCtrl curJobFileCtrl = null;
            JobFileViewCtrl errorJobFileCtrl = null;

            curJobFileCtrl = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ActiveQueue];
            curJobFileCtrl.GetItem(0);
            errorJobFileCtrl = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ErrorQueue];
            // The head of the active queue goes straight to the error queue and error folder, with
            // no current-output step in between.
            curJobFileCtrl.MoveFirstJobToOtherQueue(errorJobFileCtrl, _appCfg.GetAppHeldErrorFolder());
            // The error text is attached to the last error-queue item, so this must run after the
            // move and relies on the moved job landing at the last index; a zero
            // _outputErrTypeCode attaches nothing.
            if (_outputErrTypeCode != 0)
                errorJobFileCtrl.SetErrorMessage(errorJobFileCtrl.GetLastItemIndex(), GetOutputErrorString((int)_outputErrTypeCode));
        }
        private void MoveCurOutputJobToErrorEnd(bool OutputSucceed, int ErrTypeCode)
        {
            string tmpPath = "";
            tmpPath = _appCfg.GetAppHeldCurrentFolder() + "\\CurJobInfo.inf";
            if (File.Exists(tmpPath))
            {
                CurOutputViewCtrl.ReadXmlCurJobFile(tmpPath);
                CurOutputViewCtrl orgCurOutputViewCtrl = (CurOutputViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.CurrentQueue];
                // Same shape as the held move, but the target is the error queue and the error
                // folder.
                JobFileViewCtrl dstJobFileCtrl = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ErrorQueue];
                string internalFolder = _appCfg.GetAppHeldErrorFolder();

                orgCurOutputViewCtrl.MoveJobToOtherQueue(dstJobFileCtrl, internalFolder, false, GetOutputErrorString(ErrTypeCode));
            }
        }
        private void KillCurJobInfo()
        {
            // Once this file is deleted, every method here that checks for it becomes a no-op
            // until a new current-job file is written.
            string tmpPath = _appCfg.GetAppHeldCurrentFolder() + "\\CurJobInfo.inf";
            if (File.Exists(tmpPath))
            {
                File.Delete(tmpPath);
            }
        }

        private void ReStartCurJobOutput()
        {
            HeldJobListMgr.CurJobInfo curJobInfo = null;
            string tmpPath = "";
            string playRasFile;
            long result;
            tmpPath = _appCfg.GetAppHeldCurrentFolder() + "\\CurJobInfo.inf";
            if (File.Exists(tmpPath))
            {
                curJobInfo = CurOutputViewCtrl.ReadXmlCurJobFile(tmpPath);
                // The default raster path is <active folder>\<InternalID>\<FileName>.
                playRasFile = _appCfg.GetAppHeldActiveFolder() + "\\" + curJobInfo.InternalID + "\\" + curJobInfo.FileName;
                // A derived output file replaces the default when it exists, checked in a fixed
                // order: _curSarOutputRasFilePath first, then the tile file (only with a tile
                // list), then the crop file (only with a crop list). If both the Sar and tile
                // files exist, the Sar file is played.
                if (File.Exists(_curSarOutputRasFilePath))
                    playRasFile = _curSarOutputRasFilePath;
                else if (_curTileFileList != null && File.Exists(_curTilOutputRasFilePath))
                    playRasFile = _curTilOutputRasFilePath;
                else if (_curCropFileList != null && File.Exists(_curCropOutputRasFilePath))
                    playRasFile = _curCropOutputRasFilePath;
                // When FFSuspend is 1 the input file-transfer thread is suspended. The transfer
                // sleep is set to 0 in either case before output starts.
                if (_appCfg.FFSuspend == 1) _inputQueueMgr.SuspendFileTransfertThread();
                _inputQueueMgr.SetFileTransferSleep(0);
                result = _outputDriver.StartOutputFile(playRasFile);
                // A nonzero driver result is fatal: the user is shown the code, the application
                // exits, and _bJobInOutput is left unchanged.
                if (result != 0)
                {
                    MessageBox.Show(this, "Internal error 5, result = " + result.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    Application.Exit();
                    return;
                }
                // These flags are set only after the driver accepted the file. CancelCurOutputJob
                // uses _bJobInOutput to decide whether there is anything to abort.
                _jobOutputStatus = 0;
                _bJobInOutput = true;
            }
        }

        private void ForceDisableOutput()
        {
            // Output is disabled through the same StopOutput operation as the application menu,
            // not by changing driver state here.
            DoMenuApplicationFunction(MainAppOperationIndex.StopOutput);
        }

        private void AbortCurrentPageSetup()
        {
            // The status is stored before DoPageSetupFunction is called, so that call runs with
            // status 4 already in place.
            _curPageSetupStatus = 4;
            DoPageSetupFunction();
        }

        private void AbortCurrentOutput()
        {
            string tmpPath = "";
            tmpPath = _appCfg.GetAppHeldCurrentFolder() + "\\CurJobInfo.inf";
            // Without CurJobInfo.inf there is no current job, so neither the cancel nor the move
            // happens.
            if (!File.Exists(tmpPath))
            {
                return;
            }
            CurOutputViewCtrl.ReadXmlCurJobFile(tmpPath);
            // The driver is aborted before the job is moved back to the head of the active queue,
            // and no error string is attached to it.
            CancelCurOutputJob();
            CurOutputViewCtrl orgCurOutputViewCtrl = (CurOutputViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.CurrentQueue];
            JobFileViewCtrl dstJobFileCtrl = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ActiveQueue];
            string internalFolder = _appCfg.GetAppHeldActiveFolder();

            orgCurOutputViewCtrl.MoveJobToOtherQueue(dstJobFileCtrl, internalFolder, true);
        }
        private void CancelCurOutputJob()
        {
            bool restartTimer = false;

            // Does nothing unless output was started, because _bJobInOutput is set only after
            // StartOutputFile succeeds.
            if (!_bJobInOutput)
                return;

            // The timer's previous state is remembered and restored only at the end, so a timer
            // that was already off stays off.
            restartTimer = timerOutput.Enabled;
            if (restartTimer)
                timerOutput.Enabled = false;
            _outputDriver.AbortOutputFile();
            // A fixed one-second block on the UI thread follows the abort request.
            Thread.Sleep(1000);   // Wait for device abort job

            // A 100x100 form is placed at -5000,-5000, off screen, and shown modally. ShowDialog
            // blocks here until that form is closed, and only then is the timer re-enabled. The
            // wait cursor set here is not reset in this method.
            _waitAbortWnd = new System.Windows.Forms.Form();
            _waitAbortWnd.StartPosition = FormStartPosition.Manual;
            _waitAbortWnd.Width = 100;
            _waitAbortWnd.Height = 100;
            _waitAbortWnd.Left = -5000;
            _waitAbortWnd.Top = -5000;
            _waitAbortWnd.Icon = this.Icon;
            this.Cursor = Cursors.WaitCursor;
            _waitAbortWnd.ShowDialog(this);

            if (restartTimer) timerOutput.Enabled = true;
        }

        private bool CheckCurJobMoreCopies()
        {
            HeldJobListMgr.CurJobInfo curJobInfo = null;
            string tmpPath = "";
            bool result = false;
            tmpPath = _appCfg.GetAppHeldCurrentFolder() + "\\CurJobInfo.inf";
            if (File.Exists(tmpPath))
            {
                curJobInfo = CurOutputViewCtrl.ReadXmlCurJobFile(tmpPath);
                // Uses up one copy: nCopies 3 is written back as 2 and returns true, while nCopies
                // 1 stays 1 and returns false. A missing file also returns false.
                if (curJobInfo.nCopies > 1)
                {
                    curJobInfo.nCopies--;
                    CurOutputViewCtrl.WriteXmlCurJobFile(tmpPath, curJobInfo);
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        private int GetCurJobNumOfCopies()
        {
            HeldJobListMgr.CurJobInfo curJobInfo = null;
            string tmpPath = "";
            // 0 is returned when CurJobInfo.inf is absent, so callers cannot tell "no current job"
            // from a stored count of 0.
            int result = 0;
            tmpPath = _appCfg.GetAppHeldCurrentFolder() + "\\CurJobInfo.inf";
            if (File.Exists(tmpPath))
            {
                curJobInfo = CurOutputViewCtrl.ReadXmlCurJobFile(tmpPath);
                result = curJobInfo.nCopies;
            }
            return result;
        }
        private void SetCurJobNumOfCopies(int copies)
        {
            HeldJobListMgr.CurJobInfo curJobInfo = null;
            string tmpPath = "";
            tmpPath = _appCfg.GetAppHeldCurrentFolder() + "\\CurJobInfo.inf";
            if (File.Exists(tmpPath))
            {
                curJobInfo = CurOutputViewCtrl.ReadXmlCurJobFile(tmpPath);
                // The value is stored as given, with no range check, and nothing is written
                // without the file.
                curJobInfo.nCopies = copies;
                CurOutputViewCtrl.WriteXmlCurJobFile(tmpPath, curJobInfo);
            }
        }
        private bool CheckDoOpenEndJob()
        {
            JobFileViewCtrl jobFileCtrl = null;
            HeldJobListMgr.CurJobInfo curJobInfo = null;

            string tmpPath = "";
            string curJobFileName = "";
            string nextActJobFileName = "";
            bool result = false;
            tmpPath = _appCfg.GetAppHeldCurrentFolder() + "\\CurJobInfo.inf";
            if (File.Exists(tmpPath))
            {
                curJobInfo = CurOutputViewCtrl.ReadXmlCurJobFile(tmpPath);
                jobFileCtrl = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ActiveQueue];
                // With the active queue empty the result is true.
                if (jobFileCtrl.TotalItemsCount == 0)
                {
                    result = true;
                }
                else
                {
                    // Otherwise only the first five characters of the two file names are compared.
                    // For example, "AB123_x" and "AB123_y" share "AB123", so the result is false.
                    // A name shorter than five characters makes Substring throw
                    // ArgumentOutOfRangeException.
                    curJobFileName = curJobInfo.FileName.Substring(0, 5);
                    nextActJobFileName = jobFileCtrl.GetItem(0);
                    nextActJobFileName = Path.GetFileName(nextActJobFileName).Substring(0, 5);
                    result = (curJobFileName != nextActJobFileName);
                }
            }
            return result;
        }
        private void AdvanceCurJobInfoOutputCopies()
        {
            HeldJobListMgr.CurJobInfo curJobInfo = null;
            string tmpPath = "";
            tmpPath = _appCfg.GetAppHeldCurrentFolder() + "\\CurJobInfo.inf";
            if (File.Exists(tmpPath))
            {
                curJobInfo = CurOutputViewCtrl.ReadXmlCurJobFile(tmpPath);
                // Counts one copy that has been output and saves it. CheckCurJobMoreCopies lowers
                // nCopies in the same file, so the record keeps both the copies left and the
                // copies done.
                curJobInfo.nCopiesOutputed++;
                CurOutputViewCtrl.WriteXmlCurJobFile(tmpPath, curJobInfo);
            }
        }

        private void InitOutputDriver()
        {
            string driverName = _outputDevConfig.DriverName;
            // The driver path is first derived from the configured full path. This value is kept
            // whenever that file exists.
            string driverPath = OutputDeviceSetupDlg.GetPlgPathFromDriverPath(_outputDevConfig.DriverFullPath, driverName);
            try
            {
                // Only when the configured file is missing is the devices folder searched for an
                // exact file-name match: *.prt, then *.i32 unless _bColorExpress is set, then each
                // immediate subfolder in the same order.
                if (!File.Exists(_outputDevConfig.DriverFullPath))
                {
                    DirectoryInfo driversDi = new DirectoryInfo(_appCfg.GetAppDevicesFolder());
                    bool bFound = false;
                    foreach (FileInfo fi in driversDi.GetFiles("*.prt"))
                    {
                        // The loops do not stop at a match, so a later match replaces driverPath.
                        // In the subfolder pass, .prt files in later folders are still scanned
                        // after a match.
                        if (fi.Name == driverName)
                        {
                            bFound = true;
                            driverPath = OutputDeviceSetupDlg.GetPlgPathFromDriverPath(fi.FullName, driverName);
                        }
                    }
                    if ((bFound == false) && (_bColorExpress == false))
                    {
                        foreach (FileInfo fi in driversDi.GetFiles("*.i32"))
                        {
                            if (fi.Name == driverName)
                            {
                                bFound = true;
                                driverPath = OutputDeviceSetupDlg.GetPlgPathFromDriverPath(fi.FullName, driverName);
                            }
                        }
                    }
                    if (!bFound)
                    {
                        foreach (DirectoryInfo di in driversDi.GetDirectories())
                        {
                            foreach (FileInfo fi in di.GetFiles("*.prt"))
                            {
                                if (fi.Name == driverName)
                                {
                                    bFound = true;
                                    driverPath = OutputDeviceSetupDlg.GetPlgPathFromDriverPath(fi.FullName, driverName);
                                }
                            }
                            if ((bFound == false) && (_bColorExpress == false))
                            {
                                foreach (FileInfo fi in di.GetFiles("*.i32"))
                                {
                                    if (fi.Name == driverName)
                                    {
                                        bFound = true;
                                        driverPath = OutputDeviceSetupDlg.GetPlgPathFromDriverPath(fi.FullName, driverName);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }

            // PluginProvider must parse as an int. Any parse failure, including null or
            // non-numeric text, falls back to VenID 1.
            try
            {
                _outputDriver.VenID = int.Parse(_outputDevConfig.PluginProvider);
            }
            catch
            {
                _outputDriver.VenID = 1;
            }
            _outputDriver.CreateDriver(
                driverName,
                _appCfg.GetApplicationFolder() + "\\",
                driverPath,
                _generalConfig.PrintBuffer,
                _generalConfig.BandSize,
                this);

            // The driver's readiness decides the UI. When ready, the input, output and menu
            // controls are enabled, the device menu is built, and the title becomes "<title> -
            // <station> [<device>]".
            if (_outputDriver.IsDriverReady())
            {
                ResourceManager _rm = new ResourceManager("Zalnoro.Rps2.RpsMainFormString", typeof(RpsMainForm).Assembly);
                EnablePluginOperation(true);
                SetupDeviceMenu();
                this.Text = _rm.GetString("RES_STR_APP_TITLE") + " - " + _generalConfig.StationName + " [" + _outputDevConfig.DeviceName + "]";
            }
            else
            {
                ResourceManager _rm = new ResourceManager("Zalnoro.Rps2.RpsMainFormString", typeof(RpsMainForm).Assembly);
                // When the driver is not ready, the controls are disabled, the user sees localized
                // text, the English message is logged at level 2 and shown in the status bar, and
                // the title shows [Invalid Device Setup].
                EnablePluginOperation(false);
                {
                    string strMessage = "Current selected device or device setup is invalid!";
                    MessageBox.Show(this, _rm.GetString("RES_MSG_INVALID_OUTPUT_DEVICE") + "\n" + _rm.GetString("RES_MSG_CORRECT_SETUP"));
                    WriteApplicationLog(2, strMessage);
                    sbpnlAppMessage.Text = strMessage;
                    this.Text = _rm.GetString("RES_STR_APP_TITLE") + " - " + _generalConfig.StationName + " [Invalid Device Setup]";
                }
            }
        }



        private void EnablePluginOperation(bool flag)
        {
            // The flag is applied only when _bCePassEnable is true or _bColorExpress is false.
            // With ColorExpress on and CePass off, the call is ignored and the controls keep their
            // current state.
            if ((_bCePassEnable == true) || (_bColorExpress == false))
            {
                menuApplication.Enabled = flag;
                tbbStartInput.Enabled = flag;
                tbbStartOutput.Enabled = flag;
            }
        }
        private void SetupOutputPortMenu()
        {
            string popupText;
            string selectedOutputPort = "";
            MenuItem tempMenuItem = null;

            // The menu is cleared first, so repeated calls rebuild it instead of adding
            // duplicates.
            contextOutputPort.MenuItems.Clear();
            selectedOutputPort = PrintDriverObj.ReadSelectedOutputPort();

            tempMenuItem = new MenuItem();
            tempMenuItem.Text = "LPT1";
            // LPT1 is always the first item and is checked when no port has been saved or the
            // saved port is LPT1.
            if ((selectedOutputPort == "") || (selectedOutputPort == tempMenuItem.Text))
                tempMenuItem.Checked = true;
            tempMenuItem.Click += new EventHandler(contectOutputPortMenuItem_Click);
            contextOutputPort.MenuItems.Add(tempMenuItem);

            for (int i = 0; i < System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count; i++)
            {
                popupText = System.Drawing.Printing.PrinterSettings.InstalledPrinters[i];
                // Printers whose names start with \\ are left out. Any other printer is checked
                // when its name equals the saved port exactly.
                if (popupText.Substring(0, 2) != @"\\")
                {
                    tempMenuItem = new MenuItem();
                    tempMenuItem.Text = popupText;
                    if (selectedOutputPort == popupText)
                        tempMenuItem.Checked = true;

                    tempMenuItem.Click += new EventHandler(contectOutputPortMenuItem_Click);

                    contextOutputPort.MenuItems.Add(tempMenuItem);
                }
            }
        }

        /// <summary>
        /// Save the selected output port.
        /// </summary>
        private void contectOutputPortMenuItem_Click(object sender, System.EventArgs e)
        {
            string selectedOutputPort = "";
            MenuItem tempMenuItem = (MenuItem)sender;
            selectedOutputPort = tempMenuItem.Text;
            // The item text is saved verbatim, and SetupOutputPortMenu compares against that exact
            // string when it decides which item to check.
            PrintDriverObj.WriteSelectedOutputPort(selectedOutputPort);
        }

        private void SetupDeviceMenu()
        {
            PrintDriverObj.MenuStruct menuTmp;
            MenuItem AddMenuItem = null;

            // The menu and _devMenuCollect are cleared together. Every branch below adds one list
            // entry per menu item, so menu index and list index stay aligned, which the click
            // handler relies on.
            contextPluginMenu.MenuItems.Clear();
            _devMenuCollect.Clear();
            btnDeviceOptionMenu.Enabled = true;

            DrvDeviceType devType;

            // Driver-provided entries are fetched by increasing index until one reports bError or
            // an empty caption. If the very first one does, the option button is disabled.
            if (_outputDriver.IsDeviceSupportMenu())
            {
                Int32 index = 0;
                while (true)
                {
                    menuTmp = _outputDriver.GetDeviceMenu(index);
                    if ((menuTmp.bError == true) || (menuTmp.caption == ""))
                    {
                        if (index == 0) btnDeviceOptionMenu.Enabled = false;
                        break;
                    }

                    _devMenuCollect.Add(menuTmp);
                    AddMenuItem = new MenuItem();
                    if (menuTmp.optionClass == DrvMenuClass.Separator)
                        AddMenuItem.Text = "-";
                    else
                        AddMenuItem.Text = menuTmp.caption;
                    AddMenuItem.Click += new EventHandler(contectPluginMenuItem_Click);
                    contextPluginMenu.MenuItems.Add(AddMenuItem);
                    index++;
                }
            }
            else
            {
                bool bSupportMediaManager = false;
                devType = _outputDriver.DeviceMediaLayout.dType;
                // Only MichDevice_Roll, PostNet_Roll and PostNet_Less devices ask the driver about
                // media-manager support; every other type is treated as unsupported.
                switch (devType)
                {
                    case DrvDeviceType.MichDevice_Roll:
                    case DrvDeviceType.PostNet_Roll:
                    case DrvDeviceType.PostNet_Less:
                        bSupportMediaManager = _outputDriver.IsSupportMediaManager();
                        break;
                    default:
                        bSupportMediaManager = false;
                        break;
                }

                if (!bSupportMediaManager)
                {
                    // A single disabled "None" entry is added, with no click handler.
                    menuTmp = new PrintDriverObj.MenuStruct();
                    menuTmp.caption = "None";
                    menuTmp.optionClass = DrvMenuClass.Caption;
                    menuTmp.AdvValue = 0f;

                    _devMenuCollect.Add(menuTmp);
                    AddMenuItem = new MenuItem();
                    AddMenuItem.Text = menuTmp.caption;
                    AddMenuItem.Enabled = false;

                    contextPluginMenu.MenuItems.Add(AddMenuItem);
                }
                else
                {
                    // A fixed six-entry menu is built: advances of 1, 3 and 6 (AdvValue matches
                    // each caption), a separator, then the two cut commands. Their order fixes the
                    // indexes the click handler passes to the driver.
                    for (int lPos = 0; lPos < 6; lPos++)
                    {
                        menuTmp = new PrintDriverObj.MenuStruct();
                        switch (lPos)
                        {
                            case 0:
                                menuTmp.caption = "Advance 1 inch";
                                menuTmp.optionClass = DrvMenuClass.Advance;
                                menuTmp.AdvValue = 1f;
                                break;
                            case 1:
                                menuTmp.caption = "Advance 3 inch";
                                menuTmp.optionClass = DrvMenuClass.Advance;
                                menuTmp.AdvValue = 3f;
                                break;
                            case 2:
                                menuTmp.caption = "Advance 6 inch";
                                menuTmp.optionClass = DrvMenuClass.Advance;
                                menuTmp.AdvValue = 6f;
                                break;
                            case 3:
                                menuTmp.caption = "-";
                                menuTmp.optionClass = DrvMenuClass.Separator;
                                menuTmp.AdvValue = 0f;
                                break;
                            case 4:
                                menuTmp.caption = "Cut Media With Feed";
                                menuTmp.optionClass = DrvMenuClass.CutAndFeed;
                                menuTmp.AdvValue = 0f;
                                break;
                            case 5:
                                menuTmp.caption = "Cut Media No Feed";
                                menuTmp.optionClass = DrvMenuClass.CutNoFeed;
                                menuTmp.AdvValue = 0f;
                                break;
                        }

                        _devMenuCollect.Add(menuTmp);
                        AddMenuItem = new MenuItem();
                        if (menuTmp.optionClass == DrvMenuClass.Separator)
                            AddMenuItem.Text = "-";
                        else
                            AddMenuItem.Text = menuTmp.caption;
                        AddMenuItem.Click += new EventHandler(contectPluginMenuItem_Click);
                        contextPluginMenu.MenuItems.Add(AddMenuItem);
                    }
                }
            }
       }

        private void contectPluginMenuItem_Click(object sender, System.EventArgs e)
        {
            int index = 0;
            MenuItem tempMenuItem = (MenuItem)sender;
            // The clicked item's Index selects the _devMenuCollect entry and is also passed to
            // DoDeviceMenuFun. The bounds check skips clicks beyond the list.
            index = tempMenuItem.Index;
            if (index < _devMenuCollect.Count)
            {
                PrintDriverObj.MenuStruct menuTmp = (PrintDriverObj.MenuStruct)_devMenuCollect[index];
                _outputDriver.DoDeviceMenuFun(index, menuTmp);
                // After either cut command the driver is asked whether it is online. If it reports
                // false, the timer is stopped, output is disabled and the event is logged.
                if ((menuTmp.optionClass == DrvMenuClass.CutAndFeed) || (menuTmp.optionClass == DrvMenuClass.CutNoFeed))
                {
                    bool bResult1 = _outputDriver.GetOnlineProcessor();
                    if (!bResult1)
                    {
                        timerOutput.Enabled = false;
                        ForceDisableOutput();
                        WriteApplicationLog(0, "Media cut and output disable");
                    }
                }
            }
        }

        /* Page setup */
        private void SetPageSetupProgress(int percent)
        {
            // A value outside 0–100 acts as a reset: both bars go to 0, the panel is cleared and
            // the job name is hidden and emptied.
            if ((percent < 0) || (percent > 100))
            {
                prgCurrentOutput.Value = 0;
                prgCurrentOutputEx.Value = 0;
            }
            else
            {
                prgCurrentOutput.Value = percent;
                prgCurrentOutputEx.Value = percent;
            }
            CurOutputViewCtrl curView = (CurOutputViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.CurrentQueue];
            // The current-output view and the queue view at index 1 are set to 0 for every
            // percent, so page-setup progress appears only on the bars and the panel.
            curView.RefreshCurrentOutputView(0);
            QueueViewCtrl obj = (QueueViewCtrl)_queueViewCtrls[1];
            obj.SetOutputProgress(0);
            // The panel is painted with CreateGraphics outside its Paint event, and this Graphics
            // is disposed at the end of the method.
            Graphics _g = pnlOutputProgress.CreateGraphics();
            if ((percent < 0) || (percent > 100))
            {
                try
                {
                    _g.Clear(SystemColors.Control);
                }
                catch { }
                txtCurJobName.Visible = false;
                txtCurJobName.Text = "";
            }
            else if ((txtCurJobName.Visible == false) || (txtCurJobName.Text != _curPageSetupJobName))
            {
                txtCurJobName.Visible = true;
                txtCurJobName.Text = _curPageSetupJobName;
                txtCurJobName.Refresh();
            }

            if ((percent < 0) || (percent > 100))
            {
                _g.FillRectangle(System.Drawing.Brushes.DarkBlue, new Rectangle(0, 0, 0, imageListProgressBar.Images[0].Height));
            }
            else
            {
                // The bar width is proportional to percent, with multiplication done before
                // integer division. For example, 40 percent on a 300-pixel panel gives 120 pixels.
                // The height comes from the first image in imageListProgressBar.
                _g.FillRectangle(Brushes.DarkBlue, new Rectangle(0, 0, (percent * pnlOutputProgress.Width) / 100, imageListProgressBar.Images[0].Height));
            }

            // A caption is drawn only for percent above 0, chosen by _curPageSetupType 1, 2 or 3.
            // Other values draw no text.
            if (percent > 0)
            {
                switch (_curPageSetupType)
                {
                    case 1:
                        _g.DrawString("Doing Page Cropping ...", this.Font, System.Drawing.Brushes.White, 0, 0);
                        break;
                    case 2:
                        _g.DrawString("Doing Step-And-Repeat ...", this.Font, System.Drawing.Brushes.White, 0, 0);
                        break;
                    case 3:
                        _g.DrawString("Doing Tiling ...", this.Font, System.Drawing.Brushes.White, 0, 0);
                        break;
                    default:
                        break;
                }
            }

            _g.Dispose();
        }

        private void SetOutputPrgValue(int percent)
        {
            // Only records the value and calls Refresh on the panel; no drawing is done here.
            _displayPercent = percent;
            pnlOutputProgress.Refresh();
        }

        private void SetOutputProgress(int percent)
        {
            ((CurOutputViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.CurrentQueue]).SetCurrentOutputProgress(percent);
            // The current-output view receives the raw percent before this range check, so it also
            // sees values outside 0–100.
            if ((percent < 0) || (percent > 100))
            {
                prgCurrentOutput.Value = 0;
                prgCurrentOutputEx.Value = 0;
            }
            else
            {
                prgCurrentOutput.Value = percent;
                prgCurrentOutputEx.Value = percent;
            }
            Graphics _g = pnlOutputProgress.CreateGraphics();
            if ((percent < 0) || (percent > 100))
            {
                try
                {
                    _g.Clear(SystemColors.Control);
                }
                catch { }
                // Unlike the page-setup version, the job name is hidden but its text is kept.
                txtCurJobName.Visible = false;
            }
            else if ((txtCurJobName.Visible == false) || (txtCurJobName.Text != _curOutputJobName))
            {
                txtCurJobName.Text = _curOutputJobName;
                txtCurJobName.Visible = true;
                txtCurJobName.Refresh();
            }

            if ((percent < 0) || (percent > 100))
            {
                _g.DrawImage(imageListProgressBar.Images[_curOutputColorFormat], new Rectangle(0, 0, 0, imageListProgressBar.Images[0].Height));
            }
            else
            {
                // The strip drawn is the imageListProgressBar image at index
                // _curOutputColorFormat, stretched to the proportional width. For example, 50
                // percent on a 200-pixel panel gives 100 pixels, at the height of image 0.
                _g.DrawImage(imageListProgressBar.Images[_curOutputColorFormat], new Rectangle(0, 0, (percent * pnlOutputProgress.Width) / 100, imageListProgressBar.Images[0].Height));
            }
            _g.Dispose();
        }
    }
}
