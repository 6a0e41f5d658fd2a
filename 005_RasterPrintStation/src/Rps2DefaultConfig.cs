/*
 * Keeps an in-memory list of optional features, step-and-repeat and tiling, each with a name,
 * numeric id, password and enabled flag. The constructor stores a config path and starts with an
 * empty list. Loading fills the list with defaults, both disabled and with password 0.
 * GetExtrasArrayList hands out the live list, so a change made through it alters the manager's own
 * state.
 */
namespace Zalnoro.Rps2
{
    public class ExtrasInfo
    {
        public string Name;
        public int ExtrasID;
        public int Password;
        public bool Enabled;
    }

    public class Rps2ExtrasMgr
    {
        public const int EXTRAS_ID_STEP_AND_REPEAT = 1;
        public const int EXTRAS_ID_TILING = 2;

        public const string EXTRAS_STR_STEP_AND_REPEAT = "Step-And-Repeat";
        public const string EXTRAS_STR_TILING = "Tiling";

        private const string ExtrasConfigXmlRoot = "Rps2ExtrasConfig";
        private System.Collections.ArrayList _extrasList;                   // Extras SetupInfo  array list

        private string _extrasConfigFile;

        public Rps2ExtrasMgr(string configFile)
        {
            _extrasConfigFile = configFile;
            _extrasList = new System.Collections.ArrayList();
        }

        public void CreateDefaultRps2ExtrasList()
        {
            // Clearing first means repeated calls rebuild the same two entries instead of
            // appending duplicates.
            _extrasList.Clear();
            ExtrasInfo histruct = new ExtrasInfo();

            histruct.Name = EXTRAS_STR_STEP_AND_REPEAT;
            histruct.ExtrasID = EXTRAS_ID_STEP_AND_REPEAT;
            histruct.Password = 0;
            histruct.Enabled = false;
            _extrasList.Add(histruct);

            histruct = new ExtrasInfo();
            histruct.Name = EXTRAS_STR_TILING;
            histruct.ExtrasID = EXTRAS_ID_TILING;
            histruct.Password = 0;
            histruct.Enabled = false;
            _extrasList.Add(histruct);
        }

        public void LoadRps2ExtrasConfig()
        {
            // Loading simply rebuilds the defaults; _extrasConfigFile is not read here.
            CreateDefaultRps2ExtrasList();
        }       
        public void SaveRps2ExtrasConfig()
        {
        }
        public System.Collections.ArrayList GetExtrasArrayList()
        {
            // Returns the internal list itself, not a copy.
            return _extrasList;
        }

        public bool IsExtrasFunctionEnable(int extrasID)
        {
            bool result = false;

            switch(extrasID)
            {
                case EXTRAS_ID_STEP_AND_REPEAT:
                    break;

                case EXTRAS_ID_TILING:
                    break;
            }
            return result;
        }
    }
}
