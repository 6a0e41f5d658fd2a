// TEMPORARY compile placeholders: to be replaced by real code (issue 11) and removed.
using System;
public unsafe struct CSpoolerTransfer { public int x; }
public unsafe struct CCallbackInterface { public int x; }
public unsafe struct GCRootHandle { public int x; }
public unsafe struct _OSVERSIONINFOW { public int x; }
public unsafe struct HINSTANCE__ { public int x; }
public unsafe struct HRSRC__ { public int x; }
public unsafe struct CException { public int x; }
namespace ATL
{
    public unsafe struct IAtlStringMgr { public int x; }
    public unsafe struct CComBSTR { public int x; }
    public unsafe struct CStringW { public int x; }
    public unsafe struct CStringData { public int x; }
    public unsafe struct ATLSTRINGRESOURCEIMAGE { public int x; }
}
namespace Zalnoro.NFPSP.SpoolerTransfer
{
    public unsafe struct CCallbackProxy { public int x; }
    public partial class GCSpoolerTransfer { }
}
internal partial class Module
{
    public static unsafe ATL.CStringData* CloneData(ATL.CStringData* d) { throw new NotImplementedException(); }
    public static unsafe ATL.ATLSTRINGRESOURCEIMAGE* LoadStringResourceImage(HINSTANCE__* h, HRSRC__* r, uint id) { throw new NotImplementedException(); }
    public static unsafe int LoadString(ATL.CComBSTR* p, HINSTANCE__* h, uint id) { throw new NotImplementedException(); }
    public static unsafe void SetString(ATL.CStringW* p, char* s, int n) { throw new NotImplementedException(); }
    public static unsafe void Fork(ATL.CStringW* p, int n) { throw new NotImplementedException(); }
    public static unsafe void Reallocate(ATL.CStringW* p, int n) { throw new NotImplementedException(); }
}
namespace Zalnoro.NFPSP.SpoolerTransfer
{
    public partial class GCSpoolerTransfer
    {
        public bool AddTargetAddress(string ip, ushort port) { throw new NotImplementedException(); }
        public bool StartTransferFile(string f) { throw new NotImplementedException(); }
    }
}
