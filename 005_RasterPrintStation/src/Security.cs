/*
 * Static helpers that read and store a licence password and derive two process-wide values from
 * it, a maximum instance count and a dongle id. CheckGetInfoFromPassword reads the password from
 * an XML file under the executable's folder, decodes it through GetDataFromPassword and sets the
 * static fields that the rest of the program reads afterwards. Other helpers read and write the
 * same password through Windows INI profile calls in WinAPIFun, or pull a hex id from a
 * fixed-length raster file name. ColorExpressPassInfo carries the password string between the
 * security dialog and its caller.
 */
using System.Collections.Generic;
using System.Text;

using System.Windows.Forms;
using System.Xml;
using System.IO;


namespace Zalnoro.Rps2
{
    public class ColorExpressSecurityFun
    {
        private const string INI_SECTION_STR = "RasterPrintStation2";
        private const string INI_KEY_STR = "LicenseNum";	// License Num.	
        private const string INI_FILE_NAME = "pp031209.ini";
        private const string XML_FILE_NAME = "Config\\CePwConfig.xml";

        //
        // Xml Element Tag List        
        private const string SecurityConfigXmlRoot1 = "SecurityConfigRoot";

        /// <summary>
        /// These three statics are shared state: CheckGetInfoFromPassword and GetDataFromPassword
        /// set them, and they keep their last values until called again.
        /// </summary>
        public static int MAX_INSTANCE = 0; // record the max instance number
        public static int PwDonID = 0;      // record the dongle key id
        public static string ThePassword; // record the correct password
        public ColorExpressSecurityFun()
        {
        }
        /// <summary>
        /// Returns true only when a decode succeeds. An empty password resets all three fields and
        /// returns false with no message. A failed decode zeroes the count and id, shows an error
        /// and keeps the previous ThePassword.
        /// </summary>
        public static bool CheckGetInfoFromPassword()
        {
            string xmlPassword = GetPasswordFromXml();
            if (xmlPassword.Length == 0)
            {
                MAX_INSTANCE = 0;
                PwDonID = 0;
                ThePassword = "";
            }
            else if (GetDataFromPassword(xmlPassword) == false)
            {
                // This overrides the value 1 that the decode's catch block sets, so a failed
                // password always ends with a count of 0.
                MAX_INSTANCE = 0;
                PwDonID = 0;
                MessageBox.Show("No valid dongle and password!\nPrintStation cannot o/p at this state.",
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                ThePassword = xmlPassword;
                return true;
            }
            return false;
        }
        public static bool RipConsoleCheckValidFormat(string RasterFile)
        {
            return true;
        }
        public static string GetPasswordFromRegistry()
        {
            string RetPassword = "";

            return RetPassword;
        }

        public static string GetPasswordFromIni()
        {
            string StrPassword;

            string AppPath = Application.ExecutablePath;
            string iniFilePath;
            // The INI file is looked up beside the executable, not in the working directory.
            iniFilePath = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + INI_FILE_NAME;

            // GetPrivateProfileString           
            int n;
            StringBuilder valStr = new StringBuilder(256);
            // Returns the number of characters copied, not counting the terminator, and the
            // 256-character buffer caps the value; a missing key yields the empty default and n =
            // 0.
            n = WinAPIFun.GetPrivateProfileString(INI_SECTION_STR, INI_KEY_STR, "", valStr, valStr.Capacity, iniFilePath);

            StrPassword = valStr.ToString().Substring(0, n);
            return StrPassword;
        }

        public static string GetPasswordFromXml()
        {
            string xmlFilePath;
            string ret;

            // Resolves to a Config subfolder beside the executable.
            xmlFilePath = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + XML_FILE_NAME;
            ret = Rps2XmlFunction.LoadXmlSecurityConfig(xmlFilePath);
            return ret;
        }
        /// <summary>
        /// Only names exactly 23 characters long are read; the five characters at zero-based
        /// positions 14 to 18 are parsed as hex. If they are "0001F" the result is 31; any non-hex
        /// character, or the wrong length, gives -1.
        /// </summary>
        public static int GetRasterFileRipID(string FileName)
        {
            // color express V1.1 security
            // File name length : 23

            if (FileName.Length != 23)
            {
                return -1;
            }

            string FilePswdStr = "";
            FilePswdStr = FileName.Substring(14, 5);
            int pswdId;
            try
            {
                pswdId = int.Parse(FilePswdStr, System.Globalization.NumberStyles.AllowHexSpecifier);
            }
            catch
            {
                return -1;
            }

            return pswdId;
        }

        //
        // Security , write into file		
        public static bool SetPasswordToRegistry(string psword)
        {
            return true;
        }
        public static bool SetPasswordToIni(string psword)
        {
            string iniFilePath;

            iniFilePath = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + INI_FILE_NAME;

            // WritePrivateProfileString
            WinAPIFun.WritePrivateProfileString(INI_SECTION_STR, INI_KEY_STR, psword, iniFilePath);
            return true;
        }
        public static bool SetPasswordToXml(string psword)
        {
            string xmlFilePath;

            xmlFilePath = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + XML_FILE_NAME;
            Rps2XmlFunction.SaveXmlSecurityConfig(xmlFilePath, psword);
            return true;
        }
        /////////	
        private static bool GetDataFromPassword(string psword)
        {
            int segment;
            int passw;
            int i;
            int j;
            long tempnumb;
            string firstSet;
            string fourSet;
            string fiveStr;
            string fifthStr;
            int passw2;
            string pvtup;
            int calu5;
            string firststr;
            string secondstr;
            int upinst;
            bool isValidSuccess;

            try
            {
                // Fewer than two characters, a non-digit, or a body beyond int range all throw
                // here.
                passw = int.Parse(psword.Substring(0, psword.Length - 2));
                segment = int.Parse(psword.Substring(psword.Length - 2, 2));

                firstSet = passw.ToString();
                j = 0;
                for (i = 0; i < firstSet.Length; i++)
                {
                    // char.Parse returns the character itself, so this adds UTF-16 codes ('0' is
                    // 48, '9' is 57), not digit values, before the mod 100.
                    j += char.Parse(firstSet.Substring(i, 1));
                }
                j %= 100;
                if (j > 90)
                {
                    j -= 10;
                }
                // passw2 is the number of trailing digits moved to the front; a negative value or
                // one longer than the body makes Substring throw.
                passw2 = segment - j;
                pvtup = firstSet.Substring(firstSet.Length - (passw2), (passw2));
                fourSet = firstSet.Substring(0, firstSet.Length - (passw2));
                // The two identical checks left-pad with zeros to three characters, covering a
                // remaining part of length one or two.
                if (fourSet.Length < 3)
                {
                    fourSet = "0" + fourSet;
                }
                if (fourSet.Length < 3)
                {
                    fourSet = "0" + fourSet;
                }
                fiveStr = pvtup + fourSet;
                tempnumb = int.Parse(fiveStr) ^ 244992418;
                fifthStr = ((int)(tempnumb / 49)).ToString();

                // The third digit from the end becomes the instance count; the digits before it
                // and the last two digits are joined, skipping that digit, to form the id.
                calu5 = int.Parse(fifthStr.Substring(fifthStr.Length - 3, 1));
                firststr = fifthStr.Substring(0, fifthStr.Length - 3);
                secondstr = fifthStr.Substring(fifthStr.Length - 2, 2);

                upinst = int.Parse(firststr + secondstr);

                if (calu5 < 0 || calu5 > 9)
                    isValidSuccess = false;
                else if (upinst <= 0 || upinst > 99999)
                    isValidSuccess = false;
                else
                {
                    PwDonID = upinst;
                    MAX_INSTANCE = calu5;
                    isValidSuccess = true;
                }
            }
            catch
            {
                PwDonID = 0;
                MAX_INSTANCE = 1;
                isValidSuccess = false;
            }

            return isValidSuccess;
        }
    }
    /// <summary>
    /// Passed by reference to the security dialog, which overwrites PassStr on OK; bStarting set to
    /// true suppresses the dialog's restart notice.
    /// </summary>
    public class ColorExpressPassInfo
    {
        public string PassStr;	// password string
        public bool bStarting;  // if starting
    }
}
