using System.Runtime.InteropServices;

namespace Zalnoro.Rps2.NorteRo
{
    /// <summary>
    /// Call by CI32PrintDriver while Raster file is closed after OutputFile(xxx);
    /// </summary>
    public delegate void CloseFileFinishHandler(int FinishCode, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool Abort);
}
