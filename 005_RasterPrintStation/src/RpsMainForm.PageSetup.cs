/*
 * Drives the optional page-setup step for a print job and turns output error codes into readable
 * text. CheckPageSetupEnabled reads a job's sidecar settings, picks the page-setup type (crop,
 * step-and-repeat or tiling) and records the job path. DoPageSetupFunction then runs the matching
 * state machine, one step per call, through the shared _curPageSetupStatus field: create the
 * native object, start it, poll progress, then close it and start or abort output. Status 4 is a
 * cancel path that closes the object and deletes the files it produced. The three menu handlers
 * ask the selected job list to move its jobs to another queue.
 */
namespace Zalnoro.Rps2
{
    using System;
    using System.IO;
    using System.Text;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Runtime.Remoting.Lifetime;
    using System.Runtime.CompilerServices;
    using Zalnoro.Utility.GalriLin;
    using Zalnoro.Remoting.Interfaces.Rps2;
    using Zalnoro.NFPSP.SpoolerTransfer;

    public partial class RpsMainForm : Form
    {
        /// <summary>
        /// Maps an output error code to a message. The int is cast to NorteRo.EngErrorType, so any
        /// value that matches a listed enum case gets its fixed text. DERR_NONE gives an empty
        /// string, so callers can test for "" to mean no error.
        /// </summary>
        private string GetOutputErrorString(int ErrTypeCode)
        {
            string errorText = "";
            // A value that matches none of the listed cases falls through to the default branch,
            // which checks the raw int.
            switch ((NorteRo.EngErrorType) ErrTypeCode)
            {
                case NorteRo.EngErrorType.DERR_NONE:
                    errorText = "";
                    break;

                case NorteRo.EngErrorType.DERR_BUSY:
                    errorText = "output unit is busy";
                    break;

                case NorteRo.EngErrorType.DERR_OFF_LINE:
                    errorText = "output unit is off-line";
                    break;

                case NorteRo.EngErrorType.DERR_BUSY_OR_OFF_LINE:
                    errorText = "output unit is busy or off line";
                    break;

                case NorteRo.EngErrorType.DERR_WARMING_UP:
                    errorText = "output unit is warming up";
                    break;

                case NorteRo.EngErrorType.DERR_COVER_OPEN:
                    errorText = "cover of output unit is open";
                    break;

                case NorteRo.EngErrorType.DERR_NOT_READY:
                    errorText = "output unit is not ready in some undefined sense";
                    break;

                case NorteRo.EngErrorType.DERR_BUFFER_LOW:
                    errorText = "page buffer space is running low";
                    break;

                case NorteRo.EngErrorType.DERR_PAPER_LOW:
                    errorText = "paper/film supply is running low";
                    break;

                case NorteRo.EngErrorType.DERR_TONER_LOW:
                    errorText = "toner supply is running low";
                    break;

                case NorteRo.EngErrorType.DERR_INK_LOW:
                    errorText = "ink supply is running low";
                    break;

                case NorteRo.EngErrorType.DERR_TAKEUP_LOW:
                    errorText = "the takeup cassette is low on space";
                    break;

                case NorteRo.EngErrorType.DERR_BUFFER_FULL:
                    errorText = "page buffer is completely full";
                    break;

                case NorteRo.EngErrorType.DERR_PAPER_OUT:
                    errorText = "paper/film has run out";
                    break;

                case NorteRo.EngErrorType.DERR_TONER_OUT:
                    errorText = "toner supply has run out";
                    break;

                case NorteRo.EngErrorType.DERR_INK_OUT:
                    errorText = "ink supply has run out";
                    break;

                case NorteRo.EngErrorType.DERR_TAKEUP_FULL:
                    errorText = "the takeup cassette is completely full";
                    break;

                case NorteRo.EngErrorType.DERR_NO_CASSETTE:
                    errorText = "the requested paper/film cassette is not available";
                    break;

                case NorteRo.EngErrorType.DERR_NO_TAKEUP:
                    errorText = "there is no takeup cassette present";
                    break;

                case NorteRo.EngErrorType.DERR_PAPER_JAM:
                    errorText = "there is a paper/film jam";
                    break;

                case NorteRo.EngErrorType.DERR_DATA_FAILED:
                    errorText = "image data transfer failed";
                    break;

                case NorteRo.EngErrorType.DERR_COMMS_FAILED:
                    errorText = "communications with the output unit have failed";
                    break;

                case NorteRo.EngErrorType.DERR_IFACE_FAIL:
                    errorText = "the interface card has failed";
                    break;

                case NorteRo.EngErrorType.DERR_DATA_UNDERRUN:
                    errorText = "data not supplied by PrintStation fast enough";
                    break;

                case NorteRo.EngErrorType.DERR_STOPPED:
                    errorText = "PrintStation fast enough but device stop/started";
                    break;

                case NorteRo.EngErrorType.DERR_NO_POWER:
                    errorText = "the output unit has no power";
                    break;

                case NorteRo.EngErrorType.DERR_LASER_DIODE_FAIL:
                    errorText = "the laser diode has failed";
                    break;

                case NorteRo.EngErrorType.DERR_LOW_POWER:
                    errorText = "the output unit has no power";
                    break;

                case NorteRo.EngErrorType.DERR_INVAL_RES:
                    errorText = "invalid resolution requested";
                    break;

                case NorteRo.EngErrorType.DERR_INVAL_CLIP:
                    errorText = "invalid clipping requested";
                    break;

                case NorteRo.EngErrorType.DERR_WRONG_CASS:
                    errorText = "the wrong cassette is in another device";
                    break;

                case NorteRo.EngErrorType.DERR_MISSING_CASS:
                    errorText = "no cassette in the device";
                    break;

                case NorteRo.EngErrorType.DERR_MISPLACED_CASS:
                    errorText = "the required cassette is in another device";
                    break;

                case NorteRo.EngErrorType.DERR_INVALID_DATA:
                    errorText = "invalid raster format for the output device";
                    break;

                case NorteRo.EngErrorType.ERR_IMAGE_OVERSIZE:
                    errorText = "image size large than the printable area";
                    break;

                case NorteRo.EngErrorType.DERR_MEDIA_TOO_SMALL:
                    errorText = "Image too large to print on selected media size";
                    break;

                case NorteRo.EngErrorType.DERR_CUSTOM_PAPER:
                    errorText = "Unsupported custom paper size";
                    break;

                case NorteRo.EngErrorType.DERR_OUTPUT_TRAY:
                    errorText = "Invalid output paper tray";
                    break;

                case NorteRo.EngErrorType.DERR_OUTPUT_FILENAME:
                    errorText = "Invalid output filename";
                    break;

                case NorteRo.EngErrorType.DERR_OUTPUT_MEDIA_TYPE:
                    errorText = "Invalid output media type";
                    break;

                default:
                    // This inner switch sees only values that no outer case matched. It tests the
                    // raw number, not an enum member.
                    switch (ErrTypeCode)
                    {
                        // 0x1f5 is 501, so codes 500 and 501 get their own texts and every other
                        // unmatched code gives "Unknown error".
                        case 0x1f5:
                            errorText = "Invalid dongle";
                            break;

                        case 500:
                            errorText = "Invalid raster file format for the output device";
                            break;

                        default:
                            errorText = "Unknown error";
                            break;
                    }
                    break;
            }
            return errorText;
        }

        /// <summary>
        /// Decides whether a job needs page setup and prepares the fields that DoPageSetupFunction
        /// reads. It loads the job's .psi settings into a fresh RpsPageSetupInfo. If there is no
        /// .psi, the object keeps its defaults.
        /// </summary>
        private void CheckPageSetupEnabled(string filePath)
        {
            RpsPageSetupInfo pageSetupInfo = new RpsPageSetupInfo();
            this.LoadXmlPageSetupFile(filePath, pageSetupInfo);
            // Type 2 (step-and-repeat) is kept only when _bSar is set, otherwise it drops to 0.
            // For example, a .psi that says type 2 with _bSar false leaves page setup disabled.
            if ((pageSetupInfo.PageSetupType == 2) && !this._bSar)
            {
                pageSetupInfo.PageSetupType = 0;
            }
            // Type 3 (tiling) is gated the same way by _bTil.
            if ((pageSetupInfo.PageSetupType == 3) && !this._bTil)
            {
                pageSetupInfo.PageSetupType = 0;
            }
            // The type is stored before the branch below, so DoPageSetupFunction dispatches on the
            // value after gating.
            this._curPageSetupType = pageSetupInfo.PageSetupType;
            // Types 1, 2 and 3 all record the job path and enable page setup. The later state
            // machines read the source file from _curPageSetupRasFilePath.
            if ((this._curPageSetupType == 1) || (this._curPageSetupType == 2))
            {
                this._curPageSetupRasFilePath = filePath;
                this._bPageSetupEnabled = true;
            }
            else if (this._curPageSetupType == 3)
            {
                this._curPageSetupRasFilePath = filePath;
                this._bPageSetupEnabled = true;
            }
            else
            {
                // Type 0, or any other value, clears the path and the enabled flag, so the job
                // goes straight to output.
                this._curPageSetupRasFilePath = "";
                this._bPageSetupEnabled = false;
            }
        }

        /// <summary>
        /// Moves the selected job list's jobs to the Ready queue. Only the Ready, Active, Held and
        /// Error lists take part; any other selection, or an index outside the enum, returns
        /// without doing anything.
        /// </summary>
        private void menuEditMoveToReady_Click(object sender, EventArgs e)
        {
            switch (((AppQueueCtrlIndex) this._selectedQueueIndex))
            {
                case AppQueueCtrlIndex.ReadyQueue:
                case AppQueueCtrlIndex.ActiveQueue:
                case AppQueueCtrlIndex.HeldQueue:
                case AppQueueCtrlIndex.ErrorQueue:
                    break;

                case AppQueueCtrlIndex.CurrentQueue:
                case AppQueueCtrlIndex.InputQueue:
                case AppQueueCtrlIndex.StatusMonitor:
                default:
                    return;
            }
            // Layout is suspended while the job list changes and resumed afterwards, so the panel
            // lays out once instead of once per change.
            this.pnlQueueContentView.SuspendLayout();
            // _queueJobListCtrls is indexed by the same _selectedQueueIndex that passed the switch
            // above, so the control is one of the four allowed lists.
            JobFileViewCtrl ctrl = (JobFileViewCtrl) this._queueJobListCtrls[this._selectedQueueIndex];
            // The target queue is passed by name: the enum's ToString gives the member name, here
            // "ReadyQueue".
            ctrl.CallMoveJobEvent(AppQueueCtrlIndex.ReadyQueue.ToString());
            this.pnlQueueContentView.ResumeLayout();
        }

        /// <summary>
        /// Same as the Ready handler, with the Active queue as the target. Moving a job into the
        /// list it already sits in is left to CallMoveJobEvent.
        /// </summary>
        private void menuEditMoveToActive_Click(object sender, EventArgs e)
        {
            switch (((AppQueueCtrlIndex) this._selectedQueueIndex))
            {
                case AppQueueCtrlIndex.ReadyQueue:
                case AppQueueCtrlIndex.ActiveQueue:
                case AppQueueCtrlIndex.HeldQueue:
                case AppQueueCtrlIndex.ErrorQueue:
                    break;

                case AppQueueCtrlIndex.CurrentQueue:
                case AppQueueCtrlIndex.InputQueue:
                case AppQueueCtrlIndex.StatusMonitor:
                default:
                    return;
            }
            this.pnlQueueContentView.SuspendLayout();
            JobFileViewCtrl ctrl = (JobFileViewCtrl) this._queueJobListCtrls[this._selectedQueueIndex];
            ctrl.CallMoveJobEvent(AppQueueCtrlIndex.ActiveQueue.ToString());
            this.pnlQueueContentView.ResumeLayout();
        }

        /// <summary>
        /// Same pattern, with the Held queue as the target.
        /// </summary>
        private void menuEditMoveToHeld_Click(object sender, EventArgs e)
        {
            switch (((AppQueueCtrlIndex) this._selectedQueueIndex))
            {
                case AppQueueCtrlIndex.ReadyQueue:
                case AppQueueCtrlIndex.ActiveQueue:
                case AppQueueCtrlIndex.HeldQueue:
                case AppQueueCtrlIndex.ErrorQueue:
                    break;

                case AppQueueCtrlIndex.CurrentQueue:
                case AppQueueCtrlIndex.InputQueue:
                case AppQueueCtrlIndex.StatusMonitor:
                default:
                    return;
            }
            this.pnlQueueContentView.SuspendLayout();
            JobFileViewCtrl ctrl = (JobFileViewCtrl) this._queueJobListCtrls[this._selectedQueueIndex];
            ctrl.CallMoveJobEvent(AppQueueCtrlIndex.HeldQueue.ToString());
            this.pnlQueueContentView.ResumeLayout();
        }

        /// <summary>
        /// Fills page from the .psi file that sits beside a .ras job file. For example, job1.ras is
        /// read from job1.psi in the same folder. If either file is missing, or the path does not
        /// end in ".ras", page is left as it was.
        /// </summary>
        private void LoadXmlPageSetupFile(string rasFilePath, RpsPageSetupInfo page)
        {
            if (File.Exists(rasFilePath))
            {
                string psiFilePath;
                // The comparison is ordinal and case-sensitive, so a path ending in ".RAS" does
                // not match and no settings are loaded.
                if (rasFilePath.Substring(rasFilePath.Length - ".ras".Length, ".ras".Length) == ".ras")
                {
                    // Keeps everything before the last four characters and appends ".psi".
                    psiFilePath = rasFilePath.Substring(0, rasFilePath.Length - ".ras".Length) + ".psi";
                    if (File.Exists(psiFilePath))
                    {
                        RpsPageSetupInfo.LoadXmlPageSetupSetting(psiFilePath, page);
                    }
                }
            }
        }

        /// <summary>
        /// Runs one step of the state machine for the current page-setup type. All three share
        /// _curPageSetupStatus, so the type must not change while a run is between status 0 and its
        /// return to 0, or the next call would continue another function's sequence.
        /// </summary>
        private void DoPageSetupFunction()
        {
            switch (this._curPageSetupType)
            {
                case 1:
                    this.DoPageCroppingFunction();
                    return;

                case 2:
                    this.DoStepAndRepeatFunction();
                    return;

                case 3:
                    this.DoTilingFunction();
                    return;

                // Type 0 or an unknown type does nothing and leaves the status as it is.
                default:
                    return;
            }
        }

        /// <summary>
        /// Runs one step of page cropping per call. Status 0 builds the parameters and creates the
        /// native object, 1 starts it, 2 polls progress and collects the output files, 3 closes the
        /// object and starts or aborts output, and 4 cancels and deletes the outputs. Each step
        /// sets the status for the next call, so the caller must keep calling until status returns
        /// to 0.
        /// </summary>
        private void DoPageCroppingFunction()
        {
            // All three page-setup functions lock the form itself, so steps from different threads
            // do not interleave on the shared status, handle and file fields.
            lock (this)
            {
                // A fresh status struct is passed to every native call made in this step; its
                // contents are not read afterwards.
                CslRpsCppDll.RpsCppStatus cropStatus = new CslRpsCppDll.RpsCppStatus();
                int progress = 0;
                switch (this._curPageSetupStatus)
                {
                    // Reads the crop settings from the job's .psi file. If the file is missing,
                    // the defaults of a new RpsPageSetupInfo are used.
                    case 0:
                    {
                        CslRpsCppDll.RpsCppParam param = new CslRpsCppDll.RpsCppParam();
                        RpsPageSetupInfo pageInfo = new RpsPageSetupInfo();
                        this.LoadXmlPageSetupFile(this._curPageSetupRasFilePath, pageInfo);
                        param.FullPath = this._curPageSetupRasFilePath;
                        // Output and temporary files both go to the held temp folder. The cancel
                        // path (status 4) clears that folder.
                        param.OutputPath = this._appCfg.GetAppHeldTempFolder();
                        param.TempPath = this._appCfg.GetAppHeldTempFolder();
                        // Cropping always uses exactly one region: CropNum is 1 and the array
                        // below has one entry.
                        param.CropNum = 1;
                        param.Rotation = pageInfo.PageRotation;
                        if (pageInfo.PageEnableCropMark)
                        {
                            param.MarkIndex = pageInfo.PageCropMarks;
                        }
                        else
                        {
                            // -1 is passed as the mark index when crop marks are disabled in the
                            // settings.
                            param.MarkIndex = -1;
                        }
                        param.MarkLength = pageInfo.PageMarkLength;
                        param.MarkLineWidth = pageInfo.PageMarkLineWidth;
                        // The output path is cleared here, so if no output file is produced, the
                        // File.Exists test in status 3 fails and the job is aborted.
                        this._curCropOutputRasFilePath = "";
                        int cropCount = 1;
                        CslRpsCppDll.RpsCppInfo[] cropInfoParam = new CslRpsCppDll.RpsCppInfo[cropCount];
                        for (int i = 0; i < cropCount; i++)
                        {
                            // The single region gets index 1 and is selected (1). Its crop and
                            // bleed edges are copied straight from the settings.
                            cropInfoParam[i].Index = 1;
                            cropInfoParam[i].CropLeft = pageInfo.PageCropLeft;
                            cropInfoParam[i].CropRight = pageInfo.PageCropRight;
                            cropInfoParam[i].CropTop = pageInfo.PageCropTop;
                            cropInfoParam[i].CropBottom = pageInfo.PageCropBottom;
                            cropInfoParam[i].BleedLeft = pageInfo.PageBleedLeft;
                            cropInfoParam[i].BleedRight = pageInfo.PageBleedRight;
                            cropInfoParam[i].BleedTop = pageInfo.PageBleedTop;
                            cropInfoParam[i].BleedBottom = pageInfo.PageBleedBottom;
                            cropInfoParam[i].Select = 1;
                        }
                        // The handle is cleared first, so if the create call throws, no handle
                        // from an earlier run is left for the later steps to use.
                        this._curPageSetupObjHandle = 0;
                        this._curPageSetupObjHandle = CslRpsCppDll.CreateRpsCppObject(param, cropInfoParam, cropInfoParam.Length, cropStatus);
                        // The status advances even when the create returns 0. The later steps then
                        // skip their native calls on a zero handle.
                        this._curPageSetupStatus = 1;
                        break;
                    }
                    // Starts the native work and resets the shown progress to 0 before polling
                    // begins.
                    case 1:
                        if (this._curPageSetupObjHandle != 0)
                        {
                            CslRpsCppDll.StartRpsCppFunction(this._curPageSetupObjHandle, cropStatus);
                        }
                        this.SetPageSetupProgress(0);
                        this._curPageSetupStatus = 2;
                        break;

                    // Polls progress once per call and stays in status 2 until the value reaches
                    // 100 or more.
                    case 2:
                        if (this._curPageSetupObjHandle != 0)
                        {
                            // With a zero handle no call is made and progress stays 0.
                            progress = CslRpsCppDll.CheckRpsCppProgress(this._curPageSetupObjHandle, cropStatus);
                        }
                        this.SetPageSetupProgress(progress);
                        if (progress >= 100)
                        {
                            // Builds a 255-character string: "content" (7 characters), a NUL
                            // (length 8), then Capacity - 8 = 247 asterisks. Each output-file
                            // entry is primed with this string and its length before the native
                            // call fills it in.
                            StringBuilder fileNameBuffer = new StringBuilder("content", 0xff);
                            fileNameBuffer.Append('\0');
                            fileNameBuffer.Append('*', fileNameBuffer.Capacity - 8);
                            // The file count sizes _curCropFileList. A count of 0 leaves an empty
                            // list and the output path stays "".
                            int fileCount = CslRpsCppDll.GetRpsCppOutputFileNum(this._curPageSetupObjHandle, cropStatus);
                            this._curCropFileList = new CslRpsCppDll.RpsCppOutFile[fileCount];
                            string fromFileName = "";
                            string toFileName = "";
                            FileInfo info = null;
                            for (int index = 0; index < fileCount; index++)
                            {
                                this._curCropFileList[index].FileName = fileNameBuffer.ToString();
                                this._curCropFileList[index].size = fileNameBuffer.Length;
                                // The return value is stored in progress, which is not read again
                                // in this step.
                                progress = CslRpsCppDll.GetRpsCppOutputFileList(this._curPageSetupObjHandle, ref this._curCropFileList[index], index, cropStatus);
                                // Copies the source job's config file (named by GetRasCfgFileName)
                                // to the config name of each output file, overwriting any existing
                                // one. This is skipped when the source has no config name or the
                                // file does not exist.
                                fromFileName = RpsFileTransferMgr.GetRasCfgFileName(this._curPageSetupRasFilePath);
                                info = new FileInfo(this._curCropFileList[index].FileName);
                                toFileName = RpsFileTransferMgr.GetRasCfgFileName(info.FullName);
                                if ((fromFileName != "") && File.Exists(fromFileName))
                                {
                                    File.Copy(fromFileName, toFileName, true);
                                }
                                info = null;
                            }
                            // The first output file becomes the job to print; its index is kept in
                            // _curCropOutputRasFileIndex.
                            if (fileCount > 0)
                            {
                                this._curCropOutputRasFileIndex = 0;
                                this._curCropOutputRasFilePath = this._curCropFileList[this._curCropOutputRasFileIndex].FileName;
                            }
                            // Status 3 is set only after the list is built, so the close step
                            // always sees a complete list.
                            this._curPageSetupStatus = 3;
                        }
                        break;

                    // Closes the native object and returns to status 0. SetPageSetupProgress(-1)
                    // marks that no page setup is running, and the enabled flag is cleared.
                    case 3:
                        if (this._curPageSetupObjHandle != 0)
                        {
                            CslRpsCppDll.CloseRpsCppObject(this._curPageSetupObjHandle, cropStatus);
                        }
                        this._curPageSetupStatus = 0;
                        this.SetPageSetupProgress(-1);
                        this._bPageSetupEnabled = false;
                        // When _bJobInPageSetup is set, output is neither started nor aborted
                        // here; otherwise a missing output file aborts the job.
                        if (!this._bJobInPageSetup)
                        {
                            if (File.Exists(this._curCropOutputRasFilePath))
                            {
                                this.StartJobOutput();
                            }
                            else
                            {
                                // The crop path uses the same abort routine as tiling.
                                this.AbortTilingOutputJob();
                            }
                        }
                        break;

                    // Cancel path. When a handle exists, it asks for the output list first so the
                    // file names are known, then closes the object and clears the held temp
                    // folder.
                    case 4:
                        if (this._curPageSetupObjHandle != 0)
                        {
                            // Same 255-character placeholder as in status 2.
                            StringBuilder fileNameBuffer = new StringBuilder("content", 0xff);
                            fileNameBuffer.Append('\0');
                            fileNameBuffer.Append('*', fileNameBuffer.Capacity - 8);
                            int cropFileCount = CslRpsCppDll.GetRpsCppOutputFileNum(this._curPageSetupObjHandle, cropStatus);
                            this._curCropFileList = new CslRpsCppDll.RpsCppOutFile[cropFileCount];
                            for (int index = 0; index < cropFileCount; index++)
                            {
                                this._curCropFileList[index].FileName = fileNameBuffer.ToString();
                                this._curCropFileList[index].size = fileNameBuffer.Length;
                                progress = CslRpsCppDll.GetRpsCppOutputFileList(this._curPageSetupObjHandle, ref this._curCropFileList[index], index, cropStatus);
                            }
                            // The object is closed only after the names are read, because the list
                            // comes from the open handle.
                            CslRpsCppDll.CloseRpsCppObject(this._curPageSetupObjHandle, cropStatus);
                            this.ClearAppHeldTempFolder();
                        }
                        this._curPageSetupStatus = 0;
                        this.SetPageSetupProgress(-1);
                        this._bPageSetupEnabled = false;
                        // Deletes any listed output files that still exist. This also covers a
                        // list left from status 2 when the handle is already 0.
                        if (this._curCropFileList != null)
                        {
                            for (int index = 0; index < this._curCropFileList.Length; index++)
                            {
                                if (File.Exists(this._curCropFileList[index].FileName))
                                {
                                    File.Delete(this._curCropFileList[index].FileName);
                                }
                            }
                            this._curCropFileList = null;
                        }
                        // Resetting the index and path means a later status 3 or 4 will not act on
                        // files from this run.
                        this._curCropOutputRasFileIndex = 0;
                        this._curCropOutputRasFilePath = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Runs one step of step-and-repeat per call, with the same status values as cropping. It
        /// differs in producing a single output file, whose name comes back in a ReturnStringParam,
        /// and in handling the abort itself in status 3.
        /// </summary>
        private void DoStepAndRepeatFunction()
        {
            lock (this)
            {
                // A new status struct is used for each step, as in the crop function.
                CslRpsSarDll.RpsSarStatus sarStatus = new CslRpsSarDll.RpsSarStatus();
                int progress = 0;
                switch (this._curPageSetupStatus)
                {
                    // Loads the .psi settings and copies the sheet size, start position, repeat
                    // counts and offsets into the native parameters.
                    case 0:
                    {
                        CslRpsSarDll.RpsSarParam param = new CslRpsSarDll.RpsSarParam();
                        RpsPageSetupInfo pageInfo = new RpsPageSetupInfo();
                        this.LoadXmlPageSetupFile(this._curPageSetupRasFilePath, pageInfo);
                        param.FullPath = this._curPageSetupRasFilePath;
                        param.OutputPath = this._appCfg.GetAppHeldTempFolder();
                        param.TempPath = this._appCfg.GetAppHeldTempFolder();
                        param.SheetWidth = pageInfo.SarSheetWidth;
                        param.SheetHeight = pageInfo.SarSheetHeight;
                        param.StartHoriPos = pageInfo.SarStartHoriOffset;
                        param.StartVertPos = pageInfo.SarStartVertOffset;
                        // The repeat counts and offsets come from the Cal values in the settings.
                        param.HoriRepeat = pageInfo.SarCalHoriRepeat;
                        param.VertRepeat = pageInfo.SarCalVertRepeat;
                        param.HoriOffset = pageInfo.SarCalHoriOffset;
                        param.VertOffset = pageInfo.SarCalVertOffset;
                        if (pageInfo.SarEnableMarks)
                        {
                            // The mark index is used only when marks are enabled; otherwise -1 is
                            // sent.
                            param.MarkIndex = pageInfo.SarStepAndRepeatMarks;
                        }
                        else
                        {
                            param.MarkIndex = -1;
                        }
                        param.MarkLength = pageInfo.SarMarkLength;
                        param.MarkLineWidth = pageInfo.SarMarkLineWidth;
                        // Cleared so that status 3 aborts if no output name is returned.
                        this._curSarOutputRasFilePath = "";
                        // The handle is cleared first so a failed create cannot leave the previous
                        // run's handle behind.
                        this._curPageSetupObjHandle = 0;
                        this._curPageSetupObjHandle = CslRpsSarDll.CreateRpsSarObject(param, sarStatus);
                        this._curPageSetupStatus = 1;
                        break;
                    }
                    // Starts the native work and shows progress 0. The status advances even when
                    // there is no handle.
                    case 1:
                        if (this._curPageSetupObjHandle != 0)
                        {
                            CslRpsSarDll.StartRpsSarFunction(this._curPageSetupObjHandle, sarStatus);
                        }
                        this.SetPageSetupProgress(0);
                        this._curPageSetupStatus = 2;
                        break;

                    // Stays in status 2 until the native progress reaches 100 or more.
                    case 2:
                        if (this._curPageSetupObjHandle != 0)
                        {
                            progress = CslRpsSarDll.CheckRpsSarProgress(this._curPageSetupObjHandle, sarStatus);
                        }
                        this.SetPageSetupProgress(progress);
                        if (progress >= 100)
                        {
                            // 255-character placeholder ("content", NUL, then 247 asterisks) for
                            // the returned file name; size holds its length, 255.
                            StringBuilder fileNameBuffer = new StringBuilder("content", 0xff);
                            fileNameBuffer.Append('\0');
                            fileNameBuffer.Append('*', fileNameBuffer.Capacity - 8);
                            CslRpsSarDll.ReturnStringParam strParam = new CslRpsSarDll.ReturnStringParam();
                            strParam.buffer = fileNameBuffer.ToString();
                            strParam.size = strParam.buffer.Length;
                            // The output file name comes back through strParam.buffer, which is
                            // passed by ref.
                            CslRpsSarDll.GetRpsSarOutputFileName(this._curPageSetupObjHandle, ref strParam);
                            string fromFileName = "";
                            string toFileName = "";
                            FileInfo info = null;
                            // Copies the source job's config file next to the output, as in the
                            // other functions. It overwrites an existing file and is skipped when
                            // the source config is missing.
                            fromFileName = RpsFileTransferMgr.GetRasCfgFileName(this._curPageSetupRasFilePath);
                            info = new FileInfo(strParam.buffer);
                            toFileName = RpsFileTransferMgr.GetRasCfgFileName(info.FullName);
                            if ((fromFileName != "") && File.Exists(fromFileName))
                            {
                                File.Copy(fromFileName, toFileName, true);
                            }
                            info = null;
                            // The returned name is the file that status 3 checks and prints.
                            this._curSarOutputRasFilePath = strParam.buffer;
                            this._curPageSetupStatus = 3;
                        }
                        break;

                    // Closes the object and resets the status, the progress display and the
                    // enabled flag before deciding what to do with the output.
                    case 3:
                        if (this._curPageSetupObjHandle != 0)
                        {
                            CslRpsSarDll.CloseRpsSarObject(this._curPageSetupObjHandle, sarStatus);
                        }
                        this._curPageSetupStatus = 0;
                        this.SetPageSetupProgress(-1);
                        this._bPageSetupEnabled = false;
                        // If the output file is missing, this branch aborts on the spot instead of
                        // calling AbortTilingOutputJob.
                        if (File.Exists(this._curSarOutputRasFilePath))
                        {
                            this.StartJobOutput();
                        }
                        else
                        {
                            // The wait cursor is shown while the abort runs and set back to the
                            // arrow at the end of the branch.
                            this.Cursor = Cursors.WaitCursor;
                            this.timerOutput.Enabled = false;
                            // AbortCurrentOutput is called only when output had started, and the
                            // flag is cleared first.
                            if (this._bOutputStarted)
                            {
                                this._bOutputStarted = false;
                                this.AbortCurrentOutput();
                            }
                            this.sbpnlAppMessage.Text = "Abort Current Output.";
                            // Logs the failure at level 2 and shows a status-bar message.
                            WriteApplicationLog(2L, "Step-And-Repeat Error: Abort Current Output!");
                            this.Cursor = Cursors.Arrow;
                            this._curSarOutputRasFilePath = "";
                            // Clears the output path, then refreshes the toolbar toggle state to
                            // match the stopped output.
                            this.AssignMainToolbarToggle();
                        }
                        break;

                    // Cancel path: closes the object if one exists, resets the state and deletes
                    // the single output file if it was produced.
                    case 4:
                        if (this._curPageSetupObjHandle != 0)
                        {
                            CslRpsSarDll.CloseRpsSarObject(this._curPageSetupObjHandle, sarStatus);
                        }
                        this._curPageSetupStatus = 0;
                        this.SetPageSetupProgress(-1);
                        this._bPageSetupEnabled = false;
                        // When the path is still "", File.Exists is false and nothing is deleted.
                        if (File.Exists(this._curSarOutputRasFilePath))
                        {
                            File.Delete(this._curSarOutputRasFilePath);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Runs one step of tiling per call, with the same status values as the others. The tile
        /// layout comes from the .psi file. _isClosePageSetupProcess keeps CloseRpsTilObject from
        /// being called while a close for this handle is under way.
        /// </summary>
        private void DoTilingFunction()
        {
            lock (this)
            {
                CslRpsTilDll.RpsTilStatus tilStatus = new CslRpsTilDll.RpsTilStatus();
                int progress = 0;
                switch (this._curPageSetupStatus)
                {
                    // Copies the tiling type, tile counts, overlaps and mark settings, then builds
                    // one entry per tile.
                    case 0:
                    {
                        CslRpsTilDll.RpsTilParam param = new CslRpsTilDll.RpsTilParam();
                        RpsPageSetupInfo pageInfo = new RpsPageSetupInfo();
                        this.LoadXmlPageSetupFile(this._curPageSetupRasFilePath, pageInfo);
                        param.FullPath = this._curPageSetupRasFilePath;
                        param.OutputPath = this._appCfg.GetAppHeldTempFolder();
                        param.TempPath = this._appCfg.GetAppHeldTempFolder();
                        // The tiling type, tile counts and overlaps are passed on unchanged.
                        param.TilingType = pageInfo.TilTilingType;
                        param.HoriTileNum = pageInfo.TilHoriTileNum;
                        param.VertTileNum = pageInfo.TilVertTileNum;
                        param.HoriOverlap = pageInfo.TilHorizontalOverlap;
                        param.VertOverlap = pageInfo.TilVerticalOverlap;
                        if (pageInfo.TilEnableMarks)
                        {
                            param.MarkIndex = pageInfo.TilTilingMarks;
                        }
                        else
                        {
                            param.MarkIndex = -1;
                        }
                        param.MarkLength = pageInfo.TilMarkLength;
                        param.MarkLineWidth = pageInfo.TilMarkLineWidth;
                        this._curTilOutputRasFilePath = "";
                        // The total tile count sizes the array. For example, a 3 by 2 layout would
                        // give 6 entries if GetTotalTileNumber returns that product.
                        int tileCountTotal = pageInfo.GetTotalTileNumber();
                        CslRpsTilDll.RpsTilInfo[] tileInfoParam = new CslRpsTilDll.RpsTilInfo[tileCountTotal];
                        for (int i = 0; i < tileCountTotal; i++)
                        {
                            // GetTileInfo takes a 1-based number, so entry i holds tile i + 1.
                            RpsPageSetupInfo.TileInfo tileInfo = pageInfo.GetTileInfo(i + 1);
                            tileInfoParam[i].Index = tileInfo.TileIndex;
                            tileInfoParam[i].XPos = tileInfo.X;
                            tileInfoParam[i].YPos = tileInfo.Y;
                            tileInfoParam[i].Width = tileInfo.Width;
                            tileInfoParam[i].Height = tileInfo.Height;
                            // The bool Select becomes 1 or 0, so tiles that are not selected stay
                            // in the array.
                            tileInfoParam[i].Select = tileInfo.Select ? 1 : 0;
                        }
                        // The handle is cleared before create, as in the other functions.
                        this._curPageSetupObjHandle = 0;
                        this._curPageSetupObjHandle = CslRpsTilDll.CreateRpsTilObject(param, tileInfoParam, tileInfoParam.Length, tilStatus);
                        this._curPageSetupStatus = 1;
                        break;
                    }
                    // Starts tiling, shows progress 0 and clears the close guard so the coming
                    // close step can run.
                    case 1:
                        if (this._curPageSetupObjHandle != 0)
                        {
                            CslRpsTilDll.StartRpsTilFunction(this._curPageSetupObjHandle, tilStatus);
                        }
                        this.SetPageSetupProgress(0);
                        this._curPageSetupStatus = 2;
                        this._isClosePageSetupProcess = false;
                        break;

                    // Polls until progress reaches 100, then collects every tile output file.
                    case 2:
                        if (this._curPageSetupObjHandle != 0)
                        {
                            progress = CslRpsTilDll.CheckRpsTilProgress(this._curPageSetupObjHandle, tilStatus);
                        }
                        this.SetPageSetupProgress(progress);
                        if (progress >= 100)
                        {
                            StringBuilder fileNameBuffer = new StringBuilder("content", 0xff);
                            fileNameBuffer.Append('\0');
                            fileNameBuffer.Append('*', fileNameBuffer.Capacity - 8);
                            int fileCount = CslRpsTilDll.GetRpsTilOutputFileNum(this._curPageSetupObjHandle, tilStatus);
                            // The list is sized by the file count; each entry is primed with the
                            // 255-character placeholder before the native call fills in its name.
                            this._curTileFileList = new CslRpsTilDll.RpsTilOutFile[fileCount];
                            string fromFileName = "";
                            string toFileName = "";
                            FileInfo info = null;
                            for (int index = 0; index < fileCount; index++)
                            {
                                this._curTileFileList[index].FileName = fileNameBuffer.ToString();
                                this._curTileFileList[index].size = fileNameBuffer.Length;
                                progress = CslRpsTilDll.GetRpsTilOutputFileList(this._curPageSetupObjHandle, ref this._curTileFileList[index], index, tilStatus);
                                fromFileName = RpsFileTransferMgr.GetRasCfgFileName(this._curPageSetupRasFilePath);
                                info = new FileInfo(this._curTileFileList[index].FileName);
                                toFileName = RpsFileTransferMgr.GetRasCfgFileName(info.FullName);
                                if ((fromFileName != "") && File.Exists(fromFileName))
                                {
                                    File.Copy(fromFileName, toFileName, true);
                                }
                                info = null;
                            }
                            // The first tile file becomes the output path. With no files the path
                            // stays "" and status 3 aborts the job.
                            if (fileCount > 0)
                            {
                                this._curTileOutputRasFileIndex = 0;
                                this._curTilOutputRasFilePath = this._curTileFileList[this._curTileOutputRasFileIndex].FileName;
                            }
                            this._curPageSetupStatus = 3;
                        }
                        break;

                    // Closes the object once. The guard is set before the call and cleared after,
                    // then the status returns to 0.
                    case 3:
                        if ((this._curPageSetupObjHandle != 0) && !this._isClosePageSetupProcess)
                        {
                            this._isClosePageSetupProcess = true;
                            CslRpsTilDll.CloseRpsTilObject(this._curPageSetupObjHandle, tilStatus);
                        }
                        this._curPageSetupStatus = 0;
                        this._isClosePageSetupProcess = false;
                        this.SetPageSetupProgress(-1);
                        this._bPageSetupEnabled = false;
                        // Output starts only if the first tile file exists; otherwise
                        // AbortTilingOutputJob handles the failure.
                        if (File.Exists(this._curTilOutputRasFilePath))
                        {
                            this.StartJobOutput();
                        }
                        else
                        {
                            this.AbortTilingOutputJob();
                        }
                        break;

                    // Cancel path. It reads the output list from the open handle, closes the
                    // object under the same guard, resets the state and deletes every listed tile
                    // file.
                    case 4:
                        if (this._curPageSetupObjHandle != 0)
                        {
                            StringBuilder fileNameBuffer = new StringBuilder("content", 0xff);
                            fileNameBuffer.Append('\0');
                            fileNameBuffer.Append('*', fileNameBuffer.Capacity - 8);
                            int tileFileCount = CslRpsTilDll.GetRpsTilOutputFileNum(this._curPageSetupObjHandle, tilStatus);
                            // The list is replaced only when the native count is above 0. With 0,
                            // a list kept from an earlier status 2 is left in place and its files
                            // are deleted below.
                            if (tileFileCount > 0)
                            {
                                this._curTileFileList = new CslRpsTilDll.RpsTilOutFile[tileFileCount];
                                for (int index = 0; index < tileFileCount; index++)
                                {
                                    this._curTileFileList[index].FileName = fileNameBuffer.ToString();
                                    this._curTileFileList[index].size = fileNameBuffer.Length;
                                    progress = CslRpsTilDll.GetRpsTilOutputFileList(this._curPageSetupObjHandle, ref this._curTileFileList[index], index, tilStatus);
                                }
                            }
                            // The close is skipped if another close for this handle is already
                            // under way.
                            if ((this._curPageSetupObjHandle != 0) && !this._isClosePageSetupProcess)
                            {
                                this._isClosePageSetupProcess = true;
                                CslRpsTilDll.CloseRpsTilObject(this._curPageSetupObjHandle, tilStatus);
                            }
                            this._isClosePageSetupProcess = false;
                        }
                        this._curPageSetupStatus = 0;
                        this.SetPageSetupProgress(-1);
                        this._bPageSetupEnabled = false;
                        // Deletes each listed file that still exists, then drops the list.
                        if (this._curTileFileList != null)
                        {
                            for (int index = 0; index < this._curTileFileList.Length; index++)
                            {
                                if (File.Exists(this._curTileFileList[index].FileName))
                                {
                                    File.Delete(this._curTileFileList[index].FileName);
                                }
                            }
                            this._curTileFileList = null;
                        }
                        // Resets the index and path so a later run does not pick up this run's
                        // files.
                        this._curTileOutputRasFileIndex = 0;
                        this._curTilOutputRasFilePath = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Always returns true, so any output step that checks it goes ahead.
        /// </summary>
        private bool CheckSecurityWhenOutput()
        {
            return true;
        }
    }
}
