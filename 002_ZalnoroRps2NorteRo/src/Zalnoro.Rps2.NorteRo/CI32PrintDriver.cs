/*
 * Wraps a native plugin driver, held as a raw PluginDriver pointer, behind managed methods that
 * forward to XPlugin calls and either pass the integer result through or turn it into a bool. Each
 * method that checks Plugin for null stores EC_DRV_PLUGIN_NOT_INIT in LastError, readable through
 * DeviceLastError, and returns its own fallback value instead of calling native code. The Raise
 * methods fire the four public events from integer arguments. They post through _syncControl with
 * BeginInvoke when it is set and call handlers directly otherwise. A static CurOutputDriver holds
 * one shared instance, which ResetCurOutputDriver clears.
 */
using System;
using System.Runtime.InteropServices;

namespace Zalnoro.Rps2.NorteRo
{
    public partial class CI32PrintDriver
    {
        /// <summary>
        /// Stored in LastError on every null-plugin path; OutputRasterFile also returns it.
        /// </summary>
        private const int EC_DRV_PLUGIN_NOT_INIT = -9;

        public event NewDriverMsgHandler OnNewDriverMsg;
        public event OutputFileProgressHandler OnOutputFileProgress;
        public event OutputFileFinishHandler OnOutputFileFinish;
        public event CloseFileFinishHandler OnCloseFileFinish;

        /// <summary>
        /// Shared by all instances, and any instance can clear it through ResetCurOutputDriver.
        /// </summary>
        public static CI32PrintDriver CurOutputDriver;
        private int FreezeCount;
        unsafe private PluginDriver* Plugin;
        /// <summary>
        /// Set only on the null-plugin paths below, always to -9. Nothing here clears it, so a
        /// later successful call still leaves an earlier -9 readable.
        /// </summary>
        private int LastError;

        unsafe private MessageSystemServer* MessageServer;
        /// <summary>
        /// When non-null, every Raise method posts its event through BeginInvoke on this object, so
        /// handlers run asynchronously on its thread rather than on the raising thread.
        /// </summary>
        private System.ComponentModel.ISynchronizeInvoke _syncControl;

        public CI32PrintDriver()
        {
            unsafe
            {
                // Both pointers start null, so every null-checked method fails with -9 until
                // Plugin is set.
                Plugin = null;
                LastError = 0;

                MessageServer = null;

            }

        }

        public string CurDeviceName
        {
            get{
                return GetCurDeviceName();
            }
            set{
                SetCurDeviceName(value);
            }
        }

        public string CurDeviceParam
        {
            get{
                return GetCurDeviceParam();
            }
            set{
                SetCurDeviceParame(value);
            }
        }

        // Is current device support function ConfigureDevicePreset()?
        public int IsCurDevSupportConfigDev()
        {
            unsafe
            {
                // With no plugin this returns 0, the same value as no support, so only
                // DeviceLastError tells the two cases apart.
                if (Plugin == null)
                {
                    LastError = EC_DRV_PLUGIN_NOT_INIT;
                    return 0;   //same as no support
                }
                return XPlugin.IsI32DriverSupportConfigDev(Plugin);
            }
        }

        // call device config function in Device Setting
        public bool DoConfigDev(byte[] ConfigData)
        {
            unsafe
            {

                if (Plugin == null)
                {
                    LastError = EC_DRV_PLUGIN_NOT_INIT;
                    return false;
                }

                // copy byte[] to (sbyte) char[]
                int i, j;
                // ConfigData must not be null, because Length is read here.
                j = ConfigData.Length;
                // The bytes are copied one by one into a buffer the plugin can read and write. In
                // the default unchecked context a byte 200 becomes sbyte -56 with the same bit
                // pattern.
                sbyte* data = (sbyte*)XPlugin.XXMalloc((uint)j);
                for (i = 0; i < j; ++i)
                {
                    data[i] = (sbyte)ConfigData[i];
                }

                int result = XPlugin.ConfigureDevicePreset(Plugin, data, j);

                // Copying back hands whatever the plugin wrote into the buffer to the caller's
                // array, so ConfigData is both input and output; -56 casts back to 200.
                for (i = 0; i < j; ++i)
                {
                    ConfigData[i] = (byte)data[i];
                }
                // The buffer is released only after the copy-back loop has read it.
                if (data != null) XPlugin.delete(data);

                // Only a plugin result of exactly 1 counts as success.
                return (result == 1);
            }
        }

        // Abort output file procedure("CancelPrintJob")
        public void AbortOutputFile()
        {
            unsafe
            {
                XPlugin.CancelOutputRasterFile(Plugin);
            }
        }

        // Let output procedure going go
        public int OutputRasterFile()
        {
            unsafe
            {
                if (Plugin == null)
                {
                    LastError = EC_DRV_PLUGIN_NOT_INIT;
                    // Unlike the other int methods, this returns the error code -9 itself rather
                    // than a neutral fallback.
                    return EC_DRV_PLUGIN_NOT_INIT;
                }
                return XPlugin.DoOutputRasterFile(Plugin);
            }
        }

        // close output raster file(RIP Thread calls this function to close the output file)
        public int CloseOutputFile(bool bOpenEndJob, bool bAbort)
        {
            unsafe
            {
                if (Plugin == null)
                {
                    LastError = EC_DRV_PLUGIN_NOT_INIT;
                    return 0;
                }
                // bOpenEndJob reaches the plugin as 1 for true and 0 for false.
                return XPlugin.CloseOutputFile(Plugin, bOpenEndJob ? 1 : 0);
            }
        }

        // Get Curreunt Device Cassette number
        public int GetCurDeviceCass()
        {
            unsafe
            {
                if (Plugin == null)
                {
                    LastError = EC_DRV_PLUGIN_NOT_INIT;
                    // -1 marks the no-plugin case.
                    return -1;
                }
                return XPlugin.I32DriverGetCurrentCassNoInRIPThread(Plugin);
            }
        }

        // Return TRUE If Current Driver support security2
        public bool IsSupportSecurity2()
        {
            unsafe
            {
                if (Plugin == null)
                {
                    LastError = EC_DRV_PLUGIN_NOT_INIT;
                    return false;
                }
                // Read straight from the PluginDriver struct rather than through an XPlugin call;
                // only a field value of 1 means supported.
                return ((*(Plugin)).bSupportSecurity2 == 1);
            }
        }


        // Ask the driver setup password
        public bool SetDriverPasswrod(string Password)
        {
            unsafe
            {
                if (Plugin == null)
                {
                    LastError = EC_DRV_PLUGIN_NOT_INIT;
                    return false;
                }

                // change string
                IntPtr ptr = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Password);
                // StringToHGlobalAnsi makes an unmanaged ANSI copy of Password, which the plugin
                // receives as an sbyte pointer.
                sbyte* data = (sbyte*)ptr.ToPointer();
                int result = XPlugin.SetDriverPasswrod(Plugin, data);
                IntPtr temp = new IntPtr(data);
                // The unmanaged copy is freed as soon as the plugin call returns, so the plugin
                // must not keep the pointer.
                System.Runtime.InteropServices.Marshal.FreeHGlobal(temp);

                return (result == 1);
            }
        }

        // Set Current Output Device OnLineProcessor
        public bool SetCurDeviceOnLineProcessor(bool bOnLineP)
        {
            unsafe
            {
                if (Plugin == null)
                {
                    LastError = EC_DRV_PLUGIN_NOT_INIT;
                    return false;
                }
                // True only when the plugin returns 1.
                return (XPlugin.SetOnLineProcessor(Plugin, bOnLineP ? 1 : 0) == 1);
            }
        }

        public void RaiseNewDriverMsgEvent(int ListPos)
        {
            unsafe
            {
                if (OnNewDriverMsg != null)
                {

                    // The message is read only when a handler is subscribed, and ListPos picks
                    // which entry MessageServer returns.
                    PrintDriverMsg* pDriverMsg=XPlugin.PMSGetMsgPos(MessageServer, ListPos);
                    int MsgType = pDriverMsg->MsgType;
                    // The string takes Size elements starting at the address of the Buffer field,
                    // so Size must not exceed what the message holds.
                    string MsgStr = new string(&pDriverMsg->Buffer,0,pDriverMsg->Size);
                    if (_syncControl != null)
                    {
                        object[] args = new object[] { MsgType, MsgStr };
                        // BeginInvoke returns without waiting, and args must follow the handler's
                        // parameter order, MsgType then Message.
                        _syncControl.BeginInvoke(OnNewDriverMsg,args);
                    }
                    else
                    {
                        if (OnNewDriverMsg != null)
                        {
                            // Without _syncControl the handler runs synchronously on the thread
                            // that raised the event.
                            OnNewDriverMsg(MsgType,MsgStr);
                        }
                    }
                }
            }
           
        }

        public void RaiseOutputFileProgressEvent(int percent)
        {
            if (OnOutputFileProgress != null)
            {
                if (_syncControl != null)
                {
                    object[] args = new object[] { percent };
                    // The percent value is passed unchanged; no range check is made.
                    _syncControl.BeginInvoke(OnOutputFileProgress, args);
                }
                else
                {
                    if (OnOutputFileProgress != null)
                    {
                        OnOutputFileProgress(percent);
                    }
                }
            }
        }

        public void RaiseOutputFileFinishEvent(int FinishCode, int Abort)
        {
            if (OnOutputFileFinish != null)
            {
                if (_syncControl != null)
                {
                    // Only an Abort value of exactly 1 becomes true, so 0, 2 and -1 all become
                    // false.
                    bool Ab = (Abort == 1);
                    object[] args = new object[] { FinishCode, Ab };
                    _syncControl.BeginInvoke(OnOutputFileFinish, args);
                }
                else
                {
                    if (OnOutputFileFinish != null)
                    {
                        OnOutputFileFinish(FinishCode, (Abort == 1));
                    }
                }
            }
        }

        public void RaiseCloseFileFinishEvent(int FinishCode, int Abort)
        {
            if (OnCloseFileFinish != null)
            {
                if (_syncControl != null)
                {
                    // Uses the same rule as the output-finish event, so only Abort == 1 becomes
                    // true.
                    bool Ab = (Abort == 1);
                    object[] args = new object[] { FinishCode, Ab };
                    _syncControl.BeginInvoke(OnCloseFileFinish, args);
                }
                else
                {
                    if (OnCloseFileFinish != null)
                    {
                        OnCloseFileFinish(FinishCode, (Abort == 1));
                    }
                }
            }
        }

        public void ResetCurOutputDriver()
        {
            // Clears the shared static reference, whichever instance calls it.
            CI32PrintDriver.CurOutputDriver = null;
        }

        // check the i32 device can be used to configure its RIP function
        public bool CheckI32ConfigDeviceSupport()
        {
            unsafe
            {
                // Runs the same plugin query as IsCurDevSupportConfigDev but returns a bool, true
                // only when the query returns 1.
                return (XPlugin.IsI32DriverSupportConfigDev(Plugin) == 1);
            }
        }

        private bool GetIsDeviceSupportMediaManager()
        {
            unsafe
            {
                if (Plugin == null)
                {
                    LastError = EC_DRV_PLUGIN_NOT_INIT;
                    return false;
                }
                // True only when the plugin returns 1; false also covers the no-plugin case.
                return (XPlugin.IsI32DriverSupportMediaManager(Plugin) == 1);
            }
        }

        private bool GetIsDeviceSupportMenu()
        {
            unsafe
            {
                if (Plugin == null)
                {
                    LastError = EC_DRV_PLUGIN_NOT_INIT;
                    return false;
                }
                // A result of 0 or any value other than 1 reads as no menu support.
                return (XPlugin.IsI32DriverSupportMenu(Plugin) == 1);
            }
        }

        private int GetDeviceLastError()
        {
            // Returns 0 until a null-plugin failure occurs, then -9.
            return LastError;
        }

        private void FireAllEventInQueue()
        {
        }

        /// <summary>
        /// Read-only, and each read queries the plugin again; nothing is cached.
        /// </summary>
        public bool IsDeviceSupportMediaManager
        { 
           get{
                return GetIsDeviceSupportMediaManager();
            }
        }

        public bool IsDeviceSupportMenu
        {
            get
            {
                return GetIsDeviceSupportMenu();
            }
        }

        public int DeviceLastError
        {
            get{
                return GetDeviceLastError();
            }
        }
    }
}
