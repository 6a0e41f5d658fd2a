// TEMPORARY compile placeholders: to be replaced by real code (issue 4) and removed.
using System;
using System.ComponentModel;
namespace Zalnoro.Rps2.NorteRo
{
    public unsafe struct PluginDriver { public int bSupportSecurity2; }
    public unsafe struct MessageSystemServer { public int Count; }
    public unsafe struct PrintDriverMsg { public int MsgType; public int Size; public char Buffer; }
    public static unsafe class XPlugin
    {
        public static int IsI32DriverSupportConfigDev(PluginDriver* p) { throw new NotImplementedException(); }
        public static void* XXMalloc(uint n) { throw new NotImplementedException(); }
        public static int ConfigureDevicePreset(PluginDriver* p, sbyte* d, int n) { throw new NotImplementedException(); }
        public static void delete(void* p) { throw new NotImplementedException(); }
        public static void CancelOutputRasterFile(PluginDriver* p) { throw new NotImplementedException(); }
        public static int DoOutputRasterFile(PluginDriver* p) { throw new NotImplementedException(); }
        public static int CloseOutputFile(PluginDriver* p, int b) { throw new NotImplementedException(); }
        public static int I32DriverGetCurrentCassNoInRIPThread(PluginDriver* p) { throw new NotImplementedException(); }
        public static int SetDriverPasswrod(PluginDriver* p, sbyte* s) { throw new NotImplementedException(); }
        public static int SetOnLineProcessor(PluginDriver* p, int b) { throw new NotImplementedException(); }
        public static PrintDriverMsg* PMSGetMsgPos(MessageSystemServer* s, int pos) { throw new NotImplementedException(); }
        public static int IsI32DriverSupportMediaManager(PluginDriver* p) { throw new NotImplementedException(); }
        public static int IsI32DriverSupportMenu(PluginDriver* p) { throw new NotImplementedException(); }
    }
    public partial class CI32PrintDriver
    {
        private string GetCurDeviceName() { throw new NotImplementedException(); }
        private void SetCurDeviceName(string s) { throw new NotImplementedException(); }
        private string GetCurDeviceParam() { throw new NotImplementedException(); }
        private void SetCurDeviceParame(string s) { throw new NotImplementedException(); }
        public bool CreatePrintDriver(string swPath, string plgPath, string driverName, int buffer, int band, int venID, int serial, int x, ISynchronizeInvoke ctrl) { throw new NotImplementedException(); }
        public void ClosePrintDriver() { throw new NotImplementedException(); }
        public string DeviceName(short i) { throw new NotImplementedException(); }
        public OnLineProcessorParam GetCurDeviceOnLineProcessor() { throw new NotImplementedException(); }
        public bool PluginConfigDisplayDlg(string plg, string pgb, string cfg, int parent) { throw new NotImplementedException(); }
        public int InitOutputRasterFile(string f) { throw new NotImplementedException(); }
        public bool CheckFileValid(string f) { throw new NotImplementedException(); }
        public void SetCurDevicePageLayoutWidthCass(int w, int l, int u, int c) { throw new NotImplementedException(); }
        public DevicePageLayoutParam GetCurDevicePageLayout() { throw new NotImplementedException(); }
        public DeviceMediaSetupParam GetCurDeviceMediaSetup() { throw new NotImplementedException(); }
        public void SetCurDeviceMediaSetup(bool a, int b, int c, int d, int e) { throw new NotImplementedException(); }
        public DeviceMenuParam GetCurDeviceMenu(int i) { throw new NotImplementedException(); }
        public void DoDeviceMenuFunction(int i, string c, int o, float v) { throw new NotImplementedException(); }
        public string GetDriverPassword() { throw new NotImplementedException(); }
    }
    public class CPrintDriver : CI32PrintDriver { }
}
