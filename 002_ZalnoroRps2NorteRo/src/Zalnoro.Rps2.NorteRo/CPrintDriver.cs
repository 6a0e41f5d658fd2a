/*
 * Drives an old .prt output plugin through an OutputDevice opened straight from the file, with the
 * same methods as the .I32 driver. CreatePrintDriver wires the device's four callbacks to this
 * class's events through the static CurOutputDriver. Raise then delivers each event, through
 * ISynchronizeInvoke when one was given. The device accessors go through GetDevice, which records
 * EC_DRV_PLUGIN_NOT_INIT in LastError when no plugin is open. The configuration methods return
 * fixed unsupported values.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace Zalnoro.Rps2.NorteRo
{
    /// <summary>
    /// Print driver for the old .prt plugins: the same interface as CI32PrintDriver.
    /// </summary>
    public class CPrintDriver
    {
        /// <summary>
        /// Returned by the output methods, and stored in LastError, when no plugin is open.
        /// </summary>
        private const int EC_DRV_PLUGIN_NOT_INIT = -9;

        public event NewDriverMsgHandler OnNewDriverMsg;
        public event OutputFileProgressHandler OnOutputFileProgress;
        public event OutputFileFinishHandler OnOutputFileFinish;
        public event CloseFileFinishHandler OnCloseFileFinish;

        /// <summary>
        /// It is shared by all instances. The callbacks look it up when they fire, so events go to
        /// the driver created last, and they are dropped once ResetCurOutputDriver sets it to null.
        /// </summary>
        public static CPrintDriver CurOutputDriver;
        private OutputDevice Plugin;
        private int LastError;
        private ISynchronizeInvoke _syncControl;

        // open plugin plgPath + driverName; this driver raises the device's events from now on
        public bool CreatePrintDriver(string swPath, string plgPath, string driverName, int BufferSize, int BandSize,
            int VenID, int SerialNum, int Reserved, ISynchronizeInvoke SyncControl)
        {
            ClosePrintDriver();
            // Only the file's existence is checked. Plugin is already null from ClosePrintDriver,
            // so a missing file leaves the driver closed.
            if (!File.Exists(plgPath + driverName))
            {
                LastError = EC_DRV_PLUGIN_NOT_INIT;
                return false;
            }
            // No separator is inserted, so swPath must end with one. For example, swPath
            // "C:\\Rps\\" with driverName "a.prt" gives "C:\\Rps\\Config\\Driver\\a.prt.cfg".
            Plugin = new OutputDevice(plgPath + driverName, swPath + "Config\\Driver\\" + driverName + ".cfg");
            Plugin.Message = delegate(int type, string text) { if (CurOutputDriver != null) CurOutputDriver.Raise(CurOutputDriver.OnNewDriverMsg, type, text); };
            Plugin.Progress = delegate(int percent) { if (CurOutputDriver != null) CurOutputDriver.Raise(CurOutputDriver.OnOutputFileProgress, percent); };
            // The plugin's abort flag is an int, and only 1 becomes true.
            Plugin.Finish = delegate(int code, int abort) { if (CurOutputDriver != null) CurOutputDriver.Raise(CurOutputDriver.OnOutputFileFinish, code, abort == 1); };
            Plugin.CloseFinish = delegate(int code, int abort) { if (CurOutputDriver != null) CurOutputDriver.Raise(CurOutputDriver.OnCloseFileFinish, code, abort == 1); };
            _syncControl = SyncControl;
            CurOutputDriver = this;
            return true;
        }

        /// <summary>
        /// The handler is the event's delegate read when the callback fires. It is null when nobody
        /// subscribed, and then nothing is raised.
        /// </summary>
        private void Raise(Delegate handler, params object[] args)
        {
            if (handler == null) return;
            // BeginInvoke returns without waiting, and the handler runs later on the sync
            // control's thread. Without a sync control, DynamicInvoke runs it at once on the
            // thread that made the callback.
            if (_syncControl != null)
                _syncControl.BeginInvoke(handler, args);
            else
                handler.DynamicInvoke(args);
        }

        public void ClosePrintDriver()
        {
            // The device is closed before the reference is dropped, and it is skipped when none is
            // open.
            if (Plugin != null) Plugin.Close();
            Plugin = null;
        }

        public void ResetCurOutputDriver()
        {
            CPrintDriver.CurOutputDriver = null;
        }

        private OutputDevice GetDevice()
        {
            // LastError is only set here and never cleared, so DeviceLastError keeps the last
            // failure even after a plugin is opened.
            if (Plugin == null) LastError = EC_DRV_PLUGIN_NOT_INIT;
            return Plugin;
        }

        public string CurDeviceName
        {
            get { return (GetDevice() == null) ? "" : Plugin.CurDevice; }
            set { if (GetDevice() != null) Plugin.CurDevice = value; }
        }

        public string CurDeviceParam
        {
            get { return (GetDevice() == null) ? "" : Plugin.Get("Param"); }
            set { if (GetDevice() != null) Plugin.Set("Param", value); }
        }

        public string DeviceName(short index)
        {
            return (GetDevice() == null) ? "" : Plugin.DeviceName(index);
        }

        // the old plugins have no preset configuration and no configuration dialog
        public int IsCurDevSupportConfigDev()
        {
            return 0;
        }

        public bool CheckI32ConfigDeviceSupport()
        {
            return false;
        }

        public bool DoConfigDev(byte[] ConfigData)
        {
            return false;
        }

        public bool PluginConfigDisplayDlg(string plgName, string pgbName, string configPath, int parent)
        {
            return false;
        }

        public bool CheckFileValid(string FileName)
        {
            return (GetDevice() != null && Plugin.CheckFile(FileName));
        }

        public int InitOutputRasterFile(string FileName)
        {
            return (GetDevice() == null) ? EC_DRV_PLUGIN_NOT_INIT : Plugin.InitOutput(FileName);
        }

        public int OutputRasterFile()
        {
            return (GetDevice() == null) ? EC_DRV_PLUGIN_NOT_INIT : Plugin.StartOutput();
        }

        public void AbortOutputFile()
        {
            if (GetDevice() != null) Plugin.Abort();
        }

        public int CloseOutputFile(bool bOpenEndJob, bool bAbort)
        {
            // With no plugin this returns 0, not EC_DRV_PLUGIN_NOT_INIT.
            return (GetDevice() == null) ? 0 : Plugin.CloseOutput();
        }

        public int DeviceLastError
        {
            get { return LastError; }
        }

        public DevicePageLayoutParam GetCurDevicePageLayout()
        {
            return (GetDevice() == null) ? new DevicePageLayoutParam(0, 0, 0, 0, DrvUserUnit.UnitMM, DrvDeviceType.Unknown, true) : Plugin.PageLayout();
        }

        public void SetCurDevicePageLayoutWidthCass(int MediaWidth, int MediaLength, int Unit, int Cassette)
        {
            if (GetDevice() != null) Plugin.SetPageLayout(MediaWidth, MediaLength, Unit, Cassette);
        }

        public int GetCurDeviceCass()
        {
            // -1 stands for no plugin, as opposed to a cassette value read from the device.
            return (GetDevice() == null) ? -1 : Plugin.Int("Cassette");
        }

        public DeviceMediaSetupParam GetCurDeviceMediaSetup()
        {
            return (GetDevice() == null) ? new DeviceMediaSetupParam(false, 0, 0, 0, 0, true) : Plugin.MediaSetup();
        }

        public void SetCurDeviceMediaSetup(bool bCutAfterJob, int nCutAfterPage, int FeedAroundPage, int FeedBetweenJob, int FeedBeforeCut)
        {
            if (GetDevice() != null) Plugin.SetMediaSetup(bCutAfterJob, nCutAfterPage, FeedAroundPage, FeedBetweenJob, FeedBeforeCut);
        }

        public bool SetCurDeviceOnLineProcessor(bool bOnLineP)
        {
            if (GetDevice() == null) return false;
            // Stored as 1 or 0, which GetCurDeviceOnLineProcessor reads back as true only for 1.
            Plugin.Set("OnLineProcessor", bOnLineP ? 1 : 0);
            return true;
        }

        public OnLineProcessorParam GetCurDeviceOnLineProcessor()
        {
            return (GetDevice() == null) ? new OnLineProcessorParam() : new OnLineProcessorParam(Plugin.Int("OnLineProcessor") == 1, false);
        }

        public bool IsDeviceSupportMediaManager
        {
            get { return (GetDevice() != null && Plugin.Int("MediaManager") == 1); }
        }

        public bool IsDeviceSupportMenu
        {
            // Menu support is judged only by whether the device's first menu entry comes back
            // without its error flag.
            get { return (GetDevice() != null && !Plugin.Menu(0).bError); }
        }

        public DeviceMenuParam GetCurDeviceMenu(int index)
        {
            return (GetDevice() == null) ? new DeviceMenuParam(index, "", DrvMenuClass.Separator, 0f, true) : Plugin.Menu(index);
        }

        public void DoDeviceMenuFunction(int index, string caption, int optionClass, float AdvValue)
        {
            if (GetDevice() != null) Plugin.DoMenu(index, caption, optionClass, AdvValue);
        }

        public bool IsSupportSecurity2()
        {
            return (GetDevice() != null && Plugin.Int("Security2") == 1);
        }

        public string GetDriverPassword()
        {
            return (GetDevice() == null) ? "" : Plugin.Password;
        }

        public bool SetDriverPasswrod(string Password)
        {
            // The result reports only whether a plugin is open; the device's handling of the
            // password is not checked.
            if (GetDevice() == null) return false;
            Plugin.Password = Password;
            return true;
        }
    }
}
