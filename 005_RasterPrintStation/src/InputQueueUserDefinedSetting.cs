/*
 * Holds one input queue's user-defined device settings and stores them as XML: a root element with
 * one child element per field. Integers are written as decimal text and booleans as TRUE or FALSE.
 * Save returns false when writing the file fails. Load fills an existing object field by field and
 * returns false on any exception.
 */
using System;
using System.Xml;

namespace Zalnoro.Rps2
{
    /// <summary>
    /// User defined device settings of an input queue (Config\InUserDe\QueueID\UserDef.cfg),
    /// written into the raster file header of each job the queue receives (RpsFileTransferMgr).
    /// </summary>
    public class InputQueueUserDefinedSetting
    {
        const string USER_DEFINED_SETTING_ROOT = "UserDefinedSetting";
        const string TEXT_TRUE  = "TRUE";
        const string TEXT_FALSE = "FALSE";

        /// <summary>
        /// These defaults (100, and "mm" below) stay in place when a loaded file has no element for
        /// them, because Load sets only the fields it finds.
        /// </summary>
        public int Exposure = 100;
        public bool Negative;
        public bool Mirror;
        public bool EnDefLayout;
        public bool CenterOnWidth;
        public bool CenterOnHeight;
        public int TopMargin;
        public int BottomMargin;
        public int LeftMargin;
        public int RightMargin;
        public string SelectUnits = "mm";

        public static bool SaveXmlUserDefinedSetting(string path, InputQueueUserDefinedSetting setting)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode rootNode = xmlDoc.CreateNode(XmlNodeType.Element, USER_DEFINED_SETTING_ROOT, "");
            xmlDoc.AppendChild(rootNode);

            // Each row is an element name with its text. GetLength(0) gives all 11 rows, and each
            // becomes one child element in this order.
            string[,] items = {
                {"Exposure", setting.Exposure.ToString()},
                {"Negative", setting.Negative ? TEXT_TRUE : TEXT_FALSE},
                {"Mirror", setting.Mirror ? TEXT_TRUE : TEXT_FALSE},
                {"EnDefLayout", setting.EnDefLayout ? TEXT_TRUE : TEXT_FALSE},
                {"CenterOnWidth", setting.CenterOnWidth ? TEXT_TRUE : TEXT_FALSE},
                {"CenterOnHeight", setting.CenterOnHeight ? TEXT_TRUE : TEXT_FALSE},
                {"TopMargin", setting.TopMargin.ToString()},
                {"BottomMargin", setting.BottomMargin.ToString()},
                {"LeftMargin", setting.LeftMargin.ToString()},
                {"RightMargin", setting.RightMargin.ToString()},
                {"SelectUnits", setting.SelectUnits}};
            for (int i = 0; i < items.GetLength(0); i++)
            {
                XmlNode node = xmlDoc.CreateNode(XmlNodeType.Element, items[i, 0], "");
                node.InnerText = items[i, 1];
                rootNode.AppendChild(node);
            }
            // Only the write is guarded. A missing folder or denied access ends in false rather
            // than an exception.
            try
            {
                xmlDoc.Save(path);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fields are set as their elements are read. If a later value fails to parse, the earlier
        /// ones stay changed and the method returns false.
        /// </summary>
        public static bool LoadXmlUserDefinedSetting(string path, InputQueueUserDefinedSetting setting)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, the loader fetches no external DTDs or entities.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(path);
                foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
                {
                    string text = node.InnerText;
                    // Unknown element names are ignored. A boolean is true only for the exact text
                    // "TRUE", so "true" reads as false.
                    switch (node.Name)
                    {
                        // int.Parse throws on text that is empty or not a number, and the catch
                        // below turns that into false.
                        case "Exposure":       setting.Exposure = int.Parse(text); break;
                        case "Negative":       setting.Negative = (text == TEXT_TRUE); break;
                        case "Mirror":         setting.Mirror = (text == TEXT_TRUE); break;
                        case "EnDefLayout":    setting.EnDefLayout = (text == TEXT_TRUE); break;
                        case "CenterOnWidth":  setting.CenterOnWidth = (text == TEXT_TRUE); break;
                        case "CenterOnHeight": setting.CenterOnHeight = (text == TEXT_TRUE); break;
                        case "TopMargin":      setting.TopMargin = int.Parse(text); break;
                        case "BottomMargin":   setting.BottomMargin = int.Parse(text); break;
                        case "LeftMargin":     setting.LeftMargin = int.Parse(text); break;
                        case "RightMargin":    setting.RightMargin = int.Parse(text); break;
                        case "SelectUnits":    setting.SelectUnits = text; break;
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
