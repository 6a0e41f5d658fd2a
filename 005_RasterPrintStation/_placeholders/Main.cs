// TEMPORARY compile placeholders for issue 8: replace with real code, then delete this file.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Zalnoro.Rps2.CslRps2Sec
{
    public class Rps2Dongle
    {
        public delegate void OriginalDongleNotFoundHandler();
        public static event OriginalDongleNotFoundHandler OnOriginalDongleNotFound;
    }
}
namespace Zalnoro.Rps2.CslEpwfSec
{
    public class EpwfDongle
    {
        public delegate void OriginalDongleNotFoundHandler();
        public delegate void DemoDongleExposeHourHandler();
        public static event OriginalDongleNotFoundHandler OnOriginalDongleNotFound;
        public static event DemoDongleExposeHourHandler OnDemoDongleExposeHour;
    }
}
namespace UtilityLibrary.WinControls
{
    public class ProgressBarEx : Control
    {
        public Bitmap BackgroundBitmap { get; set; }
        public Color BackgroundColor { get; set; }
        public Border3DStyle Border3D { get; set; }
        public Color BorderColor { get; set; }
        public bool EnableBorder3D { get; set; }
        public Bitmap ForegroundBitmap { get; set; }
        public Color ForegroundColor { get; set; }
        public Color GradientEndColor { get; set; }
        public Color GradientMiddleColor { get; set; }
        public Color GradientStartColor { get; set; }
        public int Maximum { get; set; }
        public int Minimum { get; set; }
        public Color ProgressTextColor { get; set; }
        public Color ProgressTextHiglightColor { get; set; }
        public bool ShowProgressText { get; set; }
        public bool Smooth { get; set; }
        public int Step { get; set; }
        public int Value { get; set; }
    }
}
namespace Zalnoro.Rps2
{
    public class QueueViewCtrl : UserControl
    {
        public QueueViewCtrl(string queueIndex) { }
        public class MoveJobEventArgs : EventArgs
        {
            public MoveJobEventArgs(string src, string dest) { }
            public MoveJobEventArgs(string src, string dest, string file) { }
            public string SrcQueueIndex, DestQueueIndex, SelectedFileName;
        }
        public class SelectQueueEventArgs : EventArgs { public string QueueName; }
        public delegate void MoveJobEventHandler(object sender, MoveJobEventArgs e);
        public delegate void SelectQueueEventHandler(object sender, SelectQueueEventArgs e);
        public event MoveJobEventHandler MoveJobEvent;
        public event SelectQueueEventHandler SelectQueueEvent;
        public Image QueueImage { get; set; }
        public string QueueName { get; set; }
        public bool SupportMoveJob { get; set; }
        public int JobNumber { get; set; }
        public bool QueueSelected { get; set; }
        public void ReloadControlString() { }
        public void SetOutputProgress(int p) { }
    }
    public class InputFileViewCtrl : UserControl
    {
        public InputFileViewCtrl(RpsInputQueueMgr mgr, string queueIndex) { }
        public delegate void JobNumberEventHandler(object sender, JobFileViewCtrl.JobNumberEventArgs e);
        public event JobNumberEventHandler JobNumberEvent;
        public string QueueIndex { get { return null; } }
        public void UpdateQueueListJobNumber() { }
        public void ReloadControlString() { }
        public void DoSelectAllInJobList() { }
        public void DoSelectNoneInJobList() { }
        public void DoDeleteInJobList() { }
        public int TotalItemsCount { get { return 0; } }
        public int SelectedItemsCount { get { return 0; } }
    }
    public class SplashScreenForm : Form { }
    public class AboutRpsDlg : Form { }
    public class Rps1SecurityFun
    {
        public static string GetPasswordFromXml() { throw new NotImplementedException(); }
        public static void SetPasswordToXml(string s) { throw new NotImplementedException(); }
    }
    public class Rps2DonSec
    {
        public static bool IsDongleExist() { return false; }
        public static bool IsRps1Dongle() { return false; }
        public static bool IsRps2DongleExist() { return false; }
        public static bool IsEwfDongleExist() { return false; }
        public static bool IsDemoDongle() { return false; }
        public static bool CheckRps1Password(int p) { return false; }
        public static int GetSecurityNum() { return 0; }
        public static int GetCustomID() { return 0; }
        public static int GetSerialNum() { return 0; }
    }
}
