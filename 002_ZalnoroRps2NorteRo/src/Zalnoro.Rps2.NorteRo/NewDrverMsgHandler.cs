namespace Zalnoro.Rps2.NorteRo
{
    /// <summary>
    /// called if there are those msg generated during rip thread.
    /// The driver msg will handle by this callback handler.
    /// </summary>
    public delegate void NewDriverMsgHandler(int MsgType, string Message);
}
