// TEMPORARY compile placeholders for issue 10: replace with real code, then delete this file.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace CslRasterPreview
{
    public class PreviewParamExMc { public int hDisplayDC, ColorType, X, Y, W, H, ReducedRoamType, ReduceScale; public string FullPath; public bool bMultiThread; }
    public class GCRasterPreview {
        public bool CreateCPViewObjectEx(PreviewParamExMc p, int n, ArrayList files) { throw new NotImplementedException(); }
        public void AddPreviewColor(int c) { throw new NotImplementedException(); }
        public bool StartPreviewEx() { throw new NotImplementedException(); }
        public System.Drawing.Bitmap CheckPreviewReadyEx() { throw new NotImplementedException(); }
        public void ClosePreviewObjectEx() { throw new NotImplementedException(); }
    }
}
namespace Zalnoro.Rps2
{
    public class PgbPreviewInfoClass { public string GetPreviewFile(int i) { throw new NotImplementedException(); } }
    public class JobPreviewDlg : Form
    {
        public JobPreviewDlg(string folder) { }
        public delegate void ClosePreviewEventHandler(object sender, EventArgs e);
        public event ClosePreviewEventHandler ClosePreviewEvent;
        public void SetPreviewFile(int i, string path) { }
    }
    public class JobPreviewDisplayCtrl : Control { }
    public class JobPreviewThumbnailDlg
    {
        public class PreviewCoordinateChangeEventArgs : EventArgs { public PreviewCoordinateChangeEventArgs(int x, int y, bool b) { } }
    }
    public class ProgressDlg : Form
    {
        public ProgressDlg(int a, double r, NfrPreviewInfoClass i) { }
        public ProgressDlg(int a, double r, PgbPreviewInfoClass i, int hdc, int x, int y, int w, int h) { }
        public Bitmap GetResultBitmap() { throw new NotImplementedException(); }
    }
    public class NfrPreviewDllFun { public class PreviewParamEx { public int w, h, X, Y, RoamType, ColorType, sScale, bMultiThread, hdc; public string FilePath; } }
}
