// Stand-in for the output plugins' device configuration DLL: writes the device's configuration file for a queue.
using System;
using System.IO;

namespace Zalnoro.Rps2
{
    public class SecurityParam
    {
        public int customID;
        public int uniqueID;
    }

    public class PluginConfigDllFun
    {
        /// <summary>Name of the configuration file the plugin writes for the device.</summary>
        public static string GetConfigDeviceFileName(string deviceName)
        {
            return deviceName + ".dcf";
        }

        /// <summary>
        /// The plugin's device configuration (here without a dialog): writes the device's configuration into cfgFolder.
        /// </summary>
        public static int Csl_PluginConfigPlgCall(string driverPath, string deviceName, string cfgFolder, int hWnd, int option, SecurityParam secParam)
        {
            File.WriteAllText(cfgFolder + "\\" + GetConfigDeviceFileName(deviceName),
                "[Device]\r\nName=" + deviceName + "\r\nDriver=" + driverPath + "\r\n");
            return 1;
        }
    }
}
