/*
 * Wraps kernel32 functions: the INI read and write calls are exposed directly, and free disk space
 * is reached through a small helper. CharSet.Auto selects the Unicode variants of the INI
 * functions on current Windows. GetDiskFreeSpace calls the private GetDiskFreeSpaceEx import. It
 * turns a failed call into an exception and returns the bytes available to the calling user.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Zalnoro.Rps2
{
    /// <summary>
    /// API for Win32
    /// </summary>
    public class WinAPIFun
    {
        //--------------------
        //--- INI Function ---
        //--------------------
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetPrivateProfileInt(
            String lpApplicationName,
            String lpKeyName,
            int nDefault,
            String lpFileName
            );

        /// <summary>
        /// The caller must give lpReturnedString a capacity of at least nSize. The return value is
        /// the number of characters copied, excluding the terminator. A value that does not fit is
        /// truncated.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetPrivateProfileString(
            String lpApplicationName,
            String lpKeyName,
            String lpDefault,
            StringBuilder lpReturnedString,
            int nSize,
            String lpFileName
            );

        /// <summary>
        /// Returns nonzero on success; per Win32 rules a null lpKeyName removes the whole section
        /// and a null lpString removes the key.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int WritePrivateProfileString(
            String lpApplicationName,
            String lpKeyName,
            String lpString,
            String lpFileName
            );

        //----------------------
        //--- Hdd SpaceFunction ---
        //----------------------
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)] 
        private static extern int GetDiskFreeSpaceEx(string DirectoryName, out ulong FreeBytesAvailable, out ulong TotalNumberOfBytes, out ulong TotalNumberOfFreeBytes); 

        /// <summary>
        /// Get Hdd Space in bytes
        /// </summary>
        /// <param name="dirpath"> directory path</param>
        /// <returns> Free Space</returns>
        public static ulong GetDiskFreeSpace(string dirpath)
        {
            ulong freeByteForCaller;
            ulong totalByte;
            ulong freeByte;

            // A zero return means the query failed; throwing keeps a failed call from being
            // mistaken for a full disk, though the message does not carry the Win32 error.
            if (GetDiskFreeSpaceEx(dirpath, out freeByteForCaller, out totalByte, out freeByte) == 0)
            {
                throw new Exception("cannot call function");
            }

            // The bytes available to the caller can be less than the total free bytes when
            // per-user disk quotas apply, so this is the figure that matters for writing files.
            return freeByteForCaller;
        }

    }//// class WinAPIFun ////
} // namespace
