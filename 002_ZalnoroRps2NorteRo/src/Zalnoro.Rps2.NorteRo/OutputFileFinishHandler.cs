using System.Runtime.InteropServices;

namespace Zalnoro.Rps2.NorteRo
{
    /// <summary>
    /// Call if finish output the file while Using I32PrintDriver.
    /// </summary>
    public delegate void OutputFileFinishHandler(int FinishCode, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool Abort);
}
