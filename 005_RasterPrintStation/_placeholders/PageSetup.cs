// TEMPORARY compile placeholders for issue 9: replace with real code, then delete this file.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Zalnoro.Rps2
{
    public class AddCustomColorForm : Form
    {
        public AddCustomColorForm(HybridDictionary t, EditCustomColorTableForm.ColorTableStruct c) { }
        public EditCustomColorTableForm.ColorTableStruct ResultColorStruct { get { throw new NotImplementedException(); } }
    }
    public class ClsJobInfoChg {
        public int OldCopies, NewCopies, OldExposure, NewExposure; public bool OldbLock, NewbLock, OldbChgAllPages, NewbChgAllPages, Oldnetgate, Newnetgate, OldMirror, NewMirror, Changed;
        public void ChangeAllSelectedPages(ListView l, HeldJobListMgr m) { throw new NotImplementedException(); }
        public void ChangeOnePage(HeldJobInfo j) { throw new NotImplementedException(); }
    }
    public class ClsJobConfigDevChg {
        public string FilePath; public bool Changed;
        public void SetDataSize(int n) { throw new NotImplementedException(); }
        public void SetOldData(byte[] b) { throw new NotImplementedException(); }
        public void SetNewData(byte[] b) { throw new NotImplementedException(); }
        public byte[] GetNewData() { throw new NotImplementedException(); }
        public void ChangeAllSelectedPages(ListView l, bool b) { throw new NotImplementedException(); }
        public void ChangeOnePage(HeldJobInfo j) { throw new NotImplementedException(); }
    }
    public class CslRpsCppDll
    {
        public struct RpsCppOutFile { public string FileName; public int size; }
        public class RpsCppParam { public string FullPath, OutputPath, TempPath; public int CropNum, Rotation, MarkIndex, MarkLength, MarkLineWidth; }
        public struct RpsCppInfo { public int Index, CropLeft, CropRight, CropTop, CropBottom, BleedLeft, BleedRight, BleedTop, BleedBottom, Select; }
        public class RpsCppStatus { public int ErrNum; }
        public static int CreateRpsCppObject(RpsCppParam p, RpsCppInfo[] i, int n, RpsCppStatus s) { throw new NotImplementedException(); }
        public static int StartRpsCppFunction(int h, RpsCppStatus s) { throw new NotImplementedException(); }
        public static int CheckRpsCppProgress(int h, RpsCppStatus s) { throw new NotImplementedException(); }
        public static int GetRpsCppOutputFileNum(int h, RpsCppStatus s) { throw new NotImplementedException(); }
        public static int GetRpsCppOutputFileList(int h, ref RpsCppOutFile f, int i, RpsCppStatus s) { throw new NotImplementedException(); }
        public static int CloseRpsCppObject(int h, RpsCppStatus s) { throw new NotImplementedException(); }
    }
}
