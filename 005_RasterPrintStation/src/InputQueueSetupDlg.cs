/*
 * Shows a modal form that creates or edits the settings of one input queue. The settings cover the
 * input source (a TCP port or a spool folder), the file type and filename rule, the target queue,
 * the RIP page feature, device overrides, backup and rotation. The constructor fills the combo
 * boxes and loads the queue's per-queue user setting file. ResetSettings then copies the queue's
 * stored values into the controls. Closing with OK runs SaveSettings, which first checks the input
 * with ValidUserInputs against every queue in the manager, then writes the controls back into the
 * same queue object and the related files. If any check fails, the dialog stays open. The Color
 * Express flag hides several options and fixes their saved values.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Resources; 

namespace Zalnoro.Rps2
{
	/// <summary>
	/// Changes the RpsInputQueue passed to the constructor directly through its properties. Nothing
	/// is written to it until OK is pressed and validation passes.
	/// </summary>
	public class InputQueueSetupDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;

		private System.Windows.Forms.Label lblQueueName;
		private System.Windows.Forms.TextBox txtQueueName;
		private System.Windows.Forms.TabControl tcInputSetup;
		private System.Windows.Forms.TabPage tabInput;
		private System.Windows.Forms.TabPage tabFile;
		private System.Windows.Forms.TabPage tabDevice;

		private System.Windows.Forms.RadioButton rbtnTcpIp;
		private System.Windows.Forms.RadioButton rbtnSpoolFolder;
		private System.Windows.Forms.TextBox txtSpoolFolder;
		private System.Windows.Forms.Label lblSpoolFolder;
		private System.Windows.Forms.Button btnBrowseSpool;

		private System.Windows.Forms.Label lblPortNumber;
		private System.Windows.Forms.TextBox txtPortNumber;

		private System.Windows.Forms.Label lblFileType;
		private System.Windows.Forms.ComboBox cboFileType;
		private System.Windows.Forms.Button btnConfigDevice;
		private System.Windows.Forms.Button btnPageLayout;
		private System.Windows.Forms.CheckBox chkUserDefinedSettings;
		private System.Windows.Forms.Label lblExposure;
		private System.Windows.Forms.TextBox txtExposure;
		private System.Windows.Forms.CheckBox chkNegative;
		private System.Windows.Forms.ComboBox cboFilenameRule;
		private System.Windows.Forms.Label lblFilenameRule;
		private System.Windows.Forms.CheckBox chkEnable;
		private System.Windows.Forms.Label lblGoTo;
		private System.Windows.Forms.ComboBox cboGoTo;
		private System.Windows.Forms.Label lblRipFolder;
		private System.Windows.Forms.TextBox txtRipFolder;
		private System.Windows.Forms.Label lblPageFeature;
		private System.Windows.Forms.ComboBox cboPageFeature;
		private System.Windows.Forms.Button btnBrowseRipFolder;
		private System.Windows.Forms.TabPage tabBackup;
		private System.Windows.Forms.CheckBox chkEnableBackupOption;
		private System.Windows.Forms.Label lblBackupFolder;
		private System.Windows.Forms.Button btnBrowseBackupFolder;
		private System.Windows.Forms.TextBox txtBackupFolder;
		private System.Windows.Forms.CheckBox chkDefaultLayout;
		private System.Windows.Forms.TabPage tabOthers;
		private System.Windows.Forms.Panel pnlInputRotation;
		private System.Windows.Forms.RadioButton rbtnManualRotation;
		private System.Windows.Forms.ComboBox cboManualRotation;
		private System.Windows.Forms.RadioButton rbtnAutomaticRotation;
		private System.Windows.Forms.ComboBox cboAutomaticRotation;
		private System.Windows.Forms.CheckBox chkEnableRotation;
        private System.Windows.Forms.CheckBox chkMirror;
		private System.Windows.Forms.CheckBox chkNoExtTiff;
        /// <summary>
        /// Positions in cboManualRotation, in the order the constructor adds the 90, 180 and 270
        /// degree entries. The queue stores these as 1, 2 and 3.
        /// </summary>
        private const int INDEX_MANUAL_ROTATION_90 = 0;
        private const int INDEX_MANUAL_ROTATION_180 = 1;
        private const int INDEX_MANUAL_ROTATION_270 = 2;

        /// <summary>
        /// Positions in cboAutomaticRotation, in the order the constructor adds the media-saving
        /// and time-saving entries. The queue stores these as 1 and 2.
        /// </summary>
        private const int INDEX_AUTO_ROTATION_MEDIA_SAVING = 0;
        private const int INDEX_AUTO_ROTATION_TIME_SAVING = 1;
		/// <summary>
		/// Display texts for cboFileType. Positions 0, 1 and 2 are what SaveSettings maps to TIFF,
		/// NFR and PGB. ValidUserInputs and SaveSettings also compare cboFileType.Text against
		/// these strings, so their order and wording must stay in step with that code.
		/// </summary>
		private string[] _fileTypeStr = new string[] 
			{"Tiff File (1-bit, cmyk contone)" , "NetFlow Raster File", "Pagebuffer File Format (1-bit)"};
		/// <summary>
		/// The exact strings written to and compared with RpsInputQueue.TargetQueue. The entries
		/// shown in cboGoTo come from resources, so only their positions 0 and 1 connect them to
		/// these strings.
		/// </summary>
		private string[] _targetQueueStr = new string[] {"Ready Queue", "Active Queue"};
		private System.ComponentModel.Container components = null;

		private RpsInputQueueMgr _queueManager;
		private RpsInputQueue _inputQueue;
		/// <summary>
		/// True for a queue being added. Duplicate checks then count every existing queue, instead
		/// of ignoring matches on this queue's own stored values.
		/// </summary>
		private	bool	_bAddNew;

		private ApplicationConfig _appCfg;
		private PrintDriverObj.OutputDeviceConfig _devCfg;
		private PrintDriverObj.DevicePageLayout _dLayout;
		/// <summary>
		/// Holds the per-queue exposure, negative, mirror and default-layout values. They are read
		/// from and written to UserDef.cfg in the queue's user folder. The same object is handed to
		/// the page layout dialog.
		/// </summary>
		private InputQueueUserDefinedSetting _userSetting;

		/// <summary>
		/// When true, ResetSettings hides the input type, filename rule and most tabs. SaveSettings
		/// then forces the file type to NFR and turns backup off.
		/// </summary>
		private	bool _bColorExpress;
		/// <summary>
		/// When true, TIFF and Pagebuffer queues must use user-defined settings. A device config
		/// file must also exist before the queue can be saved.
		/// </summary>
		private bool _bSupportConfigDevice;

		public InputQueueSetupDlg(RpsInputQueue inputQueue, RpsInputQueueMgr queueManager, bool bAddNew, ApplicationConfig appCfg,
					PrintDriverObj.OutputDeviceConfig devCfg, 
					PrintDriverObj.DevicePageLayout dLayout, 
					bool bColorExpress,
					bool bSupportConfigDevice)
		{
			// The controls must exist before the combo boxes are filled below. The combos must be
			// filled before ResetSettings selects items by index, because setting SelectedIndex
			// beyond the item count throws.
			InitializeComponent();

			//setup input queue dlg for Color Express variation
			_bColorExpress = bColorExpress;

			_bSupportConfigDevice = bSupportConfigDevice;

			foreach (string fileType in _fileTypeStr)
			{
				this.cboFileType.Items.Add(fileType);
			}
			string fileName;

			ArrayList list = new ArrayList();
			// The filename rule choices come from FilenameRuleSets.cxf in the rules folder. Each
			// loaded AppData adds its Name as one entry.
			fileName = appCfg.GetConfigRulesFolder() + "\\\\" + "FilenameRuleSets.cxf";
			FilenameRule.LoadXmlFilenameRuleSets(fileName, list);
			foreach(AppData appData in list)
			{
				this.cboFilenameRule.Items.Add(appData.Name);
			}
            
			// These texts are localized, and the order in which they are added must match
			// _targetQueueStr and the INDEX_ constants.
			ResourceManager oResManager = new ResourceManager("Zalnoro.Rps2._InputQueue.InputQueueSetupDlgString", typeof(InputQueueSetupDlg).Assembly);
			cboGoTo.Items.Add(oResManager.GetString("RES_STR_READY_QUEUE"));
			cboGoTo.Items.Add(oResManager.GetString("RES_STR_ACTIVE_QUEUE"));

			cboManualRotation.Items.Add(oResManager.GetString("RES_STR_90_DEGREE"));
			cboManualRotation.Items.Add(oResManager.GetString("RES_STR_180_DEGREE"));
			cboManualRotation.Items.Add(oResManager.GetString("RES_STR_270_DEGREE"));
			cboAutomaticRotation.Items.Add(oResManager.GetString("RES_STR_AUTO_ROTATE_MEDIA_SAVING"));
			cboAutomaticRotation.Items.Add(oResManager.GetString("RES_STR_AUTO_ROTATE_TIME_SAVING"));

			
			// These fields are assigned before LoadUserDefinedSetting runs, because it builds its
			// path from _appCfg and _inputQueue.QueueID.
			_inputQueue = inputQueue;
			_queueManager = queueManager;
			_bAddNew = bAddNew;

			_appCfg = appCfg;
			_devCfg = devCfg;
			_dLayout = dLayout;
			// Starts with the type's default values, which remain if no UserDef.cfg is found.
			_userSetting = new InputQueueUserDefinedSetting();

			LoadUserDefinedSetting();

			// Runs last so that it can read the loaded _userSetting and select from the filled
			// combo boxes.
			ResetSettings();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only on an explicit dispose are the designer components released. The base form is
			// disposed in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputQueueSetupDlg));
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblQueueName = new System.Windows.Forms.Label();
			this.txtQueueName = new System.Windows.Forms.TextBox();
			this.tcInputSetup = new System.Windows.Forms.TabControl();
			this.tabInput = new System.Windows.Forms.TabPage();
			this.btnBrowseSpool = new System.Windows.Forms.Button();
			this.txtSpoolFolder = new System.Windows.Forms.TextBox();
			this.lblSpoolFolder = new System.Windows.Forms.Label();
			this.txtPortNumber = new System.Windows.Forms.TextBox();
			this.lblPortNumber = new System.Windows.Forms.Label();
			this.rbtnSpoolFolder = new System.Windows.Forms.RadioButton();
			this.rbtnTcpIp = new System.Windows.Forms.RadioButton();
			this.tabFile = new System.Windows.Forms.TabPage();
			this.cboPageFeature = new System.Windows.Forms.ComboBox();
			this.lblPageFeature = new System.Windows.Forms.Label();
			this.btnBrowseRipFolder = new System.Windows.Forms.Button();
			this.txtRipFolder = new System.Windows.Forms.TextBox();
			this.lblRipFolder = new System.Windows.Forms.Label();
			this.cboGoTo = new System.Windows.Forms.ComboBox();
			this.lblGoTo = new System.Windows.Forms.Label();
			this.cboFilenameRule = new System.Windows.Forms.ComboBox();
			this.lblFilenameRule = new System.Windows.Forms.Label();
			this.cboFileType = new System.Windows.Forms.ComboBox();
			this.lblFileType = new System.Windows.Forms.Label();
			this.tabDevice = new System.Windows.Forms.TabPage();
			this.chkMirror = new System.Windows.Forms.CheckBox();
			this.chkDefaultLayout = new System.Windows.Forms.CheckBox();
			this.chkNegative = new System.Windows.Forms.CheckBox();
			this.txtExposure = new System.Windows.Forms.TextBox();
			this.lblExposure = new System.Windows.Forms.Label();
			this.btnPageLayout = new System.Windows.Forms.Button();
			this.btnConfigDevice = new System.Windows.Forms.Button();
			this.chkUserDefinedSettings = new System.Windows.Forms.CheckBox();
			this.tabBackup = new System.Windows.Forms.TabPage();
			this.btnBrowseBackupFolder = new System.Windows.Forms.Button();
			this.txtBackupFolder = new System.Windows.Forms.TextBox();
			this.lblBackupFolder = new System.Windows.Forms.Label();
			this.chkEnableBackupOption = new System.Windows.Forms.CheckBox();
			this.tabOthers = new System.Windows.Forms.TabPage();
			this.pnlInputRotation = new System.Windows.Forms.Panel();
			this.chkEnableRotation = new System.Windows.Forms.CheckBox();
			this.cboAutomaticRotation = new System.Windows.Forms.ComboBox();
			this.rbtnAutomaticRotation = new System.Windows.Forms.RadioButton();
			this.cboManualRotation = new System.Windows.Forms.ComboBox();
			this.rbtnManualRotation = new System.Windows.Forms.RadioButton();
			this.chkEnable = new System.Windows.Forms.CheckBox();
			this.chkNoExtTiff = new System.Windows.Forms.CheckBox();
			this.tcInputSetup.SuspendLayout();
			this.tabInput.SuspendLayout();
			this.tabFile.SuspendLayout();
			this.tabDevice.SuspendLayout();
			this.tabBackup.SuspendLayout();
			this.tabOthers.SuspendLayout();
			this.pnlInputRotation.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			// 
			// lblQueueName
			// 
			resources.ApplyResources(this.lblQueueName, "lblQueueName");
			this.lblQueueName.Name = "lblQueueName";
			// 
			// txtQueueName
			// 
			resources.ApplyResources(this.txtQueueName, "txtQueueName");
			this.txtQueueName.Name = "txtQueueName";
			this.txtQueueName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQueueName_KeyPress);
			// 
			// tcInputSetup
			// 
			this.tcInputSetup.Controls.Add(this.tabInput);
			this.tcInputSetup.Controls.Add(this.tabFile);
			this.tcInputSetup.Controls.Add(this.tabDevice);
			this.tcInputSetup.Controls.Add(this.tabBackup);
			this.tcInputSetup.Controls.Add(this.tabOthers);
			resources.ApplyResources(this.tcInputSetup, "tcInputSetup");
			this.tcInputSetup.Name = "tcInputSetup";
			this.tcInputSetup.SelectedIndex = 0;
			// 
			// tabInput
			// 
			this.tabInput.Controls.Add(this.btnBrowseSpool);
			this.tabInput.Controls.Add(this.txtSpoolFolder);
			this.tabInput.Controls.Add(this.lblSpoolFolder);
			this.tabInput.Controls.Add(this.txtPortNumber);
			this.tabInput.Controls.Add(this.lblPortNumber);
			this.tabInput.Controls.Add(this.rbtnSpoolFolder);
			this.tabInput.Controls.Add(this.rbtnTcpIp);
			resources.ApplyResources(this.tabInput, "tabInput");
			this.tabInput.Name = "tabInput";
			// 
			// btnBrowseSpool
			// 
			resources.ApplyResources(this.btnBrowseSpool, "btnBrowseSpool");
			this.btnBrowseSpool.Name = "btnBrowseSpool";
			this.btnBrowseSpool.Click += new System.EventHandler(this.btnBrowseSpool_Click);
			// 
			// txtSpoolFolder
			// 
			resources.ApplyResources(this.txtSpoolFolder, "txtSpoolFolder");
			this.txtSpoolFolder.Name = "txtSpoolFolder";
			// 
			// lblSpoolFolder
			// 
			resources.ApplyResources(this.lblSpoolFolder, "lblSpoolFolder");
			this.lblSpoolFolder.Name = "lblSpoolFolder";
			// 
			// txtPortNumber
			// 
			resources.ApplyResources(this.txtPortNumber, "txtPortNumber");
			this.txtPortNumber.Name = "txtPortNumber";
			this.txtPortNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPortNumber_KeyPress);
			// 
			// lblPortNumber
			// 
			resources.ApplyResources(this.lblPortNumber, "lblPortNumber");
			this.lblPortNumber.Name = "lblPortNumber";
			// 
			// rbtnSpoolFolder
			// 
			resources.ApplyResources(this.rbtnSpoolFolder, "rbtnSpoolFolder");
			this.rbtnSpoolFolder.Name = "rbtnSpoolFolder";
			this.rbtnSpoolFolder.CheckedChanged += new System.EventHandler(this.rbtnSpoolFolder_CheckedChanged);
			// 
			// rbtnTcpIp
			// 
			resources.ApplyResources(this.rbtnTcpIp, "rbtnTcpIp");
			this.rbtnTcpIp.Name = "rbtnTcpIp";
			this.rbtnTcpIp.CheckedChanged += new System.EventHandler(this.rbtnTcpIp_CheckedChanged);
			// 
			// tabFile
			// 
			this.tabFile.Controls.Add(this.chkNoExtTiff);
			this.tabFile.Controls.Add(this.cboPageFeature);
			this.tabFile.Controls.Add(this.lblPageFeature);
			this.tabFile.Controls.Add(this.btnBrowseRipFolder);
			this.tabFile.Controls.Add(this.txtRipFolder);
			this.tabFile.Controls.Add(this.lblRipFolder);
			this.tabFile.Controls.Add(this.cboGoTo);
			this.tabFile.Controls.Add(this.lblGoTo);
			this.tabFile.Controls.Add(this.cboFilenameRule);
			this.tabFile.Controls.Add(this.lblFilenameRule);
			this.tabFile.Controls.Add(this.cboFileType);
			this.tabFile.Controls.Add(this.lblFileType);
			resources.ApplyResources(this.tabFile, "tabFile");
			this.tabFile.Name = "tabFile";
			// 
			// cboPageFeature
			// 
			this.cboPageFeature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cboPageFeature, "cboPageFeature");
			this.cboPageFeature.Name = "cboPageFeature";
			// 
			// lblPageFeature
			// 
			resources.ApplyResources(this.lblPageFeature, "lblPageFeature");
			this.lblPageFeature.Name = "lblPageFeature";
			// 
			// btnBrowseRipFolder
			// 
			resources.ApplyResources(this.btnBrowseRipFolder, "btnBrowseRipFolder");
			this.btnBrowseRipFolder.Name = "btnBrowseRipFolder";
			this.btnBrowseRipFolder.Click += new System.EventHandler(this.btnBrowseRipFolder_Click);
			// 
			// txtRipFolder
			// 
			resources.ApplyResources(this.txtRipFolder, "txtRipFolder");
			this.txtRipFolder.Name = "txtRipFolder";
			this.txtRipFolder.Validating += new System.ComponentModel.CancelEventHandler(this.txtRipFolder_Validating);
			// 
			// lblRipFolder
			// 
			resources.ApplyResources(this.lblRipFolder, "lblRipFolder");
			this.lblRipFolder.Name = "lblRipFolder";
			// 
			// cboGoTo
			//   
			this.cboGoTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cboGoTo, "cboGoTo");
			this.cboGoTo.Name = "cboGoTo";
			// 
			// lblGoTo
			// 
			resources.ApplyResources(this.lblGoTo, "lblGoTo");
			this.lblGoTo.Name = "lblGoTo";
			// 
			// cboFilenameRule
			// 
			this.cboFilenameRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cboFilenameRule, "cboFilenameRule");
			this.cboFilenameRule.Name = "cboFilenameRule";
			// 
			// lblFilenameRule
			// 
			resources.ApplyResources(this.lblFilenameRule, "lblFilenameRule");
			this.lblFilenameRule.Name = "lblFilenameRule";
			// 
			// cboFileType
			// 
			this.cboFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cboFileType, "cboFileType");
			this.cboFileType.Name = "cboFileType";
			this.cboFileType.SelectedIndexChanged += new System.EventHandler(this.cboFileType_SelectedIndexChanged);
			// 
			// lblFileType
			// 
			resources.ApplyResources(this.lblFileType, "lblFileType");
			this.lblFileType.Name = "lblFileType";
			// 
			// tabDevice
			// 
			this.tabDevice.Controls.Add(this.chkMirror);
			this.tabDevice.Controls.Add(this.chkDefaultLayout);
			this.tabDevice.Controls.Add(this.chkNegative);
			this.tabDevice.Controls.Add(this.txtExposure);
			this.tabDevice.Controls.Add(this.lblExposure);
			this.tabDevice.Controls.Add(this.btnPageLayout);
			this.tabDevice.Controls.Add(this.btnConfigDevice);
			this.tabDevice.Controls.Add(this.chkUserDefinedSettings);
			resources.ApplyResources(this.tabDevice, "tabDevice");
			this.tabDevice.Name = "tabDevice";
			// 
			// chkMirror
			// 
			resources.ApplyResources(this.chkMirror, "chkMirror");
			this.chkMirror.Name = "chkMirror";
			// 
			// chkDefaultLayout
			// 
			resources.ApplyResources(this.chkDefaultLayout, "chkDefaultLayout");
			this.chkDefaultLayout.Name = "chkDefaultLayout";
			this.chkDefaultLayout.CheckedChanged += new System.EventHandler(this.chkDefaultLayout_CheckedChanged);
			// 
			// chkNegative
			// 
			resources.ApplyResources(this.chkNegative, "chkNegative");
			this.chkNegative.Name = "chkNegative";
			// 
			// txtExposure
			// 
			resources.ApplyResources(this.txtExposure, "txtExposure");
			this.txtExposure.Name = "txtExposure";
			this.txtExposure.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtExposure_KeyPress);
			// 
			// lblExposure
			// 
			resources.ApplyResources(this.lblExposure, "lblExposure");
			this.lblExposure.Name = "lblExposure";
			// 
			// btnPageLayout
			// 
			resources.ApplyResources(this.btnPageLayout, "btnPageLayout");
			this.btnPageLayout.Name = "btnPageLayout";
			this.btnPageLayout.Click += new System.EventHandler(this.btnPageLayout_Click);
			// 
			// btnConfigDevice
			// 
			resources.ApplyResources(this.btnConfigDevice, "btnConfigDevice");
			this.btnConfigDevice.Name = "btnConfigDevice";
			this.btnConfigDevice.Click += new System.EventHandler(this.btnConfigDevice_Click);
			// 
			// chkUserDefinedSettings
			// 
			resources.ApplyResources(this.chkUserDefinedSettings, "chkUserDefinedSettings");
			this.chkUserDefinedSettings.Name = "chkUserDefinedSettings";
			this.chkUserDefinedSettings.CheckedChanged += new System.EventHandler(this.chkUserDefinedSettings_CheckedChanged);
			// 
			// tabBackup
			// 
			this.tabBackup.Controls.Add(this.btnBrowseBackupFolder);
			this.tabBackup.Controls.Add(this.txtBackupFolder);
			this.tabBackup.Controls.Add(this.lblBackupFolder);
			this.tabBackup.Controls.Add(this.chkEnableBackupOption);
			resources.ApplyResources(this.tabBackup, "tabBackup");
			this.tabBackup.Name = "tabBackup";
			// 
			// btnBrowseBackupFolder
			// 
			resources.ApplyResources(this.btnBrowseBackupFolder, "btnBrowseBackupFolder");
			this.btnBrowseBackupFolder.Name = "btnBrowseBackupFolder";
			this.btnBrowseBackupFolder.Click += new System.EventHandler(this.btnBrowseBackupFolder_Click);
			// 
			// txtBackupFolder
			// 
			resources.ApplyResources(this.txtBackupFolder, "txtBackupFolder");
			this.txtBackupFolder.Name = "txtBackupFolder";
			// 
			// lblBackupFolder
			// 
			resources.ApplyResources(this.lblBackupFolder, "lblBackupFolder");
			this.lblBackupFolder.Name = "lblBackupFolder";
			// 
			// chkEnableBackupOption
			// 
			resources.ApplyResources(this.chkEnableBackupOption, "chkEnableBackupOption");
			this.chkEnableBackupOption.Name = "chkEnableBackupOption";
			this.chkEnableBackupOption.CheckedChanged += new System.EventHandler(this.chkEnableBackupOption_CheckedChanged);
			// 
			// tabOthers
			// 
			this.tabOthers.Controls.Add(this.pnlInputRotation);
			resources.ApplyResources(this.tabOthers, "tabOthers");
			this.tabOthers.Name = "tabOthers";
			// 
			// pnlInputRotation
			// 
			this.pnlInputRotation.Controls.Add(this.chkEnableRotation);
			this.pnlInputRotation.Controls.Add(this.cboAutomaticRotation);
			this.pnlInputRotation.Controls.Add(this.rbtnAutomaticRotation);
			this.pnlInputRotation.Controls.Add(this.cboManualRotation);
			this.pnlInputRotation.Controls.Add(this.rbtnManualRotation);
			resources.ApplyResources(this.pnlInputRotation, "pnlInputRotation");
			this.pnlInputRotation.Name = "pnlInputRotation";
			// 
			// chkEnableRotation
			// 
			resources.ApplyResources(this.chkEnableRotation, "chkEnableRotation");
			this.chkEnableRotation.Name = "chkEnableRotation";
			this.chkEnableRotation.CheckedChanged += new System.EventHandler(this.chkEnableRotation_CheckedChanged);
			// 
			// cboAutomaticRotation
			// 
			this.cboAutomaticRotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cboAutomaticRotation, "cboAutomaticRotation");
			this.cboAutomaticRotation.Name = "cboAutomaticRotation";
			// 
			// rbtnAutomaticRotation
			// 
			resources.ApplyResources(this.rbtnAutomaticRotation, "rbtnAutomaticRotation");
			this.rbtnAutomaticRotation.Name = "rbtnAutomaticRotation";
			this.rbtnAutomaticRotation.CheckedChanged += new System.EventHandler(this.rbtnAutomaticRotation_CheckedChanged);
			// 
			// cboManualRotation
			// 
			this.cboManualRotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cboManualRotation, "cboManualRotation");
			this.cboManualRotation.Name = "cboManualRotation";
			// 
			// rbtnManualRotation
			// 
			resources.ApplyResources(this.rbtnManualRotation, "rbtnManualRotation");
			this.rbtnManualRotation.Name = "rbtnManualRotation";
			this.rbtnManualRotation.CheckedChanged += new System.EventHandler(this.rbtnManualRotation_CheckedChanged);
			// 
			// chkEnable
			// 
			resources.ApplyResources(this.chkEnable, "chkEnable");
			this.chkEnable.Name = "chkEnable";
			// 
			// chkNoExtTiff
			// 
			resources.ApplyResources(this.chkNoExtTiff, "chkNoExtTiff");
			this.chkNoExtTiff.Name = "chkNoExtTiff";
			this.chkNoExtTiff.UseVisualStyleBackColor = true;
			// 
			// InputQueueSetupDlg
			// 
			this.AcceptButton = this.btnOk;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.chkEnable);
			this.Controls.Add(this.tcInputSetup);
			this.Controls.Add(this.txtQueueName);
			this.Controls.Add(this.lblQueueName);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputQueueSetupDlg";
			this.ShowInTaskbar = false;
			this.tcInputSetup.ResumeLayout(false);
			this.tabInput.ResumeLayout(false);
			this.tabInput.PerformLayout();
			this.tabFile.ResumeLayout(false);
			this.tabFile.PerformLayout();
			this.tabDevice.ResumeLayout(false);
			this.tabDevice.PerformLayout();
			this.tabBackup.ResumeLayout(false);
			this.tabBackup.PerformLayout();
			this.tabOthers.ResumeLayout(false);
			this.pnlInputRotation.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Copies the queue's stored values into the controls and decides which dependent controls
		/// are enabled or visible. With a null queue, the controls keep their designer defaults.
		/// </summary>
		private void ResetSettings()
		{
			if (_inputQueue != null)
			{
                // The mirror flag shown is taken from the per-queue UserDef.cfg values loaded in
                // the constructor. It is copied onto the queue before chkMirror is set from the
                // queue further down.
                _inputQueue.Mirror = _userSetting.Mirror;
				this.txtQueueName.Text = this._inputQueue.QueueName;
				// Any input type other than TcpIp is shown as a spool folder.
				if (_inputQueue.InputType == RpsInputQueue.InputTypeEnum.TcpIp)
				{
					this.rbtnTcpIp.Checked = true;
					this.EnableInputTypeControl(RpsInputQueue.InputTypeEnum.TcpIp);
				}
				else
				{
					this.rbtnSpoolFolder.Checked = true;
					this.EnableInputTypeControl(RpsInputQueue.InputTypeEnum.SpoolFolder);
				}

				this.txtPortNumber.Text = this._inputQueue.PortNumber.ToString();
				this.txtSpoolFolder.Text = _inputQueue.SpoolFolder;

				// NFR and NFR_1BIT share the NFR entry, and any unknown value also shows as NFR.
				// Only TIFF enables the filename rule controls. Because SaveSettings maps position
				// 1 back to NFR, an NFR_1BIT queue saved from this dialog is stored as NFR.
				switch (this._inputQueue.FileType)
				{
					case RpsInputQueue.FileTypeEnum.TIFF:
						this.cboFileType.Text = this._fileTypeStr[0];
						this.EnableFilenameRuleControl(true);
						break;
					case RpsInputQueue.FileTypeEnum.NFR:
                    case RpsInputQueue.FileTypeEnum.NFR_1BIT:
						this.cboFileType.Text = this._fileTypeStr[1];
						this.EnableFilenameRuleControl(false);
						break;
					case RpsInputQueue.FileTypeEnum.PGB:
						this.cboFileType.Text = this._fileTypeStr[2];
						this.EnableFilenameRuleControl(false);
						break;
					default:
						this.cboFileType.Text = this._fileTypeStr[1];
						this.EnableFilenameRuleControl(false);
						break;
				}

				this.cboFilenameRule.Text = this._inputQueue.FilenameRuleName;
				this.chkNoExtTiff.Checked = this._inputQueue.SupportNoExtTiff;

				// Any stored target other than the exact first string, including null or empty,
				// selects the second entry.
				if (this._inputQueue.TargetQueue == this._targetQueueStr[0])
					this.cboGoTo.SelectedIndex = 0;
				else
					this.cboGoTo.SelectedIndex = 1;

				this.txtRipFolder.Text = this._inputQueue.RipFolder;
				// The page feature list must be rebuilt from this RIP folder before the stored
				// feature text can match an entry in the combo.
				RefreshPageFeatureSelection(_inputQueue.RipFolder);
				this.cboPageFeature.Text = this._inputQueue.PageFeature;

				this.chkEnableBackupOption.Checked = this._inputQueue.EnableBackup;
				this.txtBackupFolder.Text = this._inputQueue.BackupFolder;
				// The backup folder fields follow the checkbox, so they are disabled when backup
				// is off.
				EnableBackupOptionField(chkEnableBackupOption.Checked);
				
				this.chkUserDefinedSettings.Checked = this._inputQueue.UserDefinedDeviceSettings;
				// Called with the stored flag so the device controls match the checkbox just set.
				this.EnableUserSettingsControl(this._inputQueue.UserDefinedDeviceSettings);

				this.txtExposure.Text = this._inputQueue.Exposure.ToString();
				this.chkNegative.Checked = this._inputQueue.Negative;
                this.chkMirror.Checked = this._inputQueue.Mirror;
				this.chkDefaultLayout.Checked = this._inputQueue.EnableDefaultLayout;
				this.chkEnable.Checked = this._inputQueue.Enable;

                this.chkEnableRotation.Checked = this._inputQueue.EnableRotation;

                // A value of 0 selects manual and 1 selects automatic. Any other value leaves both
                // radio buttons unchecked, and SaveSettings then stores 0.
                if (this._inputQueue.RotationType == 0)
                    this.rbtnManualRotation.Checked = true;
                else if (this._inputQueue.RotationType == 1)
                    this.rbtnAutomaticRotation.Checked = true;

                // For example, a stored value of 2 selects index 1 (180 degrees). Values outside 1
                // to 3, including 0, fall back to 90 degrees.
                int manualRotation = this._inputQueue.ManualRotation;
                switch (manualRotation)
                {
                    case 1:
                        this.cboManualRotation.SelectedIndex = INDEX_MANUAL_ROTATION_90;
                        break;
                    case 2:
                        this.cboManualRotation.SelectedIndex = INDEX_MANUAL_ROTATION_180;
                        break;
                    case 3:
                        this.cboManualRotation.SelectedIndex = INDEX_MANUAL_ROTATION_270;
                        break;
                    default:
                        this.cboManualRotation.SelectedIndex = INDEX_MANUAL_ROTATION_90;
                        break;
                }

                // A stored value of 2 selects time saving. Every other value shows media saving.
                int automaticRotation = this._inputQueue.AutomaticRotation;
                switch (automaticRotation)
                {
                    case 1:
                        this.cboAutomaticRotation.SelectedIndex = INDEX_AUTO_ROTATION_MEDIA_SAVING;
                        break;
                    case 2:
                        this.cboAutomaticRotation.SelectedIndex = INDEX_AUTO_ROTATION_TIME_SAVING;
                        break;
                    default:
                        this.cboAutomaticRotation.SelectedIndex = INDEX_AUTO_ROTATION_MEDIA_SAVING;
                        break;
                }

                // This runs after the radio buttons are set, because EnableRotationSetting enables
                // each combo only when its own radio button is checked.
                EnableRotationSetting(chkEnableRotation.Checked);

				// show controls for the Color Express variation
				if (_bColorExpress == true)
				{
					// The TCP/IP option is hidden, so every Color Express queue uses a spool
					// folder, whatever input type it had stored.
					rbtnTcpIp.Visible = false;
					lblPortNumber.Visible = false;
					txtPortNumber.Visible = false;
					rbtnSpoolFolder.Visible = false;

					rbtnSpoolFolder.Checked = true;
					this.EnableInputTypeControl(RpsInputQueue.InputTypeEnum.SpoolFolder);

					// In this mode device settings are never user-defined, and the Device tab
					// holding that checkbox is removed below.
					this.chkUserDefinedSettings.Checked = false;

					lblFilenameRule.Visible = false;
					cboFilenameRule.Visible = false;

					// Index 2 is removed before index 0 so that the first removal does not shift
					// the second. Only the NFR entry remains, at position 0, and SaveSettings sets
					// NFR directly in this mode.
					cboFileType.Items.RemoveAt(2);
					cboFileType.Items.RemoveAt(0);

					// remove 3 tabs, leave General
					tcInputSetup.TabPages.RemoveAt(4);
					tcInputSetup.TabPages.RemoveAt(3);
					tcInputSetup.TabPages.RemoveAt(2);

					// After the three removals, only the Input and File tabs remain, at positions
					// 0 and 1.
					tcInputSetup.SelectedIndex = 0;

					// Moves the spool folder controls and the browse button up into the space left
					// by the hidden radio buttons and port fields.
					lblSpoolFolder.Left = 8;
					lblSpoolFolder.Top = 8;

					txtSpoolFolder.Left = 112;
					txtSpoolFolder.Top = 8;
					txtSpoolFolder.Width = 168;

					btnBrowseSpool.Top = 40;

					//change goto page position
					lblGoTo.Top = 40;
					cboGoTo.Top = 40;

				}
			}
		}

		/// <summary>
		/// Enables exactly one group: the port fields for TcpIp, or the spool folder fields for any
		/// other type. The spool browse button is left as it is.
		/// </summary>
		private void EnableInputTypeControl(RpsInputQueue.InputTypeEnum type)
		{
			bool tcpIpEnable = false;
			bool spoolEnable = false;

			if(type == RpsInputQueue.InputTypeEnum.TcpIp)
			{
				tcpIpEnable = true;
			}
			else
			{
				spoolEnable = true;
			}

			this.lblPortNumber.Enabled = tcpIpEnable;
			this.txtPortNumber.Enabled = tcpIpEnable;

			this.lblSpoolFolder.Enabled = spoolEnable;
			this.txtSpoolFolder.Enabled = spoolEnable;
		}

		/// <summary>
		/// Only TIFF uses filename rules and the no-extension TIFF option. That checkbox is hidden
		/// rather than disabled.
		/// </summary>
		private void EnableFilenameRuleControl(bool bFlag)
		{
			this.lblFilenameRule.Enabled = bFlag;
			this.cboFilenameRule.Enabled = bFlag;
			this.chkNoExtTiff.Visible = bFlag;

		}

        /// <summary>
        /// Shows the RIP folder and page feature controls when bFlag is true. In Color Express mode
        /// they stay hidden whatever bFlag is.
        /// </summary>
        private void EnablePageFeatureControl(bool bFlag)
        {
            if (_bColorExpress == true)
            {
                this.lblRipFolder.Visible = false;
                this.txtRipFolder.Visible = false;
                this.btnBrowseRipFolder.Visible = false;
                this.lblPageFeature.Visible = false;
                this.cboPageFeature.Visible = false;
            }
            else
            {
                this.lblRipFolder.Visible = bFlag;
                this.txtRipFolder.Visible = bFlag;
                this.btnBrowseRipFolder.Visible = bFlag;
                this.lblPageFeature.Visible = bFlag;
                this.cboPageFeature.Visible = bFlag;
            }
        }
		
        /// <summary>
        /// EnableDefaultLayoutButton reads chkUserDefinedSettings itself rather than bFlag, so the
        /// layout button follows the checkbox as it stands at call time.
        /// </summary>
        private void EnableUserSettingsControl(bool bFlag)
		{
			this.btnConfigDevice.Enabled = bFlag;
			this.chkDefaultLayout.Enabled = bFlag;
			this.EnableDefaultLayoutButton();

			this.chkNegative.Enabled = bFlag;
            this.chkMirror.Enabled = bFlag;

			this.lblExposure.Enabled = bFlag;
			this.txtExposure.Enabled = bFlag;
		}

		/// <summary>
		/// Validates the input first, then copies the control values into _inputQueue and writes
		/// the user setting file. When needed, it also writes the RIP page feature file. It returns
		/// false with nothing changed if validation fails or no queue was given, and OnClosing uses
		/// that result to keep the dialog open.
		/// </summary>
		private bool SaveSettings()
		{
			if (_inputQueue == null)
				return false;

			bool ret = ValidUserInputs();

			if (ret == true)
			{
				// A new queue gets its ID here, unless btnConfigDevice_Click has already assigned
				// one. SaveUserDefinedSetting below needs this ID for its folder path.
				if (_inputQueue.QueueID == "")
				{
					_inputQueue.QueueID = this._queueManager.GetNewInputQueueID();
				}

				this._inputQueue.QueueName = this.txtQueueName.Text;

				// If neither radio button is checked, the stored input type is kept.
				if (this.rbtnTcpIp.Checked)
					this._inputQueue.InputType = RpsInputQueue.InputTypeEnum.TcpIp;
				else if (this.rbtnSpoolFolder.Checked)
					this._inputQueue.InputType = RpsInputQueue.InputTypeEnum.SpoolFolder;

				// Text that does not convert leaves the previous PortNumber in place. Examples are
				// blank text for a spool folder queue, or digits beyond the Int32 range such as
				// 99999999999. The empty catch discards both errors.
				try
				{
					_inputQueue.PortNumber = Convert.ToInt32(txtPortNumber.Text);
				}
				catch
				{}
				_inputQueue.SpoolFolder = this.txtSpoolFolder.Text;

				//for color express station always make Queue file type NFR				
				if (_bColorExpress == true)
				{
					_inputQueue.FileType = RpsInputQueue.FileTypeEnum.NFR;
				}
				else
				{
					// The cases follow the positions in _fileTypeStr. With no selection (-1), the
					// stored file type is kept.
					switch (this.cboFileType.SelectedIndex)
					{
						case 0:
							_inputQueue.FileType = RpsInputQueue.FileTypeEnum.TIFF;
							break;
						case 1:
							_inputQueue.FileType = RpsInputQueue.FileTypeEnum.NFR;
							break;
						case 2:
							_inputQueue.FileType = RpsInputQueue.FileTypeEnum.PGB;
							break;
					}
				}

				_inputQueue.FilenameRuleName = this.cboFilenameRule.Text;
                _inputQueue.SupportNoExtTiff = this.chkNoExtTiff.Checked;

				// Stores the internal string, not the localized display text.
				if (this.cboGoTo.SelectedIndex == 0)
					this._inputQueue.TargetQueue = this._targetQueueStr[0];
				else
					this._inputQueue.TargetQueue = this._targetQueueStr[1];

				this._inputQueue.UserDefinedDeviceSettings = this.chkUserDefinedSettings.Checked;
				// As with the port, an empty or out-of-range exposure keeps the previous value.
				try
				{
					this._inputQueue.Exposure = Convert.ToInt32(this.txtExposure.Text);
				}
				catch
				{}
				this._inputQueue.Negative = this.chkNegative.Checked;
                this._inputQueue.Mirror = this.chkMirror.Checked;
				this._inputQueue.EnableDefaultLayout = this.chkDefaultLayout.Checked;

                // chkEnableRotation is disabled whenever the file type is not NFR (see
                // EnableRotationControls). Rotation is therefore saved as off for other types,
                // even if the box is still checked.
                if (this.chkEnableRotation.Enabled == true)
                {
                    this._inputQueue.EnableRotation = this.chkEnableRotation.Checked;  
                }
                else
                {
                    this._inputQueue.EnableRotation = false;
                }


                if(this.rbtnManualRotation.Checked == true)
                    this._inputQueue.RotationType = 0;
                else if(this.rbtnAutomaticRotation.Checked == true)
                    this._inputQueue.RotationType = 1;
                else
                    this._inputQueue.RotationType = 0;

                // For example, index 2 (270 degrees) is stored as 3. An unselected combo (-1)
                // stores 1.
                int manualRotation = this.cboManualRotation.SelectedIndex;
                switch (manualRotation)
                {
                    case INDEX_MANUAL_ROTATION_90:
                        this._inputQueue.ManualRotation = 1;
                        break;
                    case INDEX_MANUAL_ROTATION_180:
                        this._inputQueue.ManualRotation = 2;
                        break;
                    case INDEX_MANUAL_ROTATION_270:
                        this._inputQueue.ManualRotation = 3;
                        break;
                    default:
                        this._inputQueue.ManualRotation = 1;
                        break;
                }

                // Index 1 (time saving) is stored as 2. Any other index stores 1.
                int automaticRotation = this.cboAutomaticRotation.SelectedIndex;
                switch (automaticRotation)
                {
                    case INDEX_AUTO_ROTATION_MEDIA_SAVING:
                        this._inputQueue.AutomaticRotation = 1;
                        break;
                    case INDEX_AUTO_ROTATION_TIME_SAVING:
                        this._inputQueue.AutomaticRotation = 2;
                        break;
                    default:
                        this._inputQueue.AutomaticRotation = 1;
                        break;
                }

				// This is copied after the queue is updated, so UserDef.cfg holds the same values
				// that were just put on the queue.
				_userSetting.Exposure = this._inputQueue.Exposure;
				_userSetting.Negative = this._inputQueue.Negative;
                _userSetting.Mirror = this._inputQueue.Mirror;            
				_userSetting.EnDefLayout = this._inputQueue.EnableDefaultLayout;
				this.SaveUserDefinedSetting();

				this._inputQueue.Enable = this.chkEnable.Checked;

				// The page feature file is rewritten only when the RIP folder or the feature text
				// differs from the stored values. It is written only for Pagebuffer queues whose
				// RIP folder exists. Otherwise the two values are just stored.
				if ((_inputQueue.RipFolder != txtRipFolder.Text) || (_inputQueue.PageFeature != cboPageFeature.Text))
				{
					this._inputQueue.RipFolder = this.txtRipFolder.Text;
					this._inputQueue.PageFeature = this.cboPageFeature.Text;

					// set up rip page-feature trigger file if file type is Pagebuffer and rip-folder exists
					if (cboFileType.Text == _fileTypeStr[2])
					{
						if (System.IO.Directory.Exists(txtRipFolder.Text))
						{
							RipPageFeatureParam rpfParam = new RipPageFeatureParam();
							rpfParam.QueueName = this._inputQueue.QueueName;
							rpfParam.QueuePath = this._inputQueue.SpoolFolder;
							rpfParam.ripPath = this._inputQueue.RipFolder;
							rpfParam.filename = this._inputQueue.QueueName;

							// "None" is the first entry added by RefreshPageFeatureSelection, and
							// it is written as an empty feature.
							if (cboPageFeature.Text == "None")
							{
								rpfParam.QueuePageFeature = "";
							}
							else
							{
								rpfParam.QueuePageFeature = this._inputQueue.PageFeature;

							}

							RipPageFeatureFile.WritePageFeatureFile(rpfParam);
						}
					}

				}

				//for color express station always set backup option disabled
				if (_bColorExpress == true)
                {
					this._inputQueue.EnableBackup = false;
                }
				else
                {
					this._inputQueue.EnableBackup = chkEnableBackupOption.Checked;
                }
				
				// The backup folder text is stored even when backup is disabled, so it is kept for
				// the next time backup is enabled.
				this._inputQueue.BackupFolder = txtBackupFolder.Text;
			}

			return ret;
		}

		/// <summary>
		/// Runs the checks in a fixed order and stops at the first failure. Each failure shows an
		/// error, brings the relevant tab forward and focuses the control. The tab positions used
		/// are 0 Input, 1 File, 2 Device and 3 Backup, in the order InitializeComponent adds them.
		/// </summary>
		private bool ValidUserInputs()
		{
			if (this.txtQueueName.Text == "")
			{
				ResourceManager oResManager = new ResourceManager("Zalnoro.Rps2._InputQueue.InputQueueSetupDlgString", typeof(InputQueueSetupDlg).Assembly);				
				MessageBox.Show(this, oResManager.GetString("RES_MSG_BLANK_QUEUE_NAME"), Application.ProductName, 
							MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.txtQueueName.Focus();
				return false;
			}

			bool bFoundDup = false;

			// Name comparisons are exact and case-sensitive. When editing, a match on this queue's
			// own stored name is ignored, so leaving the name unchanged passes.
			if (_bAddNew)
			{
				foreach (RpsInputQueue queue in this._queueManager)
				{
					if (queue.QueueName == this.txtQueueName.Text)
					{
						bFoundDup = true;
						break;
					}
				}
			}
			else
			{
				foreach (RpsInputQueue queue in this._queueManager)
				{
					if ((queue.QueueName == this.txtQueueName.Text) && (queue.QueueName != this._inputQueue.QueueName))
					{
						bFoundDup = true;
						break;
					}
				}
			}

			if (bFoundDup)
			{
                ResourceManager oResManager = new ResourceManager("Zalnoro.Rps2._InputQueue.InputQueueSetupDlgString", typeof(InputQueueSetupDlg).Assembly);
				MessageBox.Show(this, oResManager.GetString("RES_MSG_DUPLICATE_QUEUE_NAME"), Application.ProductName, 
							MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.txtQueueName.Focus();
				return false;
			}

			if (this.rbtnTcpIp.Checked == true)
			{
				if(this.txtPortNumber.Text == "")
				{
                    ResourceManager oResManager = new ResourceManager("Zalnoro.Rps2._InputQueue.InputQueueSetupDlgString", typeof(InputQueueSetupDlg).Assembly);
					MessageBox.Show(this, oResManager.GetString("RES_MSG_BLANK_PORT_NUMBER"), Application.ProductName, 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.tcInputSetup.SelectedIndex = 0;			
					this.txtPortNumber.Focus();
					return false;
				}
					
					
				// Takes editing queue A on port 5000 as an example. Typing 5000 matches A itself,
				// with the same type and port, so it passes. Typing 6000 while TCP queue B uses
				// 6000 gives a match whose port differs from A's stored 5000, which is a
				// duplicate. If A was stored as a spool folder queue, any matching TCP port counts
				// as a duplicate.
				foreach (RpsInputQueue queue in this._queueManager)
				{
					if (queue.PortNumber.ToString() == this.txtPortNumber.Text && 
						queue.InputType == RpsInputQueue.InputTypeEnum.TcpIp )
					{
						if (_bAddNew || 
							queue.InputType != _inputQueue.InputType)
						{
							bFoundDup = true;
							break;
						}
						else
						{
							if (queue.PortNumber != _inputQueue.PortNumber)
							{
								bFoundDup = true;
								break;
							}
						}
					}
				}
					
				if (bFoundDup)
				{
                    ResourceManager oResManager = new ResourceManager("Zalnoro.Rps2._InputQueue.InputQueueSetupDlgString", typeof(InputQueueSetupDlg).Assembly);
					MessageBox.Show(this, oResManager.GetString("RES_MSG_DUPLICATE_PORT_NUMBER"), Application.ProductName, 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.tcInputSetup.SelectedIndex = 0;			
					this.txtPortNumber.Focus();
					return false;
				}
			}
			else if (this.rbtnSpoolFolder.Checked == true)
			{
				if(this.txtSpoolFolder.Text == "")
				{
                    ResourceManager oResManager = new ResourceManager("Zalnoro.Rps2._InputQueue.InputQueueSetupDlgString", typeof(InputQueueSetupDlg).Assembly);
					MessageBox.Show(this, oResManager.GetString("RES_MSG_BLANK_SPOOL_FOLDER"), Application.ProductName, 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.tcInputSetup.SelectedIndex = 0;			
					this.txtSpoolFolder.Focus();
					return false;
				}
				
				// The spool folder must already exist, because this dialog never creates it.
				if (System.IO.Directory.Exists(this.txtSpoolFolder.Text) == false)
				{
                    ResourceManager oResManager = new ResourceManager("Zalnoro.Rps2._InputQueue.InputQueueSetupDlgString", typeof(InputQueueSetupDlg).Assembly);
					MessageBox.Show(this, oResManager.GetString("RES_MSG_SPOOL_FOLDER_NOT_EXIST"), Application.ProductName, 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.tcInputSetup.SelectedIndex = 0;			
					this.txtSpoolFolder.Focus();
					return false;
				}
					
				// Same rule as for ports, using an exact, case-sensitive string comparison of the
				// folder paths.
				foreach (RpsInputQueue queue in this._queueManager)
				{
					if (queue.SpoolFolder == this.txtSpoolFolder.Text && 
						queue.InputType == RpsInputQueue.InputTypeEnum.SpoolFolder )
					{
						if (_bAddNew || 
							queue.InputType != _inputQueue.InputType)
						{
							bFoundDup = true;
							break;
						}
						else
						{
							if (queue.SpoolFolder != _inputQueue.SpoolFolder)
							{
								bFoundDup = true;
								break;
							}
						}
					}
				}
					
				if (bFoundDup)
				{
                    ResourceManager oResManager = new ResourceManager("Zalnoro.Rps2._InputQueue.InputQueueSetupDlgString", typeof(InputQueueSetupDlg).Assembly);
					MessageBox.Show(this, oResManager.GetString("RES_MSG_DUPLICATE_SPOOL_FOLDER"), Application.ProductName, 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.tcInputSetup.SelectedIndex = 0;			
					this.txtSpoolFolder.Focus();
					return false;
				}
			}

			// TIFF and Pagebuffer queues are recognized by their display text. They require
			// user-defined device settings when config devices are supported.
			if (this.cboFileType.Text == this._fileTypeStr[0] || this.cboFileType.Text == this._fileTypeStr[2])
			{
                if (chkUserDefinedSettings.Checked == false && _bSupportConfigDevice == true)
				{
                    ResourceManager oResManager = new ResourceManager("Zalnoro.Rps2._InputQueue.InputQueueSetupDlgString", typeof(InputQueueSetupDlg).Assembly);
					MessageBox.Show(this, oResManager.GetString("RES_MSG_DO_USER_DEFINED_SETTING"), Application.ProductName, 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.tcInputSetup.SelectedIndex = 2;			
					this.chkUserDefinedSettings.Focus();
					return false;
				}
			}

			// A blank RIP folder is allowed, but a non-blank one must exist.
			if(this.cboFileType.Text == this._fileTypeStr[2])
			{
				if (this.txtRipFolder.Text != "")
				{
					if (System.IO.Directory.Exists(this.txtRipFolder.Text) == false)
					{
						MessageBox.Show(this, "The Rip folder does not exist!",	Application.ProductName, 
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						this.tcInputSetup.SelectedIndex = 1;			
						this.txtRipFolder.Focus();
						return false;
					}
				}
			}

			if (chkUserDefinedSettings.Checked == true)
			{
				if (this.txtExposure.Text == "")
				{
                    ResourceManager oResManager = new ResourceManager("Zalnoro.Rps2._InputQueue.InputQueueSetupDlgString", typeof(InputQueueSetupDlg).Assembly);
					MessageBox.Show(this, oResManager.GetString("RES_MSG_BLANK_EXPOSURE"), 
						Application.ProductName, 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.tcInputSetup.SelectedIndex = 2;			
					this.txtExposure.Focus();
					return false;
				}

				string fileName;

				fileName = "";

				// The plugin supplies the config file name for the device. That file must be in
				// the queue's own folder under the input config folder, which
				// btnConfigDevice_Click creates before calling the plugin. Without config device
				// support, a missing file is accepted.
				fileName = PluginConfigDllFun.GetConfigDeviceFileName(_devCfg.DeviceName);

				fileName = _appCfg.GetConfigInputConfigFolder() + "\\" + _inputQueue.QueueID + "\\" + fileName;

				if(System.IO.File.Exists(fileName) == false)
				{
					if (_bSupportConfigDevice == true)
					{
                        ResourceManager oResManager = new ResourceManager("Zalnoro.Rps2._InputQueue.InputQueueSetupDlgString", typeof(InputQueueSetupDlg).Assembly);
						MessageBox.Show(this, oResManager.GetString("RES_MSG_DO_CONFIG_DEVICE"), Application.ProductName, 
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						this.tcInputSetup.SelectedIndex = 2;			
						this.btnConfigDevice.Focus();
						return false;
					}

				}

			}
			
			// The else belongs to the inner if, so the existence check runs only for a non-blank
			// folder when backup is enabled.
			if (this.chkEnableBackupOption.Checked)
				if (this.txtBackupFolder.Text == "")
				{
					MessageBox.Show(this, "The backup folder cannot be blank!",	Application.ProductName, 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.tcInputSetup.SelectedIndex = 3;			
					this.txtBackupFolder.Focus();
					return false;
				}
				else if (System.IO.Directory.Exists(this.txtBackupFolder.Text) == false)
				{
					MessageBox.Show(this, "The backup folder does not exist!",	Application.ProductName, 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.tcInputSetup.SelectedIndex = 3;			
					this.txtBackupFolder.Focus();
					return false;
				}

			return true;
		}

		
		/// <summary>
		/// Only an OK result that nothing else has cancelled triggers saving. If saving fails, the
		/// close is cancelled so the user can correct the field that SaveSettings focused.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if ((e.Cancel == false) && (this.DialogResult == System.Windows.Forms.DialogResult.OK))
			{
				e.Cancel = ( SaveSettings() == false );
			}			
			base.OnClosing(e);
		}

		/// <summary>
		/// Allows letters, digits, whitespace, underscore, hyphen and control characters such as
		/// Backspace. Setting Handled to true drops any other keystroke.
		/// </summary>
		private void txtQueueName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char ch = e.KeyChar;

			if( char.IsLetterOrDigit(ch) || 
				char.IsWhiteSpace(ch) || 
				char.IsControl(ch) || 
				(ch == '_') || 
				(ch == '-') )
				e.Handled = false;
			else
				e.Handled = true;
		}

		private void txtSpoolFolder_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}

        /// <summary>
        /// Cancelling the folder picker leaves the text unchanged. The same pattern is used for the
        /// RIP and backup folders.
        /// </summary>
        private void btnBrowseSpool_Click(object sender, System.EventArgs e)
		{
			BrowseFolder.DirectorySelect fdlg = new BrowseFolder.DirectorySelect();
			if (fdlg.ShowDialog() == DialogResult.OK)
			{
				this.txtSpoolFolder.Text = fdlg.ReturnPath;
			}
		}

		/// <summary>
		/// Assigns a queue ID if the queue has none yet, so a new queue gets its ID before it is
		/// saved. It then makes sure the per-queue config folder exists before passing it, with the
		/// driver path, device name and this window's handle, to the plugin.
		/// </summary>
		private void btnConfigDevice_Click(object sender, System.EventArgs e)
		{
			string driverPath;
			string devName;

			driverPath = "";
			devName = "";

			driverPath = this._devCfg.DriverFullPath;
			devName = this._devCfg.DeviceName;						

            if (_inputQueue.QueueID == "")
			{
				_inputQueue.QueueID = _queueManager.GetNewInputQueueID();
			}

			string cfgFolder;

			cfgFolder =  this._appCfg.GetConfigInputConfigFolder() +"\\"+_inputQueue.QueueID;

			if (System.IO.Directory.Exists(cfgFolder) == false)
			{
				System.IO.Directory.CreateDirectory(cfgFolder);
			}
			
			SecurityParam secParm = new SecurityParam();

			secParm.customID = 0;
			secParm.uniqueID = 1330;

			PluginConfigDllFun.Csl_PluginConfigPlgCall(driverPath, devName, cfgFolder, this.Handle.ToInt32(), 0,
															secParm);
		}

		/// <summary>
		/// Passes the shared _userSetting instance, so any changes the layout dialog makes to it
		/// are written by SaveUserDefinedSetting when the queue is saved.
		/// </summary>
		private void btnPageLayout_Click(object sender, System.EventArgs e)
		{
		   using (PageLayoutEditDlg dlg = new PageLayoutEditDlg(_dLayout, _userSetting))
			   dlg.ShowDialog();
		}

		private void rbtnTcpIp_CheckedChanged(object sender, System.EventArgs e)
		{
			if (sender == this.rbtnTcpIp)
			{
				this.EnableInputTypeControl(RpsInputQueue.InputTypeEnum.TcpIp);
			}
		}

		private void rbtnSpoolFolder_CheckedChanged(object sender, System.EventArgs e)
		{
			if (sender == this.rbtnSpoolFolder)
                this.EnableInputTypeControl(RpsInputQueue.InputTypeEnum.SpoolFolder);
		}

		/// <summary>
		/// Index 0 (TIFF) enables the filename rule controls, index 2 (Pagebuffer) shows the RIP
		/// page feature controls, and index 1 (NFR) enables rotation.
		/// </summary>
		private void cboFileType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.cboFileType.SelectedIndex == 0)
				this.EnableFilenameRuleControl(true);
			else
				this.EnableFilenameRuleControl(false);

            if (this.cboFileType.SelectedIndex == 2)
                this.EnablePageFeatureControl(true);
            else
                this.EnablePageFeatureControl(false);

            if (this.cboFileType.SelectedIndex == 1)
                this.EnableRotationControls(true);
            else
                this.EnableRotationControls(false);
		}

		private void chkUserDefinedSettings_CheckedChanged(object sender, System.EventArgs e)
		{
			this.EnableUserSettingsControl(this.chkUserDefinedSettings.Checked);
		}

		/// <summary>
		/// Only digits and control keys pass, so the box cannot receive a minus sign or other
		/// non-digit characters by typing.
		/// </summary>
		private void txtPortNumber_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char ch = e.KeyChar;

			if (char.IsDigit(ch) || char.IsControl(ch))
				e.Handled = false;
			else
				e.Handled = true;

		}

		/// <summary>
		/// Uses the same digits-only filter as the port box.
		/// </summary>
		private void txtExposure_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char ch = e.KeyChar;

			if (char.IsDigit(ch) || char.IsControl(ch))
				e.Handled = false;
			else
				e.Handled = true;
		}

		private void SetupDefaultConfigDevice()
		{

		}

		/// <summary>
		/// Writes _userSetting to UserDef.cfg in the user folder under a subfolder named by
		/// QueueID, creating that folder first. It relies on SaveSettings having set QueueID before
		/// the call.
		/// </summary>
		private void SaveUserDefinedSetting()
		{
			string userPath;

			userPath = _appCfg.GetConfigInputUserFolder() + "\\" + _inputQueue.QueueID;

			if (System.IO.Directory.Exists(userPath) == false)
			{
				System.IO.Directory.CreateDirectory(userPath);
			}

			string fileName;

			fileName = userPath + "\\" + "UserDef.cfg";

			InputQueueUserDefinedSetting.SaveXmlUserDefinedSetting(fileName, _userSetting);
		}

		/// <summary>
		/// Returns early and leaves _userSetting at its defaults when either the per-queue folder
		/// or UserDef.cfg is missing.
		/// </summary>
		private void LoadUserDefinedSetting()
		{
			string userPath;

			userPath = _appCfg.GetConfigInputUserFolder() + "\\" + _inputQueue.QueueID;
			
			if (System.IO.Directory.Exists(userPath) == false)
			{
				return;
			}

			string fileName;

			fileName = userPath + "\\" + "UserDef.cfg";
			
			if (System.IO.File.Exists(fileName) == false)
			{
				return;
			}

			InputQueueUserDefinedSetting.LoadXmlUserDefinedSetting(fileName, _userSetting);
		}

		/// <summary>
		/// Refreshes the page feature list right away, because setting Text from code does not
		/// raise Validating. A blank or missing folder leaves the list as it was.
		/// </summary>
		private void btnBrowseRipFolder_Click(object sender, System.EventArgs e)
		{
			BrowseFolder.DirectorySelect fdlg = new BrowseFolder.DirectorySelect();
			if (fdlg.ShowDialog() == DialogResult.OK)
			{
				this.txtRipFolder.Text = fdlg.ReturnPath;

                string ripFolder;

                ripFolder = this.txtRipFolder.Text;

                if (ripFolder == "")
                {
                    return;
                }

                if (System.IO.Directory.Exists(ripFolder) == true)
                {
                    RefreshPageFeatureSelection(ripFolder);
                }
                
			}
		}

		/// <summary>
		/// Runs when focus leaves the box. It never cancels; it only refreshes the list when the
		/// folder exists.
		/// </summary>
		private void txtRipFolder_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
            string ripFolder;
            
            ripFolder = this.txtRipFolder.Text;
            
            if (ripFolder == "")
            {
                return;
            }

            if (System.IO.Directory.Exists(ripFolder) == true)
            {
                RefreshPageFeatureSelection(ripFolder);
            }
        }

        /// <summary>
        /// For the RIP folder C:\Rip, it lists the files in C:\Rip\SW\Page Features, with their
        /// extensions, after a leading "None" entry. Subfolders are not listed. If that folder is
        /// missing, the existing entries stay unchanged.
        /// </summary>
        private void RefreshPageFeatureSelection(string ripFolder)
        {
			string pageFeaturePath;
            pageFeaturePath = ripFolder + "\\SW\\Page Features"; 
            if (System.IO.Directory.Exists(pageFeaturePath) == false)
            {
				return;
			}

            System.IO.DirectoryInfo oDirInfo = new System.IO.DirectoryInfo(pageFeaturePath);
            this.cboPageFeature.Items.Clear();
            this.cboPageFeature.Items.Add("None");

			System.IO.FileInfo [] aryFiles;

            aryFiles = oDirInfo.GetFiles();
            foreach (System.IO.FileInfo file in aryFiles)
            {
                this.cboPageFeature.Items.Add(file.Name);
            }
        }

		private void chkEnableBackupOption_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableBackupOptionField(chkEnableBackupOption.Checked);
		}

		private void btnBrowseBackupFolder_Click(object sender, System.EventArgs e)
		{
			BrowseFolder.DirectorySelect fdlg = new BrowseFolder.DirectorySelect();
			if (fdlg.ShowDialog() == DialogResult.OK)
			{
				this.txtBackupFolder.Text = fdlg.ReturnPath;
				
			}
		}

		/// <summary>
		/// Disabling greys out the fields but keeps the folder text.
		/// </summary>
		private void EnableBackupOptionField(bool flag)
		{
			this.lblBackupFolder.Enabled = flag;
			this.txtBackupFolder.Enabled = flag;
			this.btnBrowseBackupFolder.Enabled = flag;
			
		}

		private void chkDefaultLayout_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableDefaultLayoutButton();     
		}

		/// <summary>
		/// Editing the layout needs both user-defined settings and the default layout option. For
		/// example, user-defined on with default layout off leaves the button disabled.
		/// </summary>
		private void EnableDefaultLayoutButton()
		{
			this.btnPageLayout.Enabled = chkUserDefinedSettings.Checked && chkDefaultLayout.Checked;
		}

        /// <summary>
        /// A change made after construction affects only later validation, not the controls already
        /// set up.
        /// </summary>
        public bool SupportConfigDevice
        {
            get
            {
                return _bSupportConfigDevice;
            }
            set
            {
                _bSupportConfigDevice = value;
            }
        }

        private void chkEnableRotation_CheckedChanged(object sender, System.EventArgs e)
        {
            EnableRotationSetting(chkEnableRotation.Checked);
        }

        /// <summary>
        /// Enabling restores the rotation settings to match the checkbox. Disabling turns off every
        /// rotation control but keeps the checkbox value, which SaveSettings then ignores.
        /// </summary>
        private void EnableRotationControls(bool bFlag)
        {
            this.chkEnableRotation.Enabled = bFlag;
            if (bFlag == true)
            {
                EnableRotationSetting(chkEnableRotation.Checked);
            }
            else
            {
                this.EnableRotationSetting(bFlag);
            }
        }

        /// <summary>
        /// Each combo is enabled only when its own radio button is checked and bFlag is true. For
        /// example, with bFlag true and manual chosen, only cboManualRotation is enabled.
        /// </summary>
        private void EnableRotationSetting(bool bFlag)
        {
            this.rbtnManualRotation.Enabled = bFlag;
            if (this.rbtnManualRotation.Checked == true)
            {
                this.cboManualRotation.Enabled = bFlag;
            }
            else
            {
                this.cboManualRotation.Enabled = false;
            }

            this.rbtnAutomaticRotation.Enabled = bFlag;
            if (this.rbtnAutomaticRotation.Checked == true)
            {
                this.cboAutomaticRotation.Enabled = bFlag;
            }
            else
            {
                this.cboAutomaticRotation.Enabled = false;
            }
        }

        /// <summary>
        /// Keeps each combo usable only while its own option is selected.
        /// </summary>
        private void rbtnManualRotation_CheckedChanged(object sender, System.EventArgs e)
        {
            this.cboManualRotation.Enabled = this.rbtnManualRotation.Checked;
        }

        private void rbtnAutomaticRotation_CheckedChanged(object sender, System.EventArgs e)
        {
            this.cboAutomaticRotation.Enabled = this.rbtnAutomaticRotation.Checked;
        }


	}
}
