using System;
using System.IO;

namespace Zalnoro.Rps2
{
    /// <summary>
    /// The TCP/IP input type: files sent to the queue's port (CslLPRtcpPort) land in the input folder
    /// and are taken as a file that arrived in a spool folder.
    /// </summary>
    public partial class RpsInputQueue
    {
        /// <summary>
        /// The port instance exists only between StartTcpIpInput and StopTcpIpInput, and null means
        /// TCP/IP input is not running.
        /// </summary>
        private CslLPRtcpPort _tcpIpPort;
        private delegate void TakeInputFileHandler(string filePath);

        private void StartTcpIpInput()
        {
            // The port writes received files into the input folder, so the folder must exist
            // before the port is created and started.
            Directory.CreateDirectory(_inputFolder);
            _tcpIpPort = new CslLPRtcpPort(PortNumber, _inputFolder);
            // The handler is attached before Start, so a file that arrives right after start-up is
            // still reported.
            _tcpIpPort.FileReceivedEvent += new CslLPRtcpPort.FileReceivedEventHandler(OnTcpIpFileReceived);
            _tcpIpPort.Start();
        }

        private void StopTcpIpInput()
        {
            if (_tcpIpPort != null)
            {
                _tcpIpPort.Stop();
                // Clearing the field lets StopTcpIpInput run twice without stopping the same port
                // again.
                _tcpIpPort = null;
            }
        }

        private void OnTcpIpFileReceived(string filePath)
        {
            // When a sync control is set, BeginInvoke queues TakeInputFile on that control's
            // thread and returns without waiting for it.
            if (_syncCtrl != null)
            {
                _syncCtrl.BeginInvoke(new TakeInputFileHandler(TakeInputFile), new object[] { filePath });
            }
            else
            {
                TakeInputFile(filePath);
            }
        }
    }
}
