/*
 * Wraps two plugin-based print driver backends, CPrintDriver and CI32PrintDriver, behind one
 * object so the print station can create a driver, pick a device, send raster files and change
 * media settings without knowing which backend is loaded. Nearly every public method asks
 * IsI32Plugin which backend to call, and that answer comes from the extension of the last failed
 * or last loaded driver name stored by CreateDriver. CreateDriver therefore has to run before the
 * per-device calls, and a successful create also fills the shared DeviceMediaLayout, which
 * SaveDeviceLayout later writes back. Callbacks from both backends are routed into the same four
 * public events. Static helpers convert between internal and user length units and keep the chosen
 * output port in an INI file next to the executable.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.IO;

using Zalnoro.Rps2.NorteRo;

namespace Zalnoro.Rps2
{
    // deal with print driver in print station
    public class PrintDriverObj
    {
        #region Public Const Definitions
        #region Output Status
        /// <summary>
        /// Status codes returned by StartOutputFile and passed through the finish events;
        /// StartOutputFile only goes on to the output step when initialisation returns this zero
        /// value, and CheckRasterFileValid maps its result to either this value or
        /// OUTPUT_FAILED_UNKNOWN.
        /// </summary>
        public const int OUTPUT_SUCCEED_START = 0;
        public const int OUTPUT_FAILED_INVALID_FILE = 1;
        public const int OUTPUT_FAILED_INVALID_RASTER_FORMAT = 2;
        public const int OUTPUT_FAILED_INVALID_COMPRESS = 3;
        public const int OUTPUT_ERROR_USER_ABORT = 4;
        public const int OUTPUT_FAILED_CANCEL = 5;
        public const int OUTPUT_SUCCEED_FINISH = 6;
        public const int OUTPUT_IN_PROCESS = 7;
        public const int OUTPUT_SUCCEED_FINISH_AND_MEDIACUT = 8;
        public const int OUTPUT_FAILED_PRINTER_ERROR = 10;
        public const int OUTPUT_FAILED_RESEND = 11;
        public const int OUTPUT_FAILED_ABORT = 12;
        public const int OUTPUT_FAILED_CANCELAND_DISABLE = 13;
        public const int OUTPUT_FAILED_UNKNOWN = 14;
        // for invalid dongle message
        public const int OUTPUT_FAILED_INVALID_DONGLE = 1000;
        #endregion Output Status Definitions

        #region Delete Mode Definitions
        public const int DeleteMode_Never = 0;
        public const int DeleteMode_WhenNecessary = 1;
        public const int DeleteMode_Always = 2;
        #endregion

        #region Define internal unit translation
        /// <summary>
        /// One internal unit is a ten-thousandth of the non-millimetre user unit, as ToUserUnit and
        /// FromUserUnit divide or multiply by this factor, for example 254000 internal units give
        /// 25.4 in that unit or 645.16 mm.
        /// </summary>
        public const long INTERNAL_UNIT = 10000;
        /// <summary>
        /// Upper bound of internal lengths; FromUserUnit returns one more than this value when its
        /// conversion throws, so callers can spot the result as out of range.
        /// </summary>
        public const long INTERNAL_MAX = 9990000;
        #endregion
        #endregion Public ConstDefinitions
#region Private Const Definitions
        // for bidirectional communication
        private const string Ouport_Port_File_Name = "CfFlowPrnQ.cfg";
        /// <summary>
        /// INI section and key under which WriteSelectedOutputPort and ReadSelectedOutputPort store
        /// the selected output port name, in the file named just above.
        /// </summary>
        private const string Output_Port_App_Name = "COLOR_FLOW_PRN_Q";
        private const string Output_Port_Key_Name = "NAME";
#endregion

        #region PublicDefinitions
        // keep using original data structure
        #region GeneralConfig
        public struct GeneralConfig
        {
            public string StationName;
            public string HeldFolder;
            public string LogFileFolder;
            public int PrintBuffer;
            public int BandSize;
            public int DeleteMode;
            public bool bDisableOPWhenJobCancel;
        }
        #endregion
        #region DevicePageLayout
        public struct DevicePageLayout
        {
            public long DeviceWidth;
            public long DeviceLength;
            public long MediaWidth;
            public long MediaLength;
            public NorteRo.DrvUserUnit Unit;
            public NorteRo.DrvDeviceType dType;
            public long Cassette;
        }
        #endregion
        #region Media Setup
        public struct MediaSetupConfig
        {
            public bool bCutAfterJob;
            public long nCutAfterPage;
            public long FeedAroundPage;
            public long FeedBetweenJob;
            public long FeedBeforeCut;
            public bool OnLineProcessor;
        }
        #endregion
        #region Output Device
        public struct OutputDeviceConfig
        {
            public string DriverName;
            public string DeviceName;
            public string DriverFullPath;
            public string PluginProvider;
            public long CassetteWidth;
        }
        #endregion
        public delegate void NewDriverMsgEventHandler(string msg);
        public delegate void OutputFileProgressEventHandler(int percent);
        public delegate void OutputFileFinishEventHandler(int FinishCode, bool Abort);
        public delegate void CloseFileFinishEventHandler(int FinishCode, bool Abort);
        #region Menus
        public struct MenuStruct
        {
            public string caption;
            public NorteRo.DrvMenuClass optionClass;
            public float AdvValue;
            public bool bError;
        }
        #endregion
        public event NewDriverMsgEventHandler NewDriverMsgEvent;
        public event OutputFileProgressEventHandler OutputFileProgressEvent;
        public event OutputFileFinishEventHandler OutputFileFinishEvent;
        public event CloseFileFinishEventHandler CloseFileFinishEvent;
        #endregion Public Definitions

        #region Private Member Objects
        /// <summary>
        /// Backend used for driver names not ending in ".I32"; created in the constructor and never
        /// replaced, so the null checks in CloseDriver hold for the object's whole life.
        /// </summary>
        private CPrintDriver _PrintDriverObj;
        /// <summary>
        /// Backend used for ".I32" drivers, chosen whenever IsI32Plugin returns true.
        /// </summary>
        private CI32PrintDriver _I32PrintDriverObj;
        /// <summary>
        /// Set only by a successful CreateDriver and cleared by CreateDriver on entry and by
        /// CloseDriver; IsDriverReady reports it.
        /// </summary>
        private bool _bDriverReady;
        private long _venID;
        private string _curDriverName;
        /// <summary>
        /// Name of the driver whose creation last failed; while it is non-empty IsI32Plugin decides
        /// by it and ignores _curDriverName.
        /// </summary>
        private string _errDriverName;
        private int _serialNum;
        private bool _bColorExpress;
        /// <summary>
        /// Layout of the current device, filled by ReadDeviceLayout after CreateDriver or
        /// SetCurDeviceName and written back to the driver by SaveDeviceLayout; callers may edit
        /// its fields in between.
        /// </summary>
        public DevicePageLayout DeviceMediaLayout;
        #endregion Private Member Objects

        //----------Public Methods
        #region Class Constructor
        public PrintDriverObj(int serialNum, int cusNum,
         bool bColorExpress)
        {
            // Both backends are built up front and both get their callbacks wired, so whichever
            // one CreateDriver later loads raises the same public events.
            _PrintDriverObj = new CPrintDriver();
            _I32PrintDriverObj = new CI32PrintDriver();
            _bDriverReady = false;
            _venID = cusNum;
            _serialNum = serialNum;
            _bColorExpress = bColorExpress;
            _curDriverName = "";
            _errDriverName = "";
            // callback from old Plugins
            _PrintDriverObj.OnNewDriverMsg += new NorteRo.NewDriverMsgHandler(this.OnNewDriverMsg);
            _PrintDriverObj.OnOutputFileProgress += new NorteRo.OutputFileProgressHandler(this.OnOutputFileProgress);
            _PrintDriverObj.OnOutputFileFinish += new NorteRo.OutputFileFinishHandler(this.OnOutputFileFinish);
            _PrintDriverObj.OnCloseFileFinish += new NorteRo.CloseFileFinishHandler(this.OnCloseFileFinish);
            // callback from new Plugins
            _I32PrintDriverObj.OnNewDriverMsg += new NorteRo.NewDriverMsgHandler(this.OnNewDriverMsg);
            _I32PrintDriverObj.OnOutputFileProgress += new NorteRo.OutputFileProgressHandler(this.OnOutputFileProgress);
            _I32PrintDriverObj.OnOutputFileFinish += new NorteRo.OutputFileFinishHandler(this.OnOutputFileFinish);
            _I32PrintDriverObj.OnCloseFileFinish += new NorteRo.CloseFileFinishHandler(this.OnCloseFileFinish);
        }
        #endregion Class Constructor

        #region VenID
        /// <summary>
        /// Vendor number given to the ".I32" backend in CreateDriver; changing it only affects
        /// drivers created afterwards.
        /// </summary>
        public long VenID
        {
            get { return _venID; }
            set { _venID = value; }
        }
        #endregion

        #region Driver initialization
        /// <summary>
        /// Loads the driver named by driverName into the backend picked by its extension.
        /// driverName must be at least four characters long, because Substring with a negative
        /// start throws ArgumentOutOfRangeException. On success the name becomes current and the
        /// device layout is read; on failure the name is kept as the error name so later calls
        /// still go to the matching backend.
        /// </summary>
        public bool CreateDriver(String driverName,
                                 String swPath,
                                 String plgPath,
                                 long bufferSize,
                                 long bandSize,
                                 ISynchronizeInvoke ctrl)
        {
            // Both are reset first so a failed create never leaves the previous driver marked
            // ready or current.
            _bDriverReady = false;
            _curDriverName = "";
            if ((driverName.Substring(driverName.Length - 4, 4)).ToUpper() == ".I32")
            {
                // When _bColorExpress is set, no ".I32" driver is created at all: _bDriverReady
                // stays false and the name is stored as the error name below.
                if (!_bColorExpress)
                    _bDriverReady = _I32PrintDriverObj.CreatePrintDriver(swPath,
                        plgPath, driverName, (int)bufferSize,
                        (int)bandSize, (int)_venID, _serialNum, 0, ctrl);
            }
            else
            {
                // The legacy backend is given a fixed 1 in the slot where the ".I32" branch passes
                // _venID, and 7 instead of 0 in a later slot.
                _bDriverReady = _PrintDriverObj.CreatePrintDriver(swPath, plgPath, driverName, (int)bufferSize,
                    (int)bandSize, 1, _serialNum, 7, ctrl);
            }
            if (_bDriverReady)
            {
                // _curDriverName is set and _errDriverName cleared before ReadDeviceLayout,
                // because ReadDeviceLayout calls IsI32Plugin, which gives precedence to a
                // non-empty error name.
                _curDriverName = driverName;
                _errDriverName = "";
                ReadDeviceLayout();
            }
            else
            {
                _errDriverName = driverName;
            }
            return _bDriverReady;
        }
        /// <summary>
        /// Forwards to whichever backend IsI32Plugin selects; like the other forwarding members
        /// below, it relies on CreateDriver having been called to set the driver name that drives
        /// that choice.
        /// </summary>
        public void ResetCurOutputDriver()
        {
            if (IsI32Plugin())
                _I32PrintDriverObj.ResetCurOutputDriver();
            else
                _PrintDriverObj.ResetCurOutputDriver();
        }

        public void SetOnlineProcessor(bool bOnline)
        {
            if (IsI32Plugin())
                _I32PrintDriverObj.SetCurDeviceOnLineProcessor(bOnline);
            else
                _PrintDriverObj.SetCurDeviceOnLineProcessor(bOnline);
        }

        /// <summary>
        /// Returns true only when the backend reports no error and the processor is on line, so a
        /// backend error reads as off line.
        /// </summary>
        public bool GetOnlineProcessor()
        {
            if (IsI32Plugin())
            {
                NorteRo.OnLineProcessorParam digParam = _I32PrintDriverObj.GetCurDeviceOnLineProcessor();
                return (!digParam.bError && digParam.bOnLine);
            }
            else
            {
                NorteRo.OnLineProcessorParam digParam = _PrintDriverObj.GetCurDeviceOnLineProcessor();
                return (!digParam.bError && digParam.bOnLine);
            }
        }
        #endregion Driver initialization

        #region driver shutdown
        /// <summary>
        /// Closes the backend chosen by IsI32Plugin; after a failed CreateDriver that is the
        /// backend matching the failed name's extension. The ready flag is cleared in every case,
        /// but the current and error names are kept.
        /// </summary>
        public void CloseDriver()
        {
            if (IsI32Plugin())
            {
                if (_I32PrintDriverObj != null)
                    _I32PrintDriverObj.ClosePrintDriver();
            }
            else
            {
                if (_PrintDriverObj != null)
                    _PrintDriverObj.ClosePrintDriver();
            }
            _bDriverReady = false;
        }
        #endregion shutdown driver

        #region Device name handling
        /// <summary>
        /// index is cast to short, so values outside the short range wrap before they reach the
        /// backend.
        /// </summary>
        public String GetDeviceName(long index)
        {
            if (IsI32Plugin())
                return _I32PrintDriverObj.DeviceName((short)index);
            else
                return _PrintDriverObj.DeviceName((short)index);
        }

        public String GetCurDeviceName()
        {
            if (IsI32Plugin())
                return _I32PrintDriverObj.CurDeviceName;
            else
                return _PrintDriverObj.CurDeviceName;
        }
        /// <summary>
        /// Selects the device and then refreshes DeviceMediaLayout from it. If either step throws,
        /// the message is shown in a stop box and swallowed, so DeviceMediaLayout may still
        /// describe the previous device.
        /// </summary>
        public void SetCurDeviceName(String DeviceName)
        {
            try
            {
                if (IsI32Plugin())
                    _I32PrintDriverObj.CurDeviceName = DeviceName;
                else
                    _PrintDriverObj.CurDeviceName = DeviceName;
                ReadDeviceLayout();
            }
            catch (Exception e)
            {
                string msg = e.Message;
                MessageBox.Show(msg, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        #endregion Device name handling
        #region Device Parameter handling
        // device parameter not change when setting with CurDeviceName member
        public String GetCurDeviceParam()
        {
            // Returns the backend's parameter string as is; setting CurDeviceName does not change
            // it, so callers that switch devices set it separately.
            if (IsI32Plugin())
                return _I32PrintDriverObj.CurDeviceParam;
            else
                return _PrintDriverObj.CurDeviceParam;
        }
        // device parameter should be modified manually
        public void SetCurDeviceParam(String param)
        {
            // Exceptions from the backend are shown in a stop box and not rethrown, so callers get
            // no signal that the parameter was rejected.
            try
            {
                if (IsI32Plugin())
                    _I32PrintDriverObj.CurDeviceParam = param;
                else
                    _PrintDriverObj.CurDeviceParam = param;
            }
            catch (Exception e)
            {
                string msg = e.Message;
                MessageBox.Show(msg, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        #endregion
        // is device supported device configuration
        public long IsCurDeviceSupportConfigDevice()
        {
            if (IsI32Plugin())
                return _I32PrintDriverObj.IsCurDevSupportConfigDev();
            else
                return _PrintDriverObj.IsCurDevSupportConfigDev();
        }
        /// <summary>
        /// Only Data is forwarded to the backend; size is not passed on.
        /// </summary>
        public bool DoConfigDevice(byte[] Data, long size)
        {
            if (IsI32Plugin())
                return (_I32PrintDriverObj.DoConfigDev(Data));
            else
                return (_PrintDriverObj.DoConfigDev(Data));
        }
        // new interface for i32 plugins
        public bool DoI32ConfigDevice(string plgName,
                string pgbName, string configPath, long parent)
        {
            // parent is narrowed to int before it is passed as the dialog's parent value.
            if (IsI32Plugin())
                return _I32PrintDriverObj.PluginConfigDisplayDlg(
                    plgName, pgbName, configPath, (int)parent);
            else
                return _PrintDriverObj.PluginConfigDisplayDlg(
                    plgName, pgbName, configPath, (int)parent);
        }
        #region RasterFileFormat
        /// <summary>
        /// Runs the two-step output: InitOutputRasterFile prepares FileName and OutputRasterFile
        /// starts sending it only when the first step returned OUTPUT_SUCCEED_START. The first
        /// non-zero status is returned unchanged, so a failed init returns its own code. Progress
        /// and completion are reported later through the public events.
        /// </summary>
        public long StartOutputFile(String FileName)
        {
            long result;
            if (IsI32Plugin())
            {
                result = _I32PrintDriverObj.InitOutputRasterFile(FileName);
                if (result == OUTPUT_SUCCEED_START)
                    result = _I32PrintDriverObj.OutputRasterFile();
            }
            else
            {
                result = _PrintDriverObj.InitOutputRasterFile(FileName);
                if (result == OUTPUT_SUCCEED_START)
                    result = _PrintDriverObj.OutputRasterFile();
            }
            return result;
        }
        public bool CheckRasterFileValid(String FileName)
        {
            int retVal;
            // The backend's boolean check is mapped onto the output status codes, giving
            // OUTPUT_SUCCEED_START for a valid file and OUTPUT_FAILED_UNKNOWN otherwise.
            if (IsI32Plugin())
                retVal = (_I32PrintDriverObj.CheckFileValid(FileName)) ?
                    OUTPUT_SUCCEED_START : OUTPUT_FAILED_UNKNOWN;
            else
                retVal = (_PrintDriverObj.CheckFileValid(FileName)) ?
                    OUTPUT_SUCCEED_START : OUTPUT_FAILED_UNKNOWN;
            if (retVal == OUTPUT_SUCCEED_START)
                return true;
            switch (retVal)
            {
                case OUTPUT_FAILED_INVALID_FILE:
                    break;
                case OUTPUT_FAILED_INVALID_RASTER_FORMAT:
                    break;
                case OUTPUT_FAILED_INVALID_COMPRESS:
                    break;
            }
            return false;
        }
        /// <summary>
        /// bOpenEndJob and Abort are forwarded unchanged; completion is reported through
        /// CloseFileFinishEvent.
        /// </summary>
        public long CloseOutputFile(bool bOpenEndJob, bool Abort)
        {
            if (IsI32Plugin())
                return _I32PrintDriverObj.CloseOutputFile(bOpenEndJob, Abort);
            else
                return _PrintDriverObj.CloseOutputFile(bOpenEndJob, Abort);
        }
        #endregion
        /// <summary>
        /// Reads the last error from the backend selected by IsI32Plugin and returns it unchanged.
        /// </summary>
        public Int32 GetDeviceLastError()
        {
            int LastError;
            if (IsI32Plugin())
                LastError = _I32PrintDriverObj.DeviceLastError;
            else
                LastError = _PrintDriverObj.DeviceLastError;
            return LastError;
        }

        // update/set device setup/media path
        public bool UpdateDevicePageLayout()
        {
            return true;
        }
        #region Device Layout Setup
        // deprecated, using plugin to setup change setup instead
        public bool SetupDeviceLayout()
        {
            return true;
        }
        // save media size to printer
        public void SaveDeviceLayout()
        {
            // write to device
            SaveMediaLayout();
        }
        public void ShowDeviceLayout()
        {
        }
        /// <summary>
        /// Writes only the media width and length, unit and cassette of DeviceMediaLayout; device
        /// width, length and type are read-only here. Each long is narrowed to int for the backend
        /// call.
        /// </summary>
        private void SaveMediaLayout()
        {
            if (IsI32Plugin())
                _I32PrintDriverObj.SetCurDevicePageLayoutWidthCass(
                        (int)DeviceMediaLayout.MediaWidth,
                        (int)DeviceMediaLayout.MediaLength,
                        (int)DeviceMediaLayout.Unit,
                        (int)DeviceMediaLayout.Cassette);
            else
                _PrintDriverObj.SetCurDevicePageLayoutWidthCass(
                        (int)DeviceMediaLayout.MediaWidth,
                        (int)DeviceMediaLayout.MediaLength,
                        (int)DeviceMediaLayout.Unit,
                        (int)DeviceMediaLayout.Cassette);
        }
        /// <summary>
        /// Copies the page layout of the current device into DeviceMediaLayout, then reads the
        /// cassette separately so that a failure there still leaves the layout fields filled in.
        /// </summary>
        private void ReadDeviceLayout()
        {

            if (IsI32Plugin())
            {
                NorteRo.DevicePageLayoutParam PageSetUp = _I32PrintDriverObj.GetCurDevicePageLayout();
                DeviceMediaLayout.DeviceLength = PageSetUp.DeviceLength;
                DeviceMediaLayout.DeviceWidth = PageSetUp.DeviceWidth;
                DeviceMediaLayout.MediaLength = PageSetUp.MediaLength;
                DeviceMediaLayout.MediaWidth = PageSetUp.MediaWidth;
                DeviceMediaLayout.dType = PageSetUp.Type;
                DeviceMediaLayout.Unit = PageSetUp.Unit;
            }
            else
            {
                NorteRo.DevicePageLayoutParam PageSetUp = _PrintDriverObj.GetCurDevicePageLayout();
                DeviceMediaLayout.DeviceLength = PageSetUp.DeviceLength;
                DeviceMediaLayout.DeviceWidth = PageSetUp.DeviceWidth;
                DeviceMediaLayout.MediaLength = PageSetUp.MediaLength;
                DeviceMediaLayout.MediaWidth = PageSetUp.MediaWidth;
                DeviceMediaLayout.dType = PageSetUp.Type;
                DeviceMediaLayout.Unit = PageSetUp.Unit;
            }
            try
            {
                if (IsI32Plugin())
                    DeviceMediaLayout.Cassette = _I32PrintDriverObj.GetCurDeviceCass();
                else
                    DeviceMediaLayout.Cassette = _PrintDriverObj.GetCurDeviceCass();
                // Cassette numbers outside 1 to 16, or any exception while reading one, fall back
                // to cassette 1, so DeviceMediaLayout.Cassette is always within that range after a
                // read, for example 0 or 17 become 1.
                if (DeviceMediaLayout.Cassette < 1 ||
                    DeviceMediaLayout.Cassette > 16)
                    DeviceMediaLayout.Cassette = 1;
            }
            catch
            {
                DeviceMediaLayout.Cassette = 1;
            }
        }
        #endregion
        #region Utility Functions
        /// <summary>
        /// Builds default general settings from the application folders. Every field is assigned,
        /// which C# requires before a struct declared without new can be returned.
        /// </summary>
        public static GeneralConfig MakeGeneralDefault(ApplicationConfig appCfg)
        {
            GeneralConfig g;
            g.StationName = "Station 1";
            g.HeldFolder = appCfg.GetAppHeldFolder();
            g.LogFileFolder = appCfg.GetApplicationFolder();
            g.PrintBuffer = 64;
            g.BandSize = 256;
            g.DeleteMode = DeleteMode_WhenNecessary;
            g.bDisableOPWhenJobCancel = false;
            return g;
        }
        /// <summary>
        /// Only the driver name and its full path under the devices folder are set; the other
        /// strings stay null and CassetteWidth stays 0.
        /// </summary>
        public static OutputDeviceConfig MakeOutputDeviceDefault(ApplicationConfig appCfg)
        {
            OutputDeviceConfig d = new OutputDeviceConfig();
            d.DriverName = "None.PRT";
            d.DriverFullPath = appCfg.GetAppDevicesFolder() + "\\" + d.DriverName;
            return d;
        }
        /// <summary>
        /// Converts an internal length to the user unit: 25.4 is millimetres per inch, so the
        /// non-millimetre unit is inches, for example 127000 gives 12.7 inches or 322.58 mm.
        /// </summary>
        public static double ToUserUnit(long value1, NorteRo.DrvUserUnit Unit)
        {
            double lv = (double)value1;
            double retV;
            if (Unit == NorteRo.DrvUserUnit.UnitMM)
                retV = lv / 10000 * 25.4;
            else
                retV = lv / 10000;
            return retV;
        }
        /// <summary>
        /// Only the full and part drum types count as drum devices; any other type returns false.
        /// </summary>
        public static bool IsDrumDevice(NorteRo.DrvDeviceType dType)
        {
            bool result = ((dType == NorteRo.DrvDeviceType.Full_Drum) ||
                (dType == NorteRo.DrvDeviceType.Part_Drum));
            return result;
        }
        /// <summary>
        /// Inverse of ToUserUnit, truncating toward zero, for example 25.4 mm becomes 10000
        /// internal units and 1.5 inches becomes 15000.
        /// </summary>
        public static long FromUserUnit(double value1, NorteRo.DrvUserUnit Unit)
        {
            try
            {
                if (Unit == NorteRo.DrvUserUnit.UnitMM)
                    return (long)(value1 * 10000 / 25.4);
                else
                    return (long)(value1 * 10000);
            }
            catch
            {
                return INTERNAL_MAX + 1;
            }
        }
        #endregion
        #region Output port handling
        /// <summary>
        /// The INI file sits in the executable's folder, so every station run from the same folder
        /// shares one selected port.
        /// </summary>
        public static void WriteSelectedOutputPort(string outputPort)
        {
            string Ouport_Port_File_Name_Full = "";
            Ouport_Port_File_Name_Full = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\" + Ouport_Port_File_Name;
            WinAPIFun.WritePrivateProfileString(Output_Port_App_Name, Output_Port_Key_Name, outputPort, Ouport_Port_File_Name_Full);
        }
        /// <summary>
        /// Reads at most the buffer's 256 characters, including the terminator, and returns an
        /// empty string when the file, section or key is missing, because "" is given as the
        /// default.
        /// </summary>
        public static string ReadSelectedOutputPort()
        {
            System.Text.StringBuilder returnedOutputPort = new StringBuilder(256);
            string Ouport_Port_File_Name_Full = "";
            Ouport_Port_File_Name_Full = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\" + Ouport_Port_File_Name;
            WinAPIFun.GetPrivateProfileString(Output_Port_App_Name, Output_Port_Key_Name,
                "", returnedOutputPort, returnedOutputPort.Capacity, Ouport_Port_File_Name_Full);
            return returnedOutputPort.ToString();
        }
        #endregion
        #region Callback Functions for Driver
        /// <summary>
        /// MsgType is dropped; subscribers receive only the message text.
        /// </summary>
        private void OnNewDriverMsg(int MsgType, String Message)
        {
            if (NewDriverMsgEvent != null)
                NewDriverMsgEvent(Message);
        }
        private void OnOutputFileProgress(int percent)
        {
            if (OutputFileProgressEvent != null)
                OutputFileProgressEvent(percent);
        }

        /// <summary>
        /// Raised for both backends, since the constructor wires each one to this handler; nothing
        /// is raised when no subscriber is attached.
        /// </summary>
        private void OnOutputFileFinish(int FinishCode, bool Abort)
        {
            if (OutputFileFinishEvent != null)
            {
                OutputFileFinishEvent(FinishCode, Abort);
            }
        }

        private void OnCloseFileFinish(int FinishCode, bool Abort)
        {
            if (CloseFileFinishEvent != null)
                CloseFileFinishEvent(FinishCode, Abort);
        }
        #endregion
        /// <summary>
        /// Chooses the backend by the ".I32" extension, compared case-insensitively. A stored error
        /// name wins over the current name, so after a failed ".I32" create the I32 backend is used
        /// even if a different driver loaded earlier. With no usable name it returns false and the
        /// legacy backend is used.
        /// </summary>
        public bool IsI32Plugin()
        {
            bool result = false;
            // avoid check-out config/ by checking fault i32 driver
            if (_errDriverName != "" && _errDriverName.Length >= 4)
            {
                if ((_errDriverName.Substring(_errDriverName.Length - 4, 4)).ToUpper() == ".I32")
                    result = true;
                else
                    result = false;
                return result;
            }
            if (_curDriverName == "" || _curDriverName.Length < 4)
            {
                result = false;
                return result;
            }
            if ((_curDriverName.Substring(_curDriverName.Length - 4, 4)).ToUpper() == ".I32")
                result = true;
            else
                result = false;
            return result;
        }
        // media setup handling
        public MediaSetupConfig GetMediaSetup()
        {
            // OnLineProcessor is not copied from the backend and stays false; GetOnlineProcessor
            // reads that setting separately.
            MediaSetupConfig strMediaSetupConfig = new MediaSetupConfig();

            if (IsI32Plugin())
            {
                NorteRo.DeviceMediaSetupParam mediaSetup = _I32PrintDriverObj.GetCurDeviceMediaSetup();
                strMediaSetupConfig.bCutAfterJob = mediaSetup.bCutAfterJob;
                strMediaSetupConfig.nCutAfterPage = mediaSetup.nCutAfterPage;
                strMediaSetupConfig.FeedAroundPage = mediaSetup.FeedAroundPage;
                strMediaSetupConfig.FeedBetweenJob = mediaSetup.FeedBetweenJob;
                strMediaSetupConfig.FeedBeforeCut = mediaSetup.FeedBeforeCut;
            }
            else
            {
                NorteRo.DeviceMediaSetupParam mediaSetup = _PrintDriverObj.GetCurDeviceMediaSetup();
                strMediaSetupConfig.bCutAfterJob = mediaSetup.bCutAfterJob;
                strMediaSetupConfig.nCutAfterPage = mediaSetup.nCutAfterPage;
                strMediaSetupConfig.FeedAroundPage = mediaSetup.FeedAroundPage;
                strMediaSetupConfig.FeedBetweenJob = mediaSetup.FeedBetweenJob;
                strMediaSetupConfig.FeedBeforeCut = mediaSetup.FeedBeforeCut;
            }
            return strMediaSetupConfig;
        }
        /// <summary>
        /// Each long field is narrowed to int for the backend; OnLineProcessor is not sent, as
        /// SetOnlineProcessor handles it.
        /// </summary>
        public void SetMediaSetup(MediaSetupConfig media)
        {
            if (IsI32Plugin())
                _I32PrintDriverObj.SetCurDeviceMediaSetup(media.bCutAfterJob,
                        (int)media.nCutAfterPage, (int)media.FeedAroundPage,
                        (int)media.FeedBetweenJob, (int)media.FeedBeforeCut);
            else
                _PrintDriverObj.SetCurDeviceMediaSetup(media.bCutAfterJob,
                        (int)media.nCutAfterPage, (int)media.FeedAroundPage,
                        (int)media.FeedBetweenJob, (int)media.FeedBeforeCut);
        }
        // show media manager in pluginconfig
        public bool IsSupportMediaManager()
        {
            if (IsI32Plugin())
                return _I32PrintDriverObj.IsDeviceSupportMediaManager;
            else
                return _PrintDriverObj.IsDeviceSupportMediaManager;
        }
        public bool IsDeviceSupportMenu()
        {
            if (IsI32Plugin())
                return _I32PrintDriverObj.IsDeviceSupportMenu;
            else
                return _PrintDriverObj.IsDeviceSupportMenu;
        }
        /// <summary>
        /// On a backend error only bError is set, so caption stays null and the other fields keep
        /// their defaults; callers check bError before using the entry.
        /// </summary>
        public MenuStruct GetDeviceMenu(long index)
        {
            MenuStruct m = new MenuStruct();

            if (IsI32Plugin())
            {
                NorteRo.DeviceMenuParam thisMenu = _I32PrintDriverObj.GetCurDeviceMenu((int)index);
                if (!thisMenu.bError)
                {
                    m.caption = thisMenu.Caption;
                    m.optionClass = thisMenu.OptionClass;
                    m.AdvValue = thisMenu.AdvValue;
                    m.bError = false;
                }
                else
                    m.bError = true;
            }
            else
            {
                NorteRo.DeviceMenuParam thisMenu = _PrintDriverObj.GetCurDeviceMenu((int)index);
                if (!thisMenu.bError)
                {
                    m.caption = thisMenu.Caption;
                    m.optionClass = thisMenu.OptionClass;
                    m.AdvValue = thisMenu.AdvValue;
                    m.bError = false;
                }
                else
                    m.bError = true;
            }
            return m;
        }
        /// <summary>
        /// The backend's result is not used and the method returns false regardless of what the
        /// menu function did.
        /// </summary>
        public bool DoDeviceMenuFun(int index, MenuStruct thisMenu)
        {
            if (IsI32Plugin())
                _I32PrintDriverObj.DoDeviceMenuFunction(index,
                    thisMenu.caption, (int)thisMenu.optionClass, thisMenu.AdvValue);
            else
                _PrintDriverObj.DoDeviceMenuFunction(index,
                    thisMenu.caption, (int)thisMenu.optionClass, thisMenu.AdvValue);
            return false;
        }
        /// <summary>
        /// Forwards the abort to the active backend; its outcome is reported through the finish
        /// events rather than returned here.
        /// </summary>
        public void AbortOutputFile()
        {
            if (IsI32Plugin())
                _I32PrintDriverObj.AbortOutputFile();
            else
                _PrintDriverObj.AbortOutputFile();
        }
        /// <summary>
        /// Returns the backend's cassette number without the 1 to 16 check that ReadDeviceLayout
        /// applies.
        /// </summary>
        public long GetCurDeviceCass()
        {
            if (IsI32Plugin())
                return _I32PrintDriverObj.GetCurDeviceCass();
            else
                return _PrintDriverObj.GetCurDeviceCass();
        }
        public bool IsSupportSecurity2()
        {
            if (IsI32Plugin())
                return _I32PrintDriverObj.IsSupportSecurity2();
            else
                return _PrintDriverObj.IsSupportSecurity2();
        }
        public string GetDriverPassword()
        {
            if (IsI32Plugin())
                return _I32PrintDriverObj.GetDriverPassword();
            else
                return _PrintDriverObj.GetDriverPassword();
        }
        public bool SetDriverPassword(string passw)
        {
            // Forwards the password to the backend member SetDriverPasswrod and returns its
            // result.
            if (IsI32Plugin())
                return _I32PrintDriverObj.SetDriverPasswrod(passw);
            else
                return _PrintDriverObj.SetDriverPasswrod(passw);
        }

        /// <summary>
        /// Both branches call CheckI32ConfigDeviceSupport, including the legacy backend.
        /// </summary>
        public bool CheckConfigDeviceSupport()
        {
            bool supported = false;
            if (IsI32Plugin())
                supported = _I32PrintDriverObj.CheckI32ConfigDeviceSupport();
            else
                supported = _PrintDriverObj.CheckI32ConfigDeviceSupport();
            return supported;
        }

        /// <summary>
        /// Returns an empty string until a CreateDriver call succeeds; a later failed create also
        /// clears it.
        /// </summary>
        public string GetCurDriverName()
        {
            return _curDriverName;
        }

        public bool IsDriverReady()
        {
            return _bDriverReady;
        }

    }
}
