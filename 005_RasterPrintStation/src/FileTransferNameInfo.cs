using System;

namespace Zalnoro.Rps2
{
	/// <summary>
	/// A station that Send To sends jobs to (Config\stnalst.cfg): over TCP/IP to an address and port, or into a folder.
	/// </summary>
	public class FileTransferNameInfo
	{
		public string StationName = "";
		public string IpAddress = "";
		public string PortNumber = "";
		/// <summary>
		/// A new station starts as TCP/IP until the edit dialog changes it.
		/// </summary>
		public int TransferType = FileTransferNameEditDlg.TRANSFER_TYPE_TCPIP;
		public string OutputFolder = "";
	}
}
