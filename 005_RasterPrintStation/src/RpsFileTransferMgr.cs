/*
 * Moves, copies, converts or rotates one incoming raster file into a new per-job folder, and
 * reports the outcome through progress, finish and error events. A caller first calls
 * InitTransferFunction to store the job's paths and options and create the folder. It then calls
 * DoTransferFunction, which chooses a path from the file type, the user-setting flag and the
 * rotation value. The conversion paths drive native objects through a polled Start, CheckPrg, End
 * state machine and keep the live handle in a field, so the suspend, resume, priority and sleep
 * methods can reach it. Once an output exists, its setup and config data are written beside it or
 * into its raster header, and job numbers come from counters kept in INI files next to the
 * executable.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using FileFormatConvertDLL;
using Zalnoro.CSLTiffDecoder;
using Zalnoro.RasterFileUtility;
using RasRotateDLL;
using System.Drawing;
using System.Drawing.Imaging;
using CSLColorIdRuleEngineDLL;


namespace Zalnoro.Rps2
{
    /// <summary>
    /// One instance carries one job at a time: each InitTransferFunction call overwrites the paths
    /// and options that the next DoTransferFunction call reads.
    /// </summary>
    public class RpsFileTransferMgr
    {
        /// <summary>
        /// Payload shared by all three events. In this class ErrCode is 1 for move, copy and format
        /// failures and 0 for aborted work. Progress is a 0 to 100 percentage or a value taken
        /// straight from a native progress poll.
        /// </summary>
        public class TransferEventArgs : System.EventArgs
        {
            /// <summary>
            /// Source path as given to InitTransferFunction. Error events leave OutputFile empty.
            /// </summary>
            public String InputFile;
            public String OutputFile;
            public String InternalID;
            public int Progress;
            public int ErrCode;
            public String ErrMsg;

            /// <summary>
            /// Progress and finish events use this overload, so their ErrCode is 0 and ErrMsg is
            /// empty.
            /// </summary>
            public TransferEventArgs(String inputFile, String outputFile, String internalID, int progress)
            {
                InputFile = inputFile;
                OutputFile = outputFile;
                InternalID = internalID;
                Progress = progress;
                ErrCode = 0;
                ErrMsg = "";
            }

            public TransferEventArgs(String inputFile, String outputFile, String internalID, int progress, 
                int errCode, String errMsg)
            {
                InputFile = inputFile;
                OutputFile = outputFile;
                InternalID = internalID;
                Progress = progress;
                ErrCode = errCode;
                ErrMsg = errMsg;
            }
        }

        public delegate void TransferProgressEventHandler(Object sender, TransferEventArgs e);
        /// <summary>
        /// All three events are raised synchronously on the transfer thread with no null check, so
        /// a handler must be attached to each before any transfer runs.
        /// </summary>
        public event TransferProgressEventHandler TransferProgressEvent;

        public delegate void TransferFinishEventHandler(Object sender, TransferEventArgs e);
        public event TransferFinishEventHandler TransferFinishEvent;

        public delegate void TransferErrorEventHandler(Object sender, TransferEventArgs e);
        public event TransferErrorEventHandler TransferErrorEvent;

        /// <summary>
        /// _fileName is the source path. _outputPath becomes the per-job folder. _outputName is the
        /// source's bare file name, reused for the output and backup copies.
        /// </summary>
        private String _fileName;
        private String _outputPath;
        private String _outputName;

        /// <summary>
        /// Rule-library handle passed to the native converters and used as the key for the cached
        /// colour table below.
        /// </summary>
        private int _hCidParam;
        private String _colorFile;
        private String _setupFile;
        private String _configFile;
        /// <summary>
        /// Set from the caller. Only when it is true can PGB, NFR and unknown inputs take the
        /// conversion paths.
        /// </summary>
        private bool _bUserSetting;
        private String _internalJobID;
        private String _backupFolder;

        /// <summary>
        /// Handle and colour file used for the currently open colour table. DoTransferByFileConvert
        /// compares them with the current job to decide whether the table must be reopened.
        /// </summary>
        private int _oldhCidParam = 0;
        private String _oldcolorFile = "";
        /// <summary>
        /// Bare file name whose sidecar files MoveCfgAndXmlFile writes. It starts as the input name
        /// and is replaced by the converter's output name when a conversion finishes.
        /// </summary>
        private String _outFileName;

        /// <summary>
        /// 2097152 bytes, which is 2 MiB per read in DoTransferByFileCopy.
        /// </summary>
        private int _copyBufSize = 2097152;
        private int _sleepValue = 0;
        /// <summary>
        /// Copy buffer allocated once in the constructor and reused by every copy on this instance.
        /// </summary>
        private byte[] _copyData;

        /// <summary>
        /// Last percentage computed by DoTransferByFileCopy. It is a field, so it keeps its value
        /// between jobs.
        /// </summary>
        private int _progress = 0;
        /// <summary>
        /// _ffPriority equal to 1 lowers the converter's priority right after start. _ffSuspend is
        /// stored but not read by any code here.
        /// </summary>
        private int _ffPriority;
        private int _ffSuspend;

        /// <summary>
        /// Handle of the native job currently running, or 0. Conversion and rotation store it at
        /// start and clear it on completion, and the suspend, resume, priority and sleep methods
        /// act on it.
        /// </summary>
        private int _hFileConvert = 0;
        /// <summary>
        /// 1 once a colour table has been opened for _oldhCidParam and _oldcolorFile, 0 when none
        /// is open. Its value carries across jobs on the same instance.
        /// </summary>
        private int _colorTable = 0;

        /// <summary>
        /// INI file, section and key holding the input job counter read by GetNewInputJobID. The
        /// key name is also reused under another section and file in GetNewInternalJobID.
        /// </summary>
        const String INPUT_JOB_ID_INI_FILE = "injobid.ini";
        const String INPUT_JOB_ID_APP_NAME = "InputJob";
        const String INPUT_JOB_ID_KEY_NAME = "JobID";

        /// <summary>
        /// States of the polling loops: Start creates and launches the native job, CheckPrg polls
        /// it until it reports 100 or more, and End raises the final events and leaves the loop.
        /// </summary>
        enum InputFileConvertStep
        {
            Start = 0,
            CheckPrg = 1,
            End = 2,
            Abort = 99
        }

        /// <summary>
        /// A nonzero value sends every file down DoTransferByFileRotation, ahead of any type check.
        /// </summary>
        private int _rotateValue;
        /// <summary>
        /// Asks the FF converter to write a thumbnail, which is then turned into a JPEG. It also
        /// stops the NFR shortcut in DoTransferFunction from skipping conversion.
        /// </summary>
        private bool _genJpgThumbnail;

        /// <summary>
        /// The 2 MiB copy buffer is allocated here so that repeated copies do not reallocate it.
        /// </summary>
        public RpsFileTransferMgr()
        {
            _copyData = new byte[_copyBufSize];
        }

        /// <summary>
        /// Must run before DoTransferFunction. Each call takes a new internal job ID from the
        /// counter file, so two calls for the same file produce two different folders.
        /// </summary>
        public void InitTransferFunction(String fileName, String outputPath)
        {
            _fileName = fileName;
            _outputPath = outputPath;
            _internalJobID = GetNewInternalJobID();
            // The output goes into a subfolder named by the internal job ID, for example a base
            // path plus "\\" plus an 18-character ID.
            _outputPath = _outputPath + "\\" + _internalJobID;
            if (!Directory.Exists(_outputPath))
            {
                Directory.CreateDirectory(_outputPath);
            }

            // The output keeps the source's file name, and the same name is used for the backup
            // copy and for the sidecar files.
            _outputName = Path.GetFileName(_fileName);
            _outFileName = _outputName;
            // Clears any converter sleep left by the previous job on this instance.
            _sleepValue = 0;
        }

        /// <summary>
        /// Full setup: it does the path and folder work first through the short overload, then
        /// stores the colour, setup, config, backup, priority, rotation and thumbnail options.
        /// </summary>
        public void InitTransferFunction(String fileName, String outputPath, int hCidParam, String colorFile,
            String setupFile, String configFile, Boolean bUserSetting, String backupFolder, int ffPriority, int ffSuspend,
            int rotateValue, bool genThumbnail)
        {
            InitTransferFunction(fileName, outputPath);

            _hCidParam = hCidParam;
            _colorFile = colorFile;
            _setupFile = setupFile;
            _configFile = configFile;
            _bUserSetting = bUserSetting;

            _backupFolder = backupFolder;
            _ffPriority = ffPriority;
            _ffSuspend = ffSuspend;
            _rotateValue = rotateValue;
            _genJpgThumbnail = genThumbnail;
        }

        /// <summary>
        /// Chooses and runs exactly one transfer path. A nonzero rotation is handled first. PGB,
        /// NFR and unknown files with user settings go to conversion, apart from the NFR shortcut
        /// described below. Without user settings, only NFR files are accepted, and they are moved
        /// or copied as they are. Every other case raises a format error.
        /// </summary>
        public void DoTransferFunction()
        {
            // Holds this instance's monitor for the whole transfer. DoTransferByFileCopy enters it
            // again on the same thread, which works because Monitor locks are re-entrant. The
            // suspend and resume methods take no lock, so they can still run while a transfer
            // holds it.
            Monitor.Enter(this);
            try
            {
                if (_rotateValue != 0)
                {
                    DoTransferByFileRotation();
                    return;
                }

                // The file type comes from RpsInputQueue and decides everything below.
                RpsInputQueue.FileTypeEnum fileType = RpsInputQueue.GetRasterFileType(_fileName);
                if (((fileType == RpsInputQueue.FileTypeEnum.PGB) || 
                    (fileType == RpsInputQueue.FileTypeEnum.NFR) ||
                    (fileType == RpsInputQueue.FileTypeEnum.UNKNOWN)) && _bUserSetting) 
                {
                    // For NFR files the raster header's colour type is checked before deciding
                    // whether conversion is needed.
                    if (fileType == RpsInputQueue.FileTypeEnum.NFR)
                    {
                        GCRasterFileHeader rFileHeader = new GCRasterFileHeader(_fileName);
                        // Colour type 6 with at least one channel, and no thumbnail requested, can
                        // skip conversion. Colour type 6 in other cases, and colour type 3, fall
                        // through to conversion. Any other colour type is rejected.
                        if (rFileHeader.RasterColorType == 6)
                        {
                            GCNewPageHeaderInfo newPageHeader = rFileHeader.NewPageHeaderInfo;
                            if (newPageHeader.NumChannels > 0)
                            {
                                if (!_genJpgThumbnail)
                                {
                                    if (fileType == RpsInputQueue.FileTypeEnum.NFR)
                                    {
                                        // When source and folder share a path root, a move is
                                        // used; otherwise the bytes are copied. Passing true makes
                                        // the helper also write the setup and config sidecars.
                                        if (Path.GetPathRoot(_fileName) == Path.GetPathRoot(_outputPath))
                                        {
                                            DoTransferByFileMove(true);
                                        }
                                        else
                                        {
                                            DoTransferByFileCopy(true);
                                        }
                                        return;
                                    }
                                    else
                                    {
                                        TransferErrorEvent(this, new TransferEventArgs(_fileName, "", _internalJobID,
                                            0, 1, "File Format Error!"));
                                        return;
                                    }
                                }
                            }
                        }
                        else if (rFileHeader.RasterColorType != 3)
                        {
                            // NFR header colour types other than 3 and 6 stop here with ErrCode 1.
                            TransferErrorEvent(this, new TransferEventArgs(_fileName, "", _internalJobID,
                                0, 1, "File Format Error!"));
                            return;
                        }
                    }

                    // TIFF files whose decoder colour type is 3 use the TIFF input object.
                    // Everything else uses the FF converter.
                    if (IsCMYKContoneTiffFile(_fileName))
                    {
                        DoTransferCMYKContoneTiff();
                    }
                    else
                    {
                        DoTransferByFileConvert();
                    }
                }
                else
                {
                    // Without user settings, or for other file types, only NFR files are accepted,
                    // and they are transferred unchanged with no sidecar files written.
                    if (fileType == RpsInputQueue.FileTypeEnum.NFR)
                    {
                        if (Path.GetPathRoot(_fileName) == Path.GetPathRoot(_outputPath))
                        {
                            DoTransferByFileMove(false);
                        }
                        else
                        {
                            DoTransferByFileCopy(false);
                        }
                    }
                    else
                    {
                        TransferErrorEvent(this, new TransferEventArgs(_fileName, "", _internalJobID,
                            0, 1, "File Format Error!"));
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Moves the source into the job folder and raises a finish event. Success is judged
        /// afterwards by whether the source still exists. If the move succeeded but a later step
        /// threw, the job is still reported as finished.
        /// </summary>
        private void DoTransferByFileMove(Boolean bDefSetting)
        {
            String outputFile = _outputPath + "\\" + _outputName;
            Boolean bError = false;
            try
            {
                // Writes an optional backup copy first, overwriting any file of the same name. An
                // empty or missing backup folder skips it.
                if ((_backupFolder != "") && Directory.Exists(_backupFolder))
                {
                    File.Copy(_fileName, _backupFolder + "\\" + _outputName, true);
                }

                // File.Move throws if the destination already exists, and that is handled by the
                // error branch below.
                File.Move(_fileName, outputFile);

                // A single progress event at 100 is raised, because a move has no intermediate
                // steps.
                TransferProgressEvent(this, new TransferEventArgs(_fileName, outputFile, _internalJobID, 100));
            }
            catch (Exception)
            {
                bError = true;
            }
            finally
            {
                if (bError == true)
                {
                    // The source is still present, so the move did not happen. Any file at the
                    // output path is deleted before the error is reported.
                    if (File.Exists(_fileName))
                    {
                        outputFile = _outputPath + "\\" + _outputName;
                        if (File.Exists(outputFile))
                        {
                            File.Delete(outputFile);
                        }
                        TransferErrorEvent(this, new TransferEventArgs(_fileName, "", _internalJobID, 0, 1,
                            "File Move Error!"));
                    }
                    else
                    {
                        // Sidecars are written after the move, because MoveCfgAndXmlFile names
                        // them after _outFileName inside the job folder.
                        if (bDefSetting == true)
                        {
                            MoveCfgAndXmlFile();    //User Settings (Except Thumbnail) Must be a separated operation!
                        }
                        TransferFinishEvent(this, new TransferEventArgs(_fileName, outputFile, _internalJobID, 100));
                    }
                    bError = false;
                }
                else
                {
                    if (bDefSetting == true)
                    {
                        MoveCfgAndXmlFile();    //User Settings (Except Thumbnail) Must be a separated operation!
                    }
                    TransferFinishEvent(this, new TransferEventArgs(_fileName, outputFile, _internalJobID, 100));
                }
            }
        }

        /// <summary>
        /// Copies the source into the job folder in 2 MiB chunks and raises a progress event after
        /// each chunk. As in the move, the final outcome is judged by whether the source still
        /// exists.
        /// </summary>
        public void DoTransferByFileCopy(Boolean bDefSetting)
        {
            String outputFile = _outputPath + "\\" + _outputName;
            FileStream inputStream = null;
            FileStream outputStream = null;
            int nreadCount = 0;
            long totalCount = 0;
            long fileLength = 0;

            Boolean bThreadAborted = false;
            Boolean bOtherException = false;

            // Re-enters the instance monitor and releases it in the finally block, so a direct
            // call from outside DoTransferFunction is also serialised.
            Monitor.Enter(this);

            try
            {
                if ((_backupFolder != "") && Directory.Exists(_backupFolder))
                {
                    File.Copy(_fileName, _backupFolder + "\\" + _outputName, true);
                }

                // The output is opened with CreateNew, so an existing file at the output path
                // throws. That is caught as a copy error, and then that file is deleted.
                inputStream = new FileStream(_fileName, FileMode.Open, FileAccess.Read);
                outputStream = new FileStream(outputFile, FileMode.CreateNew, FileAccess.Write);
                fileLength = inputStream.Length;
                // An empty source produces an empty output file and no progress events. The finish
                // event then carries whatever _progress already held.
                if (fileLength > 0)
                {
                    do
                    {
                        // The loop ends only after a read returns 0. The last pass writes 0 bytes
                        // and repeats the 100 event.
                        nreadCount = inputStream.Read(_copyData, 0, _copyBufSize);
                        outputStream.Write(_copyData, 0, nreadCount);
                        totalCount += nreadCount; 
                        // 100 is multiplied by a long before dividing, so large files do not
                        // overflow. For a 5 MiB file, the chunks of 2, 2 and 1 MiB give 40, 80 and
                        // 100.
                        _progress = (int)(100 * totalCount / fileLength);
                        TransferProgressEvent(this, new TransferEventArgs(_fileName, outputFile, 
                            _internalJobID, _progress));
                    } while (nreadCount > 0);
                    _progress = 100;
                    TransferProgressEvent(this, new TransferEventArgs(_fileName, outputFile, _internalJobID, 
                        _progress));
                }
            }
            catch (ThreadAbortException)
            {
                // The runtime rethrows ThreadAbortException after this handler, so only the
                // finally block below gets to clean up and report.
                bThreadAborted = true;
            }
            catch (Exception ei)
            {
                // The exception text is captured but not passed on. The error event always says
                // "File Copy Error!".
                String message = ei.Message;
                bOtherException = true;
            }
            finally
            {
                // Both streams are closed before any deletion, because an output file still held
                // open could not be removed.
                if (inputStream != null)
                {
                    inputStream.Close();
                    inputStream = null;
                }

                if (outputStream != null)
                {
                    outputStream.Close();
                    outputStream = null;
                }
                
                if ((bThreadAborted == true) || (bOtherException == true))
                {
                    if (File.Exists(_fileName))
                    {
                        outputFile = _outputPath + "\\" + _outputName;
                        if (File.Exists(outputFile))
                        {
                            File.Delete(outputFile);
                        }
                        // An abort is reported with ErrCode 0 and any other failure with ErrCode
                        // 1, so handlers can tell a cancelled input from a broken one.
                        if (bThreadAborted == true)
                        {
                            TransferErrorEvent(this, new TransferEventArgs(_fileName, "", _internalJobID, 0, 0,
                                "Abort Current Input!"));
                        }
                        else
                        {
                            TransferErrorEvent(this, new TransferEventArgs(_fileName, "", _internalJobID, 0, 1,
                                "File Copy Error!"));
                        }
                    }
                    else
                    {
                        // If the source has gone despite the exception, it is treated as a
                        // finished copy and reported in the same way as the normal path.
                        if (bDefSetting == true)
                        {
                            MoveCfgAndXmlFile();    //User Settings (Except Thumbnail) Must be a separated operation!
                        }
                        TransferFinishEvent(this, new TransferEventArgs(_fileName, outputFile, 
                            _internalJobID, _progress));
                    }
                    bThreadAborted = false;
                    bOtherException = false;
                }
                else
                {
                    if (bDefSetting == true)
                    {
                        MoveCfgAndXmlFile();    //User Settings (Except Thumbnail) Must be a separated operation!
                    }
                    TransferFinishEvent(this, new TransferEventArgs(_fileName, outputFile, _internalJobID, 
                        _progress));
                }

                // Released inside finally so that a failed copy still frees the monitor taken
                // above.
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Converts the source with the FF object, polling it every 200 ms. Once it finishes, the
        /// output is renamed into place through the sidecars and the thumbnail, then reported.
        /// bGenFileFinish and bSetFileFinish record how far the work has got, so an abort can
        /// either finish the last steps or report the job as aborted.
        /// </summary>
        public void DoTransferByFileConvert()
        {
            FFParam myConvertParam = new FFParam();
            InputFileConvertStep convertStep = InputFileConvertStep.Start;

            String currFile = "";
            String outFile = "";
            String tnFile = "";
            String tnFileJpg = "";
            int hFileConvert = 0;
            int currProgress = 0;
            int opStatus = 0;

            int inputJobId;
            int inputPageNo;
            int inputNumSep;
            int inputSecID;
            Boolean bConvertFinish = false;
            Boolean bGenFileFinish = false;
            Boolean bSetFileFinish = false;
            Image im;
            Image im1;

            try
            {
                // A missing source or job folder returns silently, with no event raised.
                if (!File.Exists(_fileName))
                {
                    return;
                }

                if (!Directory.Exists(_outputPath))
                {
                    return; 
                }
                if ((_backupFolder != "") && Directory.Exists(_backupFolder))
                {
                    File.Copy(_fileName, _backupFolder + "\\" + _outputName, true);
                }

                // NFR sources take job, page, separation and section numbers from their file name.
                // Other sources take the next input job counter value and fixed defaults.
                if (RpsInputQueue.GetRasterFileType(_fileName) == RpsInputQueue.FileTypeEnum.NFR)
                {
                    inputJobId = GetNetFlowRasterJobID(_fileName);
                    inputPageNo = GetNetFlowRasterPageNo(_fileName);
                    inputNumSep = GetNetFlowRasterSepNum(_fileName);
                    inputSecID = GetNetFlowRasterSecNo(_fileName);
                }
                else
                {
                    inputJobId = GetNewInputJobID();
                    inputPageNo = 1;
                    inputNumSep = 1;
                    inputSecID = 1330;
                }

                // The parameter block is refilled on every pass, before the switch, so the native
                // calls always see the current paths and options.
                while (true)
                {
                    myConvertParam.filePath = _fileName;
                    myConvertParam.outFolder = _outputPath;
                    // An empty thumbnail folder means the converter is not asked to write a
                    // thumbnail.
                    if (_genJpgThumbnail == true)
                    {
                        myConvertParam.tnFolder = _outputPath;
                    }
                    else
                    {
                        myConvertParam.tnFolder = "";
                    }
                    myConvertParam.outFormat = 1;
                    myConvertParam.jobID = inputJobId;
                    myConvertParam.numSep = inputNumSep;
                    myConvertParam.secID = inputSecID;
                    myConvertParam.cRuleLib = _hCidParam;
                    myConvertParam.pageNo = inputPageNo;
                    myConvertParam.colorInfo = _colorFile;
                    myConvertParam.setupFile = _setupFile;
                    myConvertParam.configDevice = _configFile;
                    myConvertParam.formatStr = "";

                    switch (convertStep)
                    {
                        case InputFileConvertStep.Start:
                            // The handle is copied to _hFileConvert at once, so
                            // SetFileConvertSleep and the public suspend and resume methods can
                            // reach this job.
                            hFileConvert = FileFormatConvertDll.CreateFFObj(myConvertParam);
                             _hFileConvert = hFileConvert;
                            if (hFileConvert != 0)
                            {
                                // The colour table stays open across jobs. It is closed only when
                                // the rule handle or colour file differs from the pair it was
                                // opened with, and then it is reopened below.
                                if (_colorTable == 1)
                                {
                                    if ((_hCidParam != _oldhCidParam) || (_colorFile != _oldcolorFile))
                                    {
                                        CslColorIdRuleDll.ColorIdObjCloseColorTable(_hCidParam);
                                        _colorTable = 0;
                                    }
                                }

                                if (_colorTable == 0)
                                {
                                    // The value returned by the init call becomes the open flag.
                                    // The old pair is updated even if the call returns 0, so the
                                    // next job simply tries to open it again.
                                    _colorTable = CslColorIdRuleDll.ColorIdObjInitColorTable(_hCidParam, _colorFile);
                                    _oldhCidParam = _hCidParam;
                                    _oldcolorFile = _colorFile;
                                }

                                // Reapplies the stored sleep to the new handle. It runs after
                                // _hFileConvert is set, because SetFileConvertSleep does nothing
                                // while the handle is 0.
                                SetFileConvertSleep(_sleepValue);
                                // The name is read from the parameter block after the create call,
                                // so the first progress event can name the intended output.
                                currFile = myConvertParam.outName;
                                opStatus = FileFormatConvertDll.StartFFProcess(hFileConvert, myConvertParam);
                                currProgress = 0;

                                // With _ffPriority set to 1, the conversion is lowered to priority
                                // -1 straight after it starts.
                                if (_ffPriority == 1)
                                {
                                    opStatus = FileFormatConvertDll.SetFFProgressPriority(hFileConvert, -1);
                                }

                                TransferProgressEvent(this, new TransferEventArgs(_fileName, currFile, _internalJobID, 
                                    currProgress));
                                convertStep = InputFileConvertStep.CheckPrg;
                            }
                            else
                            {
                                // If the native object could not be created, the method returns
                                // without raising any event.
                                return;
                            }
                            break;
                        case InputFileConvertStep.CheckPrg:
                            if (hFileConvert != 0)
                            {
                                // The poll returns a progress value, and 100 or more means the
                                // conversion has finished.
                                opStatus = FileFormatConvertDll.CheckFFProgress(hFileConvert, myConvertParam);
                                if (opStatus >= 100)
                                {
                                    // The shared handle is cleared before the object is closed, so
                                    // outside suspend and resume calls stop reaching it.
                                    _hFileConvert = 0;
                                    TransferProgressEvent(this, new TransferEventArgs(_fileName, currFile, _internalJobID, 
                                        currProgress));
                                    opStatus = FileFormatConvertDll.CloseFFObj(hFileConvert, myConvertParam);
                                    // This is set only after CloseFFObj, so an abort handled later
                                    // knows the output file exists.
                                    bGenFileFinish = true;

                                    outFile = myConvertParam.outName;
                                    if (_genJpgThumbnail == true)
                                    {
                                        tnFile = myConvertParam.tnFolder + "\\" + myConvertParam.thumbnail;
                                    }
                                    // _outFileName must hold the converter's output name before
                                    // MoveCfgAndXmlFile runs, because the sidecar names come from
                                    // it.
                                    _outFileName = outFile;
                                    String rasSetupFilePath = _outputPath + "\\" + GetRasCfgFileName(outFile);

                                    MoveCfgAndXmlFile();

                                    if (_genJpgThumbnail == true)
                                    {
                                        // The thumbnail is flipped with Rotate180FlipX and saved
                                        // as a JPEG. The source image is deleted only if the JPEG
                                        // was written.
                                        if (tnFile != "" && File.Exists(tnFile))
                                        {
                                            im = Image.FromFile(tnFile);
                                            im.RotateFlip(RotateFlipType.Rotate180FlipX);
                                            // The last four characters are assumed to be a dot and
                                            // a three-letter extension, so "x\\page.bmp" becomes
                                            // "x\\page.jpg".
                                            tnFileJpg = tnFile.Substring(0, tnFile.Length - 4) + ".jpg";
                                            im.Save(tnFileJpg, ImageFormat.Jpeg);
                                            im.Dispose();
                                            im = null;
                                            if (tnFileJpg != "" && File.Exists(tnFileJpg))
                                            {
                                                File.Delete(tnFile);
                                            }
                                        }
                                    }
                                    hFileConvert = 0;

                                    convertStep = InputFileConvertStep.End;
                                }
                                else
                                {
                                    // Each progress event carries the value from the previous
                                    // poll, because currProgress is updated only after the event
                                    // is raised.
                                    TransferProgressEvent(this, new TransferEventArgs(_fileName, currFile, _internalJobID, 
                                        currProgress));
                                }
                                currProgress = opStatus;
                                opStatus = myConvertParam.errType;
                            }
                            else
                            {
                                return;
                            }
                            break;
                        case InputFileConvertStep.End:
                            // The End state reports progress 0, then raises a finish event with
                            // the full path in the job folder. No finish event is raised when the
                            // converter returned no output name.
                            currProgress = 0;
                            TransferProgressEvent(this, new TransferEventArgs(_fileName, currFile, _internalJobID, 
                                currProgress));
                            bConvertFinish = true;

                            if (outFile != "")
                            {
                                currFile = _outputPath + "\\" + outFile;
                                TransferFinishEvent(this, new TransferEventArgs(_fileName, currFile, _internalJobID, 
                                    currProgress));
                                bSetFileFinish = true;
                            }
                            // Together with the 200 ms loop sleep, this adds a pause after the
                            // finish event before the method returns.
                            Thread.Sleep(1000);

                            break;
                        case InputFileConvertStep.Abort:
                            convertStep = InputFileConvertStep.End;
                            break;
                    }

                    Thread.Sleep(200);
                    if (bConvertFinish == true)
                    {
                        break;
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // A running conversion is aborted first. The handle is 0 once the CheckPrg step
                // has completed.
                if (hFileConvert != 0)
                {
                    opStatus = FileFormatConvertDll.AbortFFProcess(hFileConvert, myConvertParam);
                    hFileConvert = 0;
                }
                currProgress = 0;
                bConvertFinish = true;

                // If the finish event has already gone out, nothing more is reported.
                if (bSetFileFinish == false)
                {
                    // The output was already generated, so the remaining sidecar and thumbnail
                    // steps are repeated here and the job is reported as finished rather than
                    // aborted.
                    if (bGenFileFinish == true)
                    {
                        outFile = myConvertParam.outName;
                        if (_genJpgThumbnail == true)
                        {
                            tnFile = myConvertParam.tnFolder + "\\" + myConvertParam.thumbnail;
                        }
                        _outFileName = outFile;
                        String rasSetupFilePath = _outputPath + "\\" + GetRasCfgFileName(outFile);
                        MoveCfgAndXmlFile();

                        if (_genJpgThumbnail == true)
                        {
                            if (tnFile != "" && File.Exists(tnFile))
                            {
                                im1 = Image.FromFile(tnFile);
                                im1.RotateFlip(RotateFlipType.Rotate180FlipX);
                                tnFileJpg = tnFile.Substring(0, tnFile.Length - 4) + ".jpg";
                                im1.Save(tnFileJpg, ImageFormat.Jpeg);
                                im1.Dispose();
                                im1 = null;
                                if (tnFileJpg != "" && File.Exists(tnFileJpg))
                                {
                                    File.Delete(tnFile);
                                }
                            }
                        }

                        TransferProgressEvent(this, new TransferEventArgs(_fileName, currFile, _internalJobID, currProgress));
                        if (outFile != "")
                        {
                            currFile = _outputPath + "\\" + outFile;
                            TransferFinishEvent(this, new TransferEventArgs(_fileName, currFile, _internalJobID,
                                currProgress));
                            bSetFileFinish = true;
                        }
                    }
                    else
                    {
                        // Otherwise no output exists, and an error is raised with ErrCode 0 and
                        // the message "Abort Job!".
                        TransferErrorEvent(this, new TransferEventArgs(_fileName, "", _internalJobID, 0, 0,
                            "Abort Job!"));
                    }
                }
            }
        }

        /// <summary>
        /// Works like DoTransferByFileConvert but asks for output format 2, a generated config and
        /// 1 MiB bands. It always writes a thumbnail, polls once per second and leaves the colour
        /// table alone. No call to it appears in this class.
        /// </summary>
        public void DoTransferByFileConvertToPGB()
        {
            FFParam myConvertParam = new FFParam();
            InputFileConvertStep convertStep = InputFileConvertStep.Start;

            String currFile = "";
            String outFile = "";
            String tnFile = "";
            String tnFileJpg = "";
            int hFileConvert = 0;
            int currProgress = 0;
            int opStatus = 0;

            int inputJobId;
            int inputPageNo;
            int inputNumSep;
            int inputSecID;
            Boolean bConvertFinish = false;

            Image im;

            try
            {
                if (!File.Exists(_fileName))
                {
                    return;
                }

                if (!Directory.Exists(_outputPath))
                {
                    return;
                }
                if ((_backupFolder != "") && Directory.Exists(_backupFolder))
                {
                    File.Copy(_fileName, _backupFolder + "\\" + _outputName, true);
                }

                if (RpsInputQueue.GetRasterFileType(_fileName) == RpsInputQueue.FileTypeEnum.NFR)
                {
                    inputJobId = GetNetFlowRasterJobID(_fileName);
                    inputPageNo = GetNetFlowRasterPageNo(_fileName);
                    inputNumSep = GetNetFlowRasterSepNum(_fileName);
                    inputSecID = GetNetFlowRasterSecNo(_fileName);
                }
                else
                {
                    inputJobId = GetNewInputJobID();
                    inputPageNo = 1;
                    inputNumSep = 1;
                    inputSecID = 1330;
                }

                while (true)
                {
                    myConvertParam.filePath = _fileName;
                    myConvertParam.outFolder = _outputPath;
                    // The thumbnail folder is always the job folder, so a JPEG thumbnail is always
                    // attempted after completion.
                    myConvertParam.tnFolder = _outputPath;
                    myConvertParam.outFormat = 2;
                    myConvertParam.jobID = inputJobId;
                    myConvertParam.numSep = inputNumSep;
                    myConvertParam.secID = inputSecID;
                    myConvertParam.cRuleLib = _hCidParam;
                    myConvertParam.pageNo = inputPageNo;
                    myConvertParam.colorInfo = _colorFile;
                    myConvertParam.setupFile = _setupFile;
                    myConvertParam.configDevice = _configFile;
                    myConvertParam.genConfig = 1;
                    myConvertParam.bandSize = 1048576;
                    myConvertParam.formatStr = "";

                    switch (convertStep)
                    {
                        case InputFileConvertStep.Start:
                            hFileConvert = FileFormatConvertDll.CreateFFObj(myConvertParam);
                            _hFileConvert = hFileConvert;
                            if (hFileConvert != 0)
                            {
                                currFile = myConvertParam.outName;
                                opStatus = FileFormatConvertDll.StartFFProcess(hFileConvert, myConvertParam);
                                currProgress = 0;

                                if (_ffPriority == 1)
                                {
                                    opStatus = FileFormatConvertDll.SetFFProgressPriority(hFileConvert, -1);
                                }

                                TransferProgressEvent(this, new TransferEventArgs(_fileName, currFile, _internalJobID, currProgress));
                                convertStep = InputFileConvertStep.CheckPrg;
                            }
                            else
                            {
                                return;
                            }
                            break;
                        case InputFileConvertStep.CheckPrg:
                            if (hFileConvert != 0)
                            {
                                opStatus = FileFormatConvertDll.CheckFFProgress(hFileConvert, myConvertParam);
                                // Progress is raised before the completion test, with the value
                                // from the previous poll.
                                TransferProgressEvent(this, new TransferEventArgs(_fileName, currFile, _internalJobID, currProgress));
                                if (opStatus >= 100)
                                {
                                    _hFileConvert = 0;
                                    opStatus = FileFormatConvertDll.CloseFFObj(hFileConvert, myConvertParam);
                                    outFile = myConvertParam.outName;
                                    tnFile = myConvertParam.tnFolder + "\\" + myConvertParam.thumbnail;
                                    _outFileName = outFile;
                                    String rasSetupFilePath = _outputPath + "\\" + GetRasCfgFileName(outFile);

                                    MoveCfgAndXmlFile();

                                    if (tnFile != "" && File.Exists(tnFile))
                                    {
                                        im = Image.FromFile(tnFile);
                                        im.RotateFlip(RotateFlipType.Rotate180FlipX);
                                        tnFileJpg = tnFile.Substring(0, tnFile.Length - 4) + ".jpg";
                                        im.Save(tnFileJpg, ImageFormat.Jpeg);
                                        im.Dispose();
                                        im = null;
                                        if (tnFileJpg != "" && File.Exists(tnFileJpg))
                                        {
                                            File.Delete(tnFile);
                                        }
                                    }

                                    hFileConvert = 0;

                                    convertStep = InputFileConvertStep.End;
                                }
                                currProgress = opStatus;
                                opStatus = myConvertParam.errType;
                            }
                            else
                            {
                                return;
                            }
                            break;
                        case InputFileConvertStep.End:
                            currProgress = 0;
                            TransferProgressEvent(this, new TransferEventArgs(_fileName, currFile, _internalJobID, currProgress));
                            bConvertFinish = true;
                            if (outFile != "")
                            {
                                currFile = _outputPath + "\\" + outFile;
                                TransferFinishEvent(this, new TransferEventArgs(_fileName, currFile, _internalJobID, currProgress));
                            }
                            break;
                        case InputFileConvertStep.Abort:
                            convertStep = InputFileConvertStep.End;
                            break;
                    }

                    // It polls once per second, which is slower than the 200 ms loop in
                    // DoTransferByFileConvert.
                    Thread.Sleep(1000);
                    if (bConvertFinish == true)
                    {
                        break;
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // If no native job is running, the abort is swallowed with no event. Otherwise the
                // job is aborted and reported with ErrCode 0.
                if (hFileConvert == 0)
                {
                    return;
                }
                opStatus = FileFormatConvertDll.AbortFFProcess(hFileConvert, myConvertParam);
                hFileConvert = 0;
                currProgress = 0;
                bConvertFinish = true;
                TransferErrorEvent(this, new TransferEventArgs(_fileName, "", _internalJobID, 0, 0,
                    "Abort Job!"));
            }
        }

        /// <summary>
        /// Rotates the source by _rotateValue using the RasRotate object. It is chosen by
        /// DoTransferFunction before any file-type check, and it writes no sidecars.
        /// </summary>
        public void DoTransferByFileRotation()
        {
            RasRotateDll.RasRotateParam myRotateParam = new RasRotateDll.RasRotateParam();
            InputFileConvertStep convertStep = InputFileConvertStep.Start;

            String currFile = "";
            String outFile = "";

            int hRasRotate = 0;
            int currProgress = 0;
            int opStatus = 0;

            Boolean bConvertFinish = false;

            try
            {
                if (!File.Exists(_fileName))
                {
                    return;
                }

                if (!Directory.Exists(_outputPath))
                {
                    return;
                }
                if ((_backupFolder != "") && Directory.Exists(_backupFolder))
                {
                    File.Copy(_fileName, _backupFolder + "\\" + _outputName, true);
                }

                while (true)
                {
                    switch (convertStep)
                    {
                        case InputFileConvertStep.Start:
                            // The block is filled once, in Start, because the rotate object is
                            // created from it and is not sent it again.
                            myRotateParam.inFilename = _fileName;
                            myRotateParam.outFolder = _outputPath;
                            myRotateParam.tempFolder = _outputPath;
                            myRotateParam.rotate = _rotateValue;
                            myRotateParam.outFormat = 0;
                            myRotateParam.colorLib = _hCidParam;
                            myRotateParam.setupFile = _setupFile;
                            myRotateParam.configDevice = _configFile;
                            // This second assignment wins, so the rotate object receives 0 for
                            // colorLib, not _hCidParam.
                            myRotateParam.colorLib = 0;
                            myRotateParam.tiffComp = 4;
                            myRotateParam.tnSwitch = 0;

                            hRasRotate = RasRotateDll.CreateRasRotateObjEx(myRotateParam);
                            // The rotate handle is stored in the same shared field as the FF
                            // handle, so the suspend and resume methods act on it while rotation
                            // runs.
                            _hFileConvert = hRasRotate;
                            if (hRasRotate != 0)
                            {
                                currFile = myRotateParam.outFilename;
                                opStatus = RasRotateDll.StartRasRotateObj(hRasRotate);
                                currProgress = 0;
                                TransferProgressEvent(this, new TransferEventArgs(_fileName, currFile, _internalJobID, currProgress));
                                convertStep = InputFileConvertStep.CheckPrg;
                            }
                            else
                            {
                                return;
                            }
                            break;
                        case InputFileConvertStep.CheckPrg:
                            if (hRasRotate != 0)
                            {
                                // Passing false only polls the job. Passing true, as the abort
                                // code does below, is used to wind it down.
                                opStatus = RasRotateDll.CheckRasRotateObj(hRasRotate, false);
                                currProgress = opStatus;
                                TransferProgressEvent(this, new TransferEventArgs(_fileName, currFile, _internalJobID, currProgress));
                                if (opStatus >= 100)
                                {
                                    _hFileConvert = 0;
                                    RasRotateDll.CloseRasRotateObj(hRasRotate);
                                    outFile = myRotateParam.outFilename;
                                    _outFileName = outFile;
                                    String rasSetupFilePath = _outputPath + "\\" + GetRasCfgFileName(outFile);
                                    hRasRotate = 0;
                                    convertStep = InputFileConvertStep.End;
                                }
                                currProgress = opStatus;
                            }
                            else
                            {
                                return;
                            }
                            break;
                        case InputFileConvertStep.End:
                            currProgress = 0;
                            TransferProgressEvent(this, new TransferEventArgs(_fileName, currFile, _internalJobID, currProgress));
                            bConvertFinish = true;
                            if (outFile != "")
                            {
                                // The finish event uses outFilename unchanged, without adding the
                                // job folder as the other paths do.
                                currFile = outFile;
                                TransferFinishEvent(this, new TransferEventArgs(_fileName, currFile, _internalJobID, currProgress));
                            }
                            break;
                        case InputFileConvertStep.Abort:
                            currProgress = RasRotateDll.CheckRasRotateObj(hRasRotate, true);
                            while (currProgress < 100)
                            {
                                currProgress = RasRotateDll.CheckRasRotateObj(hRasRotate, true);
                            }
                            _hFileConvert = 0;
                            RasRotateDll.CloseRasRotateObj(hRasRotate);
                            hRasRotate = 0;
                            convertStep = InputFileConvertStep.End;
                            break;
                    }

                    Thread.Sleep(1000);
                    if (bConvertFinish == true)
                    {
                        break;
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // On abort, the code keeps calling the check with true until it reports 100, which
                // blocks the thread. Only then does it close the object and raise "Abort Job!"
                // with ErrCode 0.
                if (hRasRotate == 0)
                {
                    return;
                }
                currProgress = RasRotateDll.CheckRasRotateObj(hRasRotate, true);
                while (currProgress < 100)
                {
                    currProgress = RasRotateDll.CheckRasRotateObj(hRasRotate, true);
                }
                RasRotateDll.CloseRasRotateObj(hRasRotate);
                hRasRotate = 0;
                currProgress = 0;
                bConvertFinish = true;
                TransferErrorEvent(this, new TransferEventArgs(_fileName, "", _internalJobID, 0, 0,
                    "Abort Job!"));
            }
        }

        /// <summary>
        /// Suspends the stored native job and returns its status. With no job stored, it returns 0
        /// without making a call. It takes no lock, so it can be called while a transfer holds the
        /// monitor.
        /// </summary>
        public int SuspendFileConvertThread()
        {
            int status = 0;
            if (_hFileConvert != 0)
            {
                status = FileFormatConvertDll.SuspendFFProgress(_hFileConvert);
            }

            return status;
        }
        /// <summary>
        /// Counterpart of SuspendFileConvertThread, with the same rule of returning 0 when no job
        /// is stored.
        /// </summary>
        public int ResumeFileConvertThread()
        {
            int status = 0;
            if (_hFileConvert != 0)
            {
                status = FileFormatConvertDll.ResumeFFProgress(_hFileConvert);
            }
            return status;
        }
        /// <summary>
        /// Sets the stored job's priority. DoTransferByFileConvert uses -1 for low priority.
        /// </summary>
        public int SetFileConvertPriority(int priority)
        {
            int status = 0;
            if (_hFileConvert != 0)
            {
                status = FileFormatConvertDll.SetFFProgressPriority(_hFileConvert, priority);
            }
            return status;
        }
        /// <summary>
        /// The sleep value is remembered only when a job receives it. A call made between jobs is
        /// dropped, and the next DoTransferByFileConvert applies the remembered value again.
        /// </summary>
        public int SetFileConvertSleep(int sleep)
        {
            int status = 0;
            if (_hFileConvert != 0)
            {
                status = FileFormatConvertDll.SetFFProgressSleep(_hFileConvert, sleep);
                _sleepValue = sleep;
            }
            return status;
        }

        /// <summary>
        /// Converts a TIFF of decoder colour type 3 through the TIFF input object, using the same
        /// polling state machine as the FF path. The handle stays local, so this job cannot be
        /// suspended from outside.
        /// </summary>
        private void DoTransferCMYKContoneTiff()
        {
            TiffInputFunction.RpsTifInParam myConvertParam =
                new TiffInputFunction.RpsTifInParam();
            InputFileConvertStep convertStep = InputFileConvertStep.Start;

            String currFile = "";
            String outFile = "";

            int hFileConvert = 0;
            int currProgress = 0;
            int opStatus = 0;

            Boolean bConvertFinish = false;

            int inputJobId;
            int inputPageNo;
            int inputNumSep;
            int inputSecID;

            try
            {
                if (!File.Exists(_fileName))
                {
                    return;
                }

                if (!Directory.Exists(_outputPath))
                {
                    return;
                }
                if ((_backupFolder != "") && Directory.Exists(_backupFolder))
                {
                    File.Copy(_fileName, _backupFolder + "\\" + _outputName, true);
                }

                // It always takes a new input job counter value, even if the file came in through
                // the NFR branch.
                inputJobId = GetNewInputJobID();
                inputPageNo = 1;
                inputNumSep = 1;
                inputSecID = 1330;

                while (true)
                {
                    myConvertParam.FullPath = _fileName;
                    myConvertParam.OutputPath = _outputPath;
                    // An empty thumbnail path is passed, and no thumbnail is handled afterwards.
                    myConvertParam.ThumbnailPath = "";
                    myConvertParam.jobID = inputJobId;
                    myConvertParam.numSep = inputNumSep;
                    myConvertParam.secID = inputSecID;
                    myConvertParam.cRuleLib = _hCidParam;
                    myConvertParam.pageNo = inputPageNo;
                    myConvertParam.colorInfo = _colorFile;
                    myConvertParam.setupFile = _setupFile;
                    myConvertParam.configDevice = _configFile;

                    switch (convertStep)
                    {
                        case InputFileConvertStep.Start:
                            hFileConvert = TiffInputFunction.CreateRpsTifInObj(myConvertParam);
                            if (hFileConvert != 0)
                            {
                                opStatus = TiffInputFunction.StartRpsTifInProcess(hFileConvert, myConvertParam);
                                currProgress = 0;
                                // currFile is still empty at this point, so progress events carry
                                // an empty output path until the job completes.
                                TransferProgressEvent(this, new TransferEventArgs(_fileName, currFile, _internalJobID, currProgress));
                                convertStep = InputFileConvertStep.CheckPrg;
                            }
                            else
                            {
                                return;
                            }
                            break;
                        case InputFileConvertStep.CheckPrg:
                            if (hFileConvert != 0)
                            {
                                // The raw poll value is reported directly here, so these events do
                                // not lag one poll behind like the FF path.
                                opStatus = TiffInputFunction.CheckRpsTifInProgress(hFileConvert, myConvertParam);
                                TransferProgressEvent(this, new TransferEventArgs(_fileName, currFile, _internalJobID, opStatus));

                                if (opStatus >= 100)
                                {
                                    // The output name may come back with a folder, so only the
                                    // file name is kept for the sidecars and for the finish path
                                    // built later.
                                    currFile = Path.GetFileName(myConvertParam.outName);

                                    opStatus = TiffInputFunction.CloseRpsTifInObj(hFileConvert, myConvertParam);

                                    outFile = Path.GetFileName(myConvertParam.outName);

                                    _outFileName = outFile;
                                    String rasSetupFilePath = _outputPath + "\\" + GetRasCfgFileName(outFile);

                                    MoveCfgAndXmlFile();

                                    hFileConvert = 0;
                                    convertStep = InputFileConvertStep.End;
                                }
                                currProgress = opStatus;
                                opStatus = myConvertParam.errType;
                            }
                            else
                            {
                                return;
                            }
                            break;
                        case InputFileConvertStep.End:
                            currProgress = 0;
                            TransferProgressEvent(this, new TransferEventArgs(_fileName, currFile, _internalJobID, currProgress));
                            bConvertFinish = true;
                            if (outFile != "")
                            {
                                currFile = _outputPath + "\\" + outFile;
                                TransferFinishEvent(this, new TransferEventArgs(_fileName, currFile, _internalJobID, currProgress));
                            }
                            break;
                        case InputFileConvertStep.Abort:
                            convertStep = InputFileConvertStep.End;
                            break;
                    }

                    Thread.Sleep(1000);
                    if (bConvertFinish == true)
                    {
                        break;
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // An abort before creation or after completion returns silently. Otherwise the job
                // is aborted and reported with ErrCode 0.
                if (hFileConvert == 0)
                {
                    return;
                }
                opStatus = TiffInputFunction.AbortRpsTifInProcess(hFileConvert, myConvertParam);
                hFileConvert = 0;
                currProgress = 0;
                bConvertFinish = true;
                TransferErrorEvent(this, new TransferEventArgs(_fileName, "", _internalJobID, 0, 0,
                    "Abort Job!"));
            }
        }

        /// <summary>
        /// Checks that the source exists, that the job folder exists and that no output is there
        /// yet. It shows a message box for the first check that fails and returns false.
        /// </summary>
        private Boolean CheckFileReadyToProcess()
        {
            if (!File.Exists(_fileName))
            {
                MessageBox.Show("Input File Not Exists");
                return false;
            }

            if (!Directory.Exists(_outputPath))
            {
                MessageBox.Show("Output Path Not Exists");
                return false;
            }

            if (CheckOutputFileExists(_outputName))
            {
                MessageBox.Show("Output File Exists");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks for a file with the given name inside the current job folder.
        /// </summary>
        private Boolean CheckOutputFileExists(String outputName)
        {
            String outputFile = _outputPath + "\\" + outputName;
            if (File.Exists(outputFile))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The first five characters of the file name are read as hex, so "0A1B2..." gives 41394.
        /// Names that are too short or not hex throw, and the exception reaches the caller.
        /// </summary>
        private int GetNetFlowRasterJobID(String fileName)
        {
            String strJobId = Path.GetFileName(fileName).Substring(0, 5);
            int jobId = Int32.Parse(strJobId, System.Globalization.NumberStyles.HexNumber);
            return jobId;
        }

        /// <summary>
        /// Characters 5 to 7 are read as hex, so "003" gives page 3.
        /// </summary>
        private int GetNetFlowRasterPageNo(String fileName)
        {
            String strPageNo = Path.GetFileName(fileName).Substring(5, 3);
            int pageNo = Int32.Parse(strPageNo, System.Globalization.NumberStyles.HexNumber);
            return pageNo;
        }

        /// <summary>
        /// The single character at index 10 is read as hex, so the result is 0 to 15.
        /// </summary>
        private int GetNetFlowRasterSepNum(String fileName)
        {
            String strNumSep = Path.GetFileName(fileName).Substring(10, 1);
            int numSep = Int32.Parse(strNumSep, System.Globalization.NumberStyles.HexNumber);
            return numSep;
        }

        /// <summary>
        /// Characters 14 to 18 are read as hex only when the file name is at least 23 characters
        /// long. Shorter names get the same default section, 1330, that non-NFR inputs use.
        /// </summary>
        private int GetNetFlowRasterSecNo(String fileName)
        {
            int secID;
            if (Path.GetFileName(fileName).Length >= 23)
            {
                String strSecId = Path.GetFileName(fileName).Substring(14, 5);
                secID = Int32.Parse(strSecId, System.Globalization.NumberStyles.HexNumber);
            }
            else
            {
                secID = 1330;
            }
            return secID;
        }

        /// <summary>
        /// Reads the last used number from Config\\injobid.ini beside the executable, defaulting to
        /// 0, then increments it and writes it back before returning it. The first call therefore
        /// returns 1, and after 99999 the count wraps to 1.
        /// </summary>
        private int GetNewInputJobID()
        {
            int inputJobID = 0;

            String iniFilePath = Path.GetDirectoryName(Application.ExecutablePath) + "\\Config\\" + 
                INPUT_JOB_ID_INI_FILE;

            inputJobID = WinAPIFun.GetPrivateProfileInt(INPUT_JOB_ID_APP_NAME, INPUT_JOB_ID_KEY_NAME,
                0, iniFilePath);
            inputJobID++;
            // 99999 is the largest value allowed, and the next value after it is 1.
            if (inputJobID > 99999)
            {
                inputJobID = 1; 
            }
            WinAPIFun.WritePrivateProfileString(INPUT_JOB_ID_APP_NAME, INPUT_JOB_ID_KEY_NAME, 
                inputJobID.ToString(), iniFilePath);
            return inputJobID;
        }

        /// <summary>
        /// Builds an 18-character ID: the year, month, day, hour and minute as 12 digits, a literal
        /// "0", then a five-digit counter from ConfigJobMgr.ixf. The counter value is used first
        /// and then incremented.
        /// </summary>
        private String GetNewInternalJobID()
        {
            DateTime ct = DateTime.Now;
            String strJobOrderStartTime = ct.Year.ToString("0000") + ct.Month.ToString("00") +
                ct.Day.ToString("00") + ct.Hour.ToString("00") + ct.Minute.ToString("00") + "0";
            String iniFilePath;
            String applicationName;
            String keyName;
            int imgId = 0;

            applicationName = "JobOp";
            keyName = INPUT_JOB_ID_KEY_NAME;
            iniFilePath = Path.GetDirectoryName(Application.ExecutablePath) + "\\ConfigJobMgr.ixf";

            // The default is 1, so a missing file or key starts the counter at 00001.
            imgId = WinAPIFun.GetPrivateProfileInt(applicationName, keyName,
                1, iniFilePath);
            strJobOrderStartTime = strJobOrderStartTime + imgId.ToString("00000");
            imgId++;
            // The stored next value runs from 1 to 50000 and wraps to 1. Two calls in the same
            // minute still differ unless the counter wraps round to the same value.
            if (imgId > 50000)
            {
                imgId = 1;
            }
            WinAPIFun.WritePrivateProfileString(applicationName, keyName, imgId.ToString(), iniFilePath);
            return strJobOrderStartTime;
        }

        /// <summary>
        /// Replaces the last four characters with ".CFG", so "page.ras" becomes "page.CFG". A name
        /// shorter than four characters throws.
        /// </summary>
        public static String GetRasCfgFileName(String rasName)
        {
            String cfgName = "";
            cfgName = rasName.Substring(0, rasName.Length - 4);
            cfgName += ".CFG";
            return cfgName;
        }

        /// <summary>
        /// Same rule as GetRasCfgFileName but with ".SET", so "page.ras" becomes "page.SET".
        /// </summary>
        public static String GetRasSetupFileName(String rasName)
        {
            String cfgName = "";
            cfgName = rasName.Substring(0, rasName.Length - 4);
            cfgName += ".SET";
            return cfgName;
        }

        /// <summary>
        /// True only when the decoder reports colour type 3.
        /// </summary>
        private Boolean IsCMYKContoneTiffFile(String file)
        {
            int colorType = CSLTiffDecoderDll.GetTiffFileColorType(file);
            Boolean bCMYKContoneTiff = false;
            if (colorType == 3)
            {
                bCMYKContoneTiff = true;
            }
            return bCMYKContoneTiff;
        }

        /// <summary>
        /// Writes the job's setup and config data next to the output named by _outFileName. It
        /// returns false only when the job folder is missing, and true otherwise, even if neither
        /// source file exists.
        /// </summary>
        private Boolean MoveCfgAndXmlFile()
        {
            if (!Directory.Exists(_outputPath))
            {
                return false;
            }

            String file = "";
            // For a .RAS output, compared case-insensitively on the last four characters, the
            // setup values go into the raster header itself. Any other output gets a .SET copy
            // beside it, overwriting an existing one.
            if (System.IO.File.Exists(_setupFile))
            {
                file = _outputPath + "\\" + _outFileName;
                if (_outFileName.Substring(_outFileName.Length - 4, 4).ToUpper() == ".RAS")
                {
                    file = _outputPath + "\\" + _outFileName;
                    UpdateRasterFileHeader(file, _setupFile);
                }
                else
                {
                    file = _outputPath + "\\" + GetRasSetupFileName(_outFileName);
                    System.IO.File.Copy(_setupFile, file, true);
                }
            }
            // The config file is copied as a .CFG beside the output whenever it exists,
            // independent of the setup branch.
            if (System.IO.File.Exists(_configFile))
            {
                file = _outputPath + "\\" + GetRasCfgFileName(_outFileName);
                System.IO.File.Copy(_configFile, file, true);
            }
            return true;
        }

        /// <summary>
        /// Reads the setup file's tags and writes exposure, negate and mirror into the raster
        /// header. Centring and margins are written only when EnDefLayout is "TRUE". The tags are
        /// parsed before the null check, so a bad numeric tag throws even when no header was read.
        /// </summary>
        public void UpdateRasterFileHeader(String rasFilePath, String setFilePath)
        {
            GCRasterFileHeader rasterHeader = GCRasterFileHeader.ReadRasterFileHeader(rasFilePath);

            const int xmlFileBufferSize = 2048;
            // Only the first 2048 characters of the setup file are read. Any tag beyond them is
            // not seen.
            char[] xmlConfigData = new char[xmlFileBufferSize];

            StreamReader tempReader = new StreamReader(setFilePath);
            tempReader.Read(xmlConfigData, 0, xmlFileBufferSize);
            tempReader.Close();

            // Unfilled buffer slots stay '\0' and remain in this string, which is harmless as long
            // as the tags lie within the characters read.
            String xmlConfigContent = new String(xmlConfigData);

            InputQueueUserDefinedSetting userDefinedSetting = new InputQueueUserDefinedSetting();

            // Numeric tags go through Int32.Parse, so a non-numeric value throws FormatException.
            userDefinedSetting.Exposure = Int32.Parse(Rps2XmlFunction.GetTagInternalStr(xmlConfigContent, "Exposure"));
            // The flag tags count as true only for the exact text "TRUE".
            userDefinedSetting.Negative = Rps2XmlFunction.GetTagInternalStr(xmlConfigContent, "Negative") == "TRUE" ? true : false;
            userDefinedSetting.Mirror = Rps2XmlFunction.GetTagInternalStr(xmlConfigContent, "Mirror") == "TRUE" ? true : false;
            userDefinedSetting.EnDefLayout = Rps2XmlFunction.GetTagInternalStr(xmlConfigContent, "EnDefLayout") == "TRUE" ? true : false;
            userDefinedSetting.CenterOnWidth = Rps2XmlFunction.GetTagInternalStr(xmlConfigContent, "CenterOnWidth") == "TRUE" ? true : false;
            userDefinedSetting.CenterOnHeight = Rps2XmlFunction.GetTagInternalStr(xmlConfigContent, "CenterOnHeight") == "TRUE" ? true : false;
            userDefinedSetting.TopMargin = Int32.Parse(Rps2XmlFunction.GetTagInternalStr(xmlConfigContent, "TopMargin"));
            userDefinedSetting.BottomMargin = Int32.Parse(Rps2XmlFunction.GetTagInternalStr(xmlConfigContent, "BottomMargin"));
            userDefinedSetting.LeftMargin = Int32.Parse(Rps2XmlFunction.GetTagInternalStr(xmlConfigContent, "LeftMargin"));
            userDefinedSetting.RightMargin = Int32.Parse(Rps2XmlFunction.GetTagInternalStr(xmlConfigContent, "RightMargin"));
            userDefinedSetting.SelectUnits = Rps2XmlFunction.GetTagInternalStr(xmlConfigContent, "SelectUnits");

            if (rasterHeader != null)
            {
                rasterHeader.exposure = userDefinedSetting.Exposure;
                rasterHeader.imageNegate = userDefinedSetting.Negative ? 1 : 0;
                rasterHeader.imageMirror = userDefinedSetting.Mirror ? 1 : 0;
                if (userDefinedSetting.EnDefLayout == true)
                {
                    rasterHeader.centrePageOnMedia = userDefinedSetting.CenterOnWidth ? 1 : 0;
                    rasterHeader.centrePageOnMediaLength = userDefinedSetting.CenterOnHeight ? 1 : 0;
                    // Horizontal margins are converted with the x resolution and vertical margins
                    // with the y resolution.
                    rasterHeader.leftMargin = GetValueInPixel(
                        userDefinedSetting.LeftMargin, rasterHeader.xResolution, userDefinedSetting.SelectUnits);
                    rasterHeader.rightMargin = GetValueInPixel(
                        userDefinedSetting.RightMargin, rasterHeader.xResolution, userDefinedSetting.SelectUnits);
                    rasterHeader.topMargin = GetValueInPixel(
                        userDefinedSetting.TopMargin, rasterHeader.yResolution, userDefinedSetting.SelectUnits);
                    rasterHeader.bottomMargin = GetValueInPixel(
                        userDefinedSetting.BottomMargin, rasterHeader.yResolution, userDefinedSetting.SelectUnits);
                }
                // The header is written back only when it was read successfully.
                rasterHeader.WriteRasterFileHeader();
            }
        }

        /// <summary>
        /// Converts a margin to pixels. With the unit "mm", it divides by 25.4 mm per inch, so 10
        /// mm at 300 gives 118.11 and then 118. Any other unit multiplies directly, so 2 at 300
        /// gives 600.
        /// </summary>
        private int GetValueInPixel(double val, int res, String unit)
        {
            double pixelNum;
            if (unit == "mm")
            {
                pixelNum = (val * res) / 25.4;
            }
            else
            {
                pixelNum = val * res;
            }
            // The cast truncates toward zero, so fractional pixels are dropped.
            return (int)pixelNum;
        }
    }
}
