/*
 * Reads and writes two XML formats: a rule-set file holding filename rules (ID, rule string,
 * colour name, priority) and an index file listing rule sets by id and name. The load methods
 * append to an ArrayList the caller supplies and never clear it, so passing a non-empty list adds
 * to its contents. The save methods rebuild the whole document from the list and report write
 * failures as false, while the load methods let file, XML and number-parsing exceptions reach the
 * caller. Priorities are renumbered from list order on every save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Windows;
namespace Zalnoro.Rps2
{
    //20060908 rename the class
    public class FilenameRule
    {
        /// <summary>
        /// Path fragments begin with a backslash so they can be appended directly to a folder path.
        /// </summary>
        public const string cfgFilenameRuleSets = "\\FilenameRuleSets.cxf";
        public const string cfgFilenameRuleSet1 = "\\FilenameRuleSet1.fxf";

        public const string STR_FILENAMERULE_EXT = ".fxf";
        public const string STR_FNR_CGF_FILE_FLDR = "\\FNR\\";
        public const string DEFAULT_FILENAMERULE_NAME = "FilenameRuleSet";
        //
        // Xml Element Tag List
        public const string tagFilenameRuleSetsRoot = "FilenameRuleSetsRoot";
        public const string tagFilenameRuleSet = "FilenameRuleSet";

        public const string tagFilenameRuleRoot = "FilenameRuleSetting";
        public const string tagFilenameRules = "FilenameRules";
        public const string tagFilenameRule = "FilenameRule";
        public const string tagFilenameRuleID = "FilenameRuleID";
        public const string tagFilenameRuleStr = "FilenameRuleStr";
        public const string tagColorName = "ColorName";
        public const string tagFilenameRulePriority = "Priority";

        private string mRuleID; //init and read from rule file name
        private string mFilenameRule; // for User define filename	
        private string mColorName; // for User define filename/ hidden
        private int mPriority; // hidden

        public FilenameRule()
        {

        }

        public string RuleID
        {
            get { return mRuleID; }
            set { mRuleID = value; }
        }
        public string FilenameRuleStr
        {
            get { return mFilenameRule; }
            set { mFilenameRule = value; }
        }

        public string ColorName
        {
            get { return mColorName; }
            set { mColorName = value; }
        }

        public int Priority
        {
            get { return mPriority; }
            set { mPriority = value; }
        }

        /// <summary>
        /// Returns true whenever it returns at all; a missing file, malformed XML or a non-numeric
        /// Priority throws instead of returning false.
        /// </summary>
        public static bool LoadXmlFilenameRules(string filePath, System.Collections.ArrayList rules)
        {
            FilenameRule trule;
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, Load does not fetch external resources such as a referenced DTD.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filePath);

            XmlNode configNode, subNode;

            // Matches FilenameRule elements at any depth, in document order, so the list order
            // follows the file.
            XmlNodeList nodeList = xmlDoc.GetElementsByTagName(tagFilenameRule);

            if (nodeList.Count > 0)
            {
                for (int i = 0; i != nodeList.Count; ++i)
                {
                    configNode = nodeList.Item(i);
                    trule = new FilenameRule();
                    // Unknown child elements are ignored, and a missing child leaves that property
                    // null, or 0 for Priority.
                    for (int j = 0; j != configNode.ChildNodes.Count; ++j)
                    {
                        subNode = configNode.ChildNodes.Item(j);

                        switch (subNode.Name)
                        {
                            case tagFilenameRuleID:
                                trule.RuleID = subNode.InnerText;
                                break;

                            case tagFilenameRuleStr:
                                trule.FilenameRuleStr = subNode.InnerText;
                                break;

                            case tagColorName:
                                trule.ColorName = subNode.InnerText;
                                break;

                            case tagFilenameRulePriority:
                                trule.Priority = int.Parse(subNode.InnerText);
                                break;

                            default:
                                break;
                        }
                    }
                    // A rule is added even if none of its children were recognised.
                    rules.Add(trule);
                }
            }

            return true;
        }
        /// <summary>
        /// Writes the nesting FilenameRuleSetting, then FilenameRules, then one FilenameRule per
        /// item; newNode2 tracks the current parent while the tree is built. Each item must be a
        /// FilenameRule, or the foreach cast throws before anything is saved.
        /// </summary>
        public static bool SaveXmlFilenameRules(string filePath, System.Collections.ArrayList rules)
        {
            XmlDocument xmlDoc = new XmlDocument();

            XmlNode newNode1, newNode2;
            newNode2 = xmlDoc;
            newNode1 = xmlDoc.CreateNode(XmlNodeType.Element, tagFilenameRuleRoot, "");
            newNode2.AppendChild(newNode1);
            newNode2 = newNode1;
            newNode1 = xmlDoc.CreateNode(XmlNodeType.Element, tagFilenameRules, "");
            newNode2.AppendChild(newNode1);
            newNode2 = newNode1;
            int i = 0;
            foreach (FilenameRule trule in rules)
            {
                newNode1 = xmlDoc.CreateNode(XmlNodeType.Element, tagFilenameRule, "");
                newNode2.AppendChild(newNode1);
                // Descends into the new rule element so its fields become its children.
                newNode2 = newNode1;

                newNode1 = xmlDoc.CreateNode(XmlNodeType.Element, tagFilenameRuleID, "");
                newNode1.InnerText = trule.RuleID;
                newNode2.AppendChild(newNode1);

                newNode1 = xmlDoc.CreateNode(XmlNodeType.Element, tagFilenameRuleStr, "");
                newNode1.InnerText = trule.FilenameRuleStr;
                newNode2.AppendChild(newNode1);

                newNode1 = xmlDoc.CreateNode(XmlNodeType.Element, tagColorName, "");
                newNode1.InnerText = trule.ColorName;
                newNode2.AppendChild(newNode1);

                // Priority:
                ++i;
                newNode1 = xmlDoc.CreateNode(XmlNodeType.Element, tagFilenameRulePriority, "");
                // The stored Priority is not written; the 1-based list position is. Three rules
                // are saved with priorities 1, 2 and 3, so reordering the list before saving
                // changes their priority.
                newNode1.InnerText = i.ToString();
                newNode2.AppendChild(newNode1);

                // Climbs back to FilenameRules so that the next rule becomes a sibling rather than
                // a child.
                newNode2 = newNode2.ParentNode;
            }
            newNode2 = newNode2.ParentNode;
            // Only the file write is guarded: a bad path or a locked file returns false, and the
            // document is lost.
            try
            {
                xmlDoc.Save(filePath);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// For each FilenameRuleSetsRoot element, every child node appends one AppData, and only
        /// children named FilenameRuleSet get their fields filled. Like the rule loader, it throws
        /// on a missing file or malformed XML and otherwise returns true.
        /// </summary>
        public static bool LoadXmlFilenameRuleSets(string filePath, System.Collections.ArrayList rulesets)
        {
            AppData appData;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filePath);

            XmlNode configNode, subConfigNode;
            XmlNodeList nodeList = xmlDoc.GetElementsByTagName(tagFilenameRuleSetsRoot);

            if (nodeList.Count > 0)
            {
                for (int n = 0; n != nodeList.Count; ++n)
                {
                    configNode = nodeList.Item(n);

                    for (int j = 0; j != configNode.ChildNodes.Count; ++j)
                    {

                        subConfigNode = configNode.ChildNodes.Item(j);
                        appData = new AppData();
                        switch (subConfigNode.Name)
                        {
                            case "FilenameRuleSet":
                                appData.Id = subConfigNode.InnerText;
                                // Each attribute overwrites Name, so the last attribute wins;
                                // FilenameRuleSet with name "A" and text 3 gives Id "3" and Name
                                // "A".
                                for (int i = 0; i != subConfigNode.Attributes.Count; ++i)
                                    appData.Name = subConfigNode.Attributes.Item(i).InnerText;
                                // Description is not stored in the index; it is rebuilt as the
                                // rule-set file name, e.g. "3.fxf" for Id "3".
                                appData.Description = appData.Id + STR_FILENAMERULE_EXT;
                                break;

                            default:
                                break;
                        }
                        rulesets.Add(appData);
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Mirrors the index loader: a root element with one FilenameRuleSet per AppData, the Id as
        /// text and Name as a "name" attribute; Description is not written. Each item must be an
        /// AppData, or the foreach cast throws.
        /// </summary>
        public static bool SaveXmlFilenameRuleSets(string filePath, System.Collections.ArrayList rulesets)
        {
            XmlDocument xmlDoc = new XmlDocument();

            XmlNode newNode1, newNode2;
            newNode2 = xmlDoc;
            newNode1 = xmlDoc.CreateNode(XmlNodeType.Element, tagFilenameRuleSetsRoot, "");
            newNode2.AppendChild(newNode1);
            newNode2 = newNode1;

            XmlAttribute newAttrib;

            foreach (AppData appData in rulesets)
            {
                newNode1 = xmlDoc.CreateNode(XmlNodeType.Element, "FilenameRuleSet", "");
                newNode1.InnerText = appData.Id;

                newAttrib = xmlDoc.CreateAttribute("name");
                newAttrib.InnerText = appData.Name;
                newNode1.Attributes.SetNamedItem(newAttrib);

                newNode2.AppendChild(newNode1);
                // Together with the next line this leaves newNode2 on the root, so every set is
                // written as a direct child of it.
                newNode2 = newNode1;

                newNode2 = newNode2.ParentNode;
            }
            newNode2 = newNode2.ParentNode;
            try
            {
                xmlDoc.Save(filePath);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
