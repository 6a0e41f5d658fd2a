/*
 * Builds the station's main window: the constructor loads application and output-device
 * configuration, restores the saved window geometry, and reconciles the held-job and log folders
 * with what exists on disk. It then creates the print driver object with security-derived
 * parameters and an input queue manager pointed at the held ready, active and input folders.
 * Driver and queue-manager events are wired to form handlers, so progress, finish and error
 * notifications from output and input work come back to the form. Last, feature checks run, and in
 * the mode flagged by _bColorExpress menus and toolbar buttons are hidden or disabled according to
 * a password check.
 */
using System;
using System.Collections;
using System.Threading;
using System.Drawing.Printing;
using System.Security.Cryptography;
using System.Globalization;
using System.Resources;
using FileFormatConvertDLL;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting.Lifetime;
using Zalnoro.RasterFileUtility;
using Zalnoro.Rps2.CslRps2Sec;
using Zalnoro.Rps2.CslEpwfSec;
using Zalnoro.NFPSP.SpoolerTransfer;

namespace Zalnoro.Rps2
{
    /// <summary>
    ///  This is main form for RPS2 Station.
    /// </summary>
    public partial class RpsMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Menu, toolbar, status bar, panel and timer controls, assigned by the designer-generated
        /// InitializeComponent that the constructor calls first.
        /// </summary>
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuApplication;
        private System.Windows.Forms.MenuItem menuApplicationStartInput;
        private System.Windows.Forms.MenuItem menuApplicationStopInput;
		private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuApplicationStartOutput;
        private System.Windows.Forms.MenuItem menuApplicationStopOutput;
		private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuApplicationExit;
		/// <summary>
		/// Designer container whose components are released in Dispose when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuItem menuSetup;
        private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem menuSetupOutputDevice;
        private System.Windows.Forms.MenuItem menuHelpZalnoroWeb;
        private System.Windows.Forms.MenuItem menuAboutRps;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuSetupFilenameRule;
        private System.Windows.Forms.MenuItem menuSetupColorManager;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.StatusBar statusBar1;
        private System.Windows.Forms.StatusBarPanel sbpnlAppMessage;
        private System.Windows.Forms.StatusBarPanel sbpnlInputProgress;
        private System.Windows.Forms.MenuItem menuView;
        private System.Windows.Forms.ImageList imageListToolBar;
        private System.Windows.Forms.ImageList imageListQueueList;
        private System.Windows.Forms.ContextMenu contextOutputPort;
        private System.Windows.Forms.MenuItem menuOutputPortLPT1;
        private System.Windows.Forms.MenuItem menuOutputPortLPT2;
		private System.Windows.Forms.MenuItem menuSetupInputQueue;
        private System.Windows.Forms.MenuItem menuEdit;
        private System.Windows.Forms.MenuItem menuEditDelete;
		private System.Windows.Forms.MenuItem menuEditSelectAll;
		private System.Windows.Forms.MenuItem menuEditSelectNone;
        private System.Windows.Forms.MenuItem menuViewJobInfo;
        private System.Windows.Forms.MenuItem menuViewJobPreview;
        private System.Windows.Forms.MenuItem menuItem10;
        private System.Windows.Forms.MenuItem menuViewReadyQueue;
        private System.Windows.Forms.MenuItem menuViewCurrentQueue;
        private System.Windows.Forms.MenuItem menuViewActiveQueue;
        private System.Windows.Forms.MenuItem menuViewHeldQueue;
        private System.Windows.Forms.MenuItem menuViewErrorQueue;
		private System.Windows.Forms.MenuItem menuViewStatusMonitor;
		private System.Windows.Forms.MenuItem menuViewInputQueue;
		private System.Windows.Forms.Timer timerOutput;
        private System.Windows.Forms.ContextMenu contextPluginMenu;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem13;
        private System.Windows.Forms.MenuItem menuEditMoveTo;
        private System.Windows.Forms.MenuItem menuEditSendTo;
        private System.Windows.Forms.MenuItem menuEditMoveToReady;
        private System.Windows.Forms.MenuItem menuEditMoveToActive;
		private System.Windows.Forms.MenuItem menuEditMoveToHeld;
		private System.Windows.Forms.MenuItem menuEditMoveToError;
        private System.Windows.Forms.MenuItem menuEditMoveToTop;
        private System.Windows.Forms.MenuItem menuEditMoveToBottom;
		private System.Windows.Forms.MenuItem menuApplicationAbortOutput;
        private System.Windows.Forms.ImageList imageListProgressBar;
        private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem14;
        private System.Windows.Forms.MenuItem menuSetupLanguage;
        private System.Windows.Forms.MenuItem menuSetupLanguageDefault;
        private System.Windows.Forms.MenuItem menuSetupLanguageEnglish;
        private System.Windows.Forms.MenuItem menuSetupLanguageSimpChin;
        private System.Windows.Forms.MenuItem menuSetupLanguageJapanese;
        private System.Windows.Forms.MenuItem menuSetupLanguageTradChin;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem menuEditPageSetup;
        private System.Windows.Forms.MenuItem menuEditPageCropping;
        private System.Windows.Forms.MenuItem menuEditStepAndRepeat;
        private System.Windows.Forms.MenuItem menuEditTiling;
        private System.Windows.Forms.MenuItem menuEditNoPageSetup;
        private System.Windows.Forms.Timer timerCheckDiskSpace;
        private System.Windows.Forms.Timer timerPageSetup;
        private System.Windows.Forms.ToolBar toolBarMain;
        private System.Windows.Forms.ToolBarButton tbbStartInput;
        private System.Windows.Forms.ToolBarButton tbbStartOutput;
        private System.Windows.Forms.ToolBarButton tbbApplicationLog;
        private System.Windows.Forms.ToolBarButton tbbDeviceSetup;
        private System.Windows.Forms.TextBox txtCurJobName;
        private System.Windows.Forms.Panel pnlOutputProgress;
        private System.Windows.Forms.Button btnChangeView;
        private UtilityLibrary.WinControls.ProgressBarEx prgCurrentOutputEx;
        private System.Windows.Forms.ProgressBar prgCurrentOutput;
        private System.Windows.Forms.Button btnDeviceOptionMenu;
        private System.Windows.Forms.Button btnOutputPortMenu;
        private System.Windows.Forms.Button btnAbortCurrentJob;
        private System.Windows.Forms.Panel pnlMainView;
        private System.Windows.Forms.Panel pnlQueueContentView;
        private System.Windows.Forms.Panel pnlQueueListControlView;
        private System.Windows.Forms.Button btnMoveDown;
        private System.Windows.Forms.Button btnMoveUp;
        private System.Windows.Forms.Panel pnlQueueListVisibleView;
        private System.Windows.Forms.Panel pnlQueueListWholeView;
        private System.Windows.Forms.PictureBox picLogoForRps;
        /// <summary>
        /// Page-setup status codes 0 to 4, kept as plain ints rather than an enum;
        /// _curPageSetupStatus holds one of them.
        /// </summary>
        private const int PAGE_SETUP_STATUS_NONE = 0;
        private const int PAGE_SETUP_STATUS_START = 1;
        private const int PAGE_SETUP_STATUS_CHECK = 2;
        private const int PAGE_SETUP_STATUS_END = 3;
        private const int PAGE_SETUP_STATUS_ABORT = 4;
        private System.Windows.Forms.ImageList imageListDTPVer;
        private System.Windows.Forms.StatusBarPanel sbpnlDiskSpace;

        /// <summary>
        /// Masking a uint with this keeps its high 16 bits and clears the low 16, e.g. 0x12345678
        /// gives 0x12340000.
        /// </summary>
        private const uint ERR_TYPE_MASK = 0xFFFF0000;
        
        /// <summary>
        /// Wait-state codes: values below 10 cover normal finishing, extra copies, media cut and
        /// user abort, while values from 10 up cover error, abort, cancel, resend and
        /// cancel-disable.
        /// </summary>
        private const int WAIT_OUTPUT_JOB_FINISH = 0;
        private const int WAIT_CLOSE_JOB_FINISH = 1;
        private const int WAIT_CLOSE_JOB_MORE_COPIES = 3;
        private const int WAIT_CLOSE_JOB_MORE_COPIES_MEDIACUT = 4;
        private const int WAIT_CLOSE_JOB_FINISH_MEDIACUT = 5;
        private const int WAIT_CLOSE_JOB_USER_ABORT = 6;

        private const int WAIT_CLOSE_JOB_ERROR = 10;
        private const int WAIT_CLOSE_JOB_ABORT = 11;
        private const int WAIT_CLOSE_JOB_CANCEL = 12;
        private const int WAIT_CLOSE_JOB_RESEND = 13;
        private const int WAIT_CLOSE_JOB_CANCEL_DISABLE = 14;

        /// <summary>
        /// Message category codes 0 to 4 for info, record, error, station operation and plugin
        /// messages.
        /// </summary>
        private const int MSG_INFO = 0;
        private const int MSG_RECORD = 1;
        private const int MSG_ERROR = 2;
        private const int MSG_RPS_OP = 3;
        private const int MSG_PLUGIN = 4;

        private bool _bInputStarted;
        private bool _bOutputStarted;
        private bool _bJobInOutput;
        private bool _bPreviewShown;
        private bool _bJobInfoShown;
        private bool _bDoingRpsSetup;
        /// <summary>
        /// Both flags are static, so they are shared by every instance and keep their values
        /// between constructions. _bCePassEnable is read when the driver parameters are chosen
        /// before the constructor assigns it at the end. Its value at that point is therefore
        /// whatever an earlier assignment left, or false by default.
        /// </summary>
        private static bool _bColorExpress;
        private static bool _bCePassEnable;
        
        /// <summary>
        /// Created at field initialization, so it exists before the constructor body calls
        /// CreateAppDefaultFolder.
        /// </summary>
        private ApplicationConfig _appCfg = new ApplicationConfig();

        private bool _bJobInPageSetup;
        private int _outputPercent;
        private int _displayPercent;
        private bool _bPageSetupEnabled;
        private int _curPageSetupType;
        private int _curPageSetupStatus;
        private int _curPageSetupObjHandle;
        /// <summary>
        /// Page-setup, tiling and cropping job state. Paths and job names start as empty strings
        /// rather than null, and copy counts start at 1.
        /// </summary>
        private String _curPageSetupRasFilePath = "";
        private String _curPageSetupJobName = "";
        private CslRpsTilDll.RpsTilOutFile[] _curTileFileList;
        private int _curTileOutputRasFileIndex;
        private String _curSarOutputRasFilePath = "";
        private String _curTilOutputRasFilePath = "";
        private int _curTilOutputNumOfCopies = 1;
        private bool _curAbortOutput;
        private bool _isClosePageSetupProcess;
        private CslRpsCppDll.RpsCppOutFile[] _curCropFileList;
        private int _curCropOutputRasFileIndex;
        private int _curOutputColorFormat;
        private String _curCropOutputRasFilePath = "";
        private int _curCropOutputNumOfCopies = 1;
        private String _curOutputJobName = "";

        private int _appDisplayView;            // Simple View or Advanced View
        private int _oldDisplayHeight;          // Used to change the height of main window
        private System.Windows.Forms.FormWindowState _oldDisplayState;
        private System.Windows.Forms.Form _waitAbortWnd;

        private uint _outputErrTypeCode;
        /// <summary>
        /// Both lists are created at field initialization, so they are non-null before
        /// InitRpsQueueList runs.
        /// </summary>
        private System.Collections.ArrayList _queueViewCtrls = new System.Collections.ArrayList();
        private System.Collections.ArrayList _queueJobListCtrls = new System.Collections.ArrayList();
        
        private int _jobOutputStatus;
        private RpsInputQueueMgr _inputQueueMgr;
        private int _inputProgress;
        private int _oldQueuePancelH; 
        private int _selectedQueueIndex;
        private PrintDriverObj.GeneralConfig _generalConfig;
        private PrintDriverObj.OutputDeviceConfig _outputDevConfig;
        private PrintDriverObj _outputDriver;
		private System.Collections.ArrayList _devMenuCollect;

		// Variable for changing language.
        private static CultureInfo DefaultUICulture;
        /// <summary>
        /// Static, so every form instance shares one current UI culture.
        /// </summary>
        private static CultureInfo m_CurrentUICulture;
      
        // Create its own remote channel
        private TcpChannel _channel;

        // Public variable used to interact RpsMainForm instance and callback function OnRemoteCommand
        private static Object _rps2Obj;
        private bool _bSar;
        private bool _bTil;
        private bool _bShowDiskSpaceMsg;
        private RemoteFunctionEventHandler _remoteFunctionEvent;

        #region "RpsMainForm Construct/Destruct Function" 

        /// <summary>
        /// Constructor of RpsMainForm class
        /// </summary>
        public RpsMainForm()
        {
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();

            // The logo picture is hidden as soon as the designer has created it.
            picLogoForRps.Visible = false;

            //  Load configuration data for application
            _appCfg.CreateAppDefaultFolder();
            CheckEssentialConfigFileExist();  // Must restore all configuration files in case of being damaged accidentally
            // Runs after the folder is created and the essential files are checked, so it reads
            // restored files.
            _appCfg.LoadApplicationConfig();

            // Restore Window State before creating log file.
            AppDisplayParam disParam = _appCfg.DisplayParam;
            // A saved width of 0 is taken as no saved geometry, and the window is maximized. The
            // size assignments below still run and set the size used when it is restored.
            if (disParam.MainWidth == 0)
            {
                WindowState = FormWindowState.Maximized;
            }
            this.Left = disParam.MainLeft;
            this.Top = disParam.MainTop;
            // If the saved size is below MinimumSize, a fixed 800 by 600 is used instead; e.g. a
            // saved width of 500 with a minimum of 640 gives 800.
            this.Width = (disParam.MainWidth < this.MinimumSize.Width) ? 800 : disParam.MainWidth;
            this.Height = (disParam.MainHeight < this.MinimumSize.Height) ? 600 : disParam.MainHeight;
            // MainState is stored as an int. Any non-Normal saved state overrides the maximize
            // above, while a width of 0 with a Normal state leaves the window maximized.
            if (disParam.MainState != (int)(FormWindowState.Normal))
            {
                WindowState = (FormWindowState)(disParam.MainState);
            }

            //  Load configuration data for output device
            LoadOutputDeviceConfigData();

            // Compare General configure HeldFolder with AppPathConfig HeldFolder
            if (_generalConfig.HeldFolder != _appCfg.GetAppHeldFolder())
            {
                // if added application is deleted, reset TaskFolder to default
                if (!Directory.Exists(_generalConfig.HeldFolder))
                {
                    // The configured held folder no longer exists, so the device config falls back
                    // to the application's default held folder.
                    _generalConfig.HeldFolder = _appCfg.GetAppHeldFolder();
                }
                else
                {
                    // The configured folder exists but differs, so the application config adopts
                    // it instead.
                    _appCfg.SetNewHeldFolder(_generalConfig.HeldFolder);
                }

            }
            // Change log file folder if it doesn't exist
            if (!Directory.Exists(_generalConfig.LogFileFolder))
            {
                // A log folder that does not exist falls back to the application folder.
                _generalConfig.LogFileFolder = _appCfg.GetApplicationFolder();
            }

            
            //  If CPX, don't show splash screen
            SplashScreenForm splashScrForm;
            // The splash form is only shown outside _bColorExpress mode. It is not closed in this
            // constructor.
            if (!_bColorExpress)
            {
                splashScrForm = new SplashScreenForm();
                splashScrForm.Show();
                // Lets the splash form paint before the long initialization below blocks the UI
                // thread.
                System.Windows.Forms.Application.DoEvents();
            }

            // Save PriThreadMode for file conversion to configure file
           _appCfg.FFPriority = FileFormatConvertDll.GetFileConvertThreadPriority();
           // Reads the conversion library's thread priority and suspend settings and stores them
           // in _appCfg.
           _appCfg.FFSuspend = FileFormatConvertDll.GetFileConvertThreadSuspend(); 

            //   Initialize Input and Output Data
            
            DeleteEmptyHeldJobFolder();

            // Initialize _outputDriver,initialize security key , tell resource which sec key should be used
			int keyFilename = 0;
			int lCustomID = 0;
			// Driver parameters are picked in order: a present dongle supplies the security number
			// and custom ID. Otherwise, if both static flags are true, the pair 1330 and 1 is
			// used; in all other cases it is 1330 and 22. Every branch passes _bColorExpress
			// through.
			if(Rps2DonSec.IsDongleExist()){
				keyFilename = Rps2DonSec.GetSecurityNum();
				lCustomID = Rps2DonSec.GetCustomID();
				_outputDriver = new PrintDriverObj(keyFilename , lCustomID ,_bColorExpress);
			}else if (_bColorExpress == true && _bCePassEnable == true) {
				keyFilename = 1330;
				lCustomID = 1;
				_outputDriver = new PrintDriverObj(keyFilename , lCustomID ,_bColorExpress);
			}else {
				_outputDriver = new PrintDriverObj(1330 , 22 ,_bColorExpress);
			}

            // Driver message, progress, output-finish and close-finish events are routed to the
            // form's handlers.
            _outputDriver.NewDriverMsgEvent += new PrintDriverObj.NewDriverMsgEventHandler(OnNewDriverMsg);
            _outputDriver.OutputFileProgressEvent +=new PrintDriverObj.OutputFileProgressEventHandler(OnOutputFileProgress);
            _outputDriver.OutputFileFinishEvent +=new PrintDriverObj.OutputFileFinishEventHandler(OnOutputFileFinish);
            _outputDriver.CloseFileFinishEvent +=new PrintDriverObj.CloseFileFinishEventHandler(OnCloseFileFinish);

            // Initialize _inputQueueMgr.
            _inputQueueMgr = new RpsInputQueueMgr(_appCfg, _outputDevConfig , _outputDriver.DeviceMediaLayout);
            _inputQueueMgr.ConfigFileName = _appCfg.GetInputQueueConfigFile();
            _inputQueueMgr.FilenameRuleCfgFile = _appCfg.GetFilenameRuleConfigFile();

            _inputQueueMgr.ReadyFolder = _appCfg.GetAppHeldReadyFolder();
            _inputQueueMgr.ActiveFolder = _appCfg.GetAppHeldActiveFolder();
            _inputQueueMgr.InputFolder = _appCfg.GetAppHeldInputFolder();
            // Loaded only after the config file, filename-rule file and the three held folders are
            // assigned, since loading depends on them.
            _inputQueueMgr.LoadInputQueueConfig();

            _inputQueueMgr.ReadFileErrorEvent += new RpsInputQueueMgr.ReadFileErrorEventHandler(OnReadInputFileError);//referece to  funcion OnReadInputFileError
            // The read-error handler is subscribed before this runs, so any ReadFileErrorEvent it
            // raises reaches OnReadInputFileError.
            _inputQueueMgr.CreateDefaultSpoolQueue(); 
            _devMenuCollect =  new ArrayList();

            // Initialize _jobListView Component.
            InitRpsQueueList();

            // Initialize state of toolbar button
            tbbStartInput.Tag = 0;
            tbbStartOutput.Tag = 2;
            tbbDeviceSetup.Tag = 6;
            // The disk-space message flag is cleared before the first refresh of the disk-space
            // display.
            _bShowDiskSpaceMsg = false;
            RefreshDisplayDiskSpace();

            // Input progress, finish, error and output-check events are subscribed only after the
            // queue list is built, so those handlers can rely on it.
            _inputQueueMgr.InputProgressEvent +=new RpsInputQueueMgr.InputProgressEventHandler(OnInputProgress);
            _inputQueueMgr.InputFinishEvent +=new RpsInputQueueMgr.InputFinishEventHandler(OnInputFinish);
            _inputQueueMgr.InputErrorEvent +=new RpsInputQueueMgr.InputErrorEventHandler(OnInputError);
            _inputQueueMgr.CheckIfJobOutputEvent +=new RpsInputQueueMgr.CheckIfJobOutputEventHandler(OnCheckIfJobOutput);
            // _remoteFunctionEvent is a private delegate field; this adds OnRemoteFunctionEvent to
            // its invocation list.
            _remoteFunctionEvent +=new RemoteFunctionEventHandler(OnRemoteFunctionEvent);

            // The first dongle type is checked before the second. Only the second also gets a
            // demo-hour handler, and if neither is present no dongle handler is subscribed.
            if (Rps2DonSec.IsRps2DongleExist()) {
                Zalnoro.Rps2.CslRps2Sec.Rps2Dongle.OnOriginalDongleNotFound +=new CslRps2Sec.Rps2Dongle.OriginalDongleNotFoundHandler(OnOriginalDongleNotFound);
            } else if (Rps2DonSec.IsEwfDongleExist()) {
                Zalnoro.Rps2.CslEpwfSec.EpwfDongle.OnOriginalDongleNotFound +=new CslEpwfSec.EpwfDongle.OriginalDongleNotFoundHandler(OnOriginalDongleNotFound);
                Zalnoro.Rps2.CslEpwfSec.EpwfDongle.OnDemoDongleExposeHour +=new CslEpwfSec.EpwfDongle.DemoDongleExposeHourHandler(OnDemoDongleExposeHour);
            }

            // Initializes the PGB library with the folder that contains the executable.
            PGBFileInfo.Csl_InitPGBDLL(Path.GetDirectoryName(Application.ExecutablePath));
            // Static reference to this form; with several instances, the most recently constructed
            // one wins.
            _rps2Obj = this;

            // Security: compare the user counts that were bought with the original security product
            CheckFeatureEnable();
            // In _bColorExpress mode the send-to, color manager and filename rule menus are
            // hidden. A failed password check disables the start, stop and abort menus and both
            // start toolbar buttons, and clears _bCePassEnable. The result only affects driver
            // selection in a later construction, because the driver was already created above.
            if (_bColorExpress) {
                menuEditSendTo.Visible = false;
                menuSetupColorManager.Visible = false;
                menuSetupFilenameRule.Visible = false;
                if (!ColorExpressSecurityFun.CheckGetInfoFromPassword()) {
                menuApplicationStartInput.Enabled = false;
                menuApplicationStopInput.Enabled = false;
                menuApplicationStartOutput.Enabled = false;
                menuApplicationStopOutput.Enabled = false;
                menuApplicationAbortOutput.Enabled = false;

                tbbStartInput.Enabled = false;
                tbbStartOutput.Enabled = false;
                _bCePassEnable = false;
                } else { 
                   _bCePassEnable = true;
                }
            }
            // The current-queue view menu is hidden in every mode.
            menuViewCurrentQueue.Visible = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// <param name="disposing">Whether disposal was initiated explicitly</param>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Standard dispose pattern: designer components are released only on explicit
            // disposal, while base.Dispose always runs.
            if(disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
