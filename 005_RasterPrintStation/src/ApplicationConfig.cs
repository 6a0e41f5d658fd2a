/*
 * Builds every folder and file path the print station uses by joining fixed backslash-prefixed
 * names onto the executable's directory, creates any missing folders, seeds default configuration
 * files from the Install folder, and loads or saves the display parameters. The constructor fixes
 * every path except the held root, which can be moved later, so held-folder paths are always
 * derived from the current held root. A second class holds raster preview settings and a list of
 * preview files, and copies them into a raster preview object that returns either a finished
 * bitmap or the open object itself.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.Windows.Forms;
using System.IO;

using Zalnoro.Rps2.NorteRo;                     //C_PS_Printer, C_SoftPanel 
using Zalnoro.Utility.GalriLin;

using Zalnoro.Rps2.CslRps2Sec;


namespace Zalnoro.Rps2
{
    /// <summary>
    /// Every path is built by plain string concatenation with no separator added, which works
    /// because each name constant starts with a backslash; for an executable in C:\Rps,
    /// GetConfigStationGeneral returns C:\Rps\Config\Station\General.cfg.
    /// </summary>
    public class ApplicationConfig
    {
        private const string _ApplicationConfigFolder     = @"\Config";
        private const string _AppConfigInstallFolder      = @"\Install";
        private const string _AppConfigRulesFolder        = @"\Rules";
        private const string _AppConfigColorFolder        = @"\Color";
        private const string _AppConfigDriverFolder       = @"\Driver";
        private const string _AppConfigInputUserFolder    = @"\InUserDe";
        private const string _AppConfigInputConfigFolder  = @"\InCfgDev";

        private const string _AppConfigStationFolder      = @"\Station";
        private const string _AppConfigStationGeneral     = @"\General.cfg";
        private const string _AppConfigStationOutput      = @"\OutputDev.cfg";
        private const string _AppConfigStationSheetCass   = @"\SheetCass.cfg";
        private const string _AppConfigStationFilmCass    = @"\FilmCass.cfg";
        private const string _AppConfigStationExtras      = @"\Features.cfg";

        private const string _InputQueueConfigFile        = @"\inquemgr.cfg";
        private const string _AppDisplayConfigFile        = @"\appdispm.cfg";
        /// <summary>
        /// This constant already contains the Rules subfolder, so the file resolves inside
        /// Config\Rules, a folder that CreateAppDefaultFolder creates.
        /// </summary>
        private const string _FilenameRuleConfigFile      = @"\Rules\FilenameRuleSets.cxf";

        //-- application folder setting 
        private const string _ApplicationDevicesFolder    = @"\Devices";
        private const string _ApplicationHeldFolder       = @"\Held";
        private const string _AppHeldReadyFolder          = @"\Ready";
        private const string _AppHeldCurrentFolder        = @"\Current";
        private const string _AppHeldActiveFolder         = @"\Active";
        private const string _AppHeldHeldFolder           = @"\Held";
        private const string _AppHeldErrorFolder          = @"\Error";
        private const string _AppHeldInputFolder          = @"\Input";
        private const string _AppHeldTempFolder           = @"\Temp";
        private const string _ApplicationSpoolFolder      = @"\Spool";

        //-- application xml root 
        private const string AppDisplayParamXmlRoot  = "AppDisplayParam";

        /// <summary>
        /// The file with this name is copied from Config\Install into Devices by
        /// CopyDefaultConfigFile.
        /// </summary>
        public const  string DefaultDriverName             = "None.PRT";
        /// <summary>
        /// The display config path is fixed in the constructor and never reassigned, so it stays
        /// under the executable's directory even if the held root moves.
        /// </summary>
        private string       _appPath, _appDisCfgPath;
        /// <summary>
        /// Only the held root can change, through SetNewHeldFolder; the spool folder stays where
        /// the constructor put it.
        /// </summary>
        private string       _appHeldFolder, _appSpoolFolder;

        /// <summary>
        /// Starts as a default instance and is replaced only when LoadApplicationConfig reads the
        /// file successfully.
        /// </summary>
        public AppDisplayParam DisplayParam = new AppDisplayParam();

        public int FFPriority;
        public int FFSuspend;


        /// <summary>
        /// Only computes the path strings; no folder or file is touched until
        /// CreateAppDefaultFolder or LoadApplicationConfig is called.
        /// </summary>
        public ApplicationConfig()
        {
            _appPath           = Path.GetDirectoryName(Application.ExecutablePath);
            _appDisCfgPath     = _appPath + _ApplicationConfigFolder + _AppDisplayConfigFile;
            _appHeldFolder     = _appPath + _ApplicationHeldFolder;
            _appSpoolFolder    = _appPath + _ApplicationSpoolFolder;
        }

        public string GetApplicationFolder()
        {
            return _appPath;
        }

        public string GetAppConfigFolder()
        {
            return _appPath + _ApplicationConfigFolder;
        }

        public string GetConfigInstallFolder()
        {
            return _appPath + _ApplicationConfigFolder + _AppConfigInstallFolder;
        }

        public string GetConfigRulesFolder()
        {
            return _appPath + _ApplicationConfigFolder + _AppConfigRulesFolder;
        }

        public string GetConfigColorFolder()
        {
            return _appPath + _ApplicationConfigFolder + _AppConfigColorFolder;
        }

        public string GetConfigDriverFolder()
        {
            return _appPath + _ApplicationConfigFolder + _AppConfigDriverFolder;
        }

        public string GetConfigInputUserFolder()
        {
            return _appPath + _ApplicationConfigFolder + _AppConfigInputUserFolder;
        }

        public string GetConfigInputConfigFolder()
        {
            return _appPath + _ApplicationConfigFolder + _AppConfigInputConfigFolder;
        }

        public string GetConfigStationFolder()
        {
            return _appPath + _ApplicationConfigFolder + _AppConfigStationFolder;
        }

        /// <summary>
        /// The station files sit one level below the Station folder, so they can only be written
        /// once GetConfigStationFolder exists.
        /// </summary>
        public string GetConfigStationGeneral()
        {
            return _appPath + _ApplicationConfigFolder + _AppConfigStationFolder + _AppConfigStationGeneral;
        }

        public string GetConfigStationOutput()
        {
            return _appPath + _ApplicationConfigFolder + _AppConfigStationFolder + _AppConfigStationOutput;
        }

        public string GetConfigStationSheetCass()
        {
            return _appPath + _ApplicationConfigFolder + _AppConfigStationFolder + _AppConfigStationSheetCass;
        }

        public string GetConfigStationFilmCass()
        {
            return _appPath + _ApplicationConfigFolder + _AppConfigStationFolder + _AppConfigStationFilmCass;
        }

        public string GetConfigStationExtras()
        {
            return _appPath + _ApplicationConfigFolder + _AppConfigStationFolder + _AppConfigStationExtras;
        }

        public string GetInputQueueConfigFile()
        {
            return _appPath + _ApplicationConfigFolder + _InputQueueConfigFile;
        }

        public string GetFilenameRuleConfigFile()
        {
            return _appPath + _ApplicationConfigFolder + _FilenameRuleConfigFile;
        }

        public string GetAppDevicesFolder()
        {
            return _appPath + _ApplicationDevicesFolder;
        }

        /// <summary>
        /// Returns the current held root, which is the executable-relative Held folder until a
        /// successful SetNewHeldFolder replaces it.
        /// </summary>
        public string GetAppHeldFolder()
        {
            return _appHeldFolder;
        }

        public string GetAppSpoolFolder()
        {
            return _appSpoolFolder;
        }

        /// <summary>
        /// Derived from the current held root on each call, so after SetNewHeldFolder(@"D:\Jobs")
        /// this returns D:\Jobs\Ready.
        /// </summary>
        public string GetAppHeldReadyFolder()
        {
            return _appHeldFolder + _AppHeldReadyFolder;
        }

        public string GetAppHeldCurrentFolder()
        {
            return _appHeldFolder + _AppHeldCurrentFolder;
        }

        public string GetAppHeldActiveFolder()
        {
            return _appHeldFolder + _AppHeldActiveFolder;
        }

        public string GetAppHeldHeldFolder()
        {
            return _appHeldFolder + _AppHeldHeldFolder;
        }

        public string GetAppHeldErrorFolder()
        {
            return _appHeldFolder + _AppHeldErrorFolder;
        }

        public string GetAppHeldInputFolder()
        {
            return _appHeldFolder + _AppHeldInputFolder;
        }

        public string GetAppHeldTempFolder()
        {
            return _appHeldFolder + _AppHeldTempFolder;
        }


        /// <summary>
        /// Any exception stops the remaining steps and is swallowed, so the caller gets no signal
        /// and later folders or files may be missing.
        /// </summary>
        public void CreateAppDefaultFolder()
        {
            try
            {
                string foldername = GetAppConfigFolder();
                if (!Directory.Exists(foldername)) Directory.CreateDirectory(foldername);

                foldername = GetConfigInstallFolder();
                if (!Directory.Exists(foldername)) Directory.CreateDirectory(foldername);

                foldername = GetConfigRulesFolder();
                if (!Directory.Exists(foldername)) Directory.CreateDirectory(foldername);

                foldername = GetConfigColorFolder();
                if (!Directory.Exists(foldername)) Directory.CreateDirectory(foldername);

                foldername = GetConfigDriverFolder();
                if (!Directory.Exists(foldername)) Directory.CreateDirectory(foldername);

                foldername = GetConfigInputUserFolder();
                if (!Directory.Exists(foldername)) Directory.CreateDirectory(foldername);

                foldername = GetConfigInputConfigFolder();
                if (!Directory.Exists(foldername)) Directory.CreateDirectory(foldername);

                foldername = GetConfigStationFolder();
                if (!Directory.Exists(foldername)) Directory.CreateDirectory(foldername);

                foldername = GetAppDevicesFolder();
                if (!Directory.Exists(foldername)) Directory.CreateDirectory(foldername);

                foldername = GetAppHeldFolder();
                if (!Directory.Exists(foldername)) Directory.CreateDirectory(foldername);

                foldername = GetAppSpoolFolder();
                if (!Directory.Exists(foldername)) Directory.CreateDirectory(foldername);


                // Held subfolders come after the held root, and the default files are copied last
                // because their destinations, Devices and Config\Station, must already exist.
                CreateHeldSubFolder();

                CopyDefaultConfigFile();

            }
            catch { }
        }

        /// <summary>
        /// Creates the seven fixed subfolders under the current held root. It has its own catch, so
        /// a failure skips only the rest of these subfolders. It runs both at startup and whenever
        /// the held root moves.
        /// </summary>
        private void CreateHeldSubFolder()
        {
            try
            {
                string foldername = GetAppHeldReadyFolder();
                if (!Directory.Exists(foldername)) Directory.CreateDirectory(foldername);

                foldername = GetAppHeldCurrentFolder();
                if (!Directory.Exists(foldername)) Directory.CreateDirectory(foldername);

                foldername = GetAppHeldActiveFolder();
                if (!Directory.Exists(foldername)) Directory.CreateDirectory(foldername);

                foldername = GetAppHeldHeldFolder();
                if (!Directory.Exists(foldername)) Directory.CreateDirectory(foldername);

                foldername = GetAppHeldErrorFolder();
                if (!Directory.Exists(foldername)) Directory.CreateDirectory(foldername);

                foldername = GetAppHeldInputFolder();
                if (!Directory.Exists(foldername)) Directory.CreateDirectory(foldername);

                foldername = GetAppHeldTempFolder();
                if (!Directory.Exists(foldername)) Directory.CreateDirectory(foldername);

            }
            catch { }
        }

        /// <summary>
        /// Accepts only an existing directory; otherwise it returns false and keeps the old held
        /// root. A failure while creating subfolders under the new root is swallowed, and the
        /// method still returns true.
        /// </summary>
        public bool SetNewHeldFolder(string newPath)
        {
            if (!Directory.Exists(newPath)) return false;

            _appHeldFolder = newPath;
            CreateHeldSubFolder();
            return true;
        }

        /// <summary>
        /// Each of the three seed files is copied only when the source exists in Install and the
        /// destination is absent, so files already at the destination are never overwritten. The
        /// "/" separator sits next to backslash names, and Windows file APIs accept both.
        /// </summary>
        private void CopyDefaultConfigFile()
        {
            try
            {
                // 1.  checking default device file
                string sourcefilepath = GetConfigInstallFolder() + "/" + DefaultDriverName;
                if (File.Exists(sourcefilepath))
                {
                    string destfilepath = GetAppDevicesFolder() + "/" + DefaultDriverName;
                    if (!File.Exists(destfilepath)) { File.Copy(sourcefilepath, destfilepath); }
                }

                // 2. checking film driver config xml
                sourcefilepath = GetConfigInstallFolder() + _AppConfigStationFilmCass;
                if (File.Exists(sourcefilepath))
                {
                    string destfilepath = GetConfigStationFilmCass();
                    if (!File.Exists(destfilepath)) { File.Copy(sourcefilepath, destfilepath); }
                }

                // 3. checking paper(sheet) driver config xml,
                sourcefilepath = GetConfigInstallFolder() + _AppConfigStationSheetCass;
                if (File.Exists(sourcefilepath))
                {
                    string destfilepath = GetConfigStationSheetCass();
                    if (!File.Exists(destfilepath)) { File.Copy(sourcefilepath, destfilepath); }
                }

            }
            catch { }
        }

        /// <summary>
        /// If the file is missing, or the load throws, DisplayParam keeps whatever value it already
        /// held.
        /// </summary>
        public void LoadApplicationConfig()
        {
            // load application param
            if (!File.Exists(_appDisCfgPath)) return;

            try
            {

                DisplayParam = Rps2XmlFunction.LoadXmlAppDisplayParam(_appDisCfgPath);

            }
            catch {}
        }

        /// <summary>
        /// Unlike loading, there is no catch here, so a write failure propagates to the caller.
        /// </summary>
        public void SaveApplicationConfig()
        {
            Rps2XmlFunction.SaveXmlAppDisplayParam(_appDisCfgPath, DisplayParam);
        }


    }


    //--- Special NFR Preview class
    public class NfrPreviewInfoClass
    {
        /// <summary>
        /// Holds the settings block whose fields the properties below read and write, and which the
        /// preview methods copy into a fresh parameter object.
        /// </summary>
        private NfrPreviewDllFun.PreviewParamEx PreviewInfo;

        /// <summary>
        /// These are parallel lists: entry i of each comes from the same SetPreviewFile call.
        /// </summary>
        private ArrayList FileCollect   = new ArrayList();
        private ArrayList ColorCollect  = new ArrayList();

        public NfrPreviewInfoClass()
        {
            PreviewInfo = new NfrPreviewDllFun.PreviewParamEx();
        }


        public int Width
        {
            get { return PreviewInfo.w; }
            set { PreviewInfo.w = value; }
        }

        public int X
        {
            get { return PreviewInfo.X; }
            set { PreviewInfo.X = value; }
        }

        public int Height
        {
            get { return PreviewInfo.h; }
            set { PreviewInfo.h = value; }
        }

        public int Y
        {
            get { return PreviewInfo.Y; }
            set { PreviewInfo.Y = value; }
        }

        public string PreviewPath
        {
            get { return PreviewInfo.FilePath; }
            set { PreviewInfo.FilePath = value;  }
        }

        /// <summary>
        /// Appends to the end of both lists, so an entry's position equals the number of earlier
        /// calls, whatever index is passed.
        /// </summary>
        public void SetPreviewFile(int index, string Filename, string Colorname)
        {
            FileCollect.Add(Filename);
            ColorCollect.Add(Colorname);
        }

        /// <summary>
        /// An out-of-range index returns an empty string rather than throwing; GetPreviewColor
        /// behaves the same way.
        /// </summary>
        public string GetPreviewFile(int index)
        {
            if (index < 0 || index >= FileCollect.Count) return "";
            return (string) FileCollect[index];
        }
        public string GetPreviewColor(int index)
        {
            if (index < 0 || index >= ColorCollect.Count) return "";
            return (string)ColorCollect[index];
        }

        public int PreviewType
        {
            get { return PreviewInfo.RoamType; }
            set { PreviewInfo.RoamType = value; }
        }

        public int ColorType
        {
            get { return PreviewInfo.ColorType; }
            set { PreviewInfo.ColorType = value; }
        }

        public int ReduceScale
        {
            get { return PreviewInfo.sScale; }
            set { PreviewInfo.sScale = value; }
        }

        /// <summary>
        /// The underlying flag is an int, so any nonzero value reads as true; the setter stores
        /// only 1 or 0.
        /// </summary>
        public bool MultiThreadEnabled
        {
            get { return (PreviewInfo.bMultiThread == 0) ? false : true; }   
            set { PreviewInfo.bMultiThread = (value) ? 1 : 0; }
        }

        /// <summary>
        /// Copies the stored settings and file list into a new preview object. If creation
        /// succeeds, it adds the given colors, starts the preview and takes its bitmap. The result
        /// is null when creation or start fails. Colors come only from colorList, not from the
        /// stored color names.
        /// </summary>
        public Bitmap GetCPViewObject(int[] colorList)
        {
            CslRasterPreview.GCRasterPreview PreviewObj = new CslRasterPreview.GCRasterPreview();

            CslRasterPreview.PreviewParamExMc ParamEx = new CslRasterPreview.PreviewParamExMc();
            ParamEx.hDisplayDC     = PreviewInfo.hdc;
            ParamEx.FullPath       = PreviewInfo.FilePath;

            ParamEx.ColorType      = PreviewInfo.ColorType;
            ParamEx.X              = PreviewInfo.X;
            ParamEx.Y              = PreviewInfo.Y;
            ParamEx.W              = PreviewInfo.w;
            ParamEx.H              = PreviewInfo.h;
            ParamEx.ReducedRoamType = PreviewInfo.RoamType;
            ParamEx.ReduceScale    = PreviewInfo.sScale;
            ParamEx.bMultiThread   = (PreviewInfo.bMultiThread == 0) ? false : true;

            // Passes a separate copy of the file list, so the preview object does not share
            // FileCollect.
            ArrayList fileList = new ArrayList();
            for (int i = 0; i < FileCollect.Count; i++)
            {
                fileList.Add(FileCollect[i]);
            }

            bool result = false;
            Bitmap viewBmp = null;

            result = PreviewObj.CreateCPViewObjectEx(ParamEx, FileCollect.Count, fileList);

            if (result == true)
            {
                // A null colorList skips adding colors; an empty array has the same effect.
                if (colorList != null)
                {
                    for(int i=0;i < colorList.Length;i++)
                       PreviewObj.AddPreviewColor(colorList[i]);
                }

                if (PreviewObj.StartPreviewEx() == true)
                {
                    viewBmp = PreviewObj.CheckPreviewReadyEx();
                }
                // The object is closed whether or not the start succeeded, so only the returned
                // bitmap outlives this call.
                PreviewObj.ClosePreviewObjectEx();
            }

            return viewBmp;
        }

        /// <summary>
        /// Performs the same setup as the bitmap overload, but returns the created object without
        /// adding colors, starting or closing it. The caller must drive and close the object, and
        /// gets null when creation fails.
        /// </summary>
        public CslRasterPreview.GCRasterPreview GetCPViewObject()
        {
            CslRasterPreview.GCRasterPreview PreviewObj = new CslRasterPreview.GCRasterPreview();

            CslRasterPreview.PreviewParamExMc ParamEx = new CslRasterPreview.PreviewParamExMc();
            ParamEx.hDisplayDC      = PreviewInfo.hdc;
            ParamEx.FullPath        = PreviewInfo.FilePath;

            ParamEx.ColorType       = PreviewInfo.ColorType;
            ParamEx.X               = PreviewInfo.X;
            ParamEx.Y               = PreviewInfo.Y;
            ParamEx.W               = PreviewInfo.w;
            ParamEx.H               = PreviewInfo.h;
            ParamEx.ReducedRoamType = PreviewInfo.RoamType;
            ParamEx.ReduceScale     = PreviewInfo.sScale;
            ParamEx.bMultiThread    = (PreviewInfo.bMultiThread == 0) ? false : true;

            ArrayList fileList = new ArrayList();
            for (int i = 0; i < FileCollect.Count; i++)
            {
                fileList.Add(FileCollect[i]);
            }

            bool result = false;

            result = PreviewObj.CreateCPViewObjectEx(ParamEx, FileCollect.Count, fileList);

            if (result == false) PreviewObj = null;
            return PreviewObj;
        }


        // number of preview files
        public int GetNumFiles()
        {
            // Counts SetPreviewFile calls made on this instance, since entries are only ever
            // appended.
            return FileCollect.Count;
        }


        /// <summary>
        /// The display context handle is stored as an int and is copied into hDisplayDC by both
        /// preview methods.
        /// </summary>
        public int hdc
        {
            get { return PreviewInfo.hdc; }
            set { PreviewInfo.hdc = value; }
        }
    }
}
