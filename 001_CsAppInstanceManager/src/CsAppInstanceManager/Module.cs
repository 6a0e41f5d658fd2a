/*
 * Declares the kernel32 event, wait and handle functions that the instance manager calls through
 * raw pointers, plus the security-attributes layout that CreateEventW takes.
 */
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// Sequential layout matches native SECURITY_ATTRIBUTES; by Win32 convention nLength holds this
/// struct's size in bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct _SECURITY_ATTRIBUTES
{
	public uint nLength;
	public void* lpSecurityDescriptor;
	public int bInheritHandle;
}

internal class Module
{
	/// <summary>
	/// p1 is the timeout in milliseconds; a result of 0 means the handle was signaled.
	/// </summary>
	[DllImport("kernel32.dll")]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern uint WaitForSingleObject(void* p0, uint p1);

	[DllImport("kernel32.dll")]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern int SetEvent(void *p0);

	/// <summary>
	/// p1 picks manual reset, p2 the initial state and p3 a null-terminated UTF-16 name.
	/// </summary>
	[DllImport("kernel32.dll")]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern void *CreateEventW(_SECURITY_ATTRIBUTES *p0, int p1, int p2, ushort *p3);

	[DllImport("kernel32.dll")]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern void *OpenEventW(uint p0, int p1, ushort *p2);

	[DllImport("kernel32.dll")]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern int CloseHandle(void *p0);
}
