using System;
using System.IO;
using System.Windows.Forms;

namespace Zalnoro.Rps2 {
	/// <summary>
	/// Rps2IniFunction: settings kept in Config\Rps2.ini.
	/// </summary>
	public class Rps2IniFunction {
		/// <summary>
		/// Starts with a backslash because GetDirectoryName gives no trailing separator.
		/// </summary>
		const string RPS2_INI_FILE          = "\\Config\\Rps2.ini";
		const string DEVICE_SETUP_DLG_APP   = "DeviceSetupDlg";
		const string DEVICE_SETUP_DLG_UNIT  = "Unit";

		/// <summary>
		/// Unit the device setup dialog shows sizes in: 0 mm, 1 inch.
		/// </summary>
		public static int LoadIniDeviceSetupDlgUnit() {
			string iniFilePath = Path.GetDirectoryName(Application.ExecutablePath) + RPS2_INI_FILE;
			// A missing file or key returns the default 0, millimetres.
			return WinAPIFun.GetPrivateProfileInt(DEVICE_SETUP_DLG_APP, DEVICE_SETUP_DLG_UNIT, 0, iniFilePath);
		}
	}
}
