/*
 * Holds one input queue's settings in public fields and, once started, turns each arriving file
 * into a job for whoever listens on InputFileEvent. StartInput builds the queue's colour-ID rule
 * and then starts exactly one input, chosen by InputType: a spool folder that is polled, or the
 * TCP/IP port in the other part of this partial class. Files from both inputs go through
 * TakeInputFile. It checks the file against FileType with GetRasterFileType, reports a mismatch
 * through ReadFileErrorEvent, and otherwise raises InputFileEvent with a copy of the queue's
 * rotation settings. _bStarted, _syncCtrl and _inputFolder are shared by both inputs, so the
 * settings must be in place before StartInput, and StopInput undoes both inputs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Zalnoro.RasterFileUtility;
using Zalnoro.Utility.GalriLin;
using Zalnoro.CSLTiffDecoder;
using CSLColorIdRuleEngineDLL;

namespace Zalnoro.Rps2
{
    /// <summary>
    /// One input queue: takes the job files that arrive through its input (a spool folder or TCP/IP)
    /// and hands each one on to RpsInputQueueMgr through InputFileEvent.
    /// </summary>
    public partial class RpsInputQueue
    {
        #region types and event declaration
        public enum InputTypeEnum { SpoolFolder, TcpIp }
        public enum FileTypeEnum { TIFF, NFR, NFR_1BIT, PGB, UNKNOWN }

        /// <summary>
        /// Each file gets its own new instance, filled with copies of the queue's values, so
        /// changing the queue's fields later does not alter a job that was already handed on.
        /// </summary>
        public class InputJobInfo
        {
            public string FileName;
            public string JobName;
            public string QueueName;
            public bool CalRotate;
            public bool EnableRotate;
            public int RotateType;
            public int ManualRotate;
            public int AutoRotate;
        }

        public class InputFileEventArgs : System.EventArgs
        {
            public InputJobInfo JobInfo;
            public InputFileEventArgs(InputJobInfo jobInfo)
            {
                this.JobInfo = jobInfo;
            }
        }

        public class ReadFileErrorEventArgs : System.EventArgs
        {
            public string FilePath;
            public ReadFileErrorEventArgs(string filePath)
            {
                this.FilePath = filePath;
            }
        }

        public delegate void InputFileEventHandler(object sender, InputFileEventArgs e);
        public delegate void ReadFileErrorEventHandler(object sender, ReadFileErrorEventArgs e);
        public event InputFileEventHandler InputFileEvent;
        public event ReadFileErrorEventHandler ReadFileErrorEvent;
        #endregion

        #region queue settings (inquemgr.cfg)
        public string QueueID = "";
        public string QueueName = "";
        public InputTypeEnum InputType = InputTypeEnum.SpoolFolder;
        public int PortNumber;
        public string SpoolFolder = "";
        /// <summary>
        /// Selects the check IsFileOfQueueType applies: TIFF and PGB have their own tests, and NFR,
        /// NFR_1BIT and UNKNOWN all require a raster file header.
        /// </summary>
        public FileTypeEnum FileType = FileTypeEnum.NFR;
        public string FilenameRuleName = "";
        /// <summary>
        /// Read only for TIFF queues, where it lets a file with no extension go on to the content
        /// check.
        /// </summary>
        public bool SupportNoExtTiff;
        public string TargetQueue = "";
        public string RipFolder = "";
        public string PageFeature = "";
        public bool EnableBackup;
        public string BackupFolder = "";
        public bool UserDefinedDeviceSettings;
        public int Exposure = 100;
        public bool Negative;
        public bool Mirror;
        public bool EnableDefaultLayout;
        public bool CalRotate;
        public bool EnableRotation;
        public int RotationType;
        public int ManualRotation;
        public int AutomaticRotation;
        /// <summary>
        /// When false, StartInput returns at once and the queue takes no files.
        /// </summary>
        public bool Enable = true;
        /// <summary>
        /// Set on each real start from CreateColorIdRule; 0 when the queue has no usable rule.
        /// </summary>
        public int ColorIdHandle;
        #endregion

        #region private properties
        /// <summary>
        /// Blocks a second StartInput, and makes OnSpoolFolderEvent ignore any event delivered
        /// after StopInput.
        /// </summary>
        private bool _bStarted;
        /// <summary>
        /// Passed to the spool folder poller and used by the TCP/IP handler to run TakeInputFile
        /// through BeginInvoke.
        /// </summary>
        private ISynchronizeInvoke _syncCtrl;
        private string _inputFolder;
        private TalvilixSpoolFolder _spoolFolder;
        #endregion

        public RpsInputQueue()
        {
        }

        /// <summary>
        /// ruleCfgFile names the rule sets file; inputFolder is stored for the TCP/IP input, which
        /// receives files into it. The started flag is set before the rule is built and before the
        /// input is started.
        /// </summary>
        public void StartInput(ISynchronizeInvoke syncCtrl, string ruleCfgFile, string inputFolder, bool bColorExpress)
        {
            if (_bStarted == true || Enable == false)
            {
                return;
            }
            _syncCtrl = syncCtrl;
            _inputFolder = inputFolder;
            _bStarted = true;
            // This replaces the handle from any earlier start with a newly created one.
            ColorIdHandle = CreateColorIdRule(ruleCfgFile);
            if (InputType == InputTypeEnum.SpoolFolder)
            {
                StartSpoolFolderInput();
            }
            else
            {
                StartTcpIpInput();
            }
        }

        /// <summary>
        /// Clearing the flag first makes any spool event that still arrives get dropped.
        /// StopTcpIpInput returns early when no port exists, so one call serves either input type.
        /// </summary>
        public void StopInput()
        {
            _bStarted = false;
            StopTcpIpInput();
            if (_spoolFolder != null)
            {
                _spoolFolder.StopPolling();
                _spoolFolder.Dispose();
                _spoolFolder = null;
            }
        }

        /// <summary>
        /// Tells the job file formats apart from the file itself:
        /// NFR (a raster file header), PGB (a pagebuffer header), anything else UNKNOWN
        /// (TIFF input among it: RpsFileTransferMgr converts UNKNOWN files as TIFFs).
        /// </summary>
        public static FileTypeEnum GetRasterFileType(string path)
        {
            // The NFR test runs first, so a file that both readers accept is reported as NFR.
            if (GCRasterFileHeader.ReadRasterFileHeader(path) != null)
            {
                return FileTypeEnum.NFR;
            }
            // Only a return value of exactly 1 counts as PGB; the executable's folder is passed on
            // to the reader.
            if (PGBFileInfo.Csl_GetPGBFileInfo(new PGBFileInfo.PGBFileHeader(), path,
                Path.GetDirectoryName(Application.ExecutablePath)) == 1)
            {
                return FileTypeEnum.PGB;
            }
            return FileTypeEnum.UNKNOWN;
        }

        #region private functions
        /// <summary>
        /// The colour-ID rule object of the queue's filename rule set (named in the rule sets file), 0 when none.
        /// </summary>
        private int CreateColorIdRule(string ruleCfgFile)
        {
            ArrayList ruleSets = new ArrayList();
            // A queue with no rule name, or a missing rule sets file, gets handle 0 without
            // reading anything.
            if (FilenameRuleName == "" || !File.Exists(ruleCfgFile))
            {
                return 0;
            }
            FilenameRule.LoadXmlFilenameRuleSets(ruleCfgFile, ruleSets);
            foreach (AppData ruleSet in ruleSets)
            {
                // A set's Description holds a file name relative to the rule sets file, e.g.
                // "C:\Cfg\sets.xml" with Description "red.xml" gives "C:\Cfg\red.xml".
                string ruleFile = Path.GetDirectoryName(ruleCfgFile) + "\\" + ruleSet.Description;
                // The first set whose name matches and whose file exists wins; a matching set
                // whose file is missing is skipped and the search goes on.
                if (ruleSet.Name == FilenameRuleName && File.Exists(ruleFile))
                {
                    ArrayList rules = new ArrayList();
                    FilenameRule.LoadXmlFilenameRules(ruleFile, rules);
                    return CslColorIdRuleDll.ColorIdObjCreate(rules);
                }
            }
            return 0;
        }

        private void StartSpoolFolderInput()
        {
            _spoolFolder = new TalvilixSpoolFolder();
            _spoolFolder.SpoolFolderEvent += new TalvilixSpoolFolder.SpoolFolderEventHandler(OnSpoolFolderEvent);
            // Only FileAdded events are asked for, and the sync object is passed along with them.
            _spoolFolder.StartPolling(SpoolFolder, "", false, SpoolingEvent.FileAdded, _syncCtrl);

            // files that were spooled while the input was stopped
            foreach (string file in Directory.GetFiles(SpoolFolder))
            {
                // Leftover files are not removed here, so a leftover of the wrong type raises
                // ReadFileErrorEvent again on every start.
                TakeInputFile(file);
            }
        }

        private void OnSpoolFolderEvent(string fileName, SpoolingEvent e)
        {
            if (_bStarted == true && e == SpoolingEvent.FileAdded)
            {
                // The path is rebuilt from SpoolFolder and the bare file name, so it always points
                // into the queue's own folder.
                TakeInputFile(SpoolFolder + "\\" + Path.GetFileName(fileName));
            }
        }

        /// <summary>
        /// Checks an arrived file against the queue's file type and hands it on (or reports it).
        /// </summary>
        private void TakeInputFile(string filePath)
        {
            // A file that is gone before it can be taken is dropped without an error event.
            if (!File.Exists(filePath))
            {
                return;
            }
            if (IsFileOfQueueType(filePath) == false)
            {
                // A mismatched file is only reported; it stays where it is and produces no job.
                if (ReadFileErrorEvent != null)
                {
                    ReadFileErrorEvent(this, new ReadFileErrorEventArgs(filePath));
                }
                return;
            }
            InputJobInfo jobInfo = new InputJobInfo();
            jobInfo.FileName = filePath;
            jobInfo.JobName = Path.GetFileName(filePath);
            jobInfo.QueueName = QueueName;
            jobInfo.CalRotate = CalRotate;
            jobInfo.EnableRotate = EnableRotation;
            jobInfo.RotateType = RotationType;
            jobInfo.ManualRotate = ManualRotation;
            jobInfo.AutoRotate = AutomaticRotation;
            // With no subscriber, a valid file is dropped without notice.
            if (InputFileEvent != null)
            {
                InputFileEvent(this, new InputFileEventArgs(jobInfo));
            }
        }

        private bool IsFileOfQueueType(string filePath)
        {
            FileTypeEnum fileType = GetRasterFileType(filePath);
            switch (FileType)
            {
                case FileTypeEnum.TIFF:
                    // Upper-casing makes the match case-blind, e.g. "scan.Tif" gives ".TIF" and
                    // passes; "scan" gives "" and passes only when SupportNoExtTiff is set.
                    string ext = Path.GetExtension(filePath).ToUpper();
                    if (ext == ".TIF" || ext == ".TIFF" || (ext == "" && SupportNoExtTiff))
                    {
                        // The content must be neither NFR nor PGB, and the TIFF decoder must
                        // report a nonzero colour type.
                        return fileType == FileTypeEnum.UNKNOWN && CSLTiffDecoderDll.GetTiffFileColorType(filePath) != 0;
                    }
                    return false;
                case FileTypeEnum.PGB:
                    return fileType == FileTypeEnum.PGB;
                // This default branch covers NFR, NFR_1BIT and UNKNOWN queues alike.
                default:
                    return fileType == FileTypeEnum.NFR;
            }
        }
        #endregion
    }
}
