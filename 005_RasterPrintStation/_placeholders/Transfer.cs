// TEMPORARY compile placeholders for issue 11: replace with real code, then delete this file.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Zalnoro.Rps2
{
    public class FileTransferNameInfo { public string StationName, IpAddress, OutputFolder; public string PortNumber; public int TransferType; }
    public class FileTransferNameListDlg : Form { public FileTransferNameListDlg(ArrayList l) { } }
}
