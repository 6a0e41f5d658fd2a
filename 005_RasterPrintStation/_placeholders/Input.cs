// TEMPORARY compile placeholders for issue 6: replace with real code, then delete this file.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace RasRotateDLL
{
    public class RasRotateDll
    {
        public class RasRotateParam { public string inFilename, outFilename, outFolder, tempFolder, setupFile, configDevice; public int rotate, outFormat, colorLib, tiffComp, tnSwitch; }
        public static int CreateRasRotateObjEx(RasRotateParam p) { throw new NotImplementedException(); }
        public static int StartRasRotateObj(int h) { throw new NotImplementedException(); }
        public static int CheckRasRotateObj(int h, bool b) { throw new NotImplementedException(); }
        public static void CloseRasRotateObj(int h) { throw new NotImplementedException(); }
    }
}
namespace FileFormatConvertDLL
{
    public class FFParam { public string filePath, outFolder, tnFolder, colorInfo, setupFile, configDevice, formatStr, outName, thumbnail; public int outFormat, jobID, numSep, secID, cRuleLib, pageNo, genConfig, bandSize, errType; }
    public class FileFormatConvertDll
    {
        public static int GetFileConvertThreadPriority() { throw new NotImplementedException(); }
        public static int GetFileConvertThreadSuspend() { throw new NotImplementedException(); }
        public static int CreateFFObj(FFParam p) { throw new NotImplementedException(); }
        public static int StartFFProcess(int h, FFParam p) { throw new NotImplementedException(); }
        public static int SetFFProgressPriority(int h, int p) { throw new NotImplementedException(); }
        public static int CheckFFProgress(int h, FFParam p) { throw new NotImplementedException(); }
        public static int CloseFFObj(int h, FFParam p) { throw new NotImplementedException(); }
        public static int AbortFFProcess(int h, FFParam p) { throw new NotImplementedException(); }
        public static int SuspendFFProgress(int h) { throw new NotImplementedException(); }
        public static int ResumeFFProgress(int h) { throw new NotImplementedException(); }
        public static int SetFFProgressSleep(int h, int s) { throw new NotImplementedException(); }
    }
}
namespace Zalnoro.CSLTiffDecoder
{ public class CSLTiffDecoderDll { public static int GetTiffFileColorType(string f) { throw new NotImplementedException(); } } }
namespace CSLColorIdRuleEngineDLL
{
    public class CslColorIdRuleDll
    {
        public static int ColorIdObjCloseColorTable(int h) { throw new NotImplementedException(); }
        public static int ColorIdObjInitColorTable(int h, string f) { throw new NotImplementedException(); }
    }
}
namespace Zalnoro.Rps2
{
    public class RpsInputQueue
    {
        public enum InputTypeEnum { SpoolFolder, TcpIp }
        public enum FileTypeEnum { TIFF, NFR, NFR_1BIT, PGB, UNKNOWN }
        public class InputJobInfo { public string FileName, JobName, QueueName; public bool CalRotate, EnableRotate; public int RotateType, ManualRotate, AutoRotate; }
        public class InputFileEventArgs : EventArgs { public InputJobInfo JobInfo; }
        public class ReadFileErrorEventArgs : EventArgs { public string FilePath; }
        public delegate void InputFileEventHandler(object sender, InputFileEventArgs e);
        public delegate void ReadFileErrorEventHandler(object sender, ReadFileErrorEventArgs e);
        public event InputFileEventHandler InputFileEvent;
        public event ReadFileErrorEventHandler ReadFileErrorEvent;
        public string QueueID, QueueName, SpoolFolder, FilenameRuleName, TargetQueue, RipFolder, BackupFolder;
        public InputTypeEnum InputType; public FileTypeEnum FileType;
        public int PortNumber, Exposure, RotationType, ManualRotation, AutomaticRotation;
        public string PageFeature; public bool SupportNoExtTiff, EnableBackup, UserDefinedDeviceSettings, Negative, Mirror, EnableDefaultLayout, CalRotate, EnableRotation, Enable;
        public int ColorIdHandle;
        public void StartInput(ISynchronizeInvoke sync, string ruleCfgFile, string inputFolder, bool b) { throw new NotImplementedException(); }
        public void StopInput() { throw new NotImplementedException(); }
        public static FileTypeEnum GetRasterFileType(string path) { throw new NotImplementedException(); }
    }
    public class InputQueueUserDefinedSetting
    {
        public int Exposure; public string SelectUnits; public bool Negative, Mirror, EnDefLayout, CenterOnWidth, CenterOnHeight;
        public double TopMargin, BottomMargin, LeftMargin, RightMargin;
        public static void SaveXmlUserDefinedSetting(string path, InputQueueUserDefinedSetting s) { throw new NotImplementedException(); }
        public static void LoadXmlUserDefinedSetting(string path, InputQueueUserDefinedSetting s) { throw new NotImplementedException(); }
    }
    public class AppData { public string Id, Name, Description; }
    public class Rps2IniFunction { public static int LoadIniDeviceSetupDlgUnit() { throw new NotImplementedException(); } }
    public class PluginConfigDllFun
    {
        public static string GetConfigDeviceFileName(string dev) { throw new NotImplementedException(); }
        public static int Csl_PluginConfigPlgCall(string drv, string dev, string cfg, int hwnd, int x, SecurityParam p) { throw new NotImplementedException(); }
    }
    public class SecurityParam { public int customID, uniqueID; }
}
