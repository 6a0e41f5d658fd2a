namespace Zalnoro.Rps2.NorteRo
{
    /// <summary>
    /// This handler receives progress report as generating file
    /// </summary>
    public delegate void OutputFileProgressHandler(int percent);
}
