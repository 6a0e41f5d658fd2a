/*
 * Sends a file to a list of network printers over LPR, behind a native-style C interface.
 * GCSpoolerTransfer allocates an unmanaged CSpoolerTransfer and callback proxy, and the Module
 * functions take that struct pointer. They recover its CSpoolerSender through a GCHandle and
 * forward each call to it. The sender sends the file to each target in turn on a background
 * thread. It reports progress, finish or error through the Module.CallbackProxy functions with the
 * proxy. Status and CurSize are read from other threads. Targets must be added before
 * StartTransferFile, and Cancel stops the run and waits for it to end.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Zalnoro.NFPSP.SpoolerTransfer;

#pragma warning disable 1591

//The native side of the transfer: CSpoolerTransfer sends a file to each target
//address as an LPR job (RFC 1179: receive job, control file with the file name
//in its N line, data file) and calls back through its CCallbackInterface.

public struct CCallbackInterface
{
    public int vfptr;
}

public struct CSpoolerTransfer
{
    public int m_hSender;   //GCHandle of its CSpoolerSender
}

namespace Zalnoro.NFPSP.SpoolerTransfer
{
    //CCallbackInterface implemented for a GCSpoolerTransfer: the gcroot sits at offset 4.
    public struct CCallbackProxy
    {
        public CCallbackInterface Base;
        public GCRootHandle m_Owner;
    }

    public partial class GCSpoolerTransfer
    {
        private unsafe CSpoolerTransfer* NewTransferObj()
        {
            // Both structs come from AllocHGlobal, so the garbage collector neither moves nor
            // frees them. The GCHandle stored in m_Owner is what keeps this object alive and
            // reachable from the proxy.
            CCallbackProxy* proxy = (CCallbackProxy*)Marshal.AllocHGlobal(sizeof(CCallbackProxy));
            proxy->m_Owner.handle = (int)GCHandle.ToIntPtr(GCHandle.Alloc(this));
            return Module.SpoolerConstruct((CSpoolerTransfer*)Marshal.AllocHGlobal(sizeof(CSpoolerTransfer)), (CCallbackInterface*)proxy);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddTargetAddress(string IPAddress, ushort IPPort)
        {
            //Description: Add an address the file is sent to.
            //Returns    : true if added.
            ATL.CComBSTR bstr;
            // StringToBSTR makes a NUL-terminated unmanaged copy, and the finally frees it even if
            // the call throws. The callee copies the text into a managed string before returning.
            bstr.m_str = (char*)Marshal.StringToBSTR(IPAddress);
            try
            {
                // Only Noerr counts as added; an address that does not parse gives
                // Fail_InvalidIPAddress and false.
                return Module.SpoolerAddTargetAddress(pTransferObj, &bstr, IPPort) == (int)SpoolerStatus.Noerr;
            }
            finally
            {
                Marshal.FreeBSTR((IntPtr)bstr.m_str);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool StartTransferFile(string FileName)
        {
            //Description: Start sending the file to the target addresses.
            //Returns    : true if the transfer started.
            ATL.CComBSTR bstr;
            bstr.m_str = (char*)Marshal.StringToBSTR(FileName);
            try
            {
                // Only Success_Start is true. A running transfer, no targets or a missing file
                // each return false.
                return Module.SpoolerTransferFile(pTransferObj, &bstr) == (int)SpoolerStatus.Success_Start;
            }
            finally
            {
                Marshal.FreeBSTR((IntPtr)bstr.m_str);
            }
        }
    }
}

internal partial class Module
{
    private static unsafe CSpoolerSender Sender(CSpoolerTransfer* p)
    {
        // This reverses SpoolerConstruct: the int in m_hSender is turned back into the GCHandle of
        // the sender.
        return (CSpoolerSender)GCHandle.FromIntPtr((IntPtr)p->m_hSender).Target;
    }

    public static unsafe partial CSpoolerTransfer* SpoolerConstruct(CSpoolerTransfer* p0, CCallbackInterface* p1)
    {
        // The struct is unmanaged and the collector cannot see it, so this handle is what keeps
        // the sender alive.
        p0->m_hSender = (int)GCHandle.ToIntPtr(GCHandle.Alloc(new CSpoolerSender((CCallbackProxy*)p1)));
        return p0;
    }

    public static unsafe partial int SpoolerAddTargetAddress(CSpoolerTransfer* p0, ATL.CComBSTR* p1, int p2)
    {
        // new string(char*) reads up to the first NUL, and the int port is narrowed back to
        // ushort.
        return Sender(p0).AddTarget(new string(p1->m_str), (ushort)p2);
    }

    public static unsafe partial int SpoolerTransferFile(CSpoolerTransfer* p0, ATL.CComBSTR* p1)
    {
        return Sender(p0).Start(new string(p1->m_str));
    }

    public static unsafe partial int SpoolerGetCurTransferSize(CSpoolerTransfer* p0)
    {
        return Sender(p0).CurSize;
    }

    public static unsafe partial int SpoolerGetStatus(CSpoolerTransfer* p0)
    {
        return (int)Sender(p0).Status;
    }

    public static unsafe partial int SpoolerCancelTransferFile(CSpoolerTransfer* p0)
    {
        return Sender(p0).Cancel();
    }

    public static unsafe partial void SpoolerClearTargetAddress(CSpoolerTransfer* p0)
    {
        Sender(p0).ClearTargets();
    }
}

internal unsafe class CSpoolerSender
{
    private CCallbackProxy* m_pCallback;
    private ArrayList m_Targets = new ArrayList();
    private string m_FileName;
    private Thread m_Thread;
    private TcpClient m_Client;
    /// <summary>
    /// Set by the thread that calls Cancel and read by the transfer thread, hence volatile.
    /// </summary>
    private volatile bool m_bCancel;
    /// <summary>
    /// Static, so job numbers are shared by all senders in the process.
    /// </summary>
    private static int m_JobNumber;
    public volatile int CurSize;
    public volatile SpoolerStatus Status = SpoolerStatus.InIdle;

    public CSpoolerSender(CCallbackProxy* pCallback)
    {
        m_pCallback = pCallback;
    }

    public int AddTarget(string ip, ushort port)
    {
        IPAddress addr;
        // Only literal IP addresses are accepted, with no host-name lookup. Duplicates are kept,
        // so the same printer then gets the file twice.
        if (!IPAddress.TryParse(ip, out addr))
            return (int)SpoolerStatus.Fail_InvalidIPAddress;
        // TransferThread takes its snapshot under the same lock.
        lock (m_Targets)
            m_Targets.Add(new IPEndPoint(addr, port));
        return (int)SpoolerStatus.Noerr;
    }

    public void ClearTargets()
    {
        lock (m_Targets)
            m_Targets.Clear();
    }

    public int Start(string fileName)
    {
        // A second Start during a run is refused, leaving the running file and targets untouched.
        if (Status == SpoolerStatus.InOutput)
            return (int)SpoolerStatus.Fail_FileTransferRunning;
        if (m_Targets.Count == 0)
            return (int)SpoolerStatus.Fail_NO_Target;
        if (!File.Exists(fileName))
            return (int)SpoolerStatus.Fail_InvalidFile;
        m_FileName = fileName;
        // Reset before the thread starts, so a new run never sees an earlier cancel.
        m_bCancel = false;
        CurSize = 0;
        // Status is set before the thread starts, so a Start right after this already returns
        // Fail_FileTransferRunning.
        Status = SpoolerStatus.InOutput;
        m_Thread = new Thread(new ThreadStart(TransferThread));
        m_Thread.IsBackground = true;
        m_Thread.Start();
        return (int)SpoolerStatus.Success_Start;
    }

    public int Cancel()
    {
        Thread thread = m_Thread;
        // Returns 0 when no transfer was ever started or the run has already ended.
        if (thread == null || Status != SpoolerStatus.InOutput)
            return 0;
        m_bCancel = true;
        // Closing the client makes a blocked Connect, Write or ReadByte in SendFile throw, so the
        // thread stops soon. The lock pairs with SendFile publishing m_Client.
        lock (this)
        {
            if (m_Client != null)
                m_Client.Close();
        }
        // The caller blocks until TransferThread ends. A run that sees m_bCancel ends without the
        // finish or error callback.
        thread.Join();
        return 1;
    }

    private void TransferThread()
    {
        IPEndPoint[] targets;
        // Works on a copy, so targets added or cleared during the run apply only to the next
        // Start.
        lock (m_Targets)
            targets = (IPEndPoint[])m_Targets.ToArray(typeof(IPEndPoint));
        foreach (IPEndPoint target in targets)
        {
            SpoolerStatus err = SendFile(target);
            // Cancel is checked before the result, so the failure that closing the client causes
            // is not reported as a network error.
            if (m_bCancel)
                break;
            // The first failing target stops the run. With targets A, B and C where B fails, A
            // gets the file and C is never tried.
            if (err != SpoolerStatus.Noerr)
            {
                Status = SpoolerStatus.InError;
                fixed (char* ip = target.Address.ToString())
                    Module.CallbackProxyOnNetworkError(m_pCallback, ip, (ushort)target.Port, (int)err);
                return;
            }
        }
        Status = SpoolerStatus.InIdle;
        if (!m_bCancel)
            Module.CallbackProxyOnFinishTransfer(m_pCallback);
    }

    private SpoolerStatus SendFile(IPEndPoint target)
    {
        TcpClient client = new TcpClient();
        // Publishes the client so that Cancel can close it.
        lock (this)
            m_Client = client;
        try
        {
            try
            {
                client.Connect(target);
            }
            catch (Exception)
            {
                // A failed connect gets its own status, apart from failures later in the exchange.
                return SpoolerStatus.Fail_NoRespondIPAddress;
            }
            NetworkStream ns = client.GetStream();
            using (FileStream fs = new FileStream(m_FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                string host = Dns.GetHostName();
                string name = Path.GetFileName(m_FileName);
                // The job number counts 001 to 999 and then wraps. For example, the 1st and 1001st
                // jobs both get "001", followed by the host name.
                string job = (Interlocked.Increment(ref m_JobNumber) % 1000).ToString("000") + host;
                byte[] ctl = Encoding.UTF8.GetBytes("H" + host + "\nP" + Environment.UserName + "\nJ" + name +
                                                   "\nldfA" + job + "\nUdfA" + job + "\nN" + name + "\n");
                // Receive-job command for the queue "RPS"; each Command waits for the printer's 0
                // acknowledgement.
                Command(ns, "\x02RPS\n");
                Command(ns, "\x02" + ctl.Length + " cfA" + job + "\n");
                ns.Write(ctl, 0, ctl.Length);
                // The NUL after the control file's bytes ends that file, and the printer
                // acknowledges it.
                Command(ns, "\0");
                Command(ns, "\x03" + fs.Length + " dfA" + job + "\n");
                // Reads in 64 KiB chunks with a progress callback after each. A 150000-byte file
                // reports 65536, 131072 and then 150000.
                byte[] buf = new byte[0x10000];
                int n;
                while ((n = fs.Read(buf, 0, buf.Length)) > 0)
                {
                    ns.Write(buf, 0, n);
                    // CurSize is reset only in Start. With two targets and a 150000-byte file, the
                    // second target counts on from 150000 to 300000.
                    CurSize += n;
                    Module.CallbackProxyOnTransferProgress(m_pCallback, CurSize);
                }
                Command(ns, "\0");
            }
            return SpoolerStatus.Noerr;
        }
        catch (Exception)
        {
            // Any other failure, such as a missing acknowledgement, a closed connection or a file
            // read error, ends up here.
            return SpoolerStatus.Fail_CannotWriteDataIPAddress;
        }
        finally
        {
            // The connection is closed after each target, whether the send succeeded or failed.
            client.Close();
        }
    }

    //Send an LPR command (or the end of a file) and wait for the 0 acknowledgement.
    private static void Command(NetworkStream ns, string cmd)
    {
        byte[] b = Encoding.UTF8.GetBytes(cmd);
        ns.Write(b, 0, b.Length);
        // ReadByte returns -1 on a closed connection, which also counts as no acknowledgement.
        if (ns.ReadByte() != 0)
            throw new IOException("LPR: no acknowledgement");
    }
}
