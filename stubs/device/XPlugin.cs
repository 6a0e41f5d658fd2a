// Stand-in for the native .I32 plugin interface (XPlugin, PluginDriver, MessageSystemServer, PrintDriverMsg) over the device stand-in.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Zalnoro.Rps2.NorteRo
{
    public unsafe struct PluginDriver
    {
        public int bSupportSecurity2;
        public IntPtr Device;                   // GCHandle of the OutputDevice
        public MessageSystemServer* MessageServer;
    }

    // the driver messages, each an unmanaged PrintDriverMsg
    public unsafe struct MessageSystemServer
    {
        public int Count;
        public PrintDriverMsg** List;
    }

    public unsafe struct PrintDriverMsg
    {
        public int MsgType;
        public int Size;
        public char Buffer;                     // first of Size characters
    }

    public static unsafe class XPlugin
    {
        // opens the device file plgFile; its settings are kept in <swPath>Config\Driver\<file name>.cfg
        public static PluginDriver* CreatePlugin(string swPath, string plgFile)
        {
            if (!File.Exists(plgFile)) return null;
            OutputDevice device = new OutputDevice(plgFile, swPath + "Config\\Driver\\" + Path.GetFileName(plgFile.Replace('\\', '/')) + ".cfg");
            PluginDriver* p = (PluginDriver*)XXMalloc((uint)sizeof(PluginDriver));
            p->bSupportSecurity2 = device.Int("Security2");
            p->Device = GCHandle.ToIntPtr(GCHandle.Alloc(device));
            p->MessageServer = null;
            IntPtr plugin = (IntPtr)p;
            device.Message = delegate(int type, string text)
            {
                int pos = PMSAddMsg(((PluginDriver*)plugin)->MessageServer, type, text);
                if (CI32PrintDriver.CurOutputDriver != null && pos >= 0) CI32PrintDriver.CurOutputDriver.RaiseNewDriverMsgEvent(pos);
            };
            device.Progress = delegate(int percent)
            {
                if (CI32PrintDriver.CurOutputDriver != null) CI32PrintDriver.CurOutputDriver.RaiseOutputFileProgressEvent(percent);
            };
            device.Finish = delegate(int code, int abort)
            {
                if (CI32PrintDriver.CurOutputDriver != null) CI32PrintDriver.CurOutputDriver.RaiseOutputFileFinishEvent(code, abort);
            };
            device.CloseFinish = delegate(int code, int abort)
            {
                if (CI32PrintDriver.CurOutputDriver != null) CI32PrintDriver.CurOutputDriver.RaiseCloseFileFinishEvent(code, abort);
            };
            return p;
        }

        public static void DeletePlugin(PluginDriver* p)
        {
            if (p == null) return;
            GCHandle h = GCHandle.FromIntPtr(p->Device);
            ((OutputDevice)h.Target).Close();
            h.Free();
            PMSDelete(p->MessageServer);
            delete(p);
        }

        public static OutputDevice GetDevice(PluginDriver* p)
        {
            return (OutputDevice)GCHandle.FromIntPtr(p->Device).Target;
        }

        public static MessageSystemServer* PMSCreate(PluginDriver* p)
        {
            MessageSystemServer* s = (MessageSystemServer*)XXMalloc((uint)sizeof(MessageSystemServer));
            s->Count = 0;
            s->List = null;
            p->MessageServer = s;
            return s;
        }

        public static void PMSDelete(MessageSystemServer* s)
        {
            if (s == null) return;
            for (int i = 0; i < s->Count; i++) delete(s->List[i]);
            delete(s->List);
            delete(s);
        }

        private static int PMSAddMsg(MessageSystemServer* s, int type, string text)
        {
            if (s == null) return -1;
            lock (typeof(XPlugin))
            {
                PrintDriverMsg* msg = (PrintDriverMsg*)XXMalloc((uint)(sizeof(PrintDriverMsg) + 2 * text.Length));
                msg->MsgType = type;
                msg->Size = text.Length;
                char* buffer = &msg->Buffer;
                for (int i = 0; i < text.Length; i++) buffer[i] = text[i];
                PrintDriverMsg** list = (PrintDriverMsg**)XXMalloc((uint)((s->Count + 1) * sizeof(IntPtr)));
                for (int i = 0; i < s->Count; i++) list[i] = s->List[i];
                delete(s->List);
                s->List = list;
                s->List[s->Count] = msg;
                return s->Count++;
            }
        }

        public static PrintDriverMsg* PMSGetMsgPos(MessageSystemServer* s, int pos)
        {
            return s->List[pos];
        }

        public static void* XXMalloc(uint n)
        {
            return (void*)Marshal.AllocHGlobal((int)n);
        }

        public static void delete(void* p)
        {
            if (p != null) Marshal.FreeHGlobal((IntPtr)p);
        }

        // the stand-in device has no preset configuration (size 0) and no configuration dialog
        public static int IsI32DriverSupportConfigDev(PluginDriver* p)
        {
            return 0;
        }

        public static int PluginConfigDisplayDlg(PluginDriver* p, string plgName, string pgbName, string configPath, int parent)
        {
            return 0;
        }

        public static int ConfigureDevicePreset(PluginDriver* p, sbyte* d, int n)
        {
            return 0;
        }

        public static void CancelOutputRasterFile(PluginDriver* p)
        {
            if (p != null) GetDevice(p).Abort();
        }

        public static int DoOutputRasterFile(PluginDriver* p)
        {
            return GetDevice(p).StartOutput();
        }

        public static int CloseOutputFile(PluginDriver* p, int b)
        {
            return GetDevice(p).CloseOutput();
        }

        public static int I32DriverGetCurrentCassNoInRIPThread(PluginDriver* p)
        {
            return GetDevice(p).Int("Cassette");
        }

        public static int SetDriverPasswrod(PluginDriver* p, sbyte* s)
        {
            GetDevice(p).Password = new string(s);
            return 1;
        }

        public static int SetOnLineProcessor(PluginDriver* p, int b)
        {
            GetDevice(p).Set("OnLineProcessor", b);
            return 1;
        }

        public static int IsI32DriverSupportMediaManager(PluginDriver* p)
        {
            return GetDevice(p).Int("MediaManager");
        }

        public static int IsI32DriverSupportMenu(PluginDriver* p)
        {
            return GetDevice(p).Menu(0).bError ? 0 : 1;
        }
    }
}
