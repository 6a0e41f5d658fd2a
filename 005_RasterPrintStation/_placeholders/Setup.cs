// TEMPORARY compile placeholders for issue 7: replace with real code, then delete this file.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Zalnoro.Rps2
{
    public class InputQueueSetupMgrDlg : Form
    {
        public InputQueueSetupMgrDlg(RpsInputQueueMgr m, ApplicationConfig c, PrintDriverObj.OutputDeviceConfig d, PrintDriverObj.DevicePageLayout l, bool a, bool b) { }
    }
    public class DefaultPageLayoutEditDlg : Form
    {
        public DefaultPageLayoutEditDlg(PrintDriverObj.DevicePageLayout l, InputQueueUserDefinedSetting s) { }
    }
    public class FilenameRulesMgrForm : Form { public FilenameRulesMgrForm(string f) { } }
}
