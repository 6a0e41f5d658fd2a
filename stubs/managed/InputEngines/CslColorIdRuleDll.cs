// Stand-in for the colour-ID rule engine DLL (CSLColorIdRuleEngine): keeps the colour table loaded for a rule object.
using System;
using System.Collections;
using System.IO;

namespace CSLColorIdRuleEngineDLL
{
    public class CslColorIdRuleDll
    {
        private static Hashtable _colorTables = new Hashtable();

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
