// Stand-in for the colour-ID rule engine DLL (CSLColorIdRuleEngine): a rule object holds a filename rule set
// and tells the colour name of the first rule (by priority) that a file name matches; keeps its colour table loaded.
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using Zalnoro.Rps2;

namespace CSLColorIdRuleEngineDLL
{
    public class CslColorIdRuleDll
    {
        private static Hashtable _colorTables = new Hashtable();
        private static Hashtable _rules = new Hashtable();
        private static int _lastHandle;

        /// <summary>A rule object for the FilenameRules (rule strings with * and ?, case as written); its handle.</summary>
        public static int ColorIdObjCreate(ArrayList rules)
        {
            lock (_rules)
            {
                _rules[++_lastHandle] = rules;
                return _lastHandle;
            }
        }

        /// <summary>The colour name of the highest-priority (lowest number) rule the file name matches; "" when none does.</summary>
        public static string ColorIdObjGetColorName(int hRule, string fileName)
        {
            FilenameRule found = null;
            foreach (FilenameRule rule in (ArrayList)_rules[hRule] ?? new ArrayList())
            {
                string pattern = "^" + Regex.Escape(rule.FilenameRuleStr).Replace("\\*", ".*").Replace("\\?", ".") + "$";
                if (Regex.IsMatch(fileName, pattern) && (found == null || rule.Priority < found.Priority))
                    found = rule;
            }
            return (found == null) ? "" : found.ColorName;
        }

        /// <summary>Loads the colour table file for the rule object; 1 when loaded, 0 when not.</summary>
        public static int ColorIdObjInitColorTable(int hRule, string colorTableFile)
        {
            if (hRule == 0 || !File.Exists(colorTableFile))
                return 0;
            _colorTables[hRule] = File.ReadAllBytes(colorTableFile);
            return 1;
        }

        public static int ColorIdObjCloseColorTable(int hRule)
        {
            _colorTables.Remove(hRule);
            return 0;
        }
    }
}
