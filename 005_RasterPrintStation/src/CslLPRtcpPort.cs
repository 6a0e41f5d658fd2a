/*
 * Listens on every local address and accepts connections on a background thread. Each connection
 * goes to the thread pool, where ReceiveJob runs the LPR exchange on the raw stream. Start must be
 * called before anything is received. Stop sets _bStopped and stops the listener, which ends the
 * accept loop and keeps jobs still in flight from raising FileReceivedEvent. A completed job is
 * reported with its full path after its connection is closed, on a pool thread.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Zalnoro.Rps2
{
    /// <summary>
    /// The TCP/IP input of an input queue: an LPR (RFC 1179) receiver on the queue's port, the
    /// counterpart of 004's CSpoolerTransfer. Each job's data file is written into the receive folder
    /// under the file name its control file gives (N line), then handed on through FileReceivedEvent.
    /// </summary>
    public class CslLPRtcpPort
    {
        public delegate void FileReceivedEventHandler(string filePath);
        public event FileReceivedEventHandler FileReceivedEvent;

        private TcpListener _listener;
        private string _folder;
        /// <summary>
        /// Volatile because Stop writes it on the caller's thread while pool threads read it.
        /// </summary>
        private volatile bool _bStopped;

        public CslLPRtcpPort(int port, string folder)
        {
            _listener = new TcpListener(IPAddress.Any, port);
            _folder = folder;
        }

        public void Start()
        {
            _listener.Start();
            Thread thread = new Thread(new ThreadStart(AcceptThread));
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            _bStopped = true;
            _listener.Stop();
        }

        private void AcceptThread()
        {
            try
            {
                while (true)
                {
                    // AcceptTcpClient blocks; Stop makes it throw, which ends this loop through
                    // the catch.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(ReceiveJob), _listener.AcceptTcpClient());
                }
            }
            catch (Exception)
            {
                // the listener was stopped
            }
        }

        private void ReceiveJob(object client)
        {
            string fileName = null;
            string filePath = null;
            bool bReceived = false;
            try
            {
                NetworkStream ns = ((TcpClient)client).GetStream();
                string line = ReadLine(ns);
                // The job must open with command byte 2. A zero byte then acknowledges each
                // command and each file.
                if (line == null || line[0] != '\x02')      // only "receive a printer job"
                    return;
                ns.WriteByte(0);
                while ((line = ReadLine(ns)) != null)
                {
                    // "\x02<count> cfA..." control file, "\x03<count> dfA..." data file
                    string[] cmd = line.Substring(1).Split(' ');
                    // E.g. "\x03150000 dfA001host" gives count 150000 and name "dfA001host".
                    long count = long.Parse(cmd[0]);
                    ns.WriteByte(0);
                    if (line[0] == '\x02')
                    {
                        MemoryStream ctl = new MemoryStream();
                        Copy(ns, ctl, count);
                        foreach (string ctlLine in Encoding.UTF8.GetString(ctl.ToArray()).Split('\n'))
                        {
                            // Path.GetFileName keeps only the last path part of the N line's name.
                            if (ctlLine.StartsWith("N"))
                                fileName = Path.GetFileName(ctlLine.Substring(1));
                        }
                    }
                    else
                    {
                        // The N name applies only if the control file arrived before the data
                        // file; otherwise the name from the subcommand line is used.
                        filePath = _folder + "\\" + (fileName != null ? fileName : Path.GetFileName(cmd[1]));
                        using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None))
                            Copy(ns, fs, count);
                    }
                    // After the file bytes the sender must send one zero byte; anything else ends
                    // the job without acknowledgement.
                    if (ns.ReadByte() != 0)
                        break;
                    // Becomes true only once a data file has been fully written and its end byte
                    // confirmed.
                    bReceived = filePath != null;
                    ns.WriteByte(0);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                ((TcpClient)client).Close();
            }
            // Runs after the connection is closed. A filePath without bReceived means the data
            // file broke off, for example through EndOfStreamException or a non-zero end byte.
            if (filePath != null && !bReceived)
                File.Delete(filePath);
            else if (bReceived && !_bStopped && FileReceivedEvent != null)
                FileReceivedEvent(filePath);
        }

        private static string ReadLine(NetworkStream ns)
        {
            MemoryStream line = new MemoryStream();
            int b;
            // Reads one byte at a time so that no file bytes after the newline are taken from the
            // stream. The newline is dropped, and null means the stream ended first.
            while ((b = ns.ReadByte()) != '\n')
            {
                if (b < 0)
                    return null;
                line.WriteByte((byte)b);
            }
            return Encoding.UTF8.GetString(line.ToArray());
        }

        private static void Copy(NetworkStream ns, Stream to, long count)
        {
            byte[] buf = new byte[0x10000];
            int n;
            for (; count > 0; count -= n)
            {
                // At most 64 KiB per read; e.g. 150000 bytes take at least three reads: 65536,
                // 65536 and 18928.
                n = ns.Read(buf, 0, (int)Math.Min(buf.Length, count));
                if (n <= 0)
                    throw new EndOfStreamException();
                to.Write(buf, 0, n);
            }
        }
    }
}
