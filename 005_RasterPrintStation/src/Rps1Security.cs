/*
 * Reads and writes the RPS 1 password through Rps2XmlFunction's load and save routines, in
 * Config\Rps1PwConfig.xml in the executable's folder.
 */
using System.Windows.Forms;
using System.IO;

namespace Zalnoro.Rps2
{
    /// <summary>
    /// The RPS 1 dongle password, kept like the Color Express password (ColorExpressSecurityFun).
    /// </summary>
    public class Rps1SecurityFun
    {
        private const string XML_FILE_NAME = "Config\\Rps1PwConfig.xml";

        public static string GetPasswordFromXml()
        {
            string xmlFilePath;

            // The relative name is joined with a backslash, so the full path keeps Windows
            // separators.
            xmlFilePath = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + XML_FILE_NAME;
            return Rps2XmlFunction.LoadXmlSecurityConfig(xmlFilePath);
        }

        public static bool SetPasswordToXml(string psword)
        {
            string xmlFilePath;

            xmlFilePath = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + XML_FILE_NAME;
            Rps2XmlFunction.SaveXmlSecurityConfig(xmlFilePath, psword);
            // Gives true in every case once the save call returns.
            return true;
        }
    }
}
