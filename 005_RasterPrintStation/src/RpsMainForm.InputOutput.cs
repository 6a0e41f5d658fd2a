/*
 * Runs the main form's side of moving jobs in and out of the station, between the input transfer
 * manager, the queue list controls and the output driver. Input callbacks log each received file
 * and add it to the Ready or Active list. timerOutput_Tick starts output of the first Active job
 * through StartJobOutput; the driver then reports through OnOutputFileProgress, OnOutputFileFinish
 * and OnCloseFileFinish, which must come in that order because each finish step reads the
 * _jobOutputStatus left by the one before. Shared fields such as _bJobInOutput, the tile and crop
 * part lists and _outputErrTypeCode carry the job's state across these callbacks, and the Edit and
 * View menus pass their actions to the control of the selected queue.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Threading;
using System.Resources;
using System.Runtime.Remoting.Lifetime;

using System.IO;
using System.Xml.Serialization;

using Zalnoro.RasterFileUtility;
using Zalnoro.Rps2.NorteRo;
using Zalnoro.Utility.CslAppInstanceManager;
using Zalnoro.Remoting.Interfaces.Rps2;

using Zalnoro.NFPSP.SpoolerTransfer;

using System.Security;

namespace Zalnoro.Rps2 
{
    public partial class RpsMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Clears the selection in the selected queue's list. The four job queues share one
        /// JobFileViewCtrl path, and the panel's layout is suspended around it so the list redraws
        /// once. The Input queue has its own control type, and the Current and Status Monitor views
        /// have no selection to clear.
        /// </summary>
        private void menuEditSelectNone_Click(object sender, System.EventArgs e)
        {
            // _selectedQueueIndex is used both as the AppQueueCtrlIndex value and as the index
            // into _queueJobListCtrls, so the enum order must match the order of the controls in
            // that list.
            switch ((AppQueueCtrlIndex)_selectedQueueIndex)
            {
                case AppQueueCtrlIndex.ReadyQueue:
                case AppQueueCtrlIndex.ActiveQueue:
                case AppQueueCtrlIndex.HeldQueue:
                case AppQueueCtrlIndex.ErrorQueue:
                    pnlQueueContentView.SuspendLayout();
                    JobFileViewCtrl jobViewCtrlHostSel = (JobFileViewCtrl)_queueJobListCtrls[_selectedQueueIndex];
                    jobViewCtrlHostSel.DoSelectNoneInJobList();
                    pnlQueueContentView.ResumeLayout();
                    break;
                case AppQueueCtrlIndex.InputQueue:
                    InputFileViewCtrl inputViewCtrlSel = (InputFileViewCtrl)_queueJobListCtrls[_selectedQueueIndex];
                    inputViewCtrlSel.DoSelectNoneInJobList();
                    break;
                case AppQueueCtrlIndex.CurrentQueue:
                case AppQueueCtrlIndex.StatusMonitor:
                default:
                    break;
            }
        }

        private void menuEditDelete_Click(object sender, System.EventArgs e)
        {
            DoMenuEditDeleteFunction();
        }

        /// <summary>
        /// Deletes the selected items in the selected queue. The queue switch matches
        /// menuEditSelectNone_Click: the four job queues go through JobFileViewCtrl with layout
        /// suspended, and Input goes through InputFileViewCtrl. The Current and Status Monitor
        /// views ignore the command.
        /// </summary>
        private void DoMenuEditDeleteFunction()
        {
            switch ((AppQueueCtrlIndex)_selectedQueueIndex)
            {
                case AppQueueCtrlIndex.ReadyQueue:
                case AppQueueCtrlIndex.ActiveQueue:
                case AppQueueCtrlIndex.HeldQueue:
                case AppQueueCtrlIndex.ErrorQueue:
                    pnlQueueContentView.SuspendLayout();
                    JobFileViewCtrl jobViewCtrlHost = (JobFileViewCtrl)_queueJobListCtrls[_selectedQueueIndex];
                    jobViewCtrlHost.DoDeleteInJobList();
                    pnlQueueContentView.ResumeLayout();
                    break;
                case AppQueueCtrlIndex.InputQueue:
                    InputFileViewCtrl inputViewCtrl = (InputFileViewCtrl)_queueJobListCtrls[_selectedQueueIndex];
                    inputViewCtrl.DoDeleteInJobList();
                    break;
                case AppQueueCtrlIndex.CurrentQueue:
                case AppQueueCtrlIndex.StatusMonitor:
                default:
                    break;
            }
        }

        /// <summary>
        /// Keeps the latest transfer percentage and invalidates the status bar so its paint code
        /// can draw the new value.
        /// </summary>
        private void OnInputProgress(object sender, RpsFileTransferMgr.TransferEventArgs e)
        {
            _inputProgress = e.Progress;
            statusBar1.Invalidate();
        }

        /// <summary>
        /// Runs when a file has been fully received. It resets the progress shown in the status
        /// bar, works out a job name, adds the file to the Ready or Active list when it landed
        /// under one of those held folders, and logs the receipt.
        /// </summary>
        private void OnInputFinish(object sender, RpsFileTransferMgr.TransferEventArgs e)
        {
            _inputProgress = 0;
            statusBar1.Invalidate();

            try
            {
                string jobName;
                string parentFolder;
                string queueFolder;

                // A .RAS file (any case) has its job name read from the raster header. Any other
                // file is named by its file name.
                if (e.OutputFile.Substring(e.OutputFile.Length - 4, 4).ToUpper() == ".RAS")
                {
                    RasterFileInfo rasFile = new RasterFileInfo(e.OutputFile);
                    jobName = rasFile.JobName;
                }
                else
                {
                    jobName = Path.GetFileName(e.OutputFile);
                }
                parentFolder = Path.GetDirectoryName(e.OutputFile);
                // The queue folder is two levels above the file, e.g. X\Ready\job7\a.ras gives
                // parentFolder X\Ready\job7 and queueFolder X\Ready. Both sides are full paths so
                // the string comparison can match.
                queueFolder = Directory.GetParent(parentFolder).FullName;

                // A file whose queue folder is neither the held Ready nor the held Active folder
                // is not added to any list, but it is still logged below.
                if (queueFolder == Path.GetFullPath(_appCfg.GetAppHeldReadyFolder()))
                {
                    ((JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ReadyQueue]).AddNewJobToJobList(e.OutputFile);
                }
                else if (queueFolder == Path.GetFullPath(_appCfg.GetAppHeldActiveFolder()))
                {
                    ((JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ActiveQueue]).AddNewJobToJobList(e.OutputFile);
                }

                // The log line shows the job name and then the actual file name, e.g. "Received
                // job : Poster (a.ras)".
                String msg; 
                msg = "Received job : " + jobName + " (" + Path.GetFileName(e.OutputFile) + ")";
                WriteApplicationLog(0, msg);
            }
            catch
            {
            }
        }

        /// <summary>
        /// A nonzero ErrCode is treated as fatal for input. It shows the message, marks input as
        /// stopped, refreshes the toolbar and stops every transfer. An ErrCode of 0 only logs the
        /// file and lets input go on with the next job.
        /// </summary>
        private void OnInputError(object sender, RpsFileTransferMgr.TransferEventArgs e)
        {
            _inputProgress = 0;
            statusBar1.Invalidate();
            if (e.ErrCode != 0)
            {
                System.Windows.Forms.MessageBox.Show(e.ErrMsg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);

                // Input Fail.
                _bInputStarted = false;
                // The status text and the toolbar toggle are updated after _bInputStarted is
                // cleared, so the toolbar reflects input being off.
                sbpnlAppMessage.Text = "Input Error!";
                AssignMainToolbarToggle();

                WriteApplicationLog(2, "Input Error - " + e.InputFile);
                WriteApplicationLog(3, "Stop Input.");
                _inputQueueMgr.StopAllInput();
                Thread.Sleep(1000);     // wait travel thread to finish, 
                                        //   so job receiving folder can be delete later.
            }
            else
            {
                // log file error message and continue input job
                WriteApplicationLog(2, "Input Error - " + e.InputFile);
            }
        }

        /// <summary>
        /// Answers the input manager's question of whether a job is being output. The answer is
        /// given only when FFSuspend is 1; otherwise OutputFlag keeps whatever value the manager
        /// set.
        /// </summary>
        private void OnCheckIfJobOutput( object sender, 
                                         RpsInputQueueMgr.CheckIfJobOutputEventArgs e )
        {
            if ( _appCfg.FFSuspend == 1 )
            {
                e.OutputFlag = _bJobInOutput;
            }
        }

        private void menuViewJobInfo_Click(object sender, System.EventArgs e)
        {
            DoMenuViewJobInfoFunction();
        }

        private void menuViewJobPreview_Click(object sender, System.EventArgs e)
        {
            DoMenuViewPreviewFunction();
        }

        /// <summary>
        /// Opens the job information view for the selection in one of the four job queues. The
        /// Input, Current and Status Monitor views do nothing here.
        /// </summary>
        private void DoMenuViewJobInfoFunction()
        {
            switch ((AppQueueCtrlIndex)_selectedQueueIndex)
            {
                case AppQueueCtrlIndex.ReadyQueue:
                case AppQueueCtrlIndex.ActiveQueue:
                case AppQueueCtrlIndex.HeldQueue:
                case AppQueueCtrlIndex.ErrorQueue:
                    JobFileViewCtrl jobViewCtrl = (JobFileViewCtrl)_queueJobListCtrls[_selectedQueueIndex];
                    jobViewCtrl.DoShowJobInformation();
                    break;
                case AppQueueCtrlIndex.InputQueue:
                case AppQueueCtrlIndex.CurrentQueue:
                case AppQueueCtrlIndex.StatusMonitor:
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens the job preview for the selection in one of the four job queues. It uses the same
        /// queue filter as DoMenuViewJobInfoFunction.
        /// </summary>
        private void DoMenuViewPreviewFunction()
        {
            switch ((AppQueueCtrlIndex)_selectedQueueIndex)
            {
                case AppQueueCtrlIndex.ReadyQueue:
                case AppQueueCtrlIndex.ActiveQueue:
                case AppQueueCtrlIndex.HeldQueue:
                case AppQueueCtrlIndex.ErrorQueue:
                    JobFileViewCtrl jobViewCtrl = (JobFileViewCtrl)_queueJobListCtrls[_selectedQueueIndex];
                    jobViewCtrl.DoShowJobPreview();
                    break;
                case AppQueueCtrlIndex.InputQueue:
                case AppQueueCtrlIndex.CurrentQueue:
                case AppQueueCtrlIndex.StatusMonitor:
                default:
                    break;
            }
        }

        /// <summary>
        /// Makes sure the two filename rule files exist in the rules folder by copying the
        /// installed defaults when they are missing.
        /// </summary>
        private void CheckEssentialConfigFileExist()
        {
            string destFile;
            string srcFile;

            destFile = _appCfg.GetConfigRulesFolder() + "\\\\FilenameRuleSets.cxf";
            srcFile = _appCfg.GetConfigInstallFolder() + "\\\\FilenameRuleSets.cxf";
            CopyDefaultConfigFile(srcFile, destFile);

            destFile = _appCfg.GetConfigRulesFolder() + "\\\\FilenameRuleSet1.fxf";
            srcFile = _appCfg.GetConfigInstallFolder() + "\\\\FilenameRuleSet1.fxf";
            CopyDefaultConfigFile(srcFile, destFile);
        }

        
        /// <summary>
        /// Copies only when the destination is missing and the source exists, so an edited config
        /// is never overwritten and a missing default is skipped silently.
        /// </summary>
        private void CopyDefaultConfigFile(string src, string dest)
        {
            //When file not exist copy the file in install folder to dest
            if ((!File.Exists(dest)) && (File.Exists(src)))
            {
                //copy config file to dest folder
                File.Copy(src, dest);
            }
        }
        
        /// <summary>
        /// Loads the general config and the output device config, each from its XML file. For each
        /// one it falls back to the built-in defaults from PrintDriverObj when the file does not
        /// exist or loading throws.
        /// </summary>
        private void LoadOutputDeviceConfigData()
        {
            string configPath;

            FileStream fs = null;

            configPath = _appCfg.GetConfigStationGeneral();
            try
            {
                if (File.Exists(configPath))
                {
                    _generalConfig = Rps2XmlFunction.LoadXmlGeneralConfig(configPath);
                }
                else
                {
                    _generalConfig = PrintDriverObj.MakeGeneralDefault(_appCfg);
                }

                // BandSize is clamped to 128..32768, e.g. 64 becomes 128 and 50000 becomes 32768.
                // A default made in the catch block below is not clamped.
                if (_generalConfig.BandSize < 128)
                {
                    _generalConfig.BandSize = 128;
                }
                else if (_generalConfig.BandSize > 32768)
                {
                    _generalConfig.BandSize = 32768;
                }
            }
            catch
            {
                _generalConfig = PrintDriverObj.MakeGeneralDefault(_appCfg);
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
            }

            // The output device config is loaded separately, so a failure here does not undo a
            // general config that has already loaded.
            configPath = _appCfg.GetConfigStationOutput();
            try
            {
                if (File.Exists(configPath))
                {
                    _outputDevConfig = Rps2XmlFunction.LoadXmlOutputDeviceConfig(configPath);
                }
                else
                {
                    _outputDevConfig = PrintDriverObj.MakeOutputDeviceDefault(_appCfg);
                }

            }
            catch
            {
                _outputDevConfig = PrintDriverObj.MakeOutputDeviceDefault(_appCfg);
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
            }
        }

        /// <summary>
        /// Shows the modal job information dialog for the chosen file. While it is open,
        /// _bJobInfoShown makes timerOutput_Tick return early, so no new output starts under the
        /// dialog.
        /// </summary>
        private void OnShowJobInfoDlg(object sender, JobFileViewCtrl.ShowJobInfoEventArgs e)
        {
            string   jobFileName = e.FileName;
            HeldJobInfo heldJob    = null;

            heldJob = e.JobMgr.GetHeldJobInfo(jobFileName);
            _bJobInfoShown = true;

            using (JobInformationDlg dlg = new JobInformationDlg(heldJob, e.JobList, e.JobMgr, _outputDriver, _outputDevConfig.DriverFullPath))
            {
                dlg.ShowDialog(this);
            }
            _bJobInfoShown = false;
        }

        /// <summary>
        /// Driver messages are logged with type 4, which WriteApplicationLog writes with no prefix.
        /// </summary>
        private void OnNewDriverMsg( string msg )
        {
            WriteApplicationLog( 4, msg );
        }

        /// <summary>
        /// Forwards driver progress only after it has advanced by at least 2 points since the last
        /// value forwarded, e.g. after 10 it ignores 11 and shows 12. Values above 100 are shown as
        /// 100. _outputPercent is reset to 0 when output starts and finishes, so each job begins
        /// counting again.
        /// </summary>
        private void OnOutputFileProgress(int percent)
        {
            if ((percent - _outputPercent) >= 2)
            {
                _outputPercent = percent;
                if (percent > 100)
                {
                    SetOutputProgress(100);
                }
                else
                {
                    SetOutputProgress(percent);
                }
            }
        }

        /// <summary>
        /// First driver callback at the end of a file. It splits the finish code, picks a
        /// _jobOutputStatus for the outcome and asks the driver to close the output file.
        /// OnCloseFileFinish later acts on the status set here.
        /// </summary>
        private void OnOutputFileFinish(int FinishCode, bool Abort)
        {
            long   result = 0;
            bool   waitTimeOut = false;

            // The high 16 bits hold an error type and the low 16 bits the finish code, e.g.
            // 0x00020006 gives _outputErrTypeCode 2 and FinishCode 6.
            _outputErrTypeCode = ((uint)FinishCode & 0xFFFF0000) / 0x10000;
            FinishCode &= 0x0000FFFF;
            _outputPercent = 0;

            // With an online processor, finish code 8 is handled exactly as 6.
            if (FinishCode == 8 && _outputDriver.GetOnlineProcessor())
            {
                FinishCode = 6;
            }

            // Codes 6 and 8 are the normal ends. When the job still has copies left, the file is
            // closed without waiting or aborting (status 3 for code 6, 4 for code 8). On the last
            // copy, CheckDoOpenEndJob decides whether the close waits, and the status becomes 1 or
            // 5.
            if (FinishCode == 6 || FinishCode == 8)
            {
                if (FinishCode == 6)
                {
                    if (CheckCurJobMoreCopies() == true)
                    {
                        _jobOutputStatus = 3;
                        result = _outputDriver.CloseOutputFile(false, false);
                    }
                    else
                    {
                        waitTimeOut = CheckDoOpenEndJob();
                        _jobOutputStatus = 1;
                        result = _outputDriver.CloseOutputFile(waitTimeOut, Abort);
                    }
                }
                else if (FinishCode == 8)
                {
                    if (CheckCurJobMoreCopies() == true)
                    {
                        _jobOutputStatus = 4;
                        result = _outputDriver.CloseOutputFile(false, false);
                    }
                    else
                    {
                        waitTimeOut = CheckDoOpenEndJob();
                        _jobOutputStatus = 5;
                        result = _outputDriver.CloseOutputFile(waitTimeOut, Abort);
                    }
                }

                // A failed close is not recovered from: the user is told and the application
                // exits.
                if (result != 0)
                {
                    MessageBox.Show( this, 
                                     "Internal error 2", 
                                     Application.ProductName,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
                    Application.Exit();
                }
            }
            else
            {
                // Any other finish code closes the file with abort set, then maps the code to a
                // waiting status. Code 4 maps to 6, and unlisted codes leave _jobOutputStatus
                // unchanged.
                result = _outputDriver.CloseOutputFile(false, true);
                if (result != 0)
                {
                    MessageBox.Show( this, 
                                     "Internal error 7", 
                                     Application.ProductName,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
                    Application.Exit();
                }

                switch (FinishCode)
                {
                    case 5:
                        _jobOutputStatus = WAIT_CLOSE_JOB_CANCEL;
                        break;
                    case 11:
                        _jobOutputStatus = WAIT_CLOSE_JOB_RESEND;
                        break;
                    case 12:
                    case 14:
                        _jobOutputStatus = WAIT_CLOSE_JOB_ABORT;
                        break;
                    case 13:
                        _jobOutputStatus = WAIT_CLOSE_JOB_CANCEL_DISABLE;
                        break;
                    case 4:
                        _jobOutputStatus = 6;
                        break;
                    default:
                        break;
                }
            }
            
            // The abort flag is kept so OnCloseFileFinish stops moving through tile or crop parts
            // after an aborted part.
            _curAbortOutput = Abort;
        }

        /// <summary>
        /// Second driver callback, after the file is closed. It settles the final status, frees the
        /// input side, moves the job to its next queue and, for tiled or cropped jobs, starts the
        /// next part or removes all the part files.
        /// </summary>
        private void OnCloseFileFinish(int FinishCode, bool Abort)
        {
            CurOutputViewCtrl curOutputCtrl;
            QueueViewCtrl queueCtrl;
            string sEvent;
            int i;
            
            if (FinishCode == 8 && _outputDriver.GetOnlineProcessor())
            {
                FinishCode = 6;
            }

            // For code 8 without an online processor, a status already set by OnOutputFileFinish
            // is moved to its code-8 form: 3 becomes 4 and 1 becomes 5.
            if (FinishCode == 6 || FinishCode == 8)
            {
                if (FinishCode == 8)
                {
                    if (_jobOutputStatus == 3)
                    {
                        _jobOutputStatus = 4;
                    }
                    else if (_jobOutputStatus == 1)
                    {
                        _jobOutputStatus = 5;
                    }
                }
            }
            else
            {
                // An error code from the close is mapped only while the status is still below
                // WAIT_CLOSE_JOB_ERROR, so an error status already set by OnOutputFileFinish is
                // kept. Code 14 is not mapped on this path.
                if (_jobOutputStatus < WAIT_CLOSE_JOB_ERROR)
                {
                    switch ( FinishCode )
                    {
                        case 5:
                            _jobOutputStatus = WAIT_CLOSE_JOB_CANCEL;
                            break;
                        case 11:
                            _jobOutputStatus = WAIT_CLOSE_JOB_RESEND;
                            break;
                        case 12:
                            _jobOutputStatus = WAIT_CLOSE_JOB_ABORT;
                            break;
                        case 13:
                            _jobOutputStatus = WAIT_CLOSE_JOB_CANCEL_DISABLE;
                            break;
                        default:
                            break;
                    }
                }
            }
            
            // The job is no longer in output from here on, so timerOutput_Tick may start the next
            // one unless something below starts output again.
            _bJobInOutput = false;
            SetOutputProgress(-1);
                
            // Undoes the suspension of input that StartJobOutput applies when FFSuspend is 1.
            if (_appCfg.FFSuspend == 1)
            {
                _inputQueueMgr.RestoreTheInputProcess();
                _inputQueueMgr.ResumeFileTransferThread();
            }
            _inputQueueMgr.SetFileTransferSleep(0);
                
            curOutputCtrl = (CurOutputViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.CurrentQueue];
            curOutputCtrl.ClearCurrectOutput();
                
            // When the abort wait window is open, the window is closed and the status switch is
            // skipped: no copies are advanced and the job is not moved.
            if (_waitAbortWnd != null)
            {
                this.Cursor = Cursors.Arrow;
                _waitAbortWnd.Hide();
                _waitAbortWnd.Close();
                _waitAbortWnd = null;
            }
            else
            {
                // Statuses below 6 count a copy as printed before the job is routed below.
                if (_jobOutputStatus < 6)
                {
                    AdvanceCurJobInfoOutputCopies();
                }

                switch (_jobOutputStatus)
                {
                    // Status 1 with tile parts still left only logs the finish and keeps the job,
                    // because the next part is started further down. Otherwise the job goes to the
                    // Held queue and its current job info is dropped.
                    case 1:
                        if (_curTileFileList != null
                            && _curTileOutputRasFileIndex < (_curTileFileList.Length - 1))
                        {
                            DisplayOutputJobMessage(1);
                        }
                        else
                        {
                            MoveCurOutputJobToHeldEnd(true, 0);
                            DisplayOutputJobMessage(1);
                            KillCurJobInfo();
                        }
                        break;
                    case 5:
                        MoveCurOutputJobToHeldAndDisableOutput(true, 0);
                        DisplayOutputJobMessage(5);
                        KillCurJobInfo();
                        break;
                    case 12:
                        MoveCurOutputJobToErrorEnd(false, (int)_outputErrTypeCode);
                        DisplayOutputJobMessage(WAIT_CLOSE_JOB_CANCEL);
                        KillCurJobInfo();
                        break;
                    // Statuses 13 and 3 restart the current job while the output timer is running.
                    // Once output has been switched off, the job is moved back to Active with
                    // output disabled instead.
                    case 13:
                        if (timerOutput.Enabled == true)
                        {
                            ReStartCurJobOutput();
                        }
                        else
                        {
                            MoveCurOutputJobToActiveAndDisableOutput((int)_outputErrTypeCode);
                            KillCurJobInfo();
                        }
                        break;
                    case 11:
                        MoveCurOutputJobToActiveAndDisableOutput((int)_outputErrTypeCode);
                        DisplayOutputJobMessage(WAIT_CLOSE_JOB_ABORT);
                        KillCurJobInfo();
                        break;
                    case 14:
                        MoveCurOutputJobToHeldAndDisableOutput(false, (int)_outputErrTypeCode);
                        DisplayOutputJobMessage(WAIT_CLOSE_JOB_CANCEL_DISABLE);
                        KillCurJobInfo();
                        break;
                    case 3:
                        if (timerOutput.Enabled == true)
                        {
                            ReStartCurJobOutput();
                        }
                        else
                        {
                            MoveCurOutputJobToActiveAndDisableOutput(0);
                            KillCurJobInfo();
                        }
                        break;
                    case 4:
                        MoveCurOutputJobToActiveAndDisableOutput(0);
                        DisplayOutputJobMessage(4);
                        KillCurJobInfo();
                        break;
                    case 6:
                        if (_waitAbortWnd != null)
                        {
                            this.Cursor = Cursors.Arrow;
                            _waitAbortWnd.Hide();
                            _waitAbortWnd.Close();
                            _waitAbortWnd = null;
                        }
                        break;
                    default:
                        break;
                }
            }

            // This block runs unless something in the switch above set _bJobInOutput back to true.
            if (_bJobInOutput == false)
            {
                if (_bOutputStarted == false)
                {
                    AssignMainToolbarToggle();
                }
                EnableDeviceOptionMenu();
                
                if (_waitAbortWnd != null)
                {
                    this.Cursor = Cursors.Arrow;
                    _waitAbortWnd.Hide();
                    _waitAbortWnd.Close();
                    _waitAbortWnd = null;
                }

                if (_outputErrTypeCode != 0)
                {
                    sEvent = GetOutputErrorString((int)_outputErrTypeCode);
                    WriteApplicationLog( 2, sEvent );
                }

                queueCtrl = (QueueViewCtrl)_queueViewCtrls[1];
                queueCtrl.SetOutputProgress(-1);

                // A finished single output file is deleted along with the contents of the held
                // temp folder, and its path is emptied so StartJobOutput no longer picks it.
                if (File.Exists(_curSarOutputRasFilePath))
                {
                    File.Delete(_curSarOutputRasFilePath);
                    // need to delete all file in Held temp folder
                    ClearAppHeldTempFolder();
                }
                _curSarOutputRasFilePath = "";

                // Moves to the next tile. With 3 tiles, after tile 0 the index becomes 1, which is
                // below 3, so tile 1 is output if output is still started and the last part was
                // not aborted. A missing tile file aborts the tiling job. When no tile is left,
                // every part file is deleted and the tiling state is reset.
                if (_curTileFileList != null)
                {
                    _curTileOutputRasFileIndex++;
                    if ((_curTileOutputRasFileIndex < _curTileFileList.Length) && (_curAbortOutput == false) && (_bOutputStarted))
                    {
                        _curTilOutputRasFilePath = _curTileFileList[_curTileOutputRasFileIndex].FileName;
                        if (File.Exists(_curTilOutputRasFilePath))
                        {
                            StartJobOutput();
                        }
                        else
                        {
                            AbortTilingOutputJob();
                        }
                    }
                    else
                    {
                        for (i = 0; i < _curTileFileList.Length; i++)
                        {
                            if (File.Exists(_curTileFileList[i].FileName))
                            {
                                File.Delete(_curTileFileList[i].FileName);
                            }
                        }
                        _curTileFileList = null;
                        _curTileOutputRasFileIndex = 0;
                        _curTilOutputRasFilePath = "";
                        _curTilOutputNumOfCopies = 1;

                        // need to delete all file in Held temp folder
                        ClearAppHeldTempFolder();
                    }
                }

                // Crop parts follow the same rules as tile parts: advance, output the next
                // existing part, abort on a missing one, or clean up all parts and reset when done
                // or stopped.
                if (_curCropFileList != null)
                {
                    _curCropOutputRasFileIndex++;
                    if ((_curCropOutputRasFileIndex < _curCropFileList.Length) 
                        && (_curAbortOutput == false)
                        && (_bOutputStarted))
                    {
                        _curCropOutputRasFilePath = _curCropFileList[_curCropOutputRasFileIndex].FileName;
                        if (File.Exists(_curCropOutputRasFilePath))
                        {
                            StartJobOutput();
                        }
                        else
                        {
                            AbortCroppingOutputJob();
                        }
                    }
                    else
                    {
                        for (i = 0; i < _curCropFileList.Length; i++)
                        {
                            if (File.Exists(_curCropFileList[i].FileName))
                            {
                                File.Delete(_curCropFileList[i].FileName);
                            }
                        }
                        _curCropFileList = null;
                        _curCropOutputRasFileIndex = 0;
                        _curCropOutputRasFilePath = "";
                        _curCropOutputNumOfCopies = 1;

                        // need to delete all file in Held temp folder
                        ClearAppHeldTempFolder();
                    }
                }
            }
        }

        /// <summary>
        /// Adds a line to the Status Monitor view. Type 0 is prefixed "INF - ", 2 "ERR - ", 3 "RPS
        /// - ", and any other type is written as given. Nothing is logged before the queue controls
        /// exist.
        /// </summary>
        private void WriteApplicationLog(long type, string msg)
        {
            string sMsg;

            if (_queueJobListCtrls.Count <= 0)
            {
                return;
            }

            sMsg = "";
            switch (type)
            {
                case 0:
                    sMsg = "INF - " + msg;
                    break;
                case 2:
                    sMsg = "ERR - " + msg;
                    break;
                case 3:
                    sMsg = "RPS - " + msg;
                    break;
                default:
                    sMsg = msg;
                    break;
            }

            StatusMonitorViewCtrl smViewCtrl = (StatusMonitorViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.StatusMonitor];
            smViewCtrl.AddNewMessage(sMsg);
        }

        /// <summary>
        /// Logs an output event for the current job. The job's display text, e.g. "Poster page 2
        /// (a.ras)", is read from CurJobInfo.inf in the held current folder. When that file is
        /// missing, the text is empty and the message is still written.
        /// </summary>
        private void DisplayOutputJobMessage(int jobStatus)
        {
            String curStatus = "";
            String tmpErrMsg = "";
            String tmpPagesText = "";
            String curJobInfoPath = "";        
            String tmpJobDisplayName = "";

            tmpPagesText = "page";
            curJobInfoPath = _appCfg.GetAppHeldCurrentFolder() + "\\CurJobInfo.inf";
            if (File.Exists(curJobInfoPath))
            {
                HeldJobListMgr.CurJobInfo tmpCurJob = CurOutputViewCtrl.ReadXmlCurJobFile(curJobInfoPath);                
                tmpJobDisplayName = tmpCurJob.JobName + " " + tmpPagesText + " " + tmpCurJob.Page + " (" + tmpCurJob.FileName + ")";                
            }

            // Statuses 1, 4 and 5 are logged as information, 4 and 5 adding a second line about
            // media cut and disabled output. Statuses 11 to 14 are logged as errors, 0 as the
            // start of output, and any other value is not logged.
            switch (jobStatus)
            {
                case 1:
                    curStatus = "Output finish";
                    WriteApplicationLog(0, tmpJobDisplayName + " " + curStatus + ".");                    
                    break;
                case 4:
                case 5:
                    curStatus = "Output finish";
                    WriteApplicationLog(0, tmpJobDisplayName + " " + curStatus + ".");
                    curStatus = "Media cut and output disable.";
                    WriteApplicationLog(0, curStatus);
                    break;
                case 12:
                    curStatus = "output failed";
                    tmpErrMsg = "job cancel";
                    WriteApplicationLog(2, tmpJobDisplayName + ", " + tmpErrMsg + ".");
                    break;
                case 13:
                    curStatus = "Retry to output";
                    WriteApplicationLog(2, curStatus + " " + tmpJobDisplayName + ".");
                    break;                    
                case 11:
                    curStatus = "output failed";
                    tmpErrMsg = "job abort and output disable";
                    WriteApplicationLog(2, tmpJobDisplayName + " " + curStatus + ", " + tmpErrMsg + ".");
                    break;
                case 14:
                    curStatus = "output failed";
                    tmpErrMsg = "job cancel and output disable";
                    WriteApplicationLog(2, tmpJobDisplayName + " " + curStatus + ", " + tmpErrMsg + ".");
                    break;
                case 0:
                    curStatus = "Outputing job";
                    WriteApplicationLog(0, curStatus + " " + tmpJobDisplayName + ".");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Polls for work. It does nothing while a preview, the job info dialog or page setup is in
        /// progress. When no job is in output, the timer is on and no page setup is pending, it
        /// checks the dongle and starts output if the Active queue has jobs. A pending page setup
        /// is run through DoPageSetupFunction instead.
        /// </summary>
        private void timerOutput_Tick(object sender, System.EventArgs e)
        {
            if (_bPreviewShown == true
                || _bJobInfoShown == true
                || _bJobInPageSetup == true)
            {
                return;                
            }
            
            if (_bJobInOutput == false && timerOutput.Enabled == true && _bPageSetupEnabled == false && _curPageSetupStatus == 0)
            {
                ResourceManager frmStrRes;

                // Without a dongle, and outside color express mode, output is disabled with error
                // type 501 and the user is told. The timer is switched off by
                // InValidDisableOutputInActive, so this is not repeated on every tick.
                if (!Rps2DonSec.IsDongleExist() && !_bColorExpress)
                {
                    _outputErrTypeCode = 501;
                    WriteApplicationLog(2, "dongle does not exist!");
                    InValidDisableOutputInActive();
                    frmStrRes = new ResourceManager("Zalnoro.Rps2.RpsMainFormString", typeof(RpsMainForm).Assembly);
                    MessageBox.Show(frmStrRes.GetString("RES_MSG_NO_DONGLE_ERR"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                JobFileViewCtrl queueCtrl = null;
                queueCtrl = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ActiveQueue];
                if (queueCtrl.TotalItemsCount > 0)
                {
                    StartJobOutput();
                }
            }
            else if (_bPageSetupEnabled == true)
            {
                DoPageSetupFunction();
            }
        }

        /// <summary>
        /// Picks the next file to send to the driver and starts it. A single output file comes
        /// first, then the current tile part, then the current crop part, and otherwise the first
        /// job in the Active queue. The file is checked first, may be sent to page setup instead,
        /// and then its thumbnail and color format are worked out before StartOutputFile is called.
        /// </summary>
        private void StartJobOutput()
        {
            JobFileViewCtrl queueCtrl = null;
            string filePath = "";
            string thumbnailPath = "";
            int    curNumOfCopies;
            int    curNumOfCopies1;
            FileInfo jobFileInfo;
            int colorExpireValue;

            if (File.Exists(_curSarOutputRasFilePath))
            {
                filePath = _curSarOutputRasFilePath;
            }
            else if ((_curTileFileList != null) && (File.Exists(_curTilOutputRasFilePath)))
            {
                filePath = _curTilOutputRasFilePath;
                curNumOfCopies = GetCurJobNumOfCopies();
                // A tiled job whose copy count now reads 1 gets back the count saved when page
                // setup took the job, so later parts print the same number of copies.
                if (curNumOfCopies == 1 && _curTilOutputNumOfCopies > 1)
                {
                    SetCurJobNumOfCopies(_curTilOutputNumOfCopies);
                }
            }
            else if ((_curCropFileList != null) && (File.Exists(_curCropOutputRasFilePath)))
            {
                filePath = _curCropOutputRasFilePath;
                curNumOfCopies1 = GetCurJobNumOfCopies();
                if (curNumOfCopies1 == 1 && _curCropOutputNumOfCopies > 1)
                {
                    SetCurJobNumOfCopies(_curCropOutputNumOfCopies);
                }
            }
            else
            {
                queueCtrl = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ActiveQueue];
                filePath = queueCtrl.GetItem(0);
                // A queued file that no longer exists is removed from Active, and the next timer
                // tick tries the next job.
                if (!File.Exists(filePath))
                {
                    RemoveFirstJobFromActive();
                    return;
                }
            
                // In color express mode the job file name must give the expected ID. The value
                // stays -1 when password checking is off, so in that case the job is rejected
                // unless PwDonID equals -1.
                if (_bColorExpress)
                {
                    colorExpireValue = -1;
                    jobFileInfo = new FileInfo(filePath);
                    
                    // Check for color express password:
                    if (_bCePassEnable)
                    {
                        colorExpireValue = ColorExpressSecurityFun.GetRasterFileRipID(jobFileInfo.Name);                            
                    }
                        
                    if ( (colorExpireValue != ColorExpressSecurityFun.PwDonID) )
                    {
                        _outputErrTypeCode = 501;
                        WriteApplicationLog(2, "Invalid Password!");
                        InValidDisableOutputInActive();
                        MessageBox.Show(this, "Invalid Password!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }   
                }
            }

            // An invalid raster sets error type 500. Depending on bDisableOPWhenJobCancel, output
            // is disabled with the job kept in Active, or the job is cancelled out of Active.
            if (_outputDriver.CheckRasterFileValid(filePath) == false)
            {
                _outputErrTypeCode = 500;
                WriteApplicationLog(2, "Invalid raster format!");
                if (_generalConfig.bDisableOPWhenJobCancel)
                {
                    InValidDisableOutputInActive();
                }
                else
                {
                    InValidCancelJobJobFromActive();
                }
                return;
            }

            if (CheckSecurityWhenOutput() == false)
            {
                WriteApplicationLog(2, "Invalid raster format!");
                InValidDisableOutputInActive();
                return;
            }

            // Page setup is checked only for a new Active job, not for a tile, crop or single file
            // part already in progress. When setup applies, the job moves to current output
            // without a thumbnail, its copy count is saved, and output starts later from the parts
            // that the setup produces.
            if (_curSarOutputRasFilePath == "" && _curTilOutputRasFilePath == "" && _curCropOutputRasFilePath == "")
            {
                //Says the old _curSarOutputRasFile have been deleted in OnCloseFileFinish() 
                //                                              and totally info have been cleaned.
                CheckPageSetupEnabled(filePath);
                if (_bPageSetupEnabled)
                {
                    SetPageSetupProgress(0);
                    RasterFileInfo rasFileInfo1 = new RasterFileInfo(filePath);
                    Image dummy = null;
                    _curPageSetupJobName = rasFileInfo1.JobName;
                    MoveFirstJobFromActiveToCurOutput(dummy);
                    _curTilOutputNumOfCopies = GetCurJobNumOfCopies();
                    return;
                }
            }

            // The thumbnail sits next to the job with its 4-character extension replaced, e.g.
            // job1.ras gives job1.jpg.
            thumbnailPath = filePath.Substring(0, filePath.Length - 4) + ".jpg";
            string tmpExtFile = filePath.Substring( filePath.Length - 4, 4 ).ToUpper();

            Image img = null;
            if ( (thumbnailPath != "") && File.Exists(thumbnailPath) )
            {
                img = new Bitmap(thumbnailPath);
                _outputPercent = 0;
                _curOutputJobName = filePath;
                // The color format is 1 for .PGB files and for .RAS files with color format 2 or
                // 3, or 6 with a monochrome or gray scale general name. Other .RAS formats give 0,
                // and any other extension gives 1.
                if (tmpExtFile == ".PGB")
                {
                    _curOutputColorFormat = 1;
                }
                else if ( tmpExtFile == ".RAS" )
                {
                    RasterFileInfo rasFileInfo = new RasterFileInfo(filePath);
                    _curOutputJobName = rasFileInfo.JobName;
                    if (rasFileInfo.ColorFormat == 0x06)
                    {
                        if (rasFileInfo.GetColorGeneralFormatName() == "Monochrome (G)"
                            || rasFileInfo.GetColorGeneralFormatName() == "Gray scale (G)")
                        {
                            _curOutputColorFormat = 1;
                        }
                        else
                        {
                            _curOutputColorFormat = 0;
                        }
                    }
                    else if (rasFileInfo.ColorFormat == 3 || rasFileInfo.ColorFormat == 2)
                    {
                        _curOutputColorFormat = 1;
                    }
                    else
                    {
                        _curOutputColorFormat = 0;
                    }
                }
                else
                {
                    _curOutputColorFormat = 1;
                }
            }
            else if ( tmpExtFile == ".RAS" )
            {
                RasterFileInfo rasFileInfo = new RasterFileInfo(filePath);
                img = null;
                _outputPercent = 0;
                _curOutputJobName = rasFileInfo.JobName;
                if (rasFileInfo.ColorFormat == 0x06)
                {
                    if (rasFileInfo.GetColorGeneralFormatName() == "Monochrome (G)"
                        || rasFileInfo.GetColorGeneralFormatName() == "Gray scale (G)")
                    {
                        _curOutputColorFormat = 1;
                    }
                    else
                    {
                        _curOutputColorFormat = 0;
                    }
                }
                else if ( rasFileInfo.ColorFormat == 3 || rasFileInfo.ColorFormat == 2 )
                {
                    _curOutputColorFormat = 1;
                }
                else
                {
                    _curOutputColorFormat = 0;
                }
            }
            else
            {
                img = null;
                _outputPercent = 0;
                _curOutputJobName = filePath;
                _curOutputColorFormat = 1;
            }

            // Input transfer is suspended while the job outputs when FFSuspend is 1, and
            // OnCloseFileFinish resumes it.
            if (_appCfg.FFSuspend == 1)
            {
                _inputQueueMgr.SuspendFileTransfertThread();
            }
            _inputQueueMgr.SetFileTransferSleep(0);
            SetOutputProgress(0);
            long result = _outputDriver.StartOutputFile(filePath);
            if (result != 0)
            {
                // Driver result 1000 switches off the timer and disables output, leaving the job
                // where it is. Any other nonzero result is treated as an internal error and exits
                // the application.
                if (result == 1000)
                {                        
                    timerOutput.Enabled = false;
                    ForceDisableOutput();
                    return;
                }
                else
                {
                    MessageBox.Show( this, 
                        "Internal error 4, result = " + result.ToString(), 
                        Application.ProductName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    Application.Exit();
                }
            }
            else
            {
                // A part of a job that is already in current output only gets its thumbnail
                // refreshed. A new job is moved from Active into the current output view.
                if (File.Exists(_curSarOutputRasFilePath))
                {
                    CurOutputViewCtrl curOutputCtrl = null;
                    curOutputCtrl = 
                        (CurOutputViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.CurrentQueue];
                    curOutputCtrl.SetCurOutputThumbnail(img);
                }
                else if (File.Exists(_curTilOutputRasFilePath))
                {
                    CurOutputViewCtrl curOutputCtrl = null;
                    curOutputCtrl = 
                        (CurOutputViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.CurrentQueue];
                    curOutputCtrl.SetCurOutputThumbnail(img);
                }
                else if (File.Exists(_curCropOutputRasFilePath))
                {
                    CurOutputViewCtrl curOutputCtrl = null;
                    curOutputCtrl = 
                        (CurOutputViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.CurrentQueue];
                    curOutputCtrl.SetCurOutputThumbnail(img);
                }
                else
                {
                    MoveFirstJobFromActiveToCurOutput(img);
                }

                // Status 0 and _bJobInOutput are set only when the driver accepted the file. They
                // stop the timer from starting a second job and are read by the finish callbacks.
                _jobOutputStatus = 0;
                _bJobInOutput = true;
            }

            EnableDeviceOptionMenu();
            DisplayOutputJobMessage(0);
        }

        /// <summary>
        /// Writes the error text for _outputErrTypeCode on the first Active job, which is the job
        /// that was about to be output, then stops the timer and forces output off. The job stays
        /// in the Active queue.
        /// </summary>
        private void InValidDisableOutputInActive()
        {
            JobFileViewCtrl queueCtrl = null;
            queueCtrl = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ActiveQueue];
            if (_outputErrTypeCode != 0)
            {
                queueCtrl.SetErrorMessage(0, GetOutputErrorString((int)_outputErrTypeCode));
            }
            timerOutput.Enabled = false;
            ForceDisableOutput();
        }

        /// <summary>
        /// Removes the first Active job from the list, the one StartJobOutput found missing on
        /// disk.
        /// </summary>
        private void RemoveFirstJobFromActive()
        {
            JobFileViewCtrl queueCtrl = null;
            queueCtrl = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ActiveQueue];
            queueCtrl.RemoveItem(0);
        }
    }
}
