namespace Zalnoro.Remoting.Interfaces.Rps2
{
    // remote control of a running station (served by RpsV2RemoteObject on tcp port 1234)
    public interface IRpsV2RemoteObject
    {
        bool StartInput();
        bool StopInput();
        bool StartOutput();
        bool StopOutput();
        bool IsInputStarted();
        bool IsOutputStarted();
        int GetActiveQueJobNum();
    }
}
