/*
 * Shows the properties of one held raster print job in a modal dialog and lets the user edit
 * copies, lock, negative, mirror, exposure, page layout, device configuration and the display
 * unit. The constructor fills the controls through InitDialogItem, which records each editable
 * value in a ClsJobInfoChg as both old and new; control events then only raise the shared
 * _anyChange flag. Page layout and device configuration edits are kept in their own change
 * objects, which the two buttons create on first use. Nothing is applied to the job until
 * OnClosing runs with an OK result. It then reads the new values back, compares them with the old
 * ones and applies them to this page or to all selected pages in the list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Zalnoro.Rps2.NorteRo;

namespace Zalnoro.Rps2
{
	public class JobInformationDlg : Form
	{
		private Label lblImageFile;
		private global::System.Windows.Forms.TextBox txtImgeFile;
		private Label lblFileTime;
		private global::System.Windows.Forms.TextBox txtFileTime;
		private Label lblNumberOfCopies;
		private global::System.Windows.Forms.TextBox txtNumberOfCopies;
		private Label lblCopiesPrinted;
		private global::System.Windows.Forms.TextBox txtCopiesPrinted;
		private CheckBox chkLock;
		private CheckBox chkChangeAllPagesInJob;
		private Button btnConfigDevice;
		private Label lblLastError;
		private global::System.Windows.Forms.TextBox txtLastError;
		private GroupBox groupBoxImageInformation;
		private Label lblJobName;
		private global::System.Windows.Forms.TextBox txtJobName;
		private Label lblPageNumber;
		private global::System.Windows.Forms.TextBox txtPageNumber;
		private Label lblJobWidth;
		private global::System.Windows.Forms.TextBox txtJobWidth;
		private Label lblJobHeight;
		private global::System.Windows.Forms.TextBox txtJobHeight;
		private Label lblHorizontalResolution;
		private global::System.Windows.Forms.TextBox txtHorizontalResolution;
		private Label lblVerticalResolution;
		private global::System.Windows.Forms.TextBox txtVerticalResolution;
		private Label lblCompressionMethod;
		private global::System.Windows.Forms.TextBox txtCompressionMethod;
		private Label lblColorFormat;
		private global::System.Windows.Forms.TextBox txtColorFormat;
		private Label lblExposure;
		private global::System.Windows.Forms.TextBox txtExposure;
		private Button btnPageLayout;
		private CheckBox chkNegative;
		private Button btnOK;
		private Button btnCancel;
		private Label lblUnits;
		private ComboBox cboUnits;
		private CheckBox chkMirror;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The job being shown; its values seed the old side of the change objects and it is the
		/// target when only one page is changed.
		/// </summary>
		private HeldJobInfo _jobInfo;
		/// <summary>
		/// Passed, together with _jobMgr, to ChangeAllSelectedPages when "change all pages" is
		/// checked at close.
		/// </summary>
		private ListView _jobList;
		private HeldJobListMgr _jobMgr;
		/// <summary>
		/// Null until the page layout button is first clicked; OnClosing applies it whenever it is
		/// non-null.
		/// </summary>
		private ClsJobPageLayoutChg _pagelayoutChg;
		/// <summary>
		/// Null until the config device button is first clicked; across repeated clicks it keeps
		/// the first-read data as old and the latest edit as new.
		/// </summary>
		private ClsJobConfigDevChg _configDevChg;
		private ClsJobInfoChg _jobInfoChg;
		/// <summary>
		/// Raised by every edit handler and cleared at the end of InitDialogItem; only when it is
		/// true does OnClosing read the controls back into _jobInfoChg.
		/// </summary>
		private bool _anyChange;
		private string _fileFullPath;
		private string _driverFilePath;
		private PrintDriverObj _outputDriver ;
		/// <summary>
		/// Also used directly as the combo index, because the units combo holds "mm" then "inch".
		/// </summary>
		private DrvUserUnit _curUnits;

		/// <summary>
		/// InitializeComponent must run first so the controls exist before InitDialogItem fills
		/// them; the event handlers are already attached by then.
		/// </summary>
		public JobInformationDlg(HeldJobInfo jobInfo,ListView jobList,HeldJobListMgr jobMgr,PrintDriverObj outputDriver,string driverPath)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_jobInfo = jobInfo;
			_jobList = jobList;
			_jobMgr = jobMgr;
			_driverFilePath = driverPath;
			_jobInfoChg = new ClsJobInfoChg();
			_outputDriver = outputDriver;

			InitDialogItem();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(JobInformationDlg));
			this.lblImageFile = new System.Windows.Forms.Label();
			this.txtImgeFile = new System.Windows.Forms.TextBox();
			this.lblFileTime = new System.Windows.Forms.Label();
			this.txtFileTime = new System.Windows.Forms.TextBox();
			this.lblNumberOfCopies = new System.Windows.Forms.Label();
			this.txtNumberOfCopies = new System.Windows.Forms.TextBox();
			this.lblCopiesPrinted = new System.Windows.Forms.Label();
			this.txtCopiesPrinted = new System.Windows.Forms.TextBox();
			this.chkLock = new System.Windows.Forms.CheckBox();
			this.chkChangeAllPagesInJob = new System.Windows.Forms.CheckBox();
			this.btnConfigDevice = new System.Windows.Forms.Button();
			this.lblLastError = new System.Windows.Forms.Label();
			this.txtLastError = new System.Windows.Forms.TextBox();
			this.groupBoxImageInformation = new System.Windows.Forms.GroupBox();
			this.chkNegative = new System.Windows.Forms.CheckBox();
			this.btnPageLayout = new System.Windows.Forms.Button();
			this.txtExposure = new System.Windows.Forms.TextBox();
			this.lblExposure = new System.Windows.Forms.Label();
			this.txtColorFormat = new System.Windows.Forms.TextBox();
			this.lblColorFormat = new System.Windows.Forms.Label();
			this.txtCompressionMethod = new System.Windows.Forms.TextBox();
			this.lblCompressionMethod = new System.Windows.Forms.Label();
			this.txtVerticalResolution = new System.Windows.Forms.TextBox();
			this.lblVerticalResolution = new System.Windows.Forms.Label();
			this.txtHorizontalResolution = new System.Windows.Forms.TextBox();
			this.lblHorizontalResolution = new System.Windows.Forms.Label();
			this.txtJobHeight = new System.Windows.Forms.TextBox();
			this.lblJobHeight = new System.Windows.Forms.Label();
			this.txtJobWidth = new System.Windows.Forms.TextBox();
			this.lblJobWidth = new System.Windows.Forms.Label();
			this.txtPageNumber = new System.Windows.Forms.TextBox();
			this.lblPageNumber = new System.Windows.Forms.Label();
			this.txtJobName = new System.Windows.Forms.TextBox();
			this.lblJobName = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblUnits = new System.Windows.Forms.Label();
			this.cboUnits = new System.Windows.Forms.ComboBox();
			this.chkMirror = new System.Windows.Forms.CheckBox();
			this.groupBoxImageInformation.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblImageFile
			// 
			this.lblImageFile.AccessibleDescription = ((string)(resources.GetObject("lblImageFile.AccessibleDescription")));
			this.lblImageFile.AccessibleName = ((string)(resources.GetObject("lblImageFile.AccessibleName")));
			this.lblImageFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblImageFile.Anchor")));
			this.lblImageFile.AutoSize = ((bool)(resources.GetObject("lblImageFile.AutoSize")));
			this.lblImageFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblImageFile.Dock")));
			this.lblImageFile.Enabled = ((bool)(resources.GetObject("lblImageFile.Enabled")));
			this.lblImageFile.Font = ((System.Drawing.Font)(resources.GetObject("lblImageFile.Font")));
			this.lblImageFile.Image = ((System.Drawing.Image)(resources.GetObject("lblImageFile.Image")));
			this.lblImageFile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblImageFile.ImageAlign")));
			this.lblImageFile.ImageIndex = ((int)(resources.GetObject("lblImageFile.ImageIndex")));
			this.lblImageFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblImageFile.ImeMode")));
			this.lblImageFile.Location = ((System.Drawing.Point)(resources.GetObject("lblImageFile.Location")));
			this.lblImageFile.Name = "lblImageFile";
			this.lblImageFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblImageFile.RightToLeft")));
			this.lblImageFile.Size = ((System.Drawing.Size)(resources.GetObject("lblImageFile.Size")));
			this.lblImageFile.TabIndex = ((int)(resources.GetObject("lblImageFile.TabIndex")));
			this.lblImageFile.Text = resources.GetString("lblImageFile.Text");
			this.lblImageFile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblImageFile.TextAlign")));
			this.lblImageFile.Visible = ((bool)(resources.GetObject("lblImageFile.Visible")));
			// 
			// txtImgeFile
			// 
			this.txtImgeFile.AccessibleDescription = ((string)(resources.GetObject("txtImgeFile.AccessibleDescription")));
			this.txtImgeFile.AccessibleName = ((string)(resources.GetObject("txtImgeFile.AccessibleName")));
			this.txtImgeFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtImgeFile.Anchor")));
			this.txtImgeFile.AutoSize = ((bool)(resources.GetObject("txtImgeFile.AutoSize")));
			this.txtImgeFile.BackColor = System.Drawing.SystemColors.Control;
			this.txtImgeFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtImgeFile.BackgroundImage")));
			this.txtImgeFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtImgeFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtImgeFile.Dock")));
			this.txtImgeFile.Enabled = ((bool)(resources.GetObject("txtImgeFile.Enabled")));
			this.txtImgeFile.Font = ((System.Drawing.Font)(resources.GetObject("txtImgeFile.Font")));
			this.txtImgeFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtImgeFile.ImeMode")));
			this.txtImgeFile.Location = ((System.Drawing.Point)(resources.GetObject("txtImgeFile.Location")));
			this.txtImgeFile.MaxLength = ((int)(resources.GetObject("txtImgeFile.MaxLength")));
			this.txtImgeFile.Multiline = ((bool)(resources.GetObject("txtImgeFile.Multiline")));
			this.txtImgeFile.Name = "txtImgeFile";
			this.txtImgeFile.PasswordChar = ((char)(resources.GetObject("txtImgeFile.PasswordChar")));
			this.txtImgeFile.ReadOnly = true;
			this.txtImgeFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtImgeFile.RightToLeft")));
			this.txtImgeFile.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtImgeFile.ScrollBars")));
			this.txtImgeFile.Size = ((System.Drawing.Size)(resources.GetObject("txtImgeFile.Size")));
			this.txtImgeFile.TabIndex = ((int)(resources.GetObject("txtImgeFile.TabIndex")));
			this.txtImgeFile.TabStop = false;
			this.txtImgeFile.Text = resources.GetString("txtImgeFile.Text");
			this.txtImgeFile.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtImgeFile.TextAlign")));
			this.txtImgeFile.Visible = ((bool)(resources.GetObject("txtImgeFile.Visible")));
			this.txtImgeFile.WordWrap = ((bool)(resources.GetObject("txtImgeFile.WordWrap")));
			// 
			// lblFileTime
			// 
			this.lblFileTime.AccessibleDescription = ((string)(resources.GetObject("lblFileTime.AccessibleDescription")));
			this.lblFileTime.AccessibleName = ((string)(resources.GetObject("lblFileTime.AccessibleName")));
			this.lblFileTime.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblFileTime.Anchor")));
			this.lblFileTime.AutoSize = ((bool)(resources.GetObject("lblFileTime.AutoSize")));
			this.lblFileTime.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblFileTime.Dock")));
			this.lblFileTime.Enabled = ((bool)(resources.GetObject("lblFileTime.Enabled")));
			this.lblFileTime.Font = ((System.Drawing.Font)(resources.GetObject("lblFileTime.Font")));
			this.lblFileTime.Image = ((System.Drawing.Image)(resources.GetObject("lblFileTime.Image")));
			this.lblFileTime.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFileTime.ImageAlign")));
			this.lblFileTime.ImageIndex = ((int)(resources.GetObject("lblFileTime.ImageIndex")));
			this.lblFileTime.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblFileTime.ImeMode")));
			this.lblFileTime.Location = ((System.Drawing.Point)(resources.GetObject("lblFileTime.Location")));
			this.lblFileTime.Name = "lblFileTime";
			this.lblFileTime.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblFileTime.RightToLeft")));
			this.lblFileTime.Size = ((System.Drawing.Size)(resources.GetObject("lblFileTime.Size")));
			this.lblFileTime.TabIndex = ((int)(resources.GetObject("lblFileTime.TabIndex")));
			this.lblFileTime.Text = resources.GetString("lblFileTime.Text");
			this.lblFileTime.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFileTime.TextAlign")));
			this.lblFileTime.Visible = ((bool)(resources.GetObject("lblFileTime.Visible")));
			// 
			// txtFileTime
			// 
			this.txtFileTime.AccessibleDescription = ((string)(resources.GetObject("txtFileTime.AccessibleDescription")));
			this.txtFileTime.AccessibleName = ((string)(resources.GetObject("txtFileTime.AccessibleName")));
			this.txtFileTime.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtFileTime.Anchor")));
			this.txtFileTime.AutoSize = ((bool)(resources.GetObject("txtFileTime.AutoSize")));
			this.txtFileTime.BackColor = System.Drawing.SystemColors.Control;
			this.txtFileTime.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtFileTime.BackgroundImage")));
			this.txtFileTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtFileTime.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtFileTime.Dock")));
			this.txtFileTime.Enabled = ((bool)(resources.GetObject("txtFileTime.Enabled")));
			this.txtFileTime.Font = ((System.Drawing.Font)(resources.GetObject("txtFileTime.Font")));
			this.txtFileTime.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtFileTime.ImeMode")));
			this.txtFileTime.Location = ((System.Drawing.Point)(resources.GetObject("txtFileTime.Location")));
			this.txtFileTime.MaxLength = ((int)(resources.GetObject("txtFileTime.MaxLength")));
			this.txtFileTime.Multiline = ((bool)(resources.GetObject("txtFileTime.Multiline")));
			this.txtFileTime.Name = "txtFileTime";
			this.txtFileTime.PasswordChar = ((char)(resources.GetObject("txtFileTime.PasswordChar")));
			this.txtFileTime.ReadOnly = true;
			this.txtFileTime.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtFileTime.RightToLeft")));
			this.txtFileTime.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtFileTime.ScrollBars")));
			this.txtFileTime.Size = ((System.Drawing.Size)(resources.GetObject("txtFileTime.Size")));
			this.txtFileTime.TabIndex = ((int)(resources.GetObject("txtFileTime.TabIndex")));
			this.txtFileTime.TabStop = false;
			this.txtFileTime.Text = resources.GetString("txtFileTime.Text");
			this.txtFileTime.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtFileTime.TextAlign")));
			this.txtFileTime.Visible = ((bool)(resources.GetObject("txtFileTime.Visible")));
			this.txtFileTime.WordWrap = ((bool)(resources.GetObject("txtFileTime.WordWrap")));
			// 
			// lblNumberOfCopies
			// 
			this.lblNumberOfCopies.AccessibleDescription = ((string)(resources.GetObject("lblNumberOfCopies.AccessibleDescription")));
			this.lblNumberOfCopies.AccessibleName = ((string)(resources.GetObject("lblNumberOfCopies.AccessibleName")));
			this.lblNumberOfCopies.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblNumberOfCopies.Anchor")));
			this.lblNumberOfCopies.AutoSize = ((bool)(resources.GetObject("lblNumberOfCopies.AutoSize")));
			this.lblNumberOfCopies.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblNumberOfCopies.Dock")));
			this.lblNumberOfCopies.Enabled = ((bool)(resources.GetObject("lblNumberOfCopies.Enabled")));
			this.lblNumberOfCopies.Font = ((System.Drawing.Font)(resources.GetObject("lblNumberOfCopies.Font")));
			this.lblNumberOfCopies.Image = ((System.Drawing.Image)(resources.GetObject("lblNumberOfCopies.Image")));
			this.lblNumberOfCopies.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNumberOfCopies.ImageAlign")));
			this.lblNumberOfCopies.ImageIndex = ((int)(resources.GetObject("lblNumberOfCopies.ImageIndex")));
			this.lblNumberOfCopies.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblNumberOfCopies.ImeMode")));
			this.lblNumberOfCopies.Location = ((System.Drawing.Point)(resources.GetObject("lblNumberOfCopies.Location")));
			this.lblNumberOfCopies.Name = "lblNumberOfCopies";
			this.lblNumberOfCopies.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblNumberOfCopies.RightToLeft")));
			this.lblNumberOfCopies.Size = ((System.Drawing.Size)(resources.GetObject("lblNumberOfCopies.Size")));
			this.lblNumberOfCopies.TabIndex = ((int)(resources.GetObject("lblNumberOfCopies.TabIndex")));
			this.lblNumberOfCopies.Text = resources.GetString("lblNumberOfCopies.Text");
			this.lblNumberOfCopies.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNumberOfCopies.TextAlign")));
			this.lblNumberOfCopies.Visible = ((bool)(resources.GetObject("lblNumberOfCopies.Visible")));
			// 
			// txtNumberOfCopies
			// 
			this.txtNumberOfCopies.AccessibleDescription = ((string)(resources.GetObject("txtNumberOfCopies.AccessibleDescription")));
			this.txtNumberOfCopies.AccessibleName = ((string)(resources.GetObject("txtNumberOfCopies.AccessibleName")));
			this.txtNumberOfCopies.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtNumberOfCopies.Anchor")));
			this.txtNumberOfCopies.AutoSize = ((bool)(resources.GetObject("txtNumberOfCopies.AutoSize")));
			this.txtNumberOfCopies.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtNumberOfCopies.BackgroundImage")));
			this.txtNumberOfCopies.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtNumberOfCopies.Dock")));
			this.txtNumberOfCopies.Enabled = ((bool)(resources.GetObject("txtNumberOfCopies.Enabled")));
			this.txtNumberOfCopies.Font = ((System.Drawing.Font)(resources.GetObject("txtNumberOfCopies.Font")));
			this.txtNumberOfCopies.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtNumberOfCopies.ImeMode")));
			this.txtNumberOfCopies.Location = ((System.Drawing.Point)(resources.GetObject("txtNumberOfCopies.Location")));
			this.txtNumberOfCopies.MaxLength = ((int)(resources.GetObject("txtNumberOfCopies.MaxLength")));
			this.txtNumberOfCopies.Multiline = ((bool)(resources.GetObject("txtNumberOfCopies.Multiline")));
			this.txtNumberOfCopies.Name = "txtNumberOfCopies";
			this.txtNumberOfCopies.PasswordChar = ((char)(resources.GetObject("txtNumberOfCopies.PasswordChar")));
			this.txtNumberOfCopies.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtNumberOfCopies.RightToLeft")));
			this.txtNumberOfCopies.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtNumberOfCopies.ScrollBars")));
			this.txtNumberOfCopies.Size = ((System.Drawing.Size)(resources.GetObject("txtNumberOfCopies.Size")));
			this.txtNumberOfCopies.TabIndex = ((int)(resources.GetObject("txtNumberOfCopies.TabIndex")));
			this.txtNumberOfCopies.Text = resources.GetString("txtNumberOfCopies.Text");
			this.txtNumberOfCopies.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtNumberOfCopies.TextAlign")));
			this.txtNumberOfCopies.Visible = ((bool)(resources.GetObject("txtNumberOfCopies.Visible")));
			this.txtNumberOfCopies.WordWrap = ((bool)(resources.GetObject("txtNumberOfCopies.WordWrap")));
			this.txtNumberOfCopies.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumberOfCopies_KeyPress);
			this.txtNumberOfCopies.TextChanged += new System.EventHandler(this.txtNumberOfCopies_TextChanged);
			// 
			// lblCopiesPrinted
			// 
			this.lblCopiesPrinted.AccessibleDescription = ((string)(resources.GetObject("lblCopiesPrinted.AccessibleDescription")));
			this.lblCopiesPrinted.AccessibleName = ((string)(resources.GetObject("lblCopiesPrinted.AccessibleName")));
			this.lblCopiesPrinted.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCopiesPrinted.Anchor")));
			this.lblCopiesPrinted.AutoSize = ((bool)(resources.GetObject("lblCopiesPrinted.AutoSize")));
			this.lblCopiesPrinted.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCopiesPrinted.Dock")));
			this.lblCopiesPrinted.Enabled = ((bool)(resources.GetObject("lblCopiesPrinted.Enabled")));
			this.lblCopiesPrinted.Font = ((System.Drawing.Font)(resources.GetObject("lblCopiesPrinted.Font")));
			this.lblCopiesPrinted.Image = ((System.Drawing.Image)(resources.GetObject("lblCopiesPrinted.Image")));
			this.lblCopiesPrinted.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCopiesPrinted.ImageAlign")));
			this.lblCopiesPrinted.ImageIndex = ((int)(resources.GetObject("lblCopiesPrinted.ImageIndex")));
			this.lblCopiesPrinted.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCopiesPrinted.ImeMode")));
			this.lblCopiesPrinted.Location = ((System.Drawing.Point)(resources.GetObject("lblCopiesPrinted.Location")));
			this.lblCopiesPrinted.Name = "lblCopiesPrinted";
			this.lblCopiesPrinted.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCopiesPrinted.RightToLeft")));
			this.lblCopiesPrinted.Size = ((System.Drawing.Size)(resources.GetObject("lblCopiesPrinted.Size")));
			this.lblCopiesPrinted.TabIndex = ((int)(resources.GetObject("lblCopiesPrinted.TabIndex")));
			this.lblCopiesPrinted.Text = resources.GetString("lblCopiesPrinted.Text");
			this.lblCopiesPrinted.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCopiesPrinted.TextAlign")));
			this.lblCopiesPrinted.Visible = ((bool)(resources.GetObject("lblCopiesPrinted.Visible")));
			// 
			// txtCopiesPrinted
			// 
			this.txtCopiesPrinted.AccessibleDescription = ((string)(resources.GetObject("txtCopiesPrinted.AccessibleDescription")));
			this.txtCopiesPrinted.AccessibleName = ((string)(resources.GetObject("txtCopiesPrinted.AccessibleName")));
			this.txtCopiesPrinted.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtCopiesPrinted.Anchor")));
			this.txtCopiesPrinted.AutoSize = ((bool)(resources.GetObject("txtCopiesPrinted.AutoSize")));
			this.txtCopiesPrinted.BackColor = System.Drawing.SystemColors.Control;
			this.txtCopiesPrinted.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtCopiesPrinted.BackgroundImage")));
			this.txtCopiesPrinted.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtCopiesPrinted.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtCopiesPrinted.Dock")));
			this.txtCopiesPrinted.Enabled = ((bool)(resources.GetObject("txtCopiesPrinted.Enabled")));
			this.txtCopiesPrinted.Font = ((System.Drawing.Font)(resources.GetObject("txtCopiesPrinted.Font")));
			this.txtCopiesPrinted.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtCopiesPrinted.ImeMode")));
			this.txtCopiesPrinted.Location = ((System.Drawing.Point)(resources.GetObject("txtCopiesPrinted.Location")));
			this.txtCopiesPrinted.MaxLength = ((int)(resources.GetObject("txtCopiesPrinted.MaxLength")));
			this.txtCopiesPrinted.Multiline = ((bool)(resources.GetObject("txtCopiesPrinted.Multiline")));
			this.txtCopiesPrinted.Name = "txtCopiesPrinted";
			this.txtCopiesPrinted.PasswordChar = ((char)(resources.GetObject("txtCopiesPrinted.PasswordChar")));
			this.txtCopiesPrinted.ReadOnly = true;
			this.txtCopiesPrinted.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtCopiesPrinted.RightToLeft")));
			this.txtCopiesPrinted.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtCopiesPrinted.ScrollBars")));
			this.txtCopiesPrinted.Size = ((System.Drawing.Size)(resources.GetObject("txtCopiesPrinted.Size")));
			this.txtCopiesPrinted.TabIndex = ((int)(resources.GetObject("txtCopiesPrinted.TabIndex")));
			this.txtCopiesPrinted.TabStop = false;
			this.txtCopiesPrinted.Text = resources.GetString("txtCopiesPrinted.Text");
			this.txtCopiesPrinted.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtCopiesPrinted.TextAlign")));
			this.txtCopiesPrinted.Visible = ((bool)(resources.GetObject("txtCopiesPrinted.Visible")));
			this.txtCopiesPrinted.WordWrap = ((bool)(resources.GetObject("txtCopiesPrinted.WordWrap")));
			// 
			// chkLock
			// 
			this.chkLock.AccessibleDescription = ((string)(resources.GetObject("chkLock.AccessibleDescription")));
			this.chkLock.AccessibleName = ((string)(resources.GetObject("chkLock.AccessibleName")));
			this.chkLock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkLock.Anchor")));
			this.chkLock.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkLock.Appearance")));
			this.chkLock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkLock.BackgroundImage")));
			this.chkLock.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkLock.CheckAlign")));
			this.chkLock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkLock.Dock")));
			this.chkLock.Enabled = ((bool)(resources.GetObject("chkLock.Enabled")));
			this.chkLock.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkLock.FlatStyle")));
			this.chkLock.Font = ((System.Drawing.Font)(resources.GetObject("chkLock.Font")));
			this.chkLock.Image = ((System.Drawing.Image)(resources.GetObject("chkLock.Image")));
			this.chkLock.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkLock.ImageAlign")));
			this.chkLock.ImageIndex = ((int)(resources.GetObject("chkLock.ImageIndex")));
			this.chkLock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkLock.ImeMode")));
			this.chkLock.Location = ((System.Drawing.Point)(resources.GetObject("chkLock.Location")));
			this.chkLock.Name = "chkLock";
			this.chkLock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkLock.RightToLeft")));
			this.chkLock.Size = ((System.Drawing.Size)(resources.GetObject("chkLock.Size")));
			this.chkLock.TabIndex = ((int)(resources.GetObject("chkLock.TabIndex")));
			this.chkLock.Text = resources.GetString("chkLock.Text");
			this.chkLock.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkLock.TextAlign")));
			this.chkLock.Visible = ((bool)(resources.GetObject("chkLock.Visible")));
			this.chkLock.CheckedChanged += new System.EventHandler(this.chkLock_CheckedChanged);
			// 
			// chkChangeAllPagesInJob
			// 
			this.chkChangeAllPagesInJob.AccessibleDescription = ((string)(resources.GetObject("chkChangeAllPagesInJob.AccessibleDescription")));
			this.chkChangeAllPagesInJob.AccessibleName = ((string)(resources.GetObject("chkChangeAllPagesInJob.AccessibleName")));
			this.chkChangeAllPagesInJob.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkChangeAllPagesInJob.Anchor")));
			this.chkChangeAllPagesInJob.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkChangeAllPagesInJob.Appearance")));
			this.chkChangeAllPagesInJob.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkChangeAllPagesInJob.BackgroundImage")));
			this.chkChangeAllPagesInJob.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkChangeAllPagesInJob.CheckAlign")));
			this.chkChangeAllPagesInJob.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkChangeAllPagesInJob.Dock")));
			this.chkChangeAllPagesInJob.Enabled = ((bool)(resources.GetObject("chkChangeAllPagesInJob.Enabled")));
			this.chkChangeAllPagesInJob.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkChangeAllPagesInJob.FlatStyle")));
			this.chkChangeAllPagesInJob.Font = ((System.Drawing.Font)(resources.GetObject("chkChangeAllPagesInJob.Font")));
			this.chkChangeAllPagesInJob.Image = ((System.Drawing.Image)(resources.GetObject("chkChangeAllPagesInJob.Image")));
			this.chkChangeAllPagesInJob.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkChangeAllPagesInJob.ImageAlign")));
			this.chkChangeAllPagesInJob.ImageIndex = ((int)(resources.GetObject("chkChangeAllPagesInJob.ImageIndex")));
			this.chkChangeAllPagesInJob.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkChangeAllPagesInJob.ImeMode")));
			this.chkChangeAllPagesInJob.Location = ((System.Drawing.Point)(resources.GetObject("chkChangeAllPagesInJob.Location")));
			this.chkChangeAllPagesInJob.Name = "chkChangeAllPagesInJob";
			this.chkChangeAllPagesInJob.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkChangeAllPagesInJob.RightToLeft")));
			this.chkChangeAllPagesInJob.Size = ((System.Drawing.Size)(resources.GetObject("chkChangeAllPagesInJob.Size")));
			this.chkChangeAllPagesInJob.TabIndex = ((int)(resources.GetObject("chkChangeAllPagesInJob.TabIndex")));
			this.chkChangeAllPagesInJob.Text = resources.GetString("chkChangeAllPagesInJob.Text");
			this.chkChangeAllPagesInJob.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkChangeAllPagesInJob.TextAlign")));
			this.chkChangeAllPagesInJob.Visible = ((bool)(resources.GetObject("chkChangeAllPagesInJob.Visible")));
			this.chkChangeAllPagesInJob.CheckedChanged += new System.EventHandler(this.chkChangeAllPagesInJob_CheckedChanged);
			// 
			// btnConfigDevice
			// 
			this.btnConfigDevice.AccessibleDescription = ((string)(resources.GetObject("btnConfigDevice.AccessibleDescription")));
			this.btnConfigDevice.AccessibleName = ((string)(resources.GetObject("btnConfigDevice.AccessibleName")));
			this.btnConfigDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnConfigDevice.Anchor")));
			this.btnConfigDevice.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnConfigDevice.BackgroundImage")));
			this.btnConfigDevice.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnConfigDevice.Dock")));
			this.btnConfigDevice.Enabled = ((bool)(resources.GetObject("btnConfigDevice.Enabled")));
			this.btnConfigDevice.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnConfigDevice.FlatStyle")));
			this.btnConfigDevice.Font = ((System.Drawing.Font)(resources.GetObject("btnConfigDevice.Font")));
			this.btnConfigDevice.Image = ((System.Drawing.Image)(resources.GetObject("btnConfigDevice.Image")));
			this.btnConfigDevice.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnConfigDevice.ImageAlign")));
			this.btnConfigDevice.ImageIndex = ((int)(resources.GetObject("btnConfigDevice.ImageIndex")));
			this.btnConfigDevice.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnConfigDevice.ImeMode")));
			this.btnConfigDevice.Location = ((System.Drawing.Point)(resources.GetObject("btnConfigDevice.Location")));
			this.btnConfigDevice.Name = "btnConfigDevice";
			this.btnConfigDevice.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnConfigDevice.RightToLeft")));
			this.btnConfigDevice.Size = ((System.Drawing.Size)(resources.GetObject("btnConfigDevice.Size")));
			this.btnConfigDevice.TabIndex = ((int)(resources.GetObject("btnConfigDevice.TabIndex")));
			this.btnConfigDevice.Text = resources.GetString("btnConfigDevice.Text");
			this.btnConfigDevice.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnConfigDevice.TextAlign")));
			this.btnConfigDevice.Visible = ((bool)(resources.GetObject("btnConfigDevice.Visible")));
			this.btnConfigDevice.Click += new System.EventHandler(this.btnConfigDevice_Click);
			// 
			// lblLastError
			// 
			this.lblLastError.AccessibleDescription = ((string)(resources.GetObject("lblLastError.AccessibleDescription")));
			this.lblLastError.AccessibleName = ((string)(resources.GetObject("lblLastError.AccessibleName")));
			this.lblLastError.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLastError.Anchor")));
			this.lblLastError.AutoSize = ((bool)(resources.GetObject("lblLastError.AutoSize")));
			this.lblLastError.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLastError.Dock")));
			this.lblLastError.Enabled = ((bool)(resources.GetObject("lblLastError.Enabled")));
			this.lblLastError.Font = ((System.Drawing.Font)(resources.GetObject("lblLastError.Font")));
			this.lblLastError.Image = ((System.Drawing.Image)(resources.GetObject("lblLastError.Image")));
			this.lblLastError.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLastError.ImageAlign")));
			this.lblLastError.ImageIndex = ((int)(resources.GetObject("lblLastError.ImageIndex")));
			this.lblLastError.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLastError.ImeMode")));
			this.lblLastError.Location = ((System.Drawing.Point)(resources.GetObject("lblLastError.Location")));
			this.lblLastError.Name = "lblLastError";
			this.lblLastError.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLastError.RightToLeft")));
			this.lblLastError.Size = ((System.Drawing.Size)(resources.GetObject("lblLastError.Size")));
			this.lblLastError.TabIndex = ((int)(resources.GetObject("lblLastError.TabIndex")));
			this.lblLastError.Text = resources.GetString("lblLastError.Text");
			this.lblLastError.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLastError.TextAlign")));
			this.lblLastError.Visible = ((bool)(resources.GetObject("lblLastError.Visible")));
			// 
			// txtLastError
			// 
			this.txtLastError.AccessibleDescription = ((string)(resources.GetObject("txtLastError.AccessibleDescription")));
			this.txtLastError.AccessibleName = ((string)(resources.GetObject("txtLastError.AccessibleName")));
			this.txtLastError.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtLastError.Anchor")));
			this.txtLastError.AutoSize = ((bool)(resources.GetObject("txtLastError.AutoSize")));
			this.txtLastError.BackColor = System.Drawing.SystemColors.Control;
			this.txtLastError.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtLastError.BackgroundImage")));
			this.txtLastError.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtLastError.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtLastError.Dock")));
			this.txtLastError.Enabled = ((bool)(resources.GetObject("txtLastError.Enabled")));
			this.txtLastError.Font = ((System.Drawing.Font)(resources.GetObject("txtLastError.Font")));
			this.txtLastError.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtLastError.ImeMode")));
			this.txtLastError.Location = ((System.Drawing.Point)(resources.GetObject("txtLastError.Location")));
			this.txtLastError.MaxLength = ((int)(resources.GetObject("txtLastError.MaxLength")));
			this.txtLastError.Multiline = ((bool)(resources.GetObject("txtLastError.Multiline")));
			this.txtLastError.Name = "txtLastError";
			this.txtLastError.PasswordChar = ((char)(resources.GetObject("txtLastError.PasswordChar")));
			this.txtLastError.ReadOnly = true;
			this.txtLastError.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtLastError.RightToLeft")));
			this.txtLastError.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtLastError.ScrollBars")));
			this.txtLastError.Size = ((System.Drawing.Size)(resources.GetObject("txtLastError.Size")));
			this.txtLastError.TabIndex = ((int)(resources.GetObject("txtLastError.TabIndex")));
			this.txtLastError.TabStop = false;
			this.txtLastError.Text = resources.GetString("txtLastError.Text");
			this.txtLastError.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtLastError.TextAlign")));
			this.txtLastError.Visible = ((bool)(resources.GetObject("txtLastError.Visible")));
			this.txtLastError.WordWrap = ((bool)(resources.GetObject("txtLastError.WordWrap")));
			// 
			// groupBoxImageInformation
			// 
			this.groupBoxImageInformation.AccessibleDescription = ((string)(resources.GetObject("groupBoxImageInformation.AccessibleDescription")));
			this.groupBoxImageInformation.AccessibleName = ((string)(resources.GetObject("groupBoxImageInformation.AccessibleName")));
			this.groupBoxImageInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxImageInformation.Anchor")));
			this.groupBoxImageInformation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxImageInformation.BackgroundImage")));
			this.groupBoxImageInformation.Controls.Add(this.chkMirror);
			this.groupBoxImageInformation.Controls.Add(this.chkNegative);
			this.groupBoxImageInformation.Controls.Add(this.btnPageLayout);
			this.groupBoxImageInformation.Controls.Add(this.txtExposure);
			this.groupBoxImageInformation.Controls.Add(this.lblExposure);
			this.groupBoxImageInformation.Controls.Add(this.txtColorFormat);
			this.groupBoxImageInformation.Controls.Add(this.lblColorFormat);
			this.groupBoxImageInformation.Controls.Add(this.txtCompressionMethod);
			this.groupBoxImageInformation.Controls.Add(this.lblCompressionMethod);
			this.groupBoxImageInformation.Controls.Add(this.txtVerticalResolution);
			this.groupBoxImageInformation.Controls.Add(this.lblVerticalResolution);
			this.groupBoxImageInformation.Controls.Add(this.txtHorizontalResolution);
			this.groupBoxImageInformation.Controls.Add(this.lblHorizontalResolution);
			this.groupBoxImageInformation.Controls.Add(this.txtJobHeight);
			this.groupBoxImageInformation.Controls.Add(this.lblJobHeight);
			this.groupBoxImageInformation.Controls.Add(this.txtJobWidth);
			this.groupBoxImageInformation.Controls.Add(this.lblJobWidth);
			this.groupBoxImageInformation.Controls.Add(this.txtPageNumber);
			this.groupBoxImageInformation.Controls.Add(this.lblPageNumber);
			this.groupBoxImageInformation.Controls.Add(this.txtJobName);
			this.groupBoxImageInformation.Controls.Add(this.lblJobName);
			this.groupBoxImageInformation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxImageInformation.Dock")));
			this.groupBoxImageInformation.Enabled = ((bool)(resources.GetObject("groupBoxImageInformation.Enabled")));
			this.groupBoxImageInformation.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxImageInformation.Font")));
			this.groupBoxImageInformation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxImageInformation.ImeMode")));
			this.groupBoxImageInformation.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxImageInformation.Location")));
			this.groupBoxImageInformation.Name = "groupBoxImageInformation";
			this.groupBoxImageInformation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxImageInformation.RightToLeft")));
			this.groupBoxImageInformation.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxImageInformation.Size")));
			this.groupBoxImageInformation.TabIndex = ((int)(resources.GetObject("groupBoxImageInformation.TabIndex")));
			this.groupBoxImageInformation.TabStop = false;
			this.groupBoxImageInformation.Text = resources.GetString("groupBoxImageInformation.Text");
			this.groupBoxImageInformation.Visible = ((bool)(resources.GetObject("groupBoxImageInformation.Visible")));
			// 
			// chkNegative
			// 
			this.chkNegative.AccessibleDescription = ((string)(resources.GetObject("chkNegative.AccessibleDescription")));
			this.chkNegative.AccessibleName = ((string)(resources.GetObject("chkNegative.AccessibleName")));
			this.chkNegative.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkNegative.Anchor")));
			this.chkNegative.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkNegative.Appearance")));
			this.chkNegative.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkNegative.BackgroundImage")));
			this.chkNegative.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkNegative.CheckAlign")));
			this.chkNegative.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkNegative.Dock")));
			this.chkNegative.Enabled = ((bool)(resources.GetObject("chkNegative.Enabled")));
			this.chkNegative.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkNegative.FlatStyle")));
			this.chkNegative.Font = ((System.Drawing.Font)(resources.GetObject("chkNegative.Font")));
			this.chkNegative.Image = ((System.Drawing.Image)(resources.GetObject("chkNegative.Image")));
			this.chkNegative.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkNegative.ImageAlign")));
			this.chkNegative.ImageIndex = ((int)(resources.GetObject("chkNegative.ImageIndex")));
			this.chkNegative.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkNegative.ImeMode")));
			this.chkNegative.Location = ((System.Drawing.Point)(resources.GetObject("chkNegative.Location")));
			this.chkNegative.Name = "chkNegative";
			this.chkNegative.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkNegative.RightToLeft")));
			this.chkNegative.Size = ((System.Drawing.Size)(resources.GetObject("chkNegative.Size")));
			this.chkNegative.TabIndex = ((int)(resources.GetObject("chkNegative.TabIndex")));
			this.chkNegative.Text = resources.GetString("chkNegative.Text");
			this.chkNegative.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkNegative.TextAlign")));
			this.chkNegative.Visible = ((bool)(resources.GetObject("chkNegative.Visible")));
			this.chkNegative.CheckedChanged += new System.EventHandler(this.chkNegative_CheckedChanged);
			// 
			// btnPageLayout
			// 
			this.btnPageLayout.AccessibleDescription = ((string)(resources.GetObject("btnPageLayout.AccessibleDescription")));
			this.btnPageLayout.AccessibleName = ((string)(resources.GetObject("btnPageLayout.AccessibleName")));
			this.btnPageLayout.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnPageLayout.Anchor")));
			this.btnPageLayout.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPageLayout.BackgroundImage")));
			this.btnPageLayout.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnPageLayout.Dock")));
			this.btnPageLayout.Enabled = ((bool)(resources.GetObject("btnPageLayout.Enabled")));
			this.btnPageLayout.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnPageLayout.FlatStyle")));
			this.btnPageLayout.Font = ((System.Drawing.Font)(resources.GetObject("btnPageLayout.Font")));
			this.btnPageLayout.Image = ((System.Drawing.Image)(resources.GetObject("btnPageLayout.Image")));
			this.btnPageLayout.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnPageLayout.ImageAlign")));
			this.btnPageLayout.ImageIndex = ((int)(resources.GetObject("btnPageLayout.ImageIndex")));
			this.btnPageLayout.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnPageLayout.ImeMode")));
			this.btnPageLayout.Location = ((System.Drawing.Point)(resources.GetObject("btnPageLayout.Location")));
			this.btnPageLayout.Name = "btnPageLayout";
			this.btnPageLayout.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnPageLayout.RightToLeft")));
			this.btnPageLayout.Size = ((System.Drawing.Size)(resources.GetObject("btnPageLayout.Size")));
			this.btnPageLayout.TabIndex = ((int)(resources.GetObject("btnPageLayout.TabIndex")));
			this.btnPageLayout.Text = resources.GetString("btnPageLayout.Text");
			this.btnPageLayout.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnPageLayout.TextAlign")));
			this.btnPageLayout.Visible = ((bool)(resources.GetObject("btnPageLayout.Visible")));
			this.btnPageLayout.Click += new System.EventHandler(this.btnPageLayout_Click);
			// 
			// txtExposure
			// 
			this.txtExposure.AccessibleDescription = ((string)(resources.GetObject("txtExposure.AccessibleDescription")));
			this.txtExposure.AccessibleName = ((string)(resources.GetObject("txtExposure.AccessibleName")));
			this.txtExposure.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtExposure.Anchor")));
			this.txtExposure.AutoSize = ((bool)(resources.GetObject("txtExposure.AutoSize")));
			this.txtExposure.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtExposure.BackgroundImage")));
			this.txtExposure.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtExposure.Dock")));
			this.txtExposure.Enabled = ((bool)(resources.GetObject("txtExposure.Enabled")));
			this.txtExposure.Font = ((System.Drawing.Font)(resources.GetObject("txtExposure.Font")));
			this.txtExposure.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtExposure.ImeMode")));
			this.txtExposure.Location = ((System.Drawing.Point)(resources.GetObject("txtExposure.Location")));
			this.txtExposure.MaxLength = ((int)(resources.GetObject("txtExposure.MaxLength")));
			this.txtExposure.Multiline = ((bool)(resources.GetObject("txtExposure.Multiline")));
			this.txtExposure.Name = "txtExposure";
			this.txtExposure.PasswordChar = ((char)(resources.GetObject("txtExposure.PasswordChar")));
			this.txtExposure.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtExposure.RightToLeft")));
			this.txtExposure.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtExposure.ScrollBars")));
			this.txtExposure.Size = ((System.Drawing.Size)(resources.GetObject("txtExposure.Size")));
			this.txtExposure.TabIndex = ((int)(resources.GetObject("txtExposure.TabIndex")));
			this.txtExposure.Text = resources.GetString("txtExposure.Text");
			this.txtExposure.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtExposure.TextAlign")));
			this.txtExposure.Visible = ((bool)(resources.GetObject("txtExposure.Visible")));
			this.txtExposure.WordWrap = ((bool)(resources.GetObject("txtExposure.WordWrap")));
			this.txtExposure.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtExposure_KeyPress);
			this.txtExposure.TextChanged += new System.EventHandler(this.txtExposure_TextChanged);
			// 
			// lblExposure
			// 
			this.lblExposure.AccessibleDescription = ((string)(resources.GetObject("lblExposure.AccessibleDescription")));
			this.lblExposure.AccessibleName = ((string)(resources.GetObject("lblExposure.AccessibleName")));
			this.lblExposure.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblExposure.Anchor")));
			this.lblExposure.AutoSize = ((bool)(resources.GetObject("lblExposure.AutoSize")));
			this.lblExposure.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblExposure.Dock")));
			this.lblExposure.Enabled = ((bool)(resources.GetObject("lblExposure.Enabled")));
			this.lblExposure.Font = ((System.Drawing.Font)(resources.GetObject("lblExposure.Font")));
			this.lblExposure.Image = ((System.Drawing.Image)(resources.GetObject("lblExposure.Image")));
			this.lblExposure.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblExposure.ImageAlign")));
			this.lblExposure.ImageIndex = ((int)(resources.GetObject("lblExposure.ImageIndex")));
			this.lblExposure.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblExposure.ImeMode")));
			this.lblExposure.Location = ((System.Drawing.Point)(resources.GetObject("lblExposure.Location")));
			this.lblExposure.Name = "lblExposure";
			this.lblExposure.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblExposure.RightToLeft")));
			this.lblExposure.Size = ((System.Drawing.Size)(resources.GetObject("lblExposure.Size")));
			this.lblExposure.TabIndex = ((int)(resources.GetObject("lblExposure.TabIndex")));
			this.lblExposure.Text = resources.GetString("lblExposure.Text");
			this.lblExposure.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblExposure.TextAlign")));
			this.lblExposure.Visible = ((bool)(resources.GetObject("lblExposure.Visible")));
			// 
			// txtColorFormat
			// 
			this.txtColorFormat.AccessibleDescription = ((string)(resources.GetObject("txtColorFormat.AccessibleDescription")));
			this.txtColorFormat.AccessibleName = ((string)(resources.GetObject("txtColorFormat.AccessibleName")));
			this.txtColorFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtColorFormat.Anchor")));
			this.txtColorFormat.AutoSize = ((bool)(resources.GetObject("txtColorFormat.AutoSize")));
			this.txtColorFormat.BackColor = System.Drawing.SystemColors.Control;
			this.txtColorFormat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtColorFormat.BackgroundImage")));
			this.txtColorFormat.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtColorFormat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtColorFormat.Dock")));
			this.txtColorFormat.Enabled = ((bool)(resources.GetObject("txtColorFormat.Enabled")));
			this.txtColorFormat.Font = ((System.Drawing.Font)(resources.GetObject("txtColorFormat.Font")));
			this.txtColorFormat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtColorFormat.ImeMode")));
			this.txtColorFormat.Location = ((System.Drawing.Point)(resources.GetObject("txtColorFormat.Location")));
			this.txtColorFormat.MaxLength = ((int)(resources.GetObject("txtColorFormat.MaxLength")));
			this.txtColorFormat.Multiline = ((bool)(resources.GetObject("txtColorFormat.Multiline")));
			this.txtColorFormat.Name = "txtColorFormat";
			this.txtColorFormat.PasswordChar = ((char)(resources.GetObject("txtColorFormat.PasswordChar")));
			this.txtColorFormat.ReadOnly = true;
			this.txtColorFormat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtColorFormat.RightToLeft")));
			this.txtColorFormat.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtColorFormat.ScrollBars")));
			this.txtColorFormat.Size = ((System.Drawing.Size)(resources.GetObject("txtColorFormat.Size")));
			this.txtColorFormat.TabIndex = ((int)(resources.GetObject("txtColorFormat.TabIndex")));
			this.txtColorFormat.TabStop = false;
			this.txtColorFormat.Text = resources.GetString("txtColorFormat.Text");
			this.txtColorFormat.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtColorFormat.TextAlign")));
			this.txtColorFormat.Visible = ((bool)(resources.GetObject("txtColorFormat.Visible")));
			this.txtColorFormat.WordWrap = ((bool)(resources.GetObject("txtColorFormat.WordWrap")));
			// 
			// lblColorFormat
			// 
			this.lblColorFormat.AccessibleDescription = ((string)(resources.GetObject("lblColorFormat.AccessibleDescription")));
			this.lblColorFormat.AccessibleName = ((string)(resources.GetObject("lblColorFormat.AccessibleName")));
			this.lblColorFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblColorFormat.Anchor")));
			this.lblColorFormat.AutoSize = ((bool)(resources.GetObject("lblColorFormat.AutoSize")));
			this.lblColorFormat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblColorFormat.Dock")));
			this.lblColorFormat.Enabled = ((bool)(resources.GetObject("lblColorFormat.Enabled")));
			this.lblColorFormat.Font = ((System.Drawing.Font)(resources.GetObject("lblColorFormat.Font")));
			this.lblColorFormat.Image = ((System.Drawing.Image)(resources.GetObject("lblColorFormat.Image")));
			this.lblColorFormat.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblColorFormat.ImageAlign")));
			this.lblColorFormat.ImageIndex = ((int)(resources.GetObject("lblColorFormat.ImageIndex")));
			this.lblColorFormat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblColorFormat.ImeMode")));
			this.lblColorFormat.Location = ((System.Drawing.Point)(resources.GetObject("lblColorFormat.Location")));
			this.lblColorFormat.Name = "lblColorFormat";
			this.lblColorFormat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblColorFormat.RightToLeft")));
			this.lblColorFormat.Size = ((System.Drawing.Size)(resources.GetObject("lblColorFormat.Size")));
			this.lblColorFormat.TabIndex = ((int)(resources.GetObject("lblColorFormat.TabIndex")));
			this.lblColorFormat.Text = resources.GetString("lblColorFormat.Text");
			this.lblColorFormat.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblColorFormat.TextAlign")));
			this.lblColorFormat.Visible = ((bool)(resources.GetObject("lblColorFormat.Visible")));
			// 
			// txtCompressionMethod
			// 
			this.txtCompressionMethod.AccessibleDescription = ((string)(resources.GetObject("txtCompressionMethod.AccessibleDescription")));
			this.txtCompressionMethod.AccessibleName = ((string)(resources.GetObject("txtCompressionMethod.AccessibleName")));
			this.txtCompressionMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtCompressionMethod.Anchor")));
			this.txtCompressionMethod.AutoSize = ((bool)(resources.GetObject("txtCompressionMethod.AutoSize")));
			this.txtCompressionMethod.BackColor = System.Drawing.SystemColors.Control;
			this.txtCompressionMethod.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtCompressionMethod.BackgroundImage")));
			this.txtCompressionMethod.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtCompressionMethod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtCompressionMethod.Dock")));
			this.txtCompressionMethod.Enabled = ((bool)(resources.GetObject("txtCompressionMethod.Enabled")));
			this.txtCompressionMethod.Font = ((System.Drawing.Font)(resources.GetObject("txtCompressionMethod.Font")));
			this.txtCompressionMethod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtCompressionMethod.ImeMode")));
			this.txtCompressionMethod.Location = ((System.Drawing.Point)(resources.GetObject("txtCompressionMethod.Location")));
			this.txtCompressionMethod.MaxLength = ((int)(resources.GetObject("txtCompressionMethod.MaxLength")));
			this.txtCompressionMethod.Multiline = ((bool)(resources.GetObject("txtCompressionMethod.Multiline")));
			this.txtCompressionMethod.Name = "txtCompressionMethod";
			this.txtCompressionMethod.PasswordChar = ((char)(resources.GetObject("txtCompressionMethod.PasswordChar")));
			this.txtCompressionMethod.ReadOnly = true;
			this.txtCompressionMethod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtCompressionMethod.RightToLeft")));
			this.txtCompressionMethod.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtCompressionMethod.ScrollBars")));
			this.txtCompressionMethod.Size = ((System.Drawing.Size)(resources.GetObject("txtCompressionMethod.Size")));
			this.txtCompressionMethod.TabIndex = ((int)(resources.GetObject("txtCompressionMethod.TabIndex")));
			this.txtCompressionMethod.TabStop = false;
			this.txtCompressionMethod.Text = resources.GetString("txtCompressionMethod.Text");
			this.txtCompressionMethod.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtCompressionMethod.TextAlign")));
			this.txtCompressionMethod.Visible = ((bool)(resources.GetObject("txtCompressionMethod.Visible")));
			this.txtCompressionMethod.WordWrap = ((bool)(resources.GetObject("txtCompressionMethod.WordWrap")));
			// 
			// lblCompressionMethod
			// 
			this.lblCompressionMethod.AccessibleDescription = ((string)(resources.GetObject("lblCompressionMethod.AccessibleDescription")));
			this.lblCompressionMethod.AccessibleName = ((string)(resources.GetObject("lblCompressionMethod.AccessibleName")));
			this.lblCompressionMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCompressionMethod.Anchor")));
			this.lblCompressionMethod.AutoSize = ((bool)(resources.GetObject("lblCompressionMethod.AutoSize")));
			this.lblCompressionMethod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCompressionMethod.Dock")));
			this.lblCompressionMethod.Enabled = ((bool)(resources.GetObject("lblCompressionMethod.Enabled")));
			this.lblCompressionMethod.Font = ((System.Drawing.Font)(resources.GetObject("lblCompressionMethod.Font")));
			this.lblCompressionMethod.Image = ((System.Drawing.Image)(resources.GetObject("lblCompressionMethod.Image")));
			this.lblCompressionMethod.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCompressionMethod.ImageAlign")));
			this.lblCompressionMethod.ImageIndex = ((int)(resources.GetObject("lblCompressionMethod.ImageIndex")));
			this.lblCompressionMethod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCompressionMethod.ImeMode")));
			this.lblCompressionMethod.Location = ((System.Drawing.Point)(resources.GetObject("lblCompressionMethod.Location")));
			this.lblCompressionMethod.Name = "lblCompressionMethod";
			this.lblCompressionMethod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCompressionMethod.RightToLeft")));
			this.lblCompressionMethod.Size = ((System.Drawing.Size)(resources.GetObject("lblCompressionMethod.Size")));
			this.lblCompressionMethod.TabIndex = ((int)(resources.GetObject("lblCompressionMethod.TabIndex")));
			this.lblCompressionMethod.Text = resources.GetString("lblCompressionMethod.Text");
			this.lblCompressionMethod.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCompressionMethod.TextAlign")));
			this.lblCompressionMethod.Visible = ((bool)(resources.GetObject("lblCompressionMethod.Visible")));
			// 
			// txtVerticalResolution
			// 
			this.txtVerticalResolution.AccessibleDescription = ((string)(resources.GetObject("txtVerticalResolution.AccessibleDescription")));
			this.txtVerticalResolution.AccessibleName = ((string)(resources.GetObject("txtVerticalResolution.AccessibleName")));
			this.txtVerticalResolution.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtVerticalResolution.Anchor")));
			this.txtVerticalResolution.AutoSize = ((bool)(resources.GetObject("txtVerticalResolution.AutoSize")));
			this.txtVerticalResolution.BackColor = System.Drawing.SystemColors.Control;
			this.txtVerticalResolution.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtVerticalResolution.BackgroundImage")));
			this.txtVerticalResolution.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtVerticalResolution.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtVerticalResolution.Dock")));
			this.txtVerticalResolution.Enabled = ((bool)(resources.GetObject("txtVerticalResolution.Enabled")));
			this.txtVerticalResolution.Font = ((System.Drawing.Font)(resources.GetObject("txtVerticalResolution.Font")));
			this.txtVerticalResolution.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtVerticalResolution.ImeMode")));
			this.txtVerticalResolution.Location = ((System.Drawing.Point)(resources.GetObject("txtVerticalResolution.Location")));
			this.txtVerticalResolution.MaxLength = ((int)(resources.GetObject("txtVerticalResolution.MaxLength")));
			this.txtVerticalResolution.Multiline = ((bool)(resources.GetObject("txtVerticalResolution.Multiline")));
			this.txtVerticalResolution.Name = "txtVerticalResolution";
			this.txtVerticalResolution.PasswordChar = ((char)(resources.GetObject("txtVerticalResolution.PasswordChar")));
			this.txtVerticalResolution.ReadOnly = true;
			this.txtVerticalResolution.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtVerticalResolution.RightToLeft")));
			this.txtVerticalResolution.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtVerticalResolution.ScrollBars")));
			this.txtVerticalResolution.Size = ((System.Drawing.Size)(resources.GetObject("txtVerticalResolution.Size")));
			this.txtVerticalResolution.TabIndex = ((int)(resources.GetObject("txtVerticalResolution.TabIndex")));
			this.txtVerticalResolution.TabStop = false;
			this.txtVerticalResolution.Text = resources.GetString("txtVerticalResolution.Text");
			this.txtVerticalResolution.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtVerticalResolution.TextAlign")));
			this.txtVerticalResolution.Visible = ((bool)(resources.GetObject("txtVerticalResolution.Visible")));
			this.txtVerticalResolution.WordWrap = ((bool)(resources.GetObject("txtVerticalResolution.WordWrap")));
			// 
			// lblVerticalResolution
			// 
			this.lblVerticalResolution.AccessibleDescription = ((string)(resources.GetObject("lblVerticalResolution.AccessibleDescription")));
			this.lblVerticalResolution.AccessibleName = ((string)(resources.GetObject("lblVerticalResolution.AccessibleName")));
			this.lblVerticalResolution.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblVerticalResolution.Anchor")));
			this.lblVerticalResolution.AutoSize = ((bool)(resources.GetObject("lblVerticalResolution.AutoSize")));
			this.lblVerticalResolution.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblVerticalResolution.Dock")));
			this.lblVerticalResolution.Enabled = ((bool)(resources.GetObject("lblVerticalResolution.Enabled")));
			this.lblVerticalResolution.Font = ((System.Drawing.Font)(resources.GetObject("lblVerticalResolution.Font")));
			this.lblVerticalResolution.Image = ((System.Drawing.Image)(resources.GetObject("lblVerticalResolution.Image")));
			this.lblVerticalResolution.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblVerticalResolution.ImageAlign")));
			this.lblVerticalResolution.ImageIndex = ((int)(resources.GetObject("lblVerticalResolution.ImageIndex")));
			this.lblVerticalResolution.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblVerticalResolution.ImeMode")));
			this.lblVerticalResolution.Location = ((System.Drawing.Point)(resources.GetObject("lblVerticalResolution.Location")));
			this.lblVerticalResolution.Name = "lblVerticalResolution";
			this.lblVerticalResolution.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblVerticalResolution.RightToLeft")));
			this.lblVerticalResolution.Size = ((System.Drawing.Size)(resources.GetObject("lblVerticalResolution.Size")));
			this.lblVerticalResolution.TabIndex = ((int)(resources.GetObject("lblVerticalResolution.TabIndex")));
			this.lblVerticalResolution.Text = resources.GetString("lblVerticalResolution.Text");
			this.lblVerticalResolution.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblVerticalResolution.TextAlign")));
			this.lblVerticalResolution.Visible = ((bool)(resources.GetObject("lblVerticalResolution.Visible")));
			// 
			// txtHorizontalResolution
			// 
			this.txtHorizontalResolution.AccessibleDescription = ((string)(resources.GetObject("txtHorizontalResolution.AccessibleDescription")));
			this.txtHorizontalResolution.AccessibleName = ((string)(resources.GetObject("txtHorizontalResolution.AccessibleName")));
			this.txtHorizontalResolution.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtHorizontalResolution.Anchor")));
			this.txtHorizontalResolution.AutoSize = ((bool)(resources.GetObject("txtHorizontalResolution.AutoSize")));
			this.txtHorizontalResolution.BackColor = System.Drawing.SystemColors.Control;
			this.txtHorizontalResolution.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtHorizontalResolution.BackgroundImage")));
			this.txtHorizontalResolution.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtHorizontalResolution.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtHorizontalResolution.Dock")));
			this.txtHorizontalResolution.Enabled = ((bool)(resources.GetObject("txtHorizontalResolution.Enabled")));
			this.txtHorizontalResolution.Font = ((System.Drawing.Font)(resources.GetObject("txtHorizontalResolution.Font")));
			this.txtHorizontalResolution.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtHorizontalResolution.ImeMode")));
			this.txtHorizontalResolution.Location = ((System.Drawing.Point)(resources.GetObject("txtHorizontalResolution.Location")));
			this.txtHorizontalResolution.MaxLength = ((int)(resources.GetObject("txtHorizontalResolution.MaxLength")));
			this.txtHorizontalResolution.Multiline = ((bool)(resources.GetObject("txtHorizontalResolution.Multiline")));
			this.txtHorizontalResolution.Name = "txtHorizontalResolution";
			this.txtHorizontalResolution.PasswordChar = ((char)(resources.GetObject("txtHorizontalResolution.PasswordChar")));
			this.txtHorizontalResolution.ReadOnly = true;
			this.txtHorizontalResolution.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtHorizontalResolution.RightToLeft")));
			this.txtHorizontalResolution.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtHorizontalResolution.ScrollBars")));
			this.txtHorizontalResolution.Size = ((System.Drawing.Size)(resources.GetObject("txtHorizontalResolution.Size")));
			this.txtHorizontalResolution.TabIndex = ((int)(resources.GetObject("txtHorizontalResolution.TabIndex")));
			this.txtHorizontalResolution.TabStop = false;
			this.txtHorizontalResolution.Text = resources.GetString("txtHorizontalResolution.Text");
			this.txtHorizontalResolution.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtHorizontalResolution.TextAlign")));
			this.txtHorizontalResolution.Visible = ((bool)(resources.GetObject("txtHorizontalResolution.Visible")));
			this.txtHorizontalResolution.WordWrap = ((bool)(resources.GetObject("txtHorizontalResolution.WordWrap")));
			// 
			// lblHorizontalResolution
			// 
			this.lblHorizontalResolution.AccessibleDescription = ((string)(resources.GetObject("lblHorizontalResolution.AccessibleDescription")));
			this.lblHorizontalResolution.AccessibleName = ((string)(resources.GetObject("lblHorizontalResolution.AccessibleName")));
			this.lblHorizontalResolution.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHorizontalResolution.Anchor")));
			this.lblHorizontalResolution.AutoSize = ((bool)(resources.GetObject("lblHorizontalResolution.AutoSize")));
			this.lblHorizontalResolution.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHorizontalResolution.Dock")));
			this.lblHorizontalResolution.Enabled = ((bool)(resources.GetObject("lblHorizontalResolution.Enabled")));
			this.lblHorizontalResolution.Font = ((System.Drawing.Font)(resources.GetObject("lblHorizontalResolution.Font")));
			this.lblHorizontalResolution.Image = ((System.Drawing.Image)(resources.GetObject("lblHorizontalResolution.Image")));
			this.lblHorizontalResolution.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHorizontalResolution.ImageAlign")));
			this.lblHorizontalResolution.ImageIndex = ((int)(resources.GetObject("lblHorizontalResolution.ImageIndex")));
			this.lblHorizontalResolution.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHorizontalResolution.ImeMode")));
			this.lblHorizontalResolution.Location = ((System.Drawing.Point)(resources.GetObject("lblHorizontalResolution.Location")));
			this.lblHorizontalResolution.Name = "lblHorizontalResolution";
			this.lblHorizontalResolution.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHorizontalResolution.RightToLeft")));
			this.lblHorizontalResolution.Size = ((System.Drawing.Size)(resources.GetObject("lblHorizontalResolution.Size")));
			this.lblHorizontalResolution.TabIndex = ((int)(resources.GetObject("lblHorizontalResolution.TabIndex")));
			this.lblHorizontalResolution.Text = resources.GetString("lblHorizontalResolution.Text");
			this.lblHorizontalResolution.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHorizontalResolution.TextAlign")));
			this.lblHorizontalResolution.Visible = ((bool)(resources.GetObject("lblHorizontalResolution.Visible")));
			// 
			// txtJobHeight
			// 
			this.txtJobHeight.AccessibleDescription = ((string)(resources.GetObject("txtJobHeight.AccessibleDescription")));
			this.txtJobHeight.AccessibleName = ((string)(resources.GetObject("txtJobHeight.AccessibleName")));
			this.txtJobHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtJobHeight.Anchor")));
			this.txtJobHeight.AutoSize = ((bool)(resources.GetObject("txtJobHeight.AutoSize")));
			this.txtJobHeight.BackColor = System.Drawing.SystemColors.Control;
			this.txtJobHeight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtJobHeight.BackgroundImage")));
			this.txtJobHeight.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtJobHeight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtJobHeight.Dock")));
			this.txtJobHeight.Enabled = ((bool)(resources.GetObject("txtJobHeight.Enabled")));
			this.txtJobHeight.Font = ((System.Drawing.Font)(resources.GetObject("txtJobHeight.Font")));
			this.txtJobHeight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtJobHeight.ImeMode")));
			this.txtJobHeight.Location = ((System.Drawing.Point)(resources.GetObject("txtJobHeight.Location")));
			this.txtJobHeight.MaxLength = ((int)(resources.GetObject("txtJobHeight.MaxLength")));
			this.txtJobHeight.Multiline = ((bool)(resources.GetObject("txtJobHeight.Multiline")));
			this.txtJobHeight.Name = "txtJobHeight";
			this.txtJobHeight.PasswordChar = ((char)(resources.GetObject("txtJobHeight.PasswordChar")));
			this.txtJobHeight.ReadOnly = true;
			this.txtJobHeight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtJobHeight.RightToLeft")));
			this.txtJobHeight.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtJobHeight.ScrollBars")));
			this.txtJobHeight.Size = ((System.Drawing.Size)(resources.GetObject("txtJobHeight.Size")));
			this.txtJobHeight.TabIndex = ((int)(resources.GetObject("txtJobHeight.TabIndex")));
			this.txtJobHeight.TabStop = false;
			this.txtJobHeight.Text = resources.GetString("txtJobHeight.Text");
			this.txtJobHeight.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtJobHeight.TextAlign")));
			this.txtJobHeight.Visible = ((bool)(resources.GetObject("txtJobHeight.Visible")));
			this.txtJobHeight.WordWrap = ((bool)(resources.GetObject("txtJobHeight.WordWrap")));
			// 
			// lblJobHeight
			// 
			this.lblJobHeight.AccessibleDescription = ((string)(resources.GetObject("lblJobHeight.AccessibleDescription")));
			this.lblJobHeight.AccessibleName = ((string)(resources.GetObject("lblJobHeight.AccessibleName")));
			this.lblJobHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblJobHeight.Anchor")));
			this.lblJobHeight.AutoSize = ((bool)(resources.GetObject("lblJobHeight.AutoSize")));
			this.lblJobHeight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblJobHeight.Dock")));
			this.lblJobHeight.Enabled = ((bool)(resources.GetObject("lblJobHeight.Enabled")));
			this.lblJobHeight.Font = ((System.Drawing.Font)(resources.GetObject("lblJobHeight.Font")));
			this.lblJobHeight.Image = ((System.Drawing.Image)(resources.GetObject("lblJobHeight.Image")));
			this.lblJobHeight.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblJobHeight.ImageAlign")));
			this.lblJobHeight.ImageIndex = ((int)(resources.GetObject("lblJobHeight.ImageIndex")));
			this.lblJobHeight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblJobHeight.ImeMode")));
			this.lblJobHeight.Location = ((System.Drawing.Point)(resources.GetObject("lblJobHeight.Location")));
			this.lblJobHeight.Name = "lblJobHeight";
			this.lblJobHeight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblJobHeight.RightToLeft")));
			this.lblJobHeight.Size = ((System.Drawing.Size)(resources.GetObject("lblJobHeight.Size")));
			this.lblJobHeight.TabIndex = ((int)(resources.GetObject("lblJobHeight.TabIndex")));
			this.lblJobHeight.Text = resources.GetString("lblJobHeight.Text");
			this.lblJobHeight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblJobHeight.TextAlign")));
			this.lblJobHeight.Visible = ((bool)(resources.GetObject("lblJobHeight.Visible")));
			// 
			// txtJobWidth
			// 
			this.txtJobWidth.AccessibleDescription = ((string)(resources.GetObject("txtJobWidth.AccessibleDescription")));
			this.txtJobWidth.AccessibleName = ((string)(resources.GetObject("txtJobWidth.AccessibleName")));
			this.txtJobWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtJobWidth.Anchor")));
			this.txtJobWidth.AutoSize = ((bool)(resources.GetObject("txtJobWidth.AutoSize")));
			this.txtJobWidth.BackColor = System.Drawing.SystemColors.Control;
			this.txtJobWidth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtJobWidth.BackgroundImage")));
			this.txtJobWidth.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtJobWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtJobWidth.Dock")));
			this.txtJobWidth.Enabled = ((bool)(resources.GetObject("txtJobWidth.Enabled")));
			this.txtJobWidth.Font = ((System.Drawing.Font)(resources.GetObject("txtJobWidth.Font")));
			this.txtJobWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtJobWidth.ImeMode")));
			this.txtJobWidth.Location = ((System.Drawing.Point)(resources.GetObject("txtJobWidth.Location")));
			this.txtJobWidth.MaxLength = ((int)(resources.GetObject("txtJobWidth.MaxLength")));
			this.txtJobWidth.Multiline = ((bool)(resources.GetObject("txtJobWidth.Multiline")));
			this.txtJobWidth.Name = "txtJobWidth";
			this.txtJobWidth.PasswordChar = ((char)(resources.GetObject("txtJobWidth.PasswordChar")));
			this.txtJobWidth.ReadOnly = true;
			this.txtJobWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtJobWidth.RightToLeft")));
			this.txtJobWidth.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtJobWidth.ScrollBars")));
			this.txtJobWidth.Size = ((System.Drawing.Size)(resources.GetObject("txtJobWidth.Size")));
			this.txtJobWidth.TabIndex = ((int)(resources.GetObject("txtJobWidth.TabIndex")));
			this.txtJobWidth.TabStop = false;
			this.txtJobWidth.Text = resources.GetString("txtJobWidth.Text");
			this.txtJobWidth.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtJobWidth.TextAlign")));
			this.txtJobWidth.Visible = ((bool)(resources.GetObject("txtJobWidth.Visible")));
			this.txtJobWidth.WordWrap = ((bool)(resources.GetObject("txtJobWidth.WordWrap")));
			// 
			// lblJobWidth
			// 
			this.lblJobWidth.AccessibleDescription = ((string)(resources.GetObject("lblJobWidth.AccessibleDescription")));
			this.lblJobWidth.AccessibleName = ((string)(resources.GetObject("lblJobWidth.AccessibleName")));
			this.lblJobWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblJobWidth.Anchor")));
			this.lblJobWidth.AutoSize = ((bool)(resources.GetObject("lblJobWidth.AutoSize")));
			this.lblJobWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblJobWidth.Dock")));
			this.lblJobWidth.Enabled = ((bool)(resources.GetObject("lblJobWidth.Enabled")));
			this.lblJobWidth.Font = ((System.Drawing.Font)(resources.GetObject("lblJobWidth.Font")));
			this.lblJobWidth.Image = ((System.Drawing.Image)(resources.GetObject("lblJobWidth.Image")));
			this.lblJobWidth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblJobWidth.ImageAlign")));
			this.lblJobWidth.ImageIndex = ((int)(resources.GetObject("lblJobWidth.ImageIndex")));
			this.lblJobWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblJobWidth.ImeMode")));
			this.lblJobWidth.Location = ((System.Drawing.Point)(resources.GetObject("lblJobWidth.Location")));
			this.lblJobWidth.Name = "lblJobWidth";
			this.lblJobWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblJobWidth.RightToLeft")));
			this.lblJobWidth.Size = ((System.Drawing.Size)(resources.GetObject("lblJobWidth.Size")));
			this.lblJobWidth.TabIndex = ((int)(resources.GetObject("lblJobWidth.TabIndex")));
			this.lblJobWidth.Text = resources.GetString("lblJobWidth.Text");
			this.lblJobWidth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblJobWidth.TextAlign")));
			this.lblJobWidth.Visible = ((bool)(resources.GetObject("lblJobWidth.Visible")));
			// 
			// txtPageNumber
			// 
			this.txtPageNumber.AccessibleDescription = ((string)(resources.GetObject("txtPageNumber.AccessibleDescription")));
			this.txtPageNumber.AccessibleName = ((string)(resources.GetObject("txtPageNumber.AccessibleName")));
			this.txtPageNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtPageNumber.Anchor")));
			this.txtPageNumber.AutoSize = ((bool)(resources.GetObject("txtPageNumber.AutoSize")));
			this.txtPageNumber.BackColor = System.Drawing.SystemColors.Control;
			this.txtPageNumber.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtPageNumber.BackgroundImage")));
			this.txtPageNumber.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtPageNumber.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtPageNumber.Dock")));
			this.txtPageNumber.Enabled = ((bool)(resources.GetObject("txtPageNumber.Enabled")));
			this.txtPageNumber.Font = ((System.Drawing.Font)(resources.GetObject("txtPageNumber.Font")));
			this.txtPageNumber.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtPageNumber.ImeMode")));
			this.txtPageNumber.Location = ((System.Drawing.Point)(resources.GetObject("txtPageNumber.Location")));
			this.txtPageNumber.MaxLength = ((int)(resources.GetObject("txtPageNumber.MaxLength")));
			this.txtPageNumber.Multiline = ((bool)(resources.GetObject("txtPageNumber.Multiline")));
			this.txtPageNumber.Name = "txtPageNumber";
			this.txtPageNumber.PasswordChar = ((char)(resources.GetObject("txtPageNumber.PasswordChar")));
			this.txtPageNumber.ReadOnly = true;
			this.txtPageNumber.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtPageNumber.RightToLeft")));
			this.txtPageNumber.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtPageNumber.ScrollBars")));
			this.txtPageNumber.Size = ((System.Drawing.Size)(resources.GetObject("txtPageNumber.Size")));
			this.txtPageNumber.TabIndex = ((int)(resources.GetObject("txtPageNumber.TabIndex")));
			this.txtPageNumber.TabStop = false;
			this.txtPageNumber.Text = resources.GetString("txtPageNumber.Text");
			this.txtPageNumber.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtPageNumber.TextAlign")));
			this.txtPageNumber.Visible = ((bool)(resources.GetObject("txtPageNumber.Visible")));
			this.txtPageNumber.WordWrap = ((bool)(resources.GetObject("txtPageNumber.WordWrap")));
			// 
			// lblPageNumber
			// 
			this.lblPageNumber.AccessibleDescription = ((string)(resources.GetObject("lblPageNumber.AccessibleDescription")));
			this.lblPageNumber.AccessibleName = ((string)(resources.GetObject("lblPageNumber.AccessibleName")));
			this.lblPageNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPageNumber.Anchor")));
			this.lblPageNumber.AutoSize = ((bool)(resources.GetObject("lblPageNumber.AutoSize")));
			this.lblPageNumber.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPageNumber.Dock")));
			this.lblPageNumber.Enabled = ((bool)(resources.GetObject("lblPageNumber.Enabled")));
			this.lblPageNumber.Font = ((System.Drawing.Font)(resources.GetObject("lblPageNumber.Font")));
			this.lblPageNumber.Image = ((System.Drawing.Image)(resources.GetObject("lblPageNumber.Image")));
			this.lblPageNumber.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPageNumber.ImageAlign")));
			this.lblPageNumber.ImageIndex = ((int)(resources.GetObject("lblPageNumber.ImageIndex")));
			this.lblPageNumber.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPageNumber.ImeMode")));
			this.lblPageNumber.Location = ((System.Drawing.Point)(resources.GetObject("lblPageNumber.Location")));
			this.lblPageNumber.Name = "lblPageNumber";
			this.lblPageNumber.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPageNumber.RightToLeft")));
			this.lblPageNumber.Size = ((System.Drawing.Size)(resources.GetObject("lblPageNumber.Size")));
			this.lblPageNumber.TabIndex = ((int)(resources.GetObject("lblPageNumber.TabIndex")));
			this.lblPageNumber.Text = resources.GetString("lblPageNumber.Text");
			this.lblPageNumber.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPageNumber.TextAlign")));
			this.lblPageNumber.Visible = ((bool)(resources.GetObject("lblPageNumber.Visible")));
			this.lblPageNumber.Click += new System.EventHandler(this.lblPageNumber_Click);
			// 
			// txtJobName
			// 
			this.txtJobName.AccessibleDescription = ((string)(resources.GetObject("txtJobName.AccessibleDescription")));
			this.txtJobName.AccessibleName = ((string)(resources.GetObject("txtJobName.AccessibleName")));
			this.txtJobName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtJobName.Anchor")));
			this.txtJobName.AutoSize = ((bool)(resources.GetObject("txtJobName.AutoSize")));
			this.txtJobName.BackColor = System.Drawing.SystemColors.Control;
			this.txtJobName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtJobName.BackgroundImage")));
			this.txtJobName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtJobName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtJobName.Dock")));
			this.txtJobName.Enabled = ((bool)(resources.GetObject("txtJobName.Enabled")));
			this.txtJobName.Font = ((System.Drawing.Font)(resources.GetObject("txtJobName.Font")));
			this.txtJobName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtJobName.ImeMode")));
			this.txtJobName.Location = ((System.Drawing.Point)(resources.GetObject("txtJobName.Location")));
			this.txtJobName.MaxLength = ((int)(resources.GetObject("txtJobName.MaxLength")));
			this.txtJobName.Multiline = ((bool)(resources.GetObject("txtJobName.Multiline")));
			this.txtJobName.Name = "txtJobName";
			this.txtJobName.PasswordChar = ((char)(resources.GetObject("txtJobName.PasswordChar")));
			this.txtJobName.ReadOnly = true;
			this.txtJobName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtJobName.RightToLeft")));
			this.txtJobName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtJobName.ScrollBars")));
			this.txtJobName.Size = ((System.Drawing.Size)(resources.GetObject("txtJobName.Size")));
			this.txtJobName.TabIndex = ((int)(resources.GetObject("txtJobName.TabIndex")));
			this.txtJobName.TabStop = false;
			this.txtJobName.Text = resources.GetString("txtJobName.Text");
			this.txtJobName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtJobName.TextAlign")));
			this.txtJobName.Visible = ((bool)(resources.GetObject("txtJobName.Visible")));
			this.txtJobName.WordWrap = ((bool)(resources.GetObject("txtJobName.WordWrap")));
			// 
			// lblJobName
			// 
			this.lblJobName.AccessibleDescription = ((string)(resources.GetObject("lblJobName.AccessibleDescription")));
			this.lblJobName.AccessibleName = ((string)(resources.GetObject("lblJobName.AccessibleName")));
			this.lblJobName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblJobName.Anchor")));
			this.lblJobName.AutoSize = ((bool)(resources.GetObject("lblJobName.AutoSize")));
			this.lblJobName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblJobName.Dock")));
			this.lblJobName.Enabled = ((bool)(resources.GetObject("lblJobName.Enabled")));
			this.lblJobName.Font = ((System.Drawing.Font)(resources.GetObject("lblJobName.Font")));
			this.lblJobName.Image = ((System.Drawing.Image)(resources.GetObject("lblJobName.Image")));
			this.lblJobName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblJobName.ImageAlign")));
			this.lblJobName.ImageIndex = ((int)(resources.GetObject("lblJobName.ImageIndex")));
			this.lblJobName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblJobName.ImeMode")));
			this.lblJobName.Location = ((System.Drawing.Point)(resources.GetObject("lblJobName.Location")));
			this.lblJobName.Name = "lblJobName";
			this.lblJobName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblJobName.RightToLeft")));
			this.lblJobName.Size = ((System.Drawing.Size)(resources.GetObject("lblJobName.Size")));
			this.lblJobName.TabIndex = ((int)(resources.GetObject("lblJobName.TabIndex")));
			this.lblJobName.Text = resources.GetString("lblJobName.Text");
			this.lblJobName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblJobName.TextAlign")));
			this.lblJobName.Visible = ((bool)(resources.GetObject("lblJobName.Visible")));
			// 
			// btnOK
			// 
			this.btnOK.AccessibleDescription = ((string)(resources.GetObject("btnOK.AccessibleDescription")));
			this.btnOK.AccessibleName = ((string)(resources.GetObject("btnOK.AccessibleName")));
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnOK.Anchor")));
			this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnOK.Dock")));
			this.btnOK.Enabled = ((bool)(resources.GetObject("btnOK.Enabled")));
			this.btnOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnOK.FlatStyle")));
			this.btnOK.Font = ((System.Drawing.Font)(resources.GetObject("btnOK.Font")));
			this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
			this.btnOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOK.ImageAlign")));
			this.btnOK.ImageIndex = ((int)(resources.GetObject("btnOK.ImageIndex")));
			this.btnOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnOK.ImeMode")));
			this.btnOK.Location = ((System.Drawing.Point)(resources.GetObject("btnOK.Location")));
			this.btnOK.Name = "btnOK";
			this.btnOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnOK.RightToLeft")));
			this.btnOK.Size = ((System.Drawing.Size)(resources.GetObject("btnOK.Size")));
			this.btnOK.TabIndex = ((int)(resources.GetObject("btnOK.TabIndex")));
			this.btnOK.Text = resources.GetString("btnOK.Text");
			this.btnOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOK.TextAlign")));
			this.btnOK.Visible = ((bool)(resources.GetObject("btnOK.Visible")));
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleDescription = ((string)(resources.GetObject("btnCancel.AccessibleDescription")));
			this.btnCancel.AccessibleName = ((string)(resources.GetObject("btnCancel.AccessibleName")));
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnCancel.Anchor")));
			this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnCancel.Dock")));
			this.btnCancel.Enabled = ((bool)(resources.GetObject("btnCancel.Enabled")));
			this.btnCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnCancel.FlatStyle")));
			this.btnCancel.Font = ((System.Drawing.Font)(resources.GetObject("btnCancel.Font")));
			this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
			this.btnCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.ImageAlign")));
			this.btnCancel.ImageIndex = ((int)(resources.GetObject("btnCancel.ImageIndex")));
			this.btnCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnCancel.ImeMode")));
			this.btnCancel.Location = ((System.Drawing.Point)(resources.GetObject("btnCancel.Location")));
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnCancel.RightToLeft")));
			this.btnCancel.Size = ((System.Drawing.Size)(resources.GetObject("btnCancel.Size")));
			this.btnCancel.TabIndex = ((int)(resources.GetObject("btnCancel.TabIndex")));
			this.btnCancel.Text = resources.GetString("btnCancel.Text");
			this.btnCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.TextAlign")));
			this.btnCancel.Visible = ((bool)(resources.GetObject("btnCancel.Visible")));
			// 
			// lblUnits
			// 
			this.lblUnits.AccessibleDescription = ((string)(resources.GetObject("lblUnits.AccessibleDescription")));
			this.lblUnits.AccessibleName = ((string)(resources.GetObject("lblUnits.AccessibleName")));
			this.lblUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblUnits.Anchor")));
			this.lblUnits.AutoSize = ((bool)(resources.GetObject("lblUnits.AutoSize")));
			this.lblUnits.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblUnits.Dock")));
			this.lblUnits.Enabled = ((bool)(resources.GetObject("lblUnits.Enabled")));
			this.lblUnits.Font = ((System.Drawing.Font)(resources.GetObject("lblUnits.Font")));
			this.lblUnits.Image = ((System.Drawing.Image)(resources.GetObject("lblUnits.Image")));
			this.lblUnits.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUnits.ImageAlign")));
			this.lblUnits.ImageIndex = ((int)(resources.GetObject("lblUnits.ImageIndex")));
			this.lblUnits.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblUnits.ImeMode")));
			this.lblUnits.Location = ((System.Drawing.Point)(resources.GetObject("lblUnits.Location")));
			this.lblUnits.Name = "lblUnits";
			this.lblUnits.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblUnits.RightToLeft")));
			this.lblUnits.Size = ((System.Drawing.Size)(resources.GetObject("lblUnits.Size")));
			this.lblUnits.TabIndex = ((int)(resources.GetObject("lblUnits.TabIndex")));
			this.lblUnits.Text = resources.GetString("lblUnits.Text");
			this.lblUnits.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUnits.TextAlign")));
			this.lblUnits.Visible = ((bool)(resources.GetObject("lblUnits.Visible")));
			// 
			// cboUnits
			// 
			this.cboUnits.AccessibleDescription = ((string)(resources.GetObject("cboUnits.AccessibleDescription")));
			this.cboUnits.AccessibleName = ((string)(resources.GetObject("cboUnits.AccessibleName")));
			this.cboUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboUnits.Anchor")));
			this.cboUnits.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboUnits.BackgroundImage")));
			this.cboUnits.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboUnits.Dock")));
			this.cboUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboUnits.Enabled = ((bool)(resources.GetObject("cboUnits.Enabled")));
			this.cboUnits.Font = ((System.Drawing.Font)(resources.GetObject("cboUnits.Font")));
			this.cboUnits.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboUnits.ImeMode")));
			this.cboUnits.IntegralHeight = ((bool)(resources.GetObject("cboUnits.IntegralHeight")));
			this.cboUnits.ItemHeight = ((int)(resources.GetObject("cboUnits.ItemHeight")));
			this.cboUnits.Location = ((System.Drawing.Point)(resources.GetObject("cboUnits.Location")));
			this.cboUnits.MaxDropDownItems = ((int)(resources.GetObject("cboUnits.MaxDropDownItems")));
			this.cboUnits.MaxLength = ((int)(resources.GetObject("cboUnits.MaxLength")));
			this.cboUnits.Name = "cboUnits";
			this.cboUnits.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboUnits.RightToLeft")));
			this.cboUnits.Size = ((System.Drawing.Size)(resources.GetObject("cboUnits.Size")));
			this.cboUnits.TabIndex = ((int)(resources.GetObject("cboUnits.TabIndex")));
			this.cboUnits.Text = resources.GetString("cboUnits.Text");
			this.cboUnits.Visible = ((bool)(resources.GetObject("cboUnits.Visible")));
			this.cboUnits.SelectedIndexChanged += new System.EventHandler(this.cboUnits_SelectedIndexChanged);
			// 
			// chkMirror
			// 
			this.chkMirror.AccessibleDescription = ((string)(resources.GetObject("chkMirror.AccessibleDescription")));
			this.chkMirror.AccessibleName = ((string)(resources.GetObject("chkMirror.AccessibleName")));
			this.chkMirror.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkMirror.Anchor")));
			this.chkMirror.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkMirror.Appearance")));
			this.chkMirror.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkMirror.BackgroundImage")));
			this.chkMirror.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkMirror.CheckAlign")));
			this.chkMirror.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkMirror.Dock")));
			this.chkMirror.Enabled = ((bool)(resources.GetObject("chkMirror.Enabled")));
			this.chkMirror.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkMirror.FlatStyle")));
			this.chkMirror.Font = ((System.Drawing.Font)(resources.GetObject("chkMirror.Font")));
			this.chkMirror.Image = ((System.Drawing.Image)(resources.GetObject("chkMirror.Image")));
			this.chkMirror.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkMirror.ImageAlign")));
			this.chkMirror.ImageIndex = ((int)(resources.GetObject("chkMirror.ImageIndex")));
			this.chkMirror.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkMirror.ImeMode")));
			this.chkMirror.Location = ((System.Drawing.Point)(resources.GetObject("chkMirror.Location")));
			this.chkMirror.Name = "chkMirror";
			this.chkMirror.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkMirror.RightToLeft")));
			this.chkMirror.Size = ((System.Drawing.Size)(resources.GetObject("chkMirror.Size")));
			this.chkMirror.TabIndex = ((int)(resources.GetObject("chkMirror.TabIndex")));
			this.chkMirror.Text = resources.GetString("chkMirror.Text");
			this.chkMirror.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkMirror.TextAlign")));
			this.chkMirror.Visible = ((bool)(resources.GetObject("chkMirror.Visible")));
			this.chkMirror.CheckedChanged += new System.EventHandler(this.chkMirror_CheckedChanged);
			// 
			// JobInformationDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.btnCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.cboUnits);
			this.Controls.Add(this.lblUnits);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBoxImageInformation);
			this.Controls.Add(this.txtLastError);
			this.Controls.Add(this.lblLastError);
			this.Controls.Add(this.btnConfigDevice);
			this.Controls.Add(this.chkChangeAllPagesInJob);
			this.Controls.Add(this.chkLock);
			this.Controls.Add(this.txtCopiesPrinted);
			this.Controls.Add(this.lblCopiesPrinted);
			this.Controls.Add(this.txtNumberOfCopies);
			this.Controls.Add(this.lblNumberOfCopies);
			this.Controls.Add(this.txtFileTime);
			this.Controls.Add(this.lblFileTime);
			this.Controls.Add(this.txtImgeFile);
			this.Controls.Add(this.lblImageFile);
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "JobInformationDlg";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.groupBoxImageInformation.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Copies job values into the controls and snapshots each editable one into _jobInfoChg
		/// with new equal to old, so an untouched field compares equal in OnClosing.
		/// </summary>
		private void InitDialogItem()
		{

			txtImgeFile.Text = _jobInfo.FileName;
			txtFileTime.Text = _jobInfo.FileTime.ToString();
			txtNumberOfCopies.Text = _jobInfo.NumberOfCopies.ToString();
			_jobInfoChg.OldCopies = _jobInfo.NumberOfCopies;
			_jobInfoChg.NewCopies = _jobInfoChg.OldCopies;

        
			txtCopiesPrinted.Text = _jobInfo.CopiesPrinted.ToString();
			
			chkLock.Checked = _jobInfo.Lock;
			_jobInfoChg.OldbLock = _jobInfo.Lock;
			_jobInfoChg.NewbLock = _jobInfoChg.OldbLock;

			chkChangeAllPagesInJob.Checked = _jobInfo.ChangeAllPagesInJob;
			_jobInfoChg.OldbChgAllPages = _jobInfo.ChangeAllPagesInJob;
			_jobInfoChg.NewbChgAllPages = _jobInfoChg.OldbChgAllPages;

			txtJobName.Text = _jobInfo.JobName;
			txtPageNumber.Text = _jobInfo.PageNumber.ToString();

			// ChangeDimensionsUnits below rewrites both resolution boxes for the chosen unit, so
			// these texts only last until then.
			txtHorizontalResolution.Text = _jobInfo.HorizontalResolution.ToString() + " dpi";
			txtVerticalResolution.Text = _jobInfo.VerticalResolution.ToString() + " dpi";

			int method = _jobInfo.CompressionMethod;
			switch(method)
			{
				case (int)CompressionMethods.NO_COMPRESS:
				{
					txtCompressionMethod.Text = "No compress";
					break;
				}
				case  (int)CompressionMethods.ZALNORO_COMPRESS:
				{
					txtCompressionMethod.Text = "Zalnoro compress";
					break;
				}
				default:
				{
					txtCompressionMethod.Text = "Unknown";
					break;
				}
			}

			// The negative box is hidden unless the format is monochrome or general; only those
			// two cases record Oldnetgate and Newnetgate from the job.
			chkNegative.Visible = false;
			switch(_jobInfo.ColorFormat)
			{
				case (int)Zalnoro.Rps2.NorteRo.Data_Header_Color_Format.SPAAM_CMYK:
				{
					txtColorFormat.Text = "CMYK Contone";
					break;
				}
				case (int)Zalnoro.Rps2.NorteRo.Data_Header_Color_Format.SPAAM_CMYK_HT:
				{
					txtColorFormat.Text = "CMYK Halftone";
					break;
				}
				case (int)Zalnoro.Rps2.NorteRo.Data_Header_Color_Format.SPAAM_GRAYSCALE:
				{
					txtColorFormat.Text = "Gray scale";
					break;
				}
				case (int)Zalnoro.Rps2.NorteRo.Data_Header_Color_Format.SPAAM_MONOCHROME:
				{
					txtColorFormat.Text = "Monochrome";
					chkNegative.Visible = true;
					chkNegative.Checked = _jobInfo.Negative;
					_jobInfoChg.Oldnetgate = _jobInfo.Negative;
					_jobInfoChg.Newnetgate = _jobInfoChg.Oldnetgate;
					break;
				}
				case (int)Zalnoro.Rps2.NorteRo.Data_Header_Color_Format.SPAAM_RGB:
				{
					txtColorFormat.Text = "RGB Contone";
					break;
				}
				case (int)Zalnoro.Rps2.NorteRo.Data_Header_Color_Format.SPAAM_RGB_HT:
				{
					txtColorFormat.Text = "RGB Halftone";
					break;
				}
				case (int)Zalnoro.Rps2.NorteRo.Data_Header_Color_Format.SPAAM_GENERAL:
				{
					txtColorFormat.Text = _jobInfo.ColorGeneralFormatName;
					chkNegative.Visible = true;
					chkNegative.Checked = _jobInfo.Negative;
					_jobInfoChg.Oldnetgate = _jobInfo.Negative;
					_jobInfoChg.Newnetgate = _jobInfoChg.Oldnetgate;
					break;
				}
				default:
				{ 
					txtColorFormat.Text = "Unknown"; 
					break; 
				}
			}

			chkMirror.Checked = _jobInfo.Mirror;
			_jobInfoChg.OldMirror = _jobInfo.Mirror;
			_jobInfoChg.NewMirror = _jobInfoChg.OldMirror;

			txtExposure.Text = _jobInfo.Exposure.ToString();
			_jobInfoChg.OldExposure = _jobInfo.Exposure;
			_jobInfoChg.NewExposure = _jobInfoChg.OldExposure;

			// A negative exposure disables and blanks the box; with empty text OnClosing skips the
			// parse and NewExposure keeps its old value.
			if(_jobInfo.Exposure < 0)
			{
				lblExposure.Enabled = false;
				txtExposure.Enabled = false; 
				txtExposure.Text = "";
			}

			// Empty and null are treated alike, so the error row appears only when there is some
			// text to show.
			if((_jobInfo.LastError == "")  || (_jobInfo.LastError == null))
			{
				lblLastError.Visible = false;
				txtLastError.Visible = false;
			}
			else
			{
				lblLastError.Visible = true;
				txtLastError.Visible = true;
				txtLastError.Text = _jobInfo.LastError;
			}

			if(_outputDriver.IsI32Plugin() == true)
			{
				btnConfigDevice.Enabled = _outputDriver.CheckConfigDeviceSupport();
			}
			else
			{
				btnConfigDevice.Enabled = _outputDriver.CheckConfigDeviceSupport();
			}

			// Item order must match the numeric values of DrvUserUnit, since the selected index
			// and the unit are cast into each other here and in cboUnits_SelectedIndexChanged.
			// Setting SelectedIndex fires that handler, which does nothing because the index
			// already equals _curUnits.
			cboUnits.Items.Add("mm");
			cboUnits.Items.Add("inch");
			_curUnits = _outputDriver.DeviceMediaLayout.Unit;
			cboUnits.SelectedIndex = (int)_curUnits;
			ChangeDimensionsUnits();

			_fileFullPath = _jobInfo.FileFullPath;

			// Filling the controls above fired TextChanged and CheckedChanged handlers that set
			// this flag, so it is reset here to reflect only user edits.
			_anyChange = false;

		}

		/// <summary>
		/// Accepts the job's embedded configuration block only when its size and offset are
		/// non-zero, the size equals what the current device requests, and the offset equals the
		/// raster header size, meaning the block starts right after the header. The first failing
		/// check returns false.
		/// </summary>
		private bool CheckConfigDeviceValid()
		{
			long requestSize;

			if(_jobInfo.ConfigDataSize == 0)
				return false;

			if(_jobInfo.ConfigDataPtr == 0)
				return false;

			requestSize = _outputDriver.IsCurDeviceSupportConfigDevice();
			if(_jobInfo.ConfigDataSize != requestSize)
				return false;

			if(_jobInfo.ConfigDataPtr != Zalnoro.RasterFileUtility.GCRasterFileHeader.HEADER_SIZE)
				return false;

			return true;
		}

		/// <summary>
		/// The apply logic runs only for an OK close that no earlier handler cancelled; Cancel or
		/// the close box discards the collected edits, although a unit change has already been
		/// written to the driver.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{

			if(!e.Cancel)
			{		
				bool  bCfgFileExist;


				if(this.DialogResult == DialogResult.OK)
				{

					if(_anyChange == true)
					{
						_jobInfoChg.NewbChgAllPages = chkChangeAllPagesInJob.Checked;
						_jobInfoChg.NewbLock = chkLock.Checked;
						// Empty text means 1 copy. A value that is not numeric or overflows int,
						// such as "99999999999", falls back to the old count, and a parsed 0
						// becomes 1.
						if(txtNumberOfCopies.Text == "")
						{
							_jobInfoChg.NewCopies = 1;
						}
						else
						{
							try
							{
								_jobInfoChg.NewCopies = int.Parse(txtNumberOfCopies.Text);
							}
							catch(FormatException)
							{
								_jobInfoChg.NewCopies = _jobInfoChg.OldCopies;
							}
							catch(OverflowException)
							{
								_jobInfoChg.NewCopies = _jobInfoChg.OldCopies;
							}
							if(_jobInfoChg.NewCopies == 0)
								_jobInfoChg.NewCopies = 1;
						}
						_jobInfoChg.Newnetgate = chkNegative.Checked;
						_jobInfoChg.NewMirror = chkMirror.Checked;
						// With the box empty, NewExposure keeps the old value set in
						// InitDialogItem.
						if(txtExposure.Text != "")
						{
							try
							{
								_jobInfoChg.NewExposure = int.Parse(txtExposure.Text);
							}
							catch(FormatException)
							{
								_jobInfoChg.NewExposure = _jobInfoChg.OldExposure;
							}
							catch(OverflowException)
							{
								_jobInfoChg.NewExposure = _jobInfoChg.OldExposure;
							}
						}

						// Changed is raised only when some value really differs, so toggling a box
						// twice leaves the job untouched.
						if((_jobInfoChg.NewbLock != _jobInfoChg.OldbLock) ||
							(_jobInfoChg.NewCopies != _jobInfoChg.OldCopies) ||
							(_jobInfoChg.Newnetgate != _jobInfoChg.Oldnetgate) ||
							(_jobInfoChg.NewbChgAllPages != _jobInfoChg.OldbChgAllPages) ||
							(_jobInfoChg.NewExposure != _jobInfoChg.OldExposure) ||
							(_jobInfoChg.NewMirror != _jobInfoChg.OldMirror))
							_jobInfoChg.Changed = true;
					}

					// NewbChgAllPages decides the scope for all three kinds of change; when
					// _anyChange was false it still holds the initial checkbox state.
					if(_jobInfoChg.Changed == true)
					{
						if(_jobInfoChg.NewbChgAllPages == true)
						{
							_jobInfoChg.ChangeAllSelectedPages(_jobList, _jobMgr);
						}
						else
						{
							_jobInfoChg.ChangeOnePage(_jobInfo);
						}
					}

					// The layout and configuration objects are applied whenever they exist; their
					// own Changed flags are not tested here.
					if(_pagelayoutChg != null)
					{
						if(_jobInfoChg.NewbChgAllPages == true)
						{
							_pagelayoutChg.ChangeAllSelectedPages(_jobList);
						}
						else
						{
							_pagelayoutChg.ChangeOnePage(_jobInfo);
						}
					}
					if(_configDevChg != null)
					{
						// Whether a separate .CFG file exists is passed along only for the
						// all-pages case.
						bCfgFileExist = IsConfigFileExist(_jobInfo);
						if(_jobInfoChg.NewbChgAllPages == true)
						{
							_configDevChg.ChangeAllSelectedPages(_jobList, bCfgFileExist);
						}
						else
						{
							_configDevChg.ChangeOnePage(_jobInfo);
						}
					}
				}
			}

			base.OnClosing (e);
		}

		/// <summary>
		/// A job from an I32 plugin, or one for which IsConfigFileExist is true, is edited through
		/// a .CFG file next to the raster file by DoI32ConfigDevice. Any other job has the
		/// configuration block read from the raster file at ConfigDataPtr and handed as a buffer to
		/// DoConfigDevice. On success each path stores the new bytes, marks the change object and
		/// raises _anyChange.
		/// </summary>
		private void btnConfigDevice_Click(object sender, System.EventArgs e)
		{
			if(_outputDriver.IsI32Plugin() == true)
			{
				FileInfo fi = new FileInfo(_jobInfo.FileFullPath);
				string destDir = "";
				string destFileNamePath = fi.FullName;
				string cfgPath = GetCfgFileName(fi.FullName);
				long winHandle = this.Handle.ToInt32();
				bool bRes = false;
				string strRasFileNamePath = _jobInfo.FileFullPath;
				FileStream cfgFile = null;

				// Sized from the job header; if the .CFG file is missing or unreadable, the catch
				// below only closes the stream and the buffer stays all zeros.
				byte[] buf = new byte[_jobInfo.ConfigDataSize];

				// Only the first click loads the original data; later clicks keep that as old data
				// and work from the last new data.
				if(_configDevChg == null)
				{
					_configDevChg = new ClsJobConfigDevChg();
					_configDevChg.FilePath = strRasFileNamePath;
					_configDevChg.SetDataSize(_jobInfo.ConfigDataSize);
					try
					{
						cfgFile = new System.IO.FileStream(cfgPath, 
							System.IO.FileMode.Open,
							System.IO.FileAccess.ReadWrite);
						cfgFile.Read(buf,0, _jobInfo.ConfigDataSize);
						cfgFile.Close();
					}
					catch
					{
						if(cfgFile != null)
						{
							cfgFile.Close();
							cfgFile = null;
						}
					}
					
					_configDevChg.SetOldData(buf);
					_configDevChg.SetNewData(buf);
				}

				buf = _configDevChg.GetNewData();

				// Only when the editor reports success is the .CFG file read back.
				bRes = _outputDriver.DoI32ConfigDevice(destDir, destFileNamePath, cfgPath, winHandle);
				if(bRes == true)
				{
					FileInfo fCfg = new FileInfo(cfgPath);
					int nSize = _jobInfo.ConfigDataSize;
					// The rewritten file may have a different length, and the buffer and stored
					// size follow it: with ConfigDataSize 512 and a 600-byte file, nSize becomes
					// 600.
					if(fCfg.Length != _jobInfo.ConfigDataSize)
					{
						buf = new byte[fCfg.Length];
						nSize = (int)fCfg.Length;
					}

					// Unlike the first read, this read has no catch, so an I/O failure here
					// propagates out of the click handler.
					cfgFile = new System.IO.FileStream(cfgPath, 
														System.IO.FileMode.Open,
														System.IO.FileAccess.ReadWrite);


					cfgFile.Read(buf,0, nSize);
					cfgFile.Close();
					_configDevChg.SetDataSize(nSize);
					_configDevChg.SetNewData(buf);
					_configDevChg.Changed = true;
					_anyChange = true;
				}

			}
			else
			{

				// Same .CFG-file flow as the plugin branch above, used when no valid embedded
				// block exists or a .CFG file is present.
				if(IsConfigFileExist(_jobInfo))
				{

					FileInfo fi = new FileInfo(_jobInfo.FileFullPath);
					string destDir = "";
					string destFileNamePath = fi.FullName;
					string cfgPath = GetCfgFileName(fi.FullName);
					long winHandle = this.Handle.ToInt32();
					bool bRes = false;
					string strRasFileNamePath = _jobInfo.FileFullPath;
					FileStream cfgFile = null;

					byte[] buf = new byte[_jobInfo.ConfigDataSize];

					if(_configDevChg == null)
					{
						_configDevChg = new ClsJobConfigDevChg();
						_configDevChg.FilePath = strRasFileNamePath;
						_configDevChg.SetDataSize(_jobInfo.ConfigDataSize);
						try
						{
							cfgFile = new System.IO.FileStream(cfgPath, 
								System.IO.FileMode.Open,
								System.IO.FileAccess.ReadWrite);
							cfgFile.Read(buf,0, _jobInfo.ConfigDataSize);
							cfgFile.Close();
						}
						catch
						{
							if(cfgFile != null)
							{
								cfgFile.Close();
								cfgFile = null;
							}
						}
						
						_configDevChg.SetOldData(buf);
						_configDevChg.SetNewData(buf);
					}

					buf = _configDevChg.GetNewData();

					bRes = _outputDriver.DoI32ConfigDevice(destDir, destFileNamePath, 
														   cfgPath, winHandle);
					if(bRes == true)
					{
						FileInfo fCfg = new FileInfo(cfgPath);
						int nSize = _jobInfo.ConfigDataSize;
						if(fCfg.Length != _jobInfo.ConfigDataSize)
						{
							buf = new byte[fCfg.Length];
							nSize = (int)fCfg.Length;
						}

						cfgFile = new System.IO.FileStream(cfgPath, 
														   System.IO.FileMode.Open,
														   System.IO.FileAccess.ReadWrite);


						cfgFile.Read(buf,0, nSize);
						cfgFile.Close();
						_configDevChg.SetDataSize(nSize);
						_configDevChg.SetNewData(buf);
						_configDevChg.Changed = true;
						_anyChange = true;
					}
				}
				else
				{
					string strRasFileNamePath = _jobInfo.FileFullPath;
					FileStream cfgFile = null;

					byte[] buf = new byte[_jobInfo.ConfigDataSize];

					if(_configDevChg == null)
					{
						_configDevChg = new ClsJobConfigDevChg();
						_configDevChg.FilePath = strRasFileNamePath;
						_configDevChg.SetDataSize(_jobInfo.ConfigDataSize);

						// The embedded block lives inside the raster file itself, starting
						// ConfigDataPtr bytes from the start; this read has no catch.
						cfgFile = new System.IO.FileStream(strRasFileNamePath, 
							System.IO.FileMode.Open,
							System.IO.FileAccess.ReadWrite);
						cfgFile.Seek(_jobInfo.ConfigDataPtr, SeekOrigin.Begin);
						cfgFile.Read(buf,0, _jobInfo.ConfigDataSize);
						cfgFile.Close();
						
						_configDevChg.SetOldData(buf);
						_configDevChg.SetNewData(buf);
					}

					buf = _configDevChg.GetNewData();

					// After a successful edit, buf is stored back as the new data with the
					// original size.
					bool bRes = _outputDriver.DoConfigDevice(buf, _jobInfo.ConfigDataSize);
					if(bRes == true)
					{
						

						_configDevChg.SetNewData(buf);
						_configDevChg.Changed = true;
						_anyChange = true;
					}
				}
			}
		}
		/// <summary>
		/// Reuses one change object across clicks so earlier layout edits carry into the next
		/// editor session; _anyChange is raised only if the editor closes with OK and reports a
		/// change.
		/// </summary>
		private void btnPageLayout_Click(object sender, System.EventArgs e)
		{


			if(_pagelayoutChg == null)
			{
				_pagelayoutChg = new ClsJobPageLayoutChg();
			}
			_pagelayoutChg.FilePath = _jobInfo.FileFullPath;
			using ( PageLayoutEditDlg pageLayoutEdit =
						new PageLayoutEditDlg(_outputDriver, 
											  _jobInfo.FileFullPath, 
											  _pagelayoutChg, false))
			{
				if(pageLayoutEdit.ShowDialog() == DialogResult.OK)
				{
					if(_pagelayoutChg.Changed == true)
						_anyChange = true;
				}
			}
		}

		/// <summary>
		/// Lets through only digits and control keys such as Backspace, so a minus sign cannot be
		/// typed; pasted text is not filtered here and falls to the parse fallbacks in OnClosing.
		/// </summary>
		private void txtNumberOfCopies_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char ch = e.KeyChar;

			if ((!char.IsDigit(ch)) && (!char.IsControl(ch)))
			{
				e.Handled = true;
			}
		}

		private void txtExposure_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char ch = e.KeyChar;

			if ((!char.IsDigit(ch)) && (!char.IsControl(ch)))
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Like the other change handlers below, this only marks that the user edited something;
		/// the value itself is read in OnClosing.
		/// </summary>
		private void txtNumberOfCopies_TextChanged(object sender, System.EventArgs e)
		{
			_anyChange = true;		
		}

		private void chkLock_CheckedChanged(object sender, System.EventArgs e)
		{
			_anyChange = true;
		}

		private void chkChangeAllPagesInJob_CheckedChanged(object sender, System.EventArgs e)
		{
			_anyChange = true;		
		}

		private void chkNegative_CheckedChanged(object sender, System.EventArgs e)
		{
			_anyChange = true;		
		}

		private void txtExposure_TextChanged(object sender, System.EventArgs e)
		{
			_anyChange = true;		
		}

		private void lblPageNumber_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Acts only on a real change, then redraws the sizes and writes the unit into the driver's
		/// media layout, which outlives this dialog whichever button closes it.
		/// </summary>
		private void cboUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cboUnits.SelectedIndex != (int)_curUnits)
			{
				_curUnits = (DrvUserUnit)cboUnits.SelectedIndex;
				ChangeDimensionsUnits();
				_outputDriver.DeviceMediaLayout.Unit = _curUnits;
			}
		}
		/// <summary>
		/// Converts pixel sizes to physical units using each axis's own resolution. For example,
		/// width 2400 at 300 dpi gives 2400 × 25.4 / 300 = 203.20 mm or 2400 / 300 = 8.00 inch, and
		/// 300 dpi shows as 11.81 dpmm.
		/// </summary>
		private void ChangeDimensionsUnits()
		{
			double temp = 0.0;

			if (_curUnits == DrvUserUnit.UnitMM)
			{
				temp = _jobInfo.JobWidth * 25.4 / _jobInfo.HorizontalResolution;
				txtJobWidth.Text = String.Format("{0:0.00}", temp) + " mm";

				temp = _jobInfo.JobHeight * 25.4 / _jobInfo.VerticalResolution;
				txtJobHeight.Text = String.Format("{0:0.00}", temp) + " mm";

				temp = _jobInfo.HorizontalResolution  / 25.4;
				txtHorizontalResolution.Text = String.Format("{0:0.00}", temp) + " dpmm";

				temp = _jobInfo.VerticalResolution  / 25.4;
				txtVerticalResolution.Text = String.Format("{0:0.00}", temp) + " dpmm";
			}
			else
			{
				// The casts force floating-point division, so 2500 pixels at 300 dpi shows 8.33
				// inch rather than 8.
				temp = (double)_jobInfo.JobWidth / (double)_jobInfo.HorizontalResolution;
				txtJobWidth.Text = String.Format("{0:0.00}", temp) + " inch";

				temp = (double)_jobInfo.JobHeight / (double)_jobInfo.VerticalResolution;
				txtJobHeight.Text = String.Format("{0:0.00}", temp) + " inch";

				txtHorizontalResolution.Text = _jobInfo.HorizontalResolution.ToString() + " dpi"; ;
				txtVerticalResolution.Text = _jobInfo.VerticalResolution.ToString() + " dpi"; ;
			}

		}

		/// <summary>
		/// Returns false only when the embedded block passes CheckConfigDeviceValid, which checks
		/// this dialog's job, and no .CFG file exists. An invalid embedded block counts as true,
		/// which sends btnConfigDevice_Click down the file-based path.
		/// </summary>
		private bool IsConfigFileExist(HeldJobInfo jInfo)
		{
			string path = jInfo.FileFullPath;

			string CfgPath = GetCfgFileName(path);

			bool bRet = true;

			if((CheckConfigDeviceValid() == false) || 
			   (System.IO.File.Exists(CfgPath) == true))
			{
				bRet = true;
			}
			else 
			{
				bRet = false;
			}
			return bRet;


		}

		/// <summary>
		/// Replaces the last four characters, normally a dot and a three-letter extension, with
		/// ".CFG", so "job1.ras" becomes "job1.CFG"; a name shorter than four characters makes
		/// Substring throw.
		/// </summary>
		private string GetCfgFileName(String rasFileName)
		{
			string cgfFileName = "";

			cgfFileName = rasFileName.Substring(0, rasFileName.Length-4) + ".CFG";

			return cgfFileName;
		}

		private void chkMirror_CheckedChanged(object sender, System.EventArgs e)
		{
			_anyChange = true;		
		}
	}
}
