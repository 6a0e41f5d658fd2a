using System;

namespace Zalnoro.Rps2
{
    /// <summary>
    /// An entry of a settings list (e.g. a filename rule set of FilenameRuleSets.cxf: Id, Name, rule file).
    /// </summary>
    public class AppData
    {
        /// <summary>
        /// Fields start as empty strings rather than null.
        /// </summary>
        public string Id = "";
        public string Name = "";
        public string Description = "";
    }
}
