// TEMPORARY compile placeholders for issue 4: replace with real code, then delete this file.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Zalnoro.Rps2
{
    public class OutputDeviceSetupDlg : Form
    {
        public OutputDeviceSetupDlg(ApplicationConfig cfg, bool ce) { }
        public static string GetPlgPathFromDriverPath(string a, string b) { throw new NotImplementedException(); }
    }
}
