// Stand-in for the ATL/MFC/Win32 runtime types and CString helpers that 004's decompiled Module names (32-bit layouts).
using System;

public struct HINSTANCE__ { public int unused; }
public struct HRSRC__ { public int unused; }
public struct CException { public int vfptr; }
public unsafe struct _OSVERSIONINFOW { public uint dwOSVersionInfoSize, dwMajorVersion, dwMinorVersion, dwBuildNumber, dwPlatformId; public fixed char szCSDVersion[128]; }
// gcroot<T>: the GCHandle of a managed object, as an int (Mono's handles are small integers, also on 64-bit)
public struct GCRootHandle { public int handle; }

namespace ATL
{
	public struct IAtlStringMgr { public int vfptr; }
	public unsafe struct CComBSTR { public char* m_str; }
	public struct CStringW { public int m_pszData; }
	public struct CStringData { public int pStringMgr; public int nDataLength; public int nAllocLength; public int nRefs; }
	public struct ATLSTRINGRESOURCEIMAGE { public ushort nLength; public char achString; }
}

internal partial class Module
{
	// Nothing calls Module's CString/CComBSTR resource paths (CopyConstruct, PrepareWrite, SetString, LoadString, LoadStringResource).
	public static unsafe ATL.CStringData* CloneData(ATL.CStringData* d) { throw new NotSupportedException(); }
	public static unsafe ATL.ATLSTRINGRESOURCEIMAGE* LoadStringResourceImage(HINSTANCE__* h, HRSRC__* r, uint id) { throw new NotSupportedException(); }
	public static unsafe int LoadString(ATL.CComBSTR* p, HINSTANCE__* h, uint id) { throw new NotSupportedException(); }
	public static unsafe void SetString(ATL.CStringW* p, char* s, int n) { throw new NotSupportedException(); }
	public static unsafe void Fork(ATL.CStringW* p, int n) { throw new NotSupportedException(); }
	public static unsafe void Reallocate(ATL.CStringW* p, int n) { throw new NotSupportedException(); }
}
