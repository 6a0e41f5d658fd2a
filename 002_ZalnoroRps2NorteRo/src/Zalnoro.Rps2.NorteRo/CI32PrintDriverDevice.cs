/*
 * Opens an .I32 output plugin through XPlugin and reaches the plugin's device for settings, menus
 * and output. CreatePrintDriver stores Plugin and MessageServer and makes this object the static
 * CurOutputDriver. After that, each device accessor goes through GetDevice. When no plugin is
 * open, GetDevice sets LastError to EC_DRV_PLUGIN_NOT_INIT and returns null, and the accessor then
 * returns a fixed default or does nothing. CreatePrintDriver must therefore succeed before any
 * accessor gives real values.
 */
using System;
using System.ComponentModel;

namespace Zalnoro.Rps2.NorteRo
{
    // opening the .I32 plugin and asking its device
    public partial class CI32PrintDriver
    {
        // open plugin plgPath + driverName; this driver raises the device's events from now on
        public bool CreatePrintDriver(string swPath, string plgPath, string driverName, int BufferSize, int BandSize,
            int VenID, int SerialNum, int Reserved, ISynchronizeInvoke SyncControl)
        {
            unsafe
            {
                // Closing first drops any plugin this driver already holds. After a failed create,
                // Plugin stays null and later accessors report EC_DRV_PLUGIN_NOT_INIT.
                ClosePrintDriver();
                Plugin = XPlugin.CreatePlugin(swPath, plgPath + driverName);
                if (Plugin == null)
                {
                    LastError = EC_DRV_PLUGIN_NOT_INIT;
                    return false;
                }
                // The message server comes from the new plugin, and ClosePrintDriver clears it
                // together with Plugin.
                MessageServer = XPlugin.PMSCreate(Plugin);
                _syncControl = SyncControl;
                // CurOutputDriver is static, so the driver created last is the current one,
                // whichever driver owns the plugin.
                CurOutputDriver = this;
                return true;
            }
        }

        public void ClosePrintDriver()
        {
            unsafe
            {
                XPlugin.DeletePlugin(Plugin);
                Plugin = null;
                MessageServer = null;
            }
        }

        private OutputDevice GetDevice()
        {
            unsafe
            {
                if (Plugin == null)
                {
                    LastError = EC_DRV_PLUGIN_NOT_INIT;
                    return null;
                }
                // The device is asked from the plugin on each call and is not cached, so it always
                // belongs to the plugin that is open now.
                return XPlugin.GetDevice(Plugin);
            }
        }

        private string GetCurDeviceName()
        {
            OutputDevice device = GetDevice();
            return (device == null) ? "" : device.CurDevice;
        }

        private void SetCurDeviceName(string DeviceName)
        {
            OutputDevice device = GetDevice();
            if (device != null) device.CurDevice = DeviceName;
        }

        private string GetCurDeviceParam()
        {
            OutputDevice device = GetDevice();
            return (device == null) ? "" : device.Get("Param");
        }

        private void SetCurDeviceParame(string Param)
        {
            OutputDevice device = GetDevice();
            if (device != null) device.Set("Param", Param);
        }

        // name of the index-th device of the driver, "" after the last
        public string DeviceName(short index)
        {
            OutputDevice device = GetDevice();
            return (device == null) ? "" : device.DeviceName(index);
        }

        public OnLineProcessorParam GetCurDeviceOnLineProcessor()
        {
            OutputDevice device = GetDevice();
            // The flag is true only when the plugin's "OnLineProcessor" value is exactly 1; any
            // other value gives false.
            return (device == null) ? new OnLineProcessorParam() : new OnLineProcessorParam(device.Int("OnLineProcessor") == 1, false);
        }

        // the plugin's own configuration dialog; returns true when the configuration file was changed
        public bool PluginConfigDisplayDlg(string plgName, string pgbName, string configPath, int parent)
        {
            unsafe
            {
                // GetDevice is only a guard here: with no plugin it sets LastError and the dialog
                // is not shown.
                if (GetDevice() == null) return false;
                // The plugin returns an int, and only 1 counts as a changed configuration.
                return (XPlugin.PluginConfigDisplayDlg(Plugin, plgName, pgbName, configPath, parent) == 1);
            }
        }

        // open the raster file for output: PrintDriverObj's OUTPUT_SUCCEED_START or an OUTPUT_FAILED_* status
        public int InitOutputRasterFile(string FileName)
        {
            OutputDevice device = GetDevice();
            // With no plugin the caller gets the driver's own error code in place of an output
            // status from the device.
            return (device == null) ? EC_DRV_PLUGIN_NOT_INIT : device.InitOutput(FileName);
        }

        public bool CheckFileValid(string FileName)
        {
            OutputDevice device = GetDevice();
            return (device != null && device.CheckFile(FileName));
        }

        public void SetCurDevicePageLayoutWidthCass(int MediaWidth, int MediaLength, int Unit, int Cassette)
        {
            OutputDevice device = GetDevice();
            if (device != null) device.SetPageLayout(MediaWidth, MediaLength, Unit, Cassette);
        }

        public DevicePageLayoutParam GetCurDevicePageLayout()
        {
            OutputDevice device = GetDevice();
            return (device == null) ? new DevicePageLayoutParam(0, 0, 0, 0, DrvUserUnit.UnitMM, DrvDeviceType.Unknown, true) : device.PageLayout();
        }

        public DeviceMediaSetupParam GetCurDeviceMediaSetup()
        {
            OutputDevice device = GetDevice();
            return (device == null) ? new DeviceMediaSetupParam(false, 0, 0, 0, 0, true) : device.MediaSetup();
        }

        public void SetCurDeviceMediaSetup(bool bCutAfterJob, int nCutAfterPage, int FeedAroundPage, int FeedBetweenJob, int FeedBeforeCut)
        {
            OutputDevice device = GetDevice();
            if (device != null) device.SetMediaSetup(bCutAfterJob, nCutAfterPage, FeedAroundPage, FeedBetweenJob, FeedBeforeCut);
        }

        public DeviceMenuParam GetCurDeviceMenu(int index)
        {
            OutputDevice device = GetDevice();
            // The fallback entry is a separator with an empty caption and the index it was asked
            // for.
            return (device == null) ? new DeviceMenuParam(index, "", DrvMenuClass.Separator, 0f, true) : device.Menu(index);
        }

        public void DoDeviceMenuFunction(int index, string caption, int optionClass, float AdvValue)
        {
            OutputDevice device = GetDevice();
            if (device != null) device.DoMenu(index, caption, optionClass, AdvValue);
        }

        public string GetDriverPassword()
        {
            OutputDevice device = GetDevice();
            return (device == null) ? "" : device.Password;
        }
    }
}
