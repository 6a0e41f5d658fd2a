/*
 * Stores the station's settings and job state in small XML files and loads them back into plain
 * objects. Two techniques are used. The general, output-device, main-window and security files are
 * written by joining start tag, value and end tag into one string. They are read back by searching
 * the first 2048 characters of the file for each tag with GetTagInternalStr. The input-queue,
 * held-job, file-transfer and current-job files are built and parsed with XmlDocument. Each
 * Load/Save pair shares the element-name constants, so a file written by a Save method is the
 * input its Load method expects.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Xml;

using Zalnoro.Rps2;

namespace Zalnoro.Rps2 {
	/// <summary>
 	/// Rps2XmlFunction.
	/// </summary>
	public class Rps2XmlFunction {
		/// <summary>
		/// Pieces that GetStartTagString, GetEndTagString and GetTagInternalStr join with a tag
		/// name, e.g. "PrintBuffer" becomes "&lt;PrintBuffer&gt;" and "&lt;/PrintBuffer&gt;".
		/// </summary>
		const string TAG_CHAR_START = "<";
		const string TAG_CHAR_STOP  = ">";
		const string TAG_CHAR_END   = "</";

		/// <summary>
		/// Booleans are stored as these exact lowercase words; every loader compares with
		/// TEXT_TRUE, so any other text, including "True" or an empty element, reads back as false.
		/// </summary>
		const string TEXT_TRUE  = "true";
		const string TEXT_FALSE = "false";

		/// <summary>
		/// Single element that wraps the whole security file; its text content is the stored
		/// string.
		/// </summary>
		const string SECURITY_CONFIG_ROOT = "SecurityConfigRoot";

		/// <summary>
		/// Element names of the main-window file; each holds an integer written with ToString and
		/// read back with int.Parse.
		/// </summary>
		const string APP_DISPLAY_PARAM_ROOT        = "AppDisplayParam";
		const string APP_DISPLAY_PARAM_MAIN_LEFT   = "MainLeft";
		const string APP_DISPLAY_PARAM_MAIN_TOP    = "MainTop";
		const string APP_DISPLAY_PARAM_MAIN_WIDTH  = "MainWidth";
		const string APP_DISPLAY_PARAM_MAIN_HEIGHT = "MainHeight";
		const string APP_DISPLAY_PARAM_MAIN_STATE  = "MainState";

		/// <summary>
		/// Element names of the output-device file, which is read by text search rather than by
		/// XmlDocument.
		/// </summary>
		const string OUT_DEV_CONFIG_ROOT             = "OutputDeviceConfig";
		const string OUT_DEV_CONFIG_DRIVER_NAME      = "DriverName";
		const string OUT_DEV_CONFIG_DEVICE_NAME      = "DeviceName";
		const string OUT_DEV_CONFIG_DRIVER_FULL_PATH = "DriverFullPath";
		const string OUT_DEV_CONFIG_PLUGIN_PROVIDER  = "PluginProvider";
		const string OUT_DEV_CONFIG_CASSETTE_WIDTH   = "CassetteWidth";

		/// <summary>
		/// General-configuration element names; PrintBuffer, BandSize and DeleteMode hold integers,
		/// and bDisableOPWhenJobCancel holds a true/false word.
		/// </summary>
		const string GENERAL_CONFIG_ROOT           = "GeneralConfig";
		const string GENERAL_CONFIG_STATION_NAME   = "StationName";
		const string GENERAL_CONFIG_HELD_FOLDER    = "HeldFolder";
		const string GENERAL_CONFIG_LOGFILE_FOLDER = "LogFileFolder";
		const string GENERAL_CONFIG_PRINT_BUFFER   = "PrintBuffer";
		const string GENERAL_CONFIG_BAND_SIZE      = "BandSize";
		const string GENERAL_CONFIG_DELETE_MODE    = "DeleteMode";
		const string GENERAL_CONFIG_DISABLE_OP     = "bDisableOPWhenJobCancel";

		/// <summary>
		/// The config root holds one RpsInputQueue element per queue, each with one child element
		/// per setting listed below.
		/// </summary>
		const string INPUT_QUEUE_CONFIG_ROOT           = "RpsInputQueueConfig";
		const string INPUT_QUEUE_ROOT                  = "RpsInputQueue";
		const string INPUT_QUEUE_QUEUE_ID              = "QueueID";
		const string INPUT_QUEUE_QUEUE_NAME            = "QueueName";
		const string INPUT_QUEUE_INPUT_TYPE            = "InputType";
		const string INPUT_QUEUE_PORT_NUMBER           = "PortNumber";
		const string INPUT_QUEUE_SPOOL_FOLDER          = "SpoolFolder";
		const string INPUT_QUEUE_FILE_TYPE             = "FileType";
		const string INPUT_QUEUE_FILENAME_RULE         = "FilenameRuleName";
		const string INPUT_QUEUE_NO_EXT_TIFF           = "NoExtTiff";
		const string INPUT_QUEUE_TARGET_QUEUE          = "TargetQueue";
		const string INPUT_QUEUE_RIP_FOLDER            = "RipFolder";
		const string INPUT_QUEUE_PAGE_FEATURE          = "PageFeature";
		const string INPUT_QUEUE_ENABLE_BACKUP         = "EnableBackup";
		const string INPUT_QUEUE_BACKUP_FOLDER         = "BackupFolder";
		const string INPUT_QUEUE_USER_DEFINED_SETTING  = "UserDefinedDeviceSettings";
		const string INPUT_QUEUE_EXPOSURE              = "Exposure";
		const string INPUT_QUEUE_NEGATIVE              = "Negative";
		const string INPUT_QUEUE_ENABLE_DEFAULT_LAYOUT = "EnableDefaultLayout";
		const string INPUT_QUEUE_CAL_ROTATE            = "CalRotate";
		const string INPUT_QUEUE_ENABLE_ROTATION       = "EnableRotation";
		const string INPUT_QUEUE_ROTATION_TYPE         = "RotationType";
		const string INPUT_QUEUE_MANUAL_ROTATION       = "ManualRotation";
		const string INPUT_QUEUE_AUTOMATIC_ROTATION    = "AutomaticRotation";
		const string INPUT_QUEUE_ENABLE                = "Enable";

		/// <summary>
		/// RpsFileList is the root of the held-job file and HeldJobInfo the element written for
		/// each job; the loader treats any child of the root as a job, whatever its name.
		/// </summary>
		const string RPS_FILE_LIST_ROOT         = "RpsFileList";
		const string HELD_JOB_INFO_ROOT         = "HeldJobInfo";
		const string JOB_INFO_FILE_NAME         = "FileName";
		const string JOB_INFO_FILE_FULL_PATH    = "FileFullPath";
		const string JOB_INFO_FILE_TIME         = "FileTime";
		const string JOB_INFO_FILE_SIZE         = "FileSize";
		const string JOB_INFO_NUMBER_OF_COPIES  = "NumberOfCopies";
		const string JOB_INFO_COPIES_PRINTED    = "CopiesPrinted";
		const string JOB_INFO_LOCK              = "Lock";
		const string JOB_INFO_CHANGE_ALL_PAGE   = "ChangeAllPagesInJob";
		const string JOB_INFO_OUTPUT_STATUS     = "OutputStatus";
		const string JOB_INFO_JOB_NAME          = "JobName";
		const string JOB_INFO_USER_NAME         = "UserName";
		const string JOB_INFO_PAGE_NUMBER       = "PageNumber";
		const string JOB_INFO_JOB_WIDTH         = "JobWidth";
		const string JOB_INFO_JOB_HEIGHT        = "JobHegiht";
		const string JOB_INFO_HORI_RES          = "HorizontalResolution";
		const string JOB_INFO_VERT_RES          = "VerticalResolution";
		const string JOB_INFO_COMPRESS_METHOD   = "CompressionMethod";
		const string JOB_INFO_COLOR_FORMAT      = "ColorFormat";
		const string JOB_INFO_NEGATIVE          = "Negative";
		const string JOB_INFO_MIRROR            = "Mirror";
		const string JOB_INFO_EXPOSURE          = "Exposure";
		/// <summary>
		/// The last four job values are stored as plain text or integers like the rest; the loader
		/// parses ConfigDataSize and ConfigDataPtr with int.Parse.
		/// </summary>
		const string JOB_INFO_COLOR_FORMAT_NAME = "ColorGeneralFormatName";
		const string JOB_INFO_CONFIG_DATA_SIZE  = "ConfigDataSize";
		const string JOB_INFO_CONFIG_DATA_PTR   = "ConfigDataPtr";
		const string JOB_INFO_INTERNAL_ID       = "InternalID";

		/// <summary>
		/// FileTransferNameListRoot holds one FileTransferNameInfo element per entry; PortNumber is
		/// kept as text, TransferType as an integer.
		/// </summary>
		const string FILE_TRANSFER_NAME_LIST_ROOT     = "FileTransferNameListRoot";
		const string FILE_TRANSFER_NAME_INFO          = "FileTransferNameInfo";
		const string FILE_TRANSFER_NAME_STATION_NAME  = "StationName";
		const string FILE_TRANSFER_NAME_IP_ADDRESS    = "IpAddress";
		const string FILE_TRANSFER_NAME_PORT_NUMBER   = "PortNumber";
		const string FILE_TRANSFER_NAME_TRANSFER_TYPE = "TransferType";
		const string FILE_TRANSFER_NAME_OUTPUT_FOLDER = "OutputFolder";

		/// <summary>
		/// Current-job file: a CurJobInfo root whose values are its direct children, with no
		/// per-item wrapper element.
		/// </summary>
		const string CUR_JOB_INFO_ROOT             = "CurJobInfo";
		const string CUR_JOB_INFO_FILE_NAME        = "FileName";
		const string CUR_JOB_INFO_FILE_SIZE        = "FileSize";
		const string CUR_JOB_INFO_JOB_NAME         = "JobName";
		const string CUR_JOB_INFO_USER             = "User";
		const string CUR_JOB_INFO_PAGE             = "Page";
		const string CUR_JOB_INFO_NCOPIES          = "nCopies";
		const string CUR_JOB_INFO_NCOPIES_OUTPUTED = "nCopiesOutputed";
		const string CUR_JOB_INFO_LOCK             = "Lock";
		const string CUR_JOB_INFO_BCHGALL_PAGES    = "bChgAllPages";
		const string CUR_JOB_INFO_INTERNAL_ID      = "InternalID";

		/// <summary>
		/// Nothing to set up; callers use the static members directly.
		/// </summary>
		public Rps2XmlFunction() { }

		/// <summary>
		/// Taking data from the string based on the tag
		/// </summary>
		/// <param name="str">String to search.</param>
		/// <param name="tag">String for searching.</param>
		/// <returns>Found string.(If not found "")</returns>
		public static string GetTagInternalStr(string str, string tag) {
			// Built the same way as GetStartTagString and GetEndTagString, so the search matches
			// exactly what the text-based Save methods write; a tag carrying attributes or extra
			// spaces would not match.
			string sTagStart = TAG_CHAR_START + tag + TAG_CHAR_STOP;
			string sTagEnd   = TAG_CHAR_END   + tag + TAG_CHAR_STOP;

			//start position tag search
			int i_start = str.IndexOf(sTagStart, 0) + sTagStart.Length;
			//end   position tag search
			int i_end   = str.IndexOf(sTagEnd, i_start);

			// Worked example: str "<A><B>12</B></A>", tag "B": "<B>" is found at 3, so i_start is
			// 6; "</B>" is found at 8, so the length is 2 and the result is "12". When the start
			// tag is absent, IndexOf gives -1 and i_start becomes the tag length minus one.
			int i_length = i_end - i_start;
			// When the end tag is not found after i_start, i_end is -1 and the length goes
			// negative. It is clamped to 0 so Substring returns "" instead of throwing. Example:
			// str "<A>x</A>", tag "B": i_start 2, i_end -1, result "".
			if(i_length < 0) {
				i_length = 0;
			}

			//Generate result
			string r_string = str.Substring(i_start, i_length);
			return r_string;
		}

		/// <summary>
		/// Append->Output:Start Tag
		/// </summary>
		/// <param name="str"></param>
		/// <returns>Character of the start tag</returns>
		public static string GetStartTagString(string str) {
			// Example: "BandSize" gives "<BandSize>". Every text-based Save method places a value
			// between this and GetEndTagString of the same name.
			return TAG_CHAR_START + str + TAG_CHAR_STOP;
		}
		
		/// <summary>
		/// Append->Output:End Tag
		/// </summary>
		/// <param name="str"></param>
		/// <returns>Character of the end tag</returns>
		public static string GetEndTagString(string str) {
			// Example: "BandSize" gives "</BandSize>", the closing string GetTagInternalStr looks
			// for after the start tag.
			return TAG_CHAR_END + str + TAG_CHAR_STOP;
		}
		#region General Config ====================================================================================
		/// <summary>
		/// Access to general configuration XML file  :Load
		/// </summary>
		/// <param name="path">Path</param>
		/// <returns>Was the system configuration</returns>
		public static PrintDriverObj.GeneralConfig LoadXmlGeneralConfig(string path) {
			// Reads a fixed 2048-character window of the file and extracts each value with
			// GetTagInternalStr. Missing numeric values take the defaults below. Any exception,
			// such as a missing file or non-numeric text, yields a freshly constructed
			// GeneralConfig instead.
			char[] buffer;
			int	   len;

			try {
				len	    = 2048;
				buffer  = new char[len];

				StreamReader sr = new StreamReader(path);
				// Characters past the first 2048 are never read, so a tag that lies beyond that
				// point, or is cut by it, is treated as absent. Unread slots stay '\0', which the
				// tag search passes over.
				sr.Read(buffer, 0, len);
				string readString = new string(buffer);

				// The object is filled field by field and returned only if every step succeeds; a
				// failure part-way discards it.
				PrintDriverObj.GeneralConfig cfg = new PrintDriverObj.GeneralConfig();

				// Each lookup scans the whole window and takes the first occurrence of the tag, so
				// the order of elements in the file does not matter. The literal "StationName" is
				// the same text as GENERAL_CONFIG_STATION_NAME, which the save method also writes
				// as a literal.
				cfg.StationName   = GetTagInternalStr(readString, "StationName");
				cfg.HeldFolder    = GetTagInternalStr(readString, GENERAL_CONFIG_HELD_FOLDER);
				cfg.LogFileFolder = GetTagInternalStr(readString, GENERAL_CONFIG_LOGFILE_FOLDER);
				
				string str;
				str = GetTagInternalStr(readString, GENERAL_CONFIG_PRINT_BUFFER);
				// An empty result means the tag was missing or empty. Non-numeric text makes
				// int.Parse throw, and control jumps to the catch, which drops every value read so
				// far.
				if(str != "") {
					cfg.PrintBuffer	 = int.Parse(str);
				} else {
					// Default used when PrintBuffer is missing or empty.
					cfg.PrintBuffer	 = 64;
				}

				str = GetTagInternalStr(readString, GENERAL_CONFIG_BAND_SIZE);
				if(str != "") {
					cfg.BandSize		 = int.Parse(str);
				} else {
					// Default used when BandSize is missing or empty.
					cfg.BandSize		 = 256;	// MB
				}

				str = GetTagInternalStr(readString, GENERAL_CONFIG_DELETE_MODE);
				if(str != "") {
					cfg.DeleteMode       = int.Parse(str);
				} else {
					// Default used when DeleteMode is missing or empty.
					cfg.DeleteMode       = 1;
				}

				// Only the exact text "true" sets the flag; a missing tag yields "" and therefore
				// false.
				cfg.bDisableOPWhenJobCancel = ((GetTagInternalStr(readString, GENERAL_CONFIG_DISABLE_OP) == TEXT_TRUE) ? 
												true : false);

				sr.Close();

				return cfg;
			}
			catch {
				// These values come from the GeneralConfig constructor, not from the 64/256/1
				// defaults above, because the failure may happen before or after those
				// assignments.
				return new PrintDriverObj.GeneralConfig();
			}			
		}

		/// <summary>
		/// Access to general configuration XML file  :Save
		/// </summary>
		/// <param name="path">Path</param>
		/// <param name="cfg">System configuration</param>
		/// <returns>Succeeded or Failure</returns>
		public static bool SaveXmlGeneralConfig(string path, PrintDriverObj.GeneralConfig cfg) {
			// Writes the whole file as one string: root start tag, each value between its own
			// start and end tag, then the root end tag. The false argument to StreamWriter
			// truncates an existing file. There is no catch block, so an exception from opening or
			// writing reaches the caller after finally closes the writer. The method therefore
			// either returns true or throws.
			StreamWriter sw = null;
			bool ret_val = false;

			try {
				sw = new StreamWriter(path, false); //Overwrite but not having to specify append 

				StringBuilder saveStr = new StringBuilder();

				// Station Config
				saveStr.Append(GetStartTagString(GENERAL_CONFIG_ROOT));
				// Values are appended as given; the loader reads back whatever text lies between
				// the first matching start and end tags.
				saveStr.Append(GetStartTagString("StationName"));
				saveStr.Append(cfg.StationName);
				saveStr.Append(GetEndTagString("StationName"));
				saveStr.Append(GetStartTagString(GENERAL_CONFIG_HELD_FOLDER));
				saveStr.Append(cfg.HeldFolder);
				saveStr.Append(GetEndTagString(GENERAL_CONFIG_HELD_FOLDER));
				saveStr.Append(GetStartTagString(GENERAL_CONFIG_LOGFILE_FOLDER));
				saveStr.Append(cfg.LogFileFolder);
				saveStr.Append(GetEndTagString(GENERAL_CONFIG_LOGFILE_FOLDER));
				saveStr.Append(GetStartTagString(GENERAL_CONFIG_PRINT_BUFFER));
				// Integers are written with ToString so that int.Parse in the loader reads them
				// back.
				saveStr.Append(cfg.PrintBuffer.ToString());
				saveStr.Append(GetEndTagString(GENERAL_CONFIG_PRINT_BUFFER));
				saveStr.Append(GetStartTagString(GENERAL_CONFIG_BAND_SIZE));
				saveStr.Append(cfg.BandSize.ToString());
				saveStr.Append(GetEndTagString(GENERAL_CONFIG_BAND_SIZE));
				saveStr.Append(GetStartTagString(GENERAL_CONFIG_DELETE_MODE));
				saveStr.Append(cfg.DeleteMode.ToString());
				saveStr.Append(GetEndTagString(GENERAL_CONFIG_DELETE_MODE));
				saveStr.Append(GetStartTagString(GENERAL_CONFIG_DISABLE_OP));
				// Written as TEXT_TRUE or TEXT_FALSE to match the exact comparison made by the
				// loader.
				saveStr.Append((cfg.bDisableOPWhenJobCancel) ? TEXT_TRUE : TEXT_FALSE);
				saveStr.Append(GetEndTagString(GENERAL_CONFIG_DISABLE_OP));
				saveStr.Append(GetEndTagString(GENERAL_CONFIG_ROOT));

				//Write
				sw.Write(saveStr.ToString());
				// Reached only when Write returned without throwing.
				ret_val = true;
			} finally {
				if(sw != null) {
					sw.Close();
				}
			}
			return ret_val;
		}

		#endregion

		#region OutputDeviceConfig =================================================================
		/// <summary>
		/// Directory containing the device configuration: Load
		/// </summary>
		/// <param name="path">Path</param>
		/// <returns>Was the system configuration</returns>
		public static PrintDriverObj.OutputDeviceConfig LoadXmlOutputDeviceConfig(string path) {
			// Reads the same 2048-character window as the general loader. If the saved
			// DriverFullPath no longer names an existing file, it looks for a file whose name
			// equals DriverName in a "Devices" folder next to the executable. Any exception,
			// including a missing Devices folder, returns a new default OutputDeviceConfig.
			char[] buffer;
			int	len;
			try {
				len = 2048;
				buffer  = new char[len];
				StreamReader sr = new StreamReader(path);
				sr.Read(buffer, 0, len);
				string readString = new string(buffer);
				PrintDriverObj.OutputDeviceConfig cfg = new PrintDriverObj.OutputDeviceConfig();
				cfg.DriverName     = GetTagInternalStr(readString, OUT_DEV_CONFIG_DRIVER_NAME);
				cfg.DeviceName     = GetTagInternalStr(readString, OUT_DEV_CONFIG_DEVICE_NAME);
				cfg.DriverFullPath = GetTagInternalStr(readString, OUT_DEV_CONFIG_DRIVER_FULL_PATH);
				
				string strPath     = "";
				bool   bFound      = false;
				DirectoryInfo dirInfo  = null;
				// File.Exists is false for an empty or malformed path, so an empty DriverFullPath
				// also starts the search.
				if(!File.Exists(cfg.DriverFullPath)) {
					// The folder is resolved relative to the running executable, not the current
					// directory.
					strPath = Path.GetDirectoryName(Application.ExecutablePath) + "\\Devices";
					dirInfo = new DirectoryInfo(strPath);
					// Files directly in Devices are checked first. The comparison is an exact,
					// case-sensitive string match on the file name including its extension.
					foreach(FileInfo fileInfo in dirInfo.GetFiles()) {
						if(cfg.DriverName == fileInfo.Name) {
							cfg.DriverFullPath = fileInfo.FullName;
							bFound             = true;
							break;
						}
					}
					// Only one level of subdirectories is searched, and only when no top-level
					// file matched.
					if(!bFound) {
						foreach(DirectoryInfo driverDir in dirInfo.GetDirectories()) {
							foreach(FileInfo fileInfo in driverDir.GetFiles()) {
								if(cfg.DriverName == fileInfo.Name) {
									cfg.DriverFullPath = fileInfo.FullName;
									bFound             = true;
									// This break leaves only the inner file loop; later
									// subdirectories are still scanned, so a match in a later one
									// replaces an earlier one. If nothing matches, DriverFullPath
									// keeps the value read from the file.
									break;
								}
							}
						}
					}
				}
				// Read after the search; an exception thrown by the search skips this and returns
				// the default object.
				cfg.PluginProvider = GetTagInternalStr(readString, OUT_DEV_CONFIG_PLUGIN_PROVIDER);
				string sTemp = GetTagInternalStr(readString, OUT_DEV_CONFIG_CASSETTE_WIDTH);
				// A missing or empty CassetteWidth becomes 0; non-numeric text throws into the
				// catch.
				if(sTemp == "") {
					cfg.CassetteWidth = 0;
				} else {
					cfg.CassetteWidth  = int.Parse(sTemp);
				}

				sr.Close();

				return cfg;
			}
			catch {
				return new PrintDriverObj.OutputDeviceConfig();
			}			
		}

		/// <summary>
		/// Directory containing the device configuration: Save
		/// </summary>
		/// <param name="path">Path</param>
		/// <param name="cfg">System configuration</param>
		/// <returns>Succeeded or Failure</returns>
		public static bool SaveXmlOutputDeviceConfig(string path, PrintDriverObj.OutputDeviceConfig cfg) {
			// Same pattern as SaveXmlGeneralConfig: one string, truncating write, and either true
			// or an exception. DriverFullPath is written as cfg holds it, which after a load may
			// be the path found by the Devices search.
			StreamWriter sw = null;
			bool ret_val = false;
			try {
				sw = new StreamWriter(path, false); // Overwrite -> Does not specify append 
				StringBuilder saveStr = new StringBuilder();
				saveStr.Append(GetStartTagString(OUT_DEV_CONFIG_ROOT));
				saveStr.Append(GetStartTagString(OUT_DEV_CONFIG_DRIVER_NAME))        ;
				saveStr.Append(cfg.DriverName);
				saveStr.Append(GetEndTagString(OUT_DEV_CONFIG_DRIVER_NAME)) ;
				saveStr.Append(GetStartTagString(OUT_DEV_CONFIG_DEVICE_NAME));
				saveStr.Append(cfg.DeviceName);
				saveStr.Append(GetEndTagString(OUT_DEV_CONFIG_DEVICE_NAME)) ;
				saveStr.Append(GetStartTagString(OUT_DEV_CONFIG_DRIVER_FULL_PATH));
				saveStr.Append(cfg.DriverFullPath);
				saveStr.Append(GetEndTagString(OUT_DEV_CONFIG_DRIVER_FULL_PATH));
				saveStr.Append(GetStartTagString(OUT_DEV_CONFIG_PLUGIN_PROVIDER));
				saveStr.Append(cfg.PluginProvider);
				saveStr.Append(GetEndTagString(OUT_DEV_CONFIG_PLUGIN_PROVIDER));
				saveStr.Append(GetStartTagString(OUT_DEV_CONFIG_CASSETTE_WIDTH));
				// Written with ToString so that the loader's int.Parse reads it back; 0
				// round-trips as "0".
				saveStr.Append(cfg.CassetteWidth.ToString());
				saveStr.Append(GetEndTagString(OUT_DEV_CONFIG_CASSETTE_WIDTH));
				saveStr.Append(GetEndTagString(OUT_DEV_CONFIG_ROOT));
				// Writes
				sw.Write(saveStr.ToString());
				ret_val = true;
			} finally {
				if(sw != null) {
					sw.Close();
				}
			}
			return ret_val;
		}
		#endregion

		#region AppDisplayParam Config ====================================================================================
		/// <summary>
		/// Main screen drawing settings XML file and load
		/// </summary>
		/// <param name="path">Path</param>
		/// <returns>Was the system configuration</returns>
		public static AppDisplayParam LoadXmlAppDisplayParam(string path) {
			// Unlike the other text loaders, this one has no catch. A missing file, a missing tag
			// (which yields "") or non-numeric text makes StreamReader or int.Parse throw, and the
			// exception reaches the caller after finally closes the reader.
			StreamReader sr = null;
			AppDisplayParam param = new AppDisplayParam();

			try {
				char[] buffer;
				int	len;

				len	= 2048;
				buffer  = new char[len];
			
				sr = new StreamReader(path);
				// Only the first 2048 characters are searched, as in the other text loaders.
				sr.Read(buffer, 0, len);
				string readString = new string(buffer);

				// All five values must be present and numeric. For example, a file lacking
				// MainState throws FormatException after the first four are parsed, and the partly
				// filled param is not returned.
				param.MainLeft   = int.Parse(GetTagInternalStr(readString, APP_DISPLAY_PARAM_MAIN_LEFT));
				param.MainTop    = int.Parse(GetTagInternalStr(readString, APP_DISPLAY_PARAM_MAIN_TOP));
				param.MainWidth  = int.Parse(GetTagInternalStr(readString, APP_DISPLAY_PARAM_MAIN_WIDTH));
				param.MainHeight = int.Parse(GetTagInternalStr(readString, APP_DISPLAY_PARAM_MAIN_HEIGHT));
				param.MainState  = int.Parse(GetTagInternalStr(readString, APP_DISPLAY_PARAM_MAIN_STATE));
			}
			finally {
				if(sr != null)
					sr.Close();
			}
			// Reached only when every value parsed.
			return param;
		}

		/// <summary>
		/// Main screen drawing settings XML file and saves
		/// </summary>
		/// <param name="path">Path</param>
		/// <param name="param">Main screen drawing settings</param>
		/// <returns>Succeeded or Failure</returns>
		public static bool SaveXmlAppDisplayParam(string path, AppDisplayParam param) {
			// Writes the five window values inside an AppDisplayParam root; as with the other text
			// savers, it either returns true or throws.
			StreamWriter sw = null;
			bool ret_val = false;

			try {
				sw = new StreamWriter(path, false); //Overwrite but not having to specify append 

				StringBuilder saveStr = new StringBuilder();

				saveStr.Append(GetStartTagString(APP_DISPLAY_PARAM_ROOT));
				saveStr.Append(GetStartTagString(APP_DISPLAY_PARAM_MAIN_LEFT));
				saveStr.Append(param.MainLeft.ToString());
				saveStr.Append(GetEndTagString(APP_DISPLAY_PARAM_MAIN_LEFT));
				saveStr.Append(GetStartTagString(APP_DISPLAY_PARAM_MAIN_TOP));
				saveStr.Append(param.MainTop.ToString());
				saveStr.Append(GetEndTagString(APP_DISPLAY_PARAM_MAIN_TOP));
				saveStr.Append(GetStartTagString(APP_DISPLAY_PARAM_MAIN_WIDTH));
				saveStr.Append(param.MainWidth.ToString());
				saveStr.Append(GetEndTagString(APP_DISPLAY_PARAM_MAIN_WIDTH));
				saveStr.Append(GetStartTagString(APP_DISPLAY_PARAM_MAIN_HEIGHT));
				saveStr.Append(param.MainHeight.ToString());
				saveStr.Append(GetEndTagString(APP_DISPLAY_PARAM_MAIN_HEIGHT));
				saveStr.Append(GetStartTagString(APP_DISPLAY_PARAM_MAIN_STATE));
				saveStr.Append(param.MainState.ToString());
				saveStr.Append(GetEndTagString(APP_DISPLAY_PARAM_MAIN_STATE));
				saveStr.Append(GetEndTagString(APP_DISPLAY_PARAM_ROOT));

				//Write
				sw.Write(saveStr.ToString());
				ret_val = true;
			} finally {
				if(sw != null) {
					sw.Close();
				}
			}
			return ret_val;
		}

		#endregion

		/// <summary>
		///  XML	Load-input queue manager configuration
		/// </summary>
		/// <param name="filePath">Path of the XML file.</param>
		/// <param name="inQueMgr">Manages</param>
		/// <returns>Load Success or failure</returns>
		public static bool LoadXmlRpsInputQueues(string filePath, RpsInputQueueMgr inQueMgr) {
			// Parses the file with XmlDocument and adds one RpsInputQueue to inQueMgr for each
			// child of the first RpsInputQueueConfig element. Any exception, from loading or from
			// a failed int.Parse, returns false. Queues added before the failure stay in inQueMgr.
			try {
				XmlDocument xmlDoc = new XmlDocument();
				// With no resolver, the loader does not fetch external resources such as DTDs or
				// entities referenced by the file.
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(filePath);

				RpsInputQueue rpsInqueCfg;
				XmlNode      queNode;
				XmlNode      queDetailNode;

				// GetElementsByTagName finds the root at any depth; when several match, only the
				// first is used. A file without it loads nothing and still returns true.
				XmlNodeList nodeList = xmlDoc.GetElementsByTagName(INPUT_QUEUE_CONFIG_ROOT);
				if (nodeList.Count > 0) {
					// Every child node counts, whatever its name. One with no child elements still
					// produces a queue holding RpsInputQueue's default values.
					for(int i=0; i != nodeList.Item(0).ChildNodes.Count; i++) {
						queNode = nodeList.Item(0).ChildNodes.Item(i);
						// A new object per queue, so settings never leak from one queue to the
						// next; absent elements keep the constructor's values.
						rpsInqueCfg = new RpsInputQueue();

						for(int j=0; j != queNode.ChildNodes.Count; j++) {
							queDetailNode = queNode.ChildNodes.Item(j);
							
							// Matching is on the exact element name; unknown elements are ignored.
							switch(queDetailNode.Name) {
								case INPUT_QUEUE_QUEUE_ID:
									rpsInqueCfg.QueueID = queDetailNode.InnerText;
									break;
								case INPUT_QUEUE_QUEUE_NAME:
									rpsInqueCfg.QueueName = queDetailNode.InnerText;
									break;
								case INPUT_QUEUE_INPUT_TYPE:
									try {
										// The cast accepts any integer, so only non-numeric or
										// empty text falls back to SpoolFolder.
										rpsInqueCfg.InputType = (RpsInputQueue.InputTypeEnum)int.Parse(queDetailNode.InnerText);
									} catch {
										rpsInqueCfg.InputType = RpsInputQueue.InputTypeEnum.SpoolFolder;
									}
									break;
								case INPUT_QUEUE_PORT_NUMBER:
									// PortNumber has no fallback: empty or non-numeric text throws
									// into the outer catch and ends the whole load.
									rpsInqueCfg.PortNumber = int.Parse(queDetailNode.InnerText);
									break;
								case INPUT_QUEUE_SPOOL_FOLDER:
									rpsInqueCfg.SpoolFolder = queDetailNode.InnerText;
									break;
								case INPUT_QUEUE_FILE_TYPE:
									try {
										// As with InputType, only text that does not parse falls
										// back to NFR.
										rpsInqueCfg.FileType = (RpsInputQueue.FileTypeEnum)int.Parse(queDetailNode.InnerText);
									} catch {
										rpsInqueCfg.FileType = RpsInputQueue.FileTypeEnum.NFR;
									}
									break;
								case INPUT_QUEUE_FILENAME_RULE:
									rpsInqueCfg.FilenameRuleName = queDetailNode.InnerText;
									break;
								case INPUT_QUEUE_NO_EXT_TIFF:
									// True only for the exact text "true".
									rpsInqueCfg.SupportNoExtTiff = (queDetailNode.InnerText == TEXT_TRUE ? true : false);
									break;
								case INPUT_QUEUE_TARGET_QUEUE:
									rpsInqueCfg.TargetQueue = queDetailNode.InnerText;
									break;
								case INPUT_QUEUE_RIP_FOLDER:
									rpsInqueCfg.RipFolder = queDetailNode.InnerText;
									break;
								case INPUT_QUEUE_PAGE_FEATURE:
									rpsInqueCfg.PageFeature = queDetailNode.InnerText;
									break;
								case INPUT_QUEUE_ENABLE_BACKUP:
									rpsInqueCfg.EnableBackup = (queDetailNode.InnerText == TEXT_TRUE ? true : false);
									break;
								case INPUT_QUEUE_BACKUP_FOLDER:
									rpsInqueCfg.BackupFolder = queDetailNode.InnerText;
									break;
								case INPUT_QUEUE_USER_DEFINED_SETTING:
									rpsInqueCfg.UserDefinedDeviceSettings = 
																(queDetailNode.InnerText == TEXT_TRUE ? true : false);
									break;
								case INPUT_QUEUE_EXPOSURE:
									// Like PortNumber, Exposure has no fallback and a bad value
									// ends the load with false.
									rpsInqueCfg.Exposure = int.Parse(queDetailNode.InnerText);
									break;
								case INPUT_QUEUE_NEGATIVE:
									rpsInqueCfg.Negative = (queDetailNode.InnerText == TEXT_TRUE ? true : false);
									break;
								case INPUT_QUEUE_ENABLE_DEFAULT_LAYOUT:
									rpsInqueCfg.EnableDefaultLayout = (queDetailNode.InnerText == TEXT_TRUE ? true : false);
									break;
								case INPUT_QUEUE_CAL_ROTATE:
									rpsInqueCfg.CalRotate = (queDetailNode.InnerText == TEXT_TRUE ? true : false);
									break;
								case INPUT_QUEUE_ENABLE_ROTATION:
									rpsInqueCfg.EnableRotation = (queDetailNode.InnerText == TEXT_TRUE ? true : false);
									break;
								case INPUT_QUEUE_ROTATION_TYPE:
									// An empty element becomes 0; other non-numeric text throws
									// into the outer catch. The two rotation values below follow
									// the same rule.
									rpsInqueCfg.RotationType = (queDetailNode.InnerText == "") ? 0 : int.Parse(queDetailNode.InnerText);
									break;
								case INPUT_QUEUE_MANUAL_ROTATION:
									rpsInqueCfg.ManualRotation = (queDetailNode.InnerText == "") ? 0 : int.Parse(queDetailNode.InnerText);
									break;
								case INPUT_QUEUE_AUTOMATIC_ROTATION:
									rpsInqueCfg.AutomaticRotation = (queDetailNode.InnerText == "") ? 0 : int.Parse(queDetailNode.InnerText);
									break;
								case INPUT_QUEUE_ENABLE:
									rpsInqueCfg.Enable = (queDetailNode.InnerText == TEXT_TRUE ? true : false);
									break;
								default:
									// Inside a switch, continue moves to the next detail node,
									// which here has the same effect as break.
									continue;
							}

							
						}

						// Added only after all of this queue's elements are read.
						inQueMgr.Add(rpsInqueCfg);
					}
				}

				return true;
			} catch {
				return false;
			}
		}

		/// <summary>
		/// XML file save - Input Queue Manager Settings
		/// </summary>
		/// <param name="filePath">Output file path</param>
		/// <param name="inQueMgr">Managed</param>
		/// <returns>Save success or failure</returns>
		public static bool SaveXmlRpsInputQueues(string filePath, RpsInputQueueMgr inQueMgr) {
			// Builds the whole tree in memory, then writes it with a single Save call, so the file
			// is touched only at the end. A failing Save returns false. Exceptions while building,
			// such as an element of inQueMgr that is not an RpsInputQueue, are not caught. The
			// element order matches the constants but is not required by the loader.
			XmlDocument xmlDoc = new XmlDocument();
			XmlNode     parentNode;
			XmlNode     creNode;

			//Create Node
			creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_CONFIG_ROOT, "");
			// The root element becomes the document element; all queue elements hang below it.
			xmlDoc.AppendChild(creNode);
			parentNode = creNode;

			// The foreach casts each item to RpsInputQueue, so inQueMgr must hold only that type.
			foreach(RpsInputQueue rpsInqueCfg in inQueMgr) {
				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_ROOT, "");
				parentNode.AppendChild(creNode);
				// parentNode steps down into the new queue element so that the settings below
				// become its children; it steps back up at the end of the iteration.
				parentNode = creNode;

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_QUEUE_ID, "");
				creNode.InnerText = rpsInqueCfg.QueueID;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_QUEUE_NAME, "");
				creNode.InnerText = rpsInqueCfg.QueueName;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_INPUT_TYPE, "");
				// Enums are saved as their integer value, which the loader casts back.
				creNode.InnerText = ((int)rpsInqueCfg.InputType).ToString();
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_PORT_NUMBER, "");
				creNode.InnerText = rpsInqueCfg.PortNumber.ToString();
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_SPOOL_FOLDER, "");
				creNode.InnerText = rpsInqueCfg.SpoolFolder;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_FILE_TYPE, "");
				creNode.InnerText = ((int)rpsInqueCfg.FileType).ToString();
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_FILENAME_RULE, "");
				creNode.InnerText = rpsInqueCfg.FilenameRuleName;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_NO_EXT_TIFF, "");
				// Booleans use TEXT_TRUE/TEXT_FALSE to match the loader's exact comparison.
				creNode.InnerText = rpsInqueCfg.SupportNoExtTiff ? TEXT_TRUE : TEXT_FALSE;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_TARGET_QUEUE, "");
				creNode.InnerText = rpsInqueCfg.TargetQueue;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_RIP_FOLDER, "");
				creNode.InnerText = rpsInqueCfg.RipFolder;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_PAGE_FEATURE, "");
				creNode.InnerText = rpsInqueCfg.PageFeature;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_ENABLE_BACKUP, "");
				creNode.InnerText = rpsInqueCfg.EnableBackup ? TEXT_TRUE : TEXT_FALSE;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_BACKUP_FOLDER, "");
				creNode.InnerText = rpsInqueCfg.BackupFolder;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_USER_DEFINED_SETTING, "");
				creNode.InnerText = rpsInqueCfg.UserDefinedDeviceSettings ? TEXT_TRUE : TEXT_FALSE;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_EXPOSURE, "");
				creNode.InnerText = rpsInqueCfg.Exposure.ToString();
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_NEGATIVE, "");
				creNode.InnerText = rpsInqueCfg.Negative ? TEXT_TRUE : TEXT_FALSE;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_ENABLE_DEFAULT_LAYOUT, "");
				creNode.InnerText = rpsInqueCfg.EnableDefaultLayout ? TEXT_TRUE : TEXT_FALSE;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_CAL_ROTATE, "");
				creNode.InnerText = rpsInqueCfg.CalRotate ? TEXT_TRUE : TEXT_FALSE;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_ENABLE_ROTATION, "");
				creNode.InnerText = rpsInqueCfg.EnableRotation ? TEXT_TRUE : TEXT_FALSE;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_ROTATION_TYPE, "");
				creNode.InnerText = rpsInqueCfg.RotationType.ToString();
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_MANUAL_ROTATION, "");
				creNode.InnerText = rpsInqueCfg.ManualRotation.ToString();
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_AUTOMATIC_ROTATION, "");
				creNode.InnerText = rpsInqueCfg.AutomaticRotation.ToString();
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, INPUT_QUEUE_ENABLE, "");
				creNode.InnerText = rpsInqueCfg.Enable ? TEXT_TRUE : TEXT_FALSE;
				parentNode.AppendChild(creNode);

				// Back to the root so that the next queue becomes a sibling, not a child, of this
				// one.
				parentNode = parentNode.ParentNode;
			}

			parentNode = parentNode.ParentNode;

			try {
				// Save overwrites any existing file at filePath.
				xmlDoc.Save(filePath);
			} catch(Exception) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// XML files for queue settings data loading
		/// </summary>
		/// <param name="filePath">Path of the XML file.</param>
		/// <param name="jobMgr">Queue management.</param>
		/// <returns>Load Success or failure</returns>
		public static bool LoadXmlRpsHeldJobList(string filePath, HeldJobListMgr jobMgr) {
			// Parses the held-job file and hands each job to jobMgr, but only when its file still
			// exists on disk. Any exception from loading or from int.Parse returns false. Jobs
			// added before the failure stay in jobMgr.
			try {
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(filePath);
				HeldJobInfo hji;
				XmlNode     jobNode;
				XmlNode     jobDetailNode;
				// The root is found at any depth; without it nothing is loaded and the method
				// still returns true.
				XmlNodeList nodeList = xmlDoc.GetElementsByTagName(RPS_FILE_LIST_ROOT);
				if(nodeList.Count > 0) {
					// Each child of the root is treated as one job, whatever its element name.
					for(int i=0; i != nodeList.Item(0).ChildNodes.Count; i++) {
						jobNode = nodeList.Item(0).ChildNodes.Item(i);

						// A new object per job; elements missing from the file keep HeldJobInfo's
						// default values.
						hji = new HeldJobInfo();
						for(int j=0; j != jobNode.ChildNodes.Count; j++) {
							jobDetailNode = jobNode.ChildNodes.Item(j);
							switch(jobDetailNode.Name) {
								// The literal matches JOB_INFO_FILE_NAME, which the save method
								// writes.
								case "FileName":
									hji.FileName = jobDetailNode.InnerText;
									break;
								case JOB_INFO_FILE_FULL_PATH:
									hji.FileFullPath = jobDetailNode.InnerText;
									break;
								case JOB_INFO_FILE_TIME:
									try {
										// Parsed with the current culture, matching the
										// culture-dependent ToString in the save method.
										// Unparseable text falls back to the moment of loading
										// instead of failing the load.
										hji.FileTime = DateTime.Parse(jobDetailNode.InnerText);
									} catch {
										hji.FileTime = DateTime.Now;
									}
									break;
								case "FileSize":
									// This and the other int.Parse cases have no fallback: empty
									// or non-numeric text ends the whole load with false.
									hji.FileSize = int.Parse(jobDetailNode.InnerText);
									break;
								case JOB_INFO_NUMBER_OF_COPIES:
									hji.NumberOfCopies = int.Parse(jobDetailNode.InnerText);
									break;
								case JOB_INFO_COPIES_PRINTED:
									hji.CopiesPrinted = int.Parse(jobDetailNode.InnerText);
									break;
								case JOB_INFO_LOCK:
									hji.Lock = (jobDetailNode.InnerText == TEXT_TRUE ? true : false);
									break;
								case JOB_INFO_CHANGE_ALL_PAGE:
									hji.ChangeAllPagesInJob = (jobDetailNode.InnerText == TEXT_TRUE ? true : false);
									break;
								case JOB_INFO_OUTPUT_STATUS:
									hji.OutputStatus = int.Parse(jobDetailNode.InnerText);
									break;
								case JOB_INFO_JOB_NAME:
									hji.JobName = jobDetailNode.InnerText;
									break;
								case JOB_INFO_USER_NAME:
									hji.UserName = jobDetailNode.InnerText;
									break;
								case JOB_INFO_PAGE_NUMBER:
									hji.PageNumber = int.Parse(jobDetailNode.InnerText);
									break;
								case JOB_INFO_JOB_WIDTH:
									hji.JobWidth = int.Parse(jobDetailNode.InnerText);
									break;
								case JOB_INFO_JOB_HEIGHT:
									hji.JobHeight = int.Parse(jobDetailNode.InnerText);
									break;
								case JOB_INFO_HORI_RES:
									hji.HorizontalResolution = int.Parse(jobDetailNode.InnerText);
									break;
								case JOB_INFO_VERT_RES:
									hji.VerticalResolution = int.Parse(jobDetailNode.InnerText);
									break;
								case JOB_INFO_COMPRESS_METHOD:
									hji.CompressionMethod = int.Parse(jobDetailNode.InnerText);
									break;
								case JOB_INFO_COLOR_FORMAT:
									hji.ColorFormat = int.Parse(jobDetailNode.InnerText);
									break;
								case JOB_INFO_NEGATIVE:
									hji.Negative = (jobDetailNode.InnerText == TEXT_TRUE ? true : false);
									break;
								case JOB_INFO_MIRROR:
									hji.Mirror = (jobDetailNode.InnerText == TEXT_TRUE ? true : false);
									break;
								case JOB_INFO_EXPOSURE:
									hji.Exposure = int.Parse(jobDetailNode.InnerText);
									break;
								case JOB_INFO_COLOR_FORMAT_NAME:
									hji.ColorGeneralFormatName = jobDetailNode.InnerText;
									break;
								case JOB_INFO_CONFIG_DATA_SIZE:
									hji.ConfigDataSize = int.Parse(jobDetailNode.InnerText);
									break;
								case JOB_INFO_CONFIG_DATA_PTR:
									hji.ConfigDataPtr = int.Parse(jobDetailNode.InnerText);
									break;
								case JOB_INFO_INTERNAL_ID:
									hji.InternalID = jobDetailNode.InnerText;
									break;
							}
						}
						// Only when the file exists
						if(File.Exists(hji.FileFullPath)) {
							jobMgr.AddHeldJobInfo(hji, false);
						}
					}
				}
				return true;
			} catch {
				return false;
			}
		}

		/// <summary>
		/// XML file and holds the node job information
		/// </summary>
		/// <param name="filePath">Output file path</param>
		/// <param name="jobMgr">Job Management</param>
		/// <returns>Save success or failure</returns>
		public static bool SaveXmlRpsHeldJobList(string filePath, HeldJobListMgr jobMgr) {
			// Writes every job held by jobMgr under an RpsFileList root, using the same walk down
			// into each item element and back up as the input-queue saver. Only the final Save
			// call is guarded; it returns false on failure.
			XmlDocument xmlDoc = new XmlDocument();
			XmlNode     parentNode;
			XmlNode     creNode;
			//Create Node
			creNode = xmlDoc.CreateNode(XmlNodeType.Element, RPS_FILE_LIST_ROOT, "");

			xmlDoc.AppendChild(creNode);
			parentNode = creNode;
			HeldJobInfo hji = null;
			// The count is read once into n, so the loop relies on jobMgr's list not changing
			// during the save.
			for(int i=0, n=jobMgr.GetHeldJobInfoListCount(); i < n; i++) {
				hji = jobMgr.GetHeldJobInfo(i);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, HELD_JOB_INFO_ROOT, "");
				parentNode.AppendChild(creNode);
				parentNode = creNode;

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_FILE_NAME, "");
				creNode.InnerText = hji.FileName;
				parentNode.AppendChild(creNode);
				
				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_FILE_FULL_PATH, "");
				creNode.InnerText = hji.FileFullPath;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_FILE_TIME, "");
				// Written in the current culture's format, which the loader parses back with
				// DateTime.Parse.
				creNode.InnerText = hji.FileTime.ToString();
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_FILE_SIZE, "");
				creNode.InnerText = hji.FileSize.ToString();
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_NUMBER_OF_COPIES, "");
				creNode.InnerText = hji.NumberOfCopies.ToString();
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_COPIES_PRINTED, "");
				creNode.InnerText = hji.CopiesPrinted.ToString();
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_LOCK, "");
				creNode.InnerText = hji.Lock ? TEXT_TRUE : TEXT_FALSE;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_CHANGE_ALL_PAGE, "");
				creNode.InnerText = hji.ChangeAllPagesInJob ? TEXT_TRUE : TEXT_FALSE;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_OUTPUT_STATUS, "");
				creNode.InnerText = hji.OutputStatus.ToString();
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_JOB_NAME, "");
				creNode.InnerText = hji.JobName;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_USER_NAME, "");
				creNode.InnerText = hji.UserName;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_PAGE_NUMBER, "");
				creNode.InnerText = hji.PageNumber.ToString();
				parentNode.AppendChild(creNode);
			
				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_JOB_WIDTH, "");
				creNode.InnerText = hji.JobWidth.ToString();
				parentNode.AppendChild(creNode);
				
				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_JOB_HEIGHT, "");
				creNode.InnerText = hji.JobHeight.ToString();
				parentNode.AppendChild(creNode);
				
				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_HORI_RES, "");
				creNode.InnerText = hji.HorizontalResolution.ToString();
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_VERT_RES, "");
				creNode.InnerText = hji.VerticalResolution.ToString();
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_COMPRESS_METHOD, "");
				creNode.InnerText = hji.CompressionMethod.ToString();
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_COLOR_FORMAT, "");
				creNode.InnerText = hji.ColorFormat.ToString();
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_NEGATIVE, "");
				creNode.InnerText = hji.Negative ? TEXT_TRUE : TEXT_FALSE;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_MIRROR, "");
				creNode.InnerText = hji.Mirror ? TEXT_TRUE : TEXT_FALSE;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_EXPOSURE, "");
				creNode.InnerText = hji.Exposure.ToString();
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_COLOR_FORMAT_NAME, "");
				creNode.InnerText = hji.ColorGeneralFormatName;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_CONFIG_DATA_SIZE, "");
				creNode.InnerText = hji.ConfigDataSize.ToString();
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_CONFIG_DATA_PTR, "");
				creNode.InnerText = hji.ConfigDataPtr.ToString();
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, JOB_INFO_INTERNAL_ID, "");
				creNode.InnerText = hji.InternalID;
				parentNode.AppendChild(creNode);

				// Back to the root so that the next job becomes a sibling element.
				parentNode = parentNode.ParentNode;
			}
			parentNode = parentNode.ParentNode;
			try {
				// Save overwrites any existing file at filePath.
				xmlDoc.Save(filePath);
			} catch(Exception) {
				return false;
			}
			return true;

		}

		#region Security Config ====================================================================================
		/// <summary>
		/// The security configuration file (Load)
		/// </summary>
		/// <param name="path">Path</param>
		/// <returns>Was the system configuration</returns>
		public static string LoadXmlSecurityConfig(string path) {
			// Returns the text stored between the SecurityConfigRoot tags within the first 2048
			// characters. It returns "" when the tag is missing or any exception occurs.
			char[] buffer;
			int	len;
			try {
				len	= 2048;
				buffer  = new char[len];

				StreamReader sr = new StreamReader(path);
				sr.Read(buffer, 0, len);
				string readString = new string(buffer);
				string cfg;
				// Example: a file containing "<SecurityConfigRoot>abc</SecurityConfigRoot>" yields
				// "abc".
				cfg = GetTagInternalStr(readString, SECURITY_CONFIG_ROOT);
				sr.Close();
				return cfg;
			}
			catch {
				return "";
			}			
		}

		/// <summary>
		/// The security configuration file (Save)
		/// </summary>
		/// <param name="path">Path</param>
		/// <param name="pw">Password</param>
		/// <returns>Succeeded or Failure</returns>
		public static bool SaveXmlSecurityConfig(string path, string pw) {
			// Writes pw between SecurityConfigRoot tags as the whole file content, truncating any
			// earlier file. Like the other text savers, it returns true or throws.
			StreamWriter sw = null;
			bool ret_val = false;
			try {
				sw = new StreamWriter(path, false); //Overwrite but not having to specify append 

				StringBuilder saveStr = new StringBuilder();

				// SecurityConfigRoot Node
				saveStr.Append(GetStartTagString(SECURITY_CONFIG_ROOT));
				// The string is appended as given, and the loader returns the same text when read
				// back.
				saveStr.Append(pw);
				saveStr.Append(GetEndTagString(SECURITY_CONFIG_ROOT));

				//Write
				sw.Write(saveStr.ToString());
				ret_val = true;
			} finally {
				if(sw != null) {
					sw.Close();
				}
			}
			return ret_val;
		}
		#endregion ===================================================================================

		/// <summary>
		/// It loads to the file transmission type identification list
		/// </summary>
		/// <param name="filePath">File path</param>
		/// <param name="nameList">arraylists FileTransferNameInfo object.</param>
		/// <returns>Load Success or failure</returns>
		public static bool LoadXmlFileTransferNameList(string filePath, ArrayList nameList) {
			// Parses the file and appends one FileTransferNameInfo to nameList for each child of
			// the first FileTransferNameListRoot element. The list is not cleared first, so
			// calling this twice duplicates entries. Any exception returns false, and entries
			// added before the failure remain.
			try {
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(filePath);

				FileTransferNameInfo ftnInfo;
	
				XmlNode      ftnNode;
				XmlNode      ftnDetailNode;
	
				XmlNodeList nodeList = xmlDoc.GetElementsByTagName(FILE_TRANSFER_NAME_LIST_ROOT);
				if (nodeList.Count > 0) {
					for(int i=0; i != nodeList.Item(0).ChildNodes.Count; i++) {
						ftnNode = nodeList.Item(0).ChildNodes.Item(i);
	
						// A new object per entry; missing elements keep the constructor's values.
						ftnInfo = new FileTransferNameInfo();
	
						for(int j=0; j != ftnNode.ChildNodes.Count; j++) {
							ftnDetailNode = ftnNode.ChildNodes.Item(j);
							
							switch(ftnDetailNode.Name) {
								case FILE_TRANSFER_NAME_STATION_NAME:
									ftnInfo.StationName = ftnDetailNode.InnerText;
									break;
								case FILE_TRANSFER_NAME_IP_ADDRESS:
									ftnInfo.IpAddress = ftnDetailNode.InnerText;
									break;
								case FILE_TRANSFER_NAME_PORT_NUMBER:
									// Kept as text, so no parsing can fail here.
									ftnInfo.PortNumber = ftnDetailNode.InnerText;
									break;
								case FILE_TRANSFER_NAME_TRANSFER_TYPE:
									// An empty element becomes 0; other non-numeric text throws
									// into the outer catch.
									ftnInfo.TransferType = (ftnDetailNode.InnerText == "") ? 0 : int.Parse(ftnDetailNode.InnerText);
									break;
								case FILE_TRANSFER_NAME_OUTPUT_FOLDER:
									ftnInfo.OutputFolder = ftnDetailNode.InnerText;
									break;
								default:
									// Inside a switch, continue moves to the next detail node, the
									// same as break here.
									continue;
							}
						}
						// Added after all of the entry's elements are read.
						nameList.Add(ftnInfo);
					}
				}
				return true;
			} catch {
				return false;
			}
		}

		/// <summary>
		/// File file and saves the transfer type identification list
		/// </summary>
		/// <param name="filePath">File path</param>
		/// <param name="nameList">arraylists FileTransferNameInfo object.</param>
		/// <returns>Save success or failure</returns>
		public static bool SaveXmlFileTransferNameList(string filePath, ArrayList nameList) {
			// Builds the list under one root with a FileTransferNameInfo element per entry, then
			// writes it with one Save call. A failing Save returns false. Exceptions while
			// building are not caught.
			XmlDocument xmlDoc = new XmlDocument();
			XmlNode     parentNode;
			XmlNode     creNode;

			//Create Node
			creNode = xmlDoc.CreateNode(XmlNodeType.Element, FILE_TRANSFER_NAME_LIST_ROOT, "");
			xmlDoc.AppendChild(creNode);
			parentNode = creNode;

			// Each element of the untyped ArrayList is cast to FileTransferNameInfo; an item of
			// another type throws InvalidCastException out of the method.
			foreach (FileTransferNameInfo ftnInfo in nameList) {
				creNode = xmlDoc.CreateNode(XmlNodeType.Element, FILE_TRANSFER_NAME_INFO, "");
				parentNode.AppendChild(creNode);
				parentNode = creNode;

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, FILE_TRANSFER_NAME_STATION_NAME, "");
				creNode.InnerText = ftnInfo.StationName;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, FILE_TRANSFER_NAME_IP_ADDRESS, "");
				creNode.InnerText = ftnInfo.IpAddress;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, FILE_TRANSFER_NAME_PORT_NUMBER, "");
				creNode.InnerText = ftnInfo.PortNumber;
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, FILE_TRANSFER_NAME_TRANSFER_TYPE, "");
				creNode.InnerText = ftnInfo.TransferType.ToString();
				parentNode.AppendChild(creNode);

				creNode = xmlDoc.CreateNode(XmlNodeType.Element, FILE_TRANSFER_NAME_OUTPUT_FOLDER, "");
				creNode.InnerText = ftnInfo.OutputFolder;
				parentNode.AppendChild(creNode);

				// Back to the root so that the next entry becomes a sibling element.
				parentNode = parentNode.ParentNode;
			}
			parentNode = parentNode.ParentNode;
			try {
				// Save overwrites any existing file at filePath.
				xmlDoc.Save(filePath);
			} catch(Exception) {
				return false;
			}
			return true;
		}


		/// <summary>
		/// Load the current output job information
		/// </summary>
		/// <param name="filePath">XML file path</param>
		/// <param name="curInfo">Load the current jobs information stored</param>
		/// <returns>Load Success or failure</returns>
		public static bool LoadXmlCurrentOutputJobInfo(string filePath, 
													   HeldJobListMgr.CurJobInfo curInfo) {
			// Reads the values of the first CurJobInfo element and assigns them to the matching
			// members of curInfo. Members whose elements are absent keep the values curInfo
			// already had. A failed int.Parse returns false, and the members assigned before it
			// keep their new values.
			try {
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(filePath);

				XmlNode     curInfoNode;

				// The root is found at any depth; without it nothing is assigned and the method
				// still returns true.
				XmlNodeList nodeList = xmlDoc.GetElementsByTagName(CUR_JOB_INFO_ROOT);

				if (nodeList.Count > 0) {
					for(int i=0; i != nodeList.Item(0).ChildNodes.Count; i++) {
						curInfoNode = nodeList.Item(0).ChildNodes.Item(i);

						// Unknown element names match no case and are skipped.
						switch(curInfoNode.Name) {
							case CUR_JOB_INFO_FILE_NAME:
								 curInfo.FileName = curInfoNode.InnerText;
								break;
							case CUR_JOB_INFO_FILE_SIZE:
								// FileSize, Page and both copy counts have no fallback: empty or
								// non-numeric text ends the load with false.
								curInfo.FileSize = int.Parse(curInfoNode.InnerText);
								break;
							case CUR_JOB_INFO_JOB_NAME:
								curInfo.JobName = curInfoNode.InnerText;
								break;
							case CUR_JOB_INFO_USER:
								curInfo.User = curInfoNode.InnerText;
								break;
							case CUR_JOB_INFO_PAGE:
								curInfo.Page = int.Parse(curInfoNode.InnerText);
								break;
							case CUR_JOB_INFO_NCOPIES:
								curInfo.nCopies = int.Parse(curInfoNode.InnerText);
								break;
							case CUR_JOB_INFO_NCOPIES_OUTPUTED:
								curInfo.nCopiesOutputed = int.Parse(curInfoNode.InnerText);
								break;
							case CUR_JOB_INFO_LOCK:
								// True only for the exact text "true".
								curInfo.Lock = curInfoNode.InnerText == TEXT_TRUE ? true : false;
								break;
							case CUR_JOB_INFO_BCHGALL_PAGES:
								curInfo.bChgAllPages = (curInfoNode.InnerText == TEXT_TRUE) ? true : false;
								break;
							case CUR_JOB_INFO_INTERNAL_ID:
								curInfo.InternalID = curInfoNode.InnerText;
								break;
						}
					}
				}
				return true;
			} catch {
				return false;
			}
		}

		/// <summary>
		/// Save the current output job information
		/// </summary>
		/// <param name="filePath">XML file path</param>
		/// <param name="curInfo">Stored in the current jobs information storage</param>
		/// <returns>Save success or failure</returns>
		public static bool SaveXmlCurrentOutputJobInfo(string filePath, 
													   HeldJobListMgr.CurJobInfo curInfo) {
			// Writes curInfo as one CurJobInfo element whose values are its direct children. Only
			// the final Save call is guarded; it returns false on failure.
			XmlDocument xmlDoc = new XmlDocument();
			XmlNode     parentNode;
			XmlNode     creNode;
			//Create Node
			creNode = xmlDoc.CreateNode(XmlNodeType.Element, CUR_JOB_INFO_ROOT, "");

			xmlDoc.AppendChild(creNode);
			// All value elements are appended straight to the root, with no per-item level.
			parentNode = creNode;
			
			creNode = xmlDoc.CreateNode(XmlNodeType.Element, CUR_JOB_INFO_FILE_NAME, "");
			creNode.InnerText = curInfo.FileName;
			parentNode.AppendChild(creNode);

			creNode = xmlDoc.CreateNode(XmlNodeType.Element, CUR_JOB_INFO_FILE_SIZE, "");
			creNode.InnerText = curInfo.FileSize.ToString();
			parentNode.AppendChild(creNode);

			creNode = xmlDoc.CreateNode(XmlNodeType.Element, CUR_JOB_INFO_JOB_NAME, "");
			creNode.InnerText = curInfo.JobName;
			parentNode.AppendChild(creNode);

			creNode = xmlDoc.CreateNode(XmlNodeType.Element, CUR_JOB_INFO_USER, "");
			creNode.InnerText = curInfo.User;
			parentNode.AppendChild(creNode);

			creNode = xmlDoc.CreateNode(XmlNodeType.Element, CUR_JOB_INFO_PAGE, "");
			creNode.InnerText = curInfo.Page.ToString();
			parentNode.AppendChild(creNode);

			creNode = xmlDoc.CreateNode(XmlNodeType.Element, CUR_JOB_INFO_NCOPIES, "");
			creNode.InnerText = curInfo.nCopies.ToString();
			parentNode.AppendChild(creNode);

			creNode = xmlDoc.CreateNode(XmlNodeType.Element, CUR_JOB_INFO_NCOPIES_OUTPUTED, "");
			creNode.InnerText = curInfo.nCopiesOutputed.ToString();
			parentNode.AppendChild(creNode);

			creNode = xmlDoc.CreateNode(XmlNodeType.Element, CUR_JOB_INFO_LOCK, "");
			// Booleans use TEXT_TRUE/TEXT_FALSE to match the loader's exact comparison.
			creNode.InnerText = curInfo.Lock ? TEXT_TRUE : TEXT_FALSE;
			parentNode.AppendChild(creNode);

			creNode = xmlDoc.CreateNode(XmlNodeType.Element, CUR_JOB_INFO_BCHGALL_PAGES, "");
			creNode.InnerText = curInfo.bChgAllPages ? TEXT_TRUE : TEXT_FALSE;
			parentNode.AppendChild(creNode);

			creNode = xmlDoc.CreateNode(XmlNodeType.Element, CUR_JOB_INFO_INTERNAL_ID, "");
			creNode.InnerText = curInfo.InternalID;
			parentNode.AppendChild(creNode);

			parentNode = parentNode.ParentNode;

			try {
				// Save overwrites any existing file at filePath.
				xmlDoc.Save(filePath);
			} catch(Exception) {
				return false;
			}
			return true;

		}
	}
}
