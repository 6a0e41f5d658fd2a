/*
 * Shows a dialog that sends a list of held job files either over TCP/IP through a
 * GCSpoolerTransfer or by copying them into an output folder, picked from a station entry or from
 * a typed address and port. The constructor loads the station entries and queue names, Load fills
 * the list view from FileCollect in the same order, and btnStart_Click picks the route. TCP/IP
 * sends one file at a time: DoFileTransfer starts the head of FileCollect, and each
 * OnFinishTransfer callback raises FileSendToEvent, drops that head from FileCollect and the list
 * view, and starts the next. File copy runs DoTransferByFileCopy on a worker thread that walks the
 * same head-first queue and reaches controls only through Invoke. Both routes end in
 * StopTransferProcess, which _curTranType steers.
 */
namespace Zalnoro.Rps2
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	using System.Resources;
	using System.Reflection;
	using Zalnoro.NFPSP.SpoolerTransfer;
	using Microsoft.Win32;
	using System.Threading;
	using System.Diagnostics;

	/// <summary>
	/// FileCollect and lvwFileList are kept parallel: both are consumed from index 0, and the
	/// current file is found by matching a row's Tag to the head's full path, so removing from one
	/// without the other breaks that lookup.
	/// </summary>
	public class FileTransferDlg : System.Windows.Forms.Form
	{
		//########################################################################
		//## Control
		private System.Windows.Forms.Label lblTargetAddress;
		private System.Windows.Forms.TextBox txtTargetAddress;
		private System.Windows.Forms.Label lblTargetPort;
		private System.Windows.Forms.TextBox txtTargetPort;
		private System.Windows.Forms.Label lblCurrentJob;
		private System.Windows.Forms.TextBox txtCurrentJob;
		private System.Windows.Forms.Label lblCurrentFile;
		private System.Windows.Forms.TextBox txtCurrentFile;
		private System.Windows.Forms.ProgressBar prgFileTransfer;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.ColumnHeader columnJobname;
		private System.Windows.Forms.ColumnHeader columnFilename;
		private System.Windows.Forms.ColumnHeader columnSize;
		private System.Windows.Forms.ListView lvwFileList;
		private System.Windows.Forms.Button btnStationNameMgr;
		private System.Windows.Forms.RadioButton rbtnStationName;
		private System.Windows.Forms.ComboBox cboStationName;
		private System.Windows.Forms.RadioButton rbtnIpAddress;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboMoveFileTo;

		//########################################################################
		//## Fields
		private System.ComponentModel.Container components = null;
		//-- Transfer
		private GCSpoolerTransfer _fileTransfer;
		//-- NFPSP
		private System.Collections.ArrayList FileCollect;
		/// <summary>
		/// Full path of the file being sent or copied, always taken from FileCollect[0].
		/// </summary>
		private string _curTransferFile;
		/// <summary>
		/// Byte count parsed from the list view's size column; OnTransferProgress divides by it.
		/// </summary>
		private uint _curTransferFileSize;
		private string _curIPAddress;
		private int _curPort;
		/// <summary>
		/// Set by Stop; the TCP route checks it only between files in OnFinishTransfer, the copy
		/// worker at the start of each file.
		/// </summary>
		private bool _bStopTransfer;
		/// <summary>
		/// Files finished so far, returned by GetNumFileTransfered.
		/// </summary>
		private int _fileProcessed;
		//-- Name list
		private System.Collections.ArrayList StationNameList;
		/// <summary>
		/// Station list file in the Config folder beside the executable.
		/// </summary>
		private string _nameListCfgPath;
		//-- Work
		private int _curTranType;
		private string _curOutFolder;
		/// <summary>
		/// Worker of the file-copy route; set to null by StopTransferProcess.
		/// </summary>
		private Thread _workingThread;

		//########################################################################
		//## Event
		public class SendToEventArgs : EventArgs
		{
			public string JobName;
			public string FileFullPath;
			public string QueueName;
			public SendToEventArgs(string jobName, string fileFullPath, string queueName)
			{
				JobName = jobName;
				FileFullPath = fileFullPath;
				QueueName = queueName;
			}
		}
		public delegate void FileSendToEventHandler(Object sender, SendToEventArgs e);
		/// <summary>
		/// Raised once per file the TCP route finishes, before that file leaves FileCollect; the
		/// copy route does not raise it.
		/// </summary>
		public event FileSendToEventHandler FileSendToEvent;

		//########################################################################
		//## Copy by file
		int _intSendFileTo;
		/// <summary>
		/// 0x200000 is 2,097,152 bytes (2 MiB), the most the copy loop reads per pass.
		/// </summary>
		int _copyBufSize = 0x200000;
		/// <summary>
		/// One buffer reused for every file; copy runs hold the monitor on this form while using
		/// it.
		/// </summary>
		byte[] _copyData;

		//########################################################################
		//## Constructor
		public FileTransferDlg(System.Collections.ArrayList fileCollect)
		{
			//-- Component
			InitializeComponent();

			//-- Data
			FileCollect = fileCollect;

			//-- Transfer
			_fileTransfer = new GCSpoolerTransfer(this);
			this._fileTransfer.OnFinishTransfer += new FinishTransferHandler(this.OnFinishTransfer);
			this._fileTransfer.OnNetworkError += new NetworkErrorHandler(this.OnNetworkError);
			this._fileTransfer.OnTransferProgress += new TransferProgressHandler(this.OnTransferProgress);

			//-- Name list
			StationNameList = new ArrayList();
			// The same StationNameList object is later handed to the name list dialog and edited
			// in place.
			_nameListCfgPath = Path.GetDirectoryName(Application.ExecutablePath) + "\\Config\\stnalst.cfg";

			//-- Load station name list
			Rps2XmlFunction.LoadXmlFileTransferNameList(_nameListCfgPath, StationNameList);
			// The combo holds only the StationName strings; btnStart_Click maps the chosen text
			// back to its entry by string compare.
			foreach (FileTransferNameInfo nameInfo in StationNameList)
			{
				cboStationName.Items.Add(nameInfo.StationName);
			}
			//-- Default
			if (cboStationName.Items.Count > 0)
				cboStationName.SelectedIndex = 0;

			//-- Transfer type
			this.rbtnStationName.Checked = true;
			// These explicit calls set the enabled states even if setting Checked raises no
			// CheckedChanged.
			EnableStationNameControls(this.rbtnStationName.Checked);
			EnableIpAddressControls(this.rbtnIpAddress.Checked);

			//-- Send to queue
			{
				ResourceManager rm = new ResourceManager( "Zalnoro.Rps2._Othes.FileTransferDlgString", typeof( FileTransferDlg ).Assembly );
				cboMoveFileTo.Items.Add( rm.GetString("RES_STR_READY_QUEUE") );
				cboMoveFileTo.Items.Add( rm.GetString("RES_STR_ACTIVE_QUEUE") );
				cboMoveFileTo.Items.Add( rm.GetString("RES_STR_HELD_QUEUE") );
				cboMoveFileTo.Items.Add( rm.GetString("RES_STR_ERROR_QUEUE") );
				// Setting SelectedIndex below fires cboMoveFileTo_SelectedIndexChanged, which
				// recomputes _intSendFileTo from the new index.
				_intSendFileTo = (int)RpsMainForm.AppQueueCtrlIndex.HeldQueue;
				cboMoveFileTo.SelectedIndex = _intSendFileTo - 1;	// items: Ready, Active, Held, Error (no Current)

				_copyData = new byte[_copyBufSize];
			}
		}

		//########################################################################
		//## Destructor
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here.
			if (disposing)
			{
				//-- Component
				if(components != null)
					components.Dispose();
			}

			//-- Base
			base.Dispose(disposing);
		}
		#region "Windows Form Designer generated code"
		/// <summary>
		/// Builds every control, reading nearly all layout and text from the form's localized
		/// resources, and wires the click, key, check and selection handlers that drive the
		/// transfer.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FileTransferDlg));
			this.lvwFileList = new System.Windows.Forms.ListView();
			this.columnJobname = new System.Windows.Forms.ColumnHeader();
			this.columnFilename = new System.Windows.Forms.ColumnHeader();
			this.columnSize = new System.Windows.Forms.ColumnHeader();
			this.lblTargetAddress = new System.Windows.Forms.Label();
			this.txtTargetAddress = new System.Windows.Forms.TextBox();
			this.lblTargetPort = new System.Windows.Forms.Label();
			this.txtTargetPort = new System.Windows.Forms.TextBox();
			this.lblCurrentJob = new System.Windows.Forms.Label();
			this.txtCurrentJob = new System.Windows.Forms.TextBox();
			this.lblCurrentFile = new System.Windows.Forms.Label();
			this.txtCurrentFile = new System.Windows.Forms.TextBox();
			this.prgFileTransfer = new System.Windows.Forms.ProgressBar();
			this.btnStart = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.rbtnStationName = new System.Windows.Forms.RadioButton();
			this.cboStationName = new System.Windows.Forms.ComboBox();
			this.btnStationNameMgr = new System.Windows.Forms.Button();
			this.rbtnIpAddress = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.cboMoveFileTo = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// lvwFileList
			// 
			this.lvwFileList.AccessibleDescription = ((string)(resources.GetObject("lvwFileList.AccessibleDescription")));
			this.lvwFileList.AccessibleName = ((string)(resources.GetObject("lvwFileList.AccessibleName")));
			this.lvwFileList.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lvwFileList.Alignment")));
			this.lvwFileList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lvwFileList.Anchor")));
			this.lvwFileList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lvwFileList.BackgroundImage")));
			this.lvwFileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																											this.columnJobname,
																											this.columnFilename,
																											this.columnSize});
			this.lvwFileList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lvwFileList.Dock")));
			this.lvwFileList.Enabled = ((bool)(resources.GetObject("lvwFileList.Enabled")));
			this.lvwFileList.Font = ((System.Drawing.Font)(resources.GetObject("lvwFileList.Font")));
			this.lvwFileList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lvwFileList.ImeMode")));
			this.lvwFileList.LabelWrap = ((bool)(resources.GetObject("lvwFileList.LabelWrap")));
			this.lvwFileList.Location = ((System.Drawing.Point)(resources.GetObject("lvwFileList.Location")));
			this.lvwFileList.Name = "lvwFileList";
			this.lvwFileList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lvwFileList.RightToLeft")));
			this.lvwFileList.Size = ((System.Drawing.Size)(resources.GetObject("lvwFileList.Size")));
			this.lvwFileList.TabIndex = ((int)(resources.GetObject("lvwFileList.TabIndex")));
			this.lvwFileList.Text = resources.GetString("lvwFileList.Text");
			this.lvwFileList.View = System.Windows.Forms.View.Details;
			this.lvwFileList.Visible = ((bool)(resources.GetObject("lvwFileList.Visible")));
			// 
			// columnJobname
			// 
			this.columnJobname.Text = resources.GetString("columnJobname.Text");
			this.columnJobname.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnJobname.TextAlign")));
			this.columnJobname.Width = ((int)(resources.GetObject("columnJobname.Width")));
			// 
			// columnFilename
			// 
			this.columnFilename.Text = resources.GetString("columnFilename.Text");
			this.columnFilename.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnFilename.TextAlign")));
			this.columnFilename.Width = ((int)(resources.GetObject("columnFilename.Width")));
			// 
			// columnSize
			// 
			this.columnSize.Text = resources.GetString("columnSize.Text");
			this.columnSize.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnSize.TextAlign")));
			this.columnSize.Width = ((int)(resources.GetObject("columnSize.Width")));
			// 
			// lblTargetAddress
			// 
			this.lblTargetAddress.AccessibleDescription = ((string)(resources.GetObject("lblTargetAddress.AccessibleDescription")));
			this.lblTargetAddress.AccessibleName = ((string)(resources.GetObject("lblTargetAddress.AccessibleName")));
			this.lblTargetAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTargetAddress.Anchor")));
			this.lblTargetAddress.AutoSize = ((bool)(resources.GetObject("lblTargetAddress.AutoSize")));
			this.lblTargetAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTargetAddress.Dock")));
			this.lblTargetAddress.Enabled = ((bool)(resources.GetObject("lblTargetAddress.Enabled")));
			this.lblTargetAddress.Font = ((System.Drawing.Font)(resources.GetObject("lblTargetAddress.Font")));
			this.lblTargetAddress.Image = ((System.Drawing.Image)(resources.GetObject("lblTargetAddress.Image")));
			this.lblTargetAddress.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTargetAddress.ImageAlign")));
			this.lblTargetAddress.ImageIndex = ((int)(resources.GetObject("lblTargetAddress.ImageIndex")));
			this.lblTargetAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTargetAddress.ImeMode")));
			this.lblTargetAddress.Location = ((System.Drawing.Point)(resources.GetObject("lblTargetAddress.Location")));
			this.lblTargetAddress.Name = "lblTargetAddress";
			this.lblTargetAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTargetAddress.RightToLeft")));
			this.lblTargetAddress.Size = ((System.Drawing.Size)(resources.GetObject("lblTargetAddress.Size")));
			this.lblTargetAddress.TabIndex = ((int)(resources.GetObject("lblTargetAddress.TabIndex")));
			this.lblTargetAddress.Text = resources.GetString("lblTargetAddress.Text");
			this.lblTargetAddress.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTargetAddress.TextAlign")));
			this.lblTargetAddress.Visible = ((bool)(resources.GetObject("lblTargetAddress.Visible")));
			// 
			// txtTargetAddress
			// 
			this.txtTargetAddress.AccessibleDescription = ((string)(resources.GetObject("txtTargetAddress.AccessibleDescription")));
			this.txtTargetAddress.AccessibleName = ((string)(resources.GetObject("txtTargetAddress.AccessibleName")));
			this.txtTargetAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtTargetAddress.Anchor")));
			this.txtTargetAddress.AutoSize = ((bool)(resources.GetObject("txtTargetAddress.AutoSize")));
			this.txtTargetAddress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtTargetAddress.BackgroundImage")));
			this.txtTargetAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtTargetAddress.Dock")));
			this.txtTargetAddress.Enabled = ((bool)(resources.GetObject("txtTargetAddress.Enabled")));
			this.txtTargetAddress.Font = ((System.Drawing.Font)(resources.GetObject("txtTargetAddress.Font")));
			this.txtTargetAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtTargetAddress.ImeMode")));
			this.txtTargetAddress.Location = ((System.Drawing.Point)(resources.GetObject("txtTargetAddress.Location")));
			this.txtTargetAddress.MaxLength = ((int)(resources.GetObject("txtTargetAddress.MaxLength")));
			this.txtTargetAddress.Multiline = ((bool)(resources.GetObject("txtTargetAddress.Multiline")));
			this.txtTargetAddress.Name = "txtTargetAddress";
			this.txtTargetAddress.PasswordChar = ((char)(resources.GetObject("txtTargetAddress.PasswordChar")));
			this.txtTargetAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtTargetAddress.RightToLeft")));
			this.txtTargetAddress.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtTargetAddress.ScrollBars")));
			this.txtTargetAddress.Size = ((System.Drawing.Size)(resources.GetObject("txtTargetAddress.Size")));
			this.txtTargetAddress.TabIndex = ((int)(resources.GetObject("txtTargetAddress.TabIndex")));
			this.txtTargetAddress.Text = resources.GetString("txtTargetAddress.Text");
			this.txtTargetAddress.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtTargetAddress.TextAlign")));
			this.txtTargetAddress.Visible = ((bool)(resources.GetObject("txtTargetAddress.Visible")));
			this.txtTargetAddress.WordWrap = ((bool)(resources.GetObject("txtTargetAddress.WordWrap")));
			// 
			// lblTargetPort
			// 
			this.lblTargetPort.AccessibleDescription = ((string)(resources.GetObject("lblTargetPort.AccessibleDescription")));
			this.lblTargetPort.AccessibleName = ((string)(resources.GetObject("lblTargetPort.AccessibleName")));
			this.lblTargetPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTargetPort.Anchor")));
			this.lblTargetPort.AutoSize = ((bool)(resources.GetObject("lblTargetPort.AutoSize")));
			this.lblTargetPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTargetPort.Dock")));
			this.lblTargetPort.Enabled = ((bool)(resources.GetObject("lblTargetPort.Enabled")));
			this.lblTargetPort.Font = ((System.Drawing.Font)(resources.GetObject("lblTargetPort.Font")));
			this.lblTargetPort.Image = ((System.Drawing.Image)(resources.GetObject("lblTargetPort.Image")));
			this.lblTargetPort.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTargetPort.ImageAlign")));
			this.lblTargetPort.ImageIndex = ((int)(resources.GetObject("lblTargetPort.ImageIndex")));
			this.lblTargetPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTargetPort.ImeMode")));
			this.lblTargetPort.Location = ((System.Drawing.Point)(resources.GetObject("lblTargetPort.Location")));
			this.lblTargetPort.Name = "lblTargetPort";
			this.lblTargetPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTargetPort.RightToLeft")));
			this.lblTargetPort.Size = ((System.Drawing.Size)(resources.GetObject("lblTargetPort.Size")));
			this.lblTargetPort.TabIndex = ((int)(resources.GetObject("lblTargetPort.TabIndex")));
			this.lblTargetPort.Text = resources.GetString("lblTargetPort.Text");
			this.lblTargetPort.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTargetPort.TextAlign")));
			this.lblTargetPort.Visible = ((bool)(resources.GetObject("lblTargetPort.Visible")));
			// 
			// txtTargetPort
			// 
			this.txtTargetPort.AccessibleDescription = ((string)(resources.GetObject("txtTargetPort.AccessibleDescription")));
			this.txtTargetPort.AccessibleName = ((string)(resources.GetObject("txtTargetPort.AccessibleName")));
			this.txtTargetPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtTargetPort.Anchor")));
			this.txtTargetPort.AutoSize = ((bool)(resources.GetObject("txtTargetPort.AutoSize")));
			this.txtTargetPort.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtTargetPort.BackgroundImage")));
			this.txtTargetPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtTargetPort.Dock")));
			this.txtTargetPort.Enabled = ((bool)(resources.GetObject("txtTargetPort.Enabled")));
			this.txtTargetPort.Font = ((System.Drawing.Font)(resources.GetObject("txtTargetPort.Font")));
			this.txtTargetPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtTargetPort.ImeMode")));
			this.txtTargetPort.Location = ((System.Drawing.Point)(resources.GetObject("txtTargetPort.Location")));
			this.txtTargetPort.MaxLength = ((int)(resources.GetObject("txtTargetPort.MaxLength")));
			this.txtTargetPort.Multiline = ((bool)(resources.GetObject("txtTargetPort.Multiline")));
			this.txtTargetPort.Name = "txtTargetPort";
			this.txtTargetPort.PasswordChar = ((char)(resources.GetObject("txtTargetPort.PasswordChar")));
			this.txtTargetPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtTargetPort.RightToLeft")));
			this.txtTargetPort.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtTargetPort.ScrollBars")));
			this.txtTargetPort.Size = ((System.Drawing.Size)(resources.GetObject("txtTargetPort.Size")));
			this.txtTargetPort.TabIndex = ((int)(resources.GetObject("txtTargetPort.TabIndex")));
			this.txtTargetPort.Text = resources.GetString("txtTargetPort.Text");
			this.txtTargetPort.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtTargetPort.TextAlign")));
			this.txtTargetPort.Visible = ((bool)(resources.GetObject("txtTargetPort.Visible")));
			this.txtTargetPort.WordWrap = ((bool)(resources.GetObject("txtTargetPort.WordWrap")));
			this.txtTargetPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTargetPort_KeyPress);
			// 
			// lblCurrentJob
			// 
			this.lblCurrentJob.AccessibleDescription = ((string)(resources.GetObject("lblCurrentJob.AccessibleDescription")));
			this.lblCurrentJob.AccessibleName = ((string)(resources.GetObject("lblCurrentJob.AccessibleName")));
			this.lblCurrentJob.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCurrentJob.Anchor")));
			this.lblCurrentJob.AutoSize = ((bool)(resources.GetObject("lblCurrentJob.AutoSize")));
			this.lblCurrentJob.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCurrentJob.Dock")));
			this.lblCurrentJob.Enabled = ((bool)(resources.GetObject("lblCurrentJob.Enabled")));
			this.lblCurrentJob.Font = ((System.Drawing.Font)(resources.GetObject("lblCurrentJob.Font")));
			this.lblCurrentJob.Image = ((System.Drawing.Image)(resources.GetObject("lblCurrentJob.Image")));
			this.lblCurrentJob.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCurrentJob.ImageAlign")));
			this.lblCurrentJob.ImageIndex = ((int)(resources.GetObject("lblCurrentJob.ImageIndex")));
			this.lblCurrentJob.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCurrentJob.ImeMode")));
			this.lblCurrentJob.Location = ((System.Drawing.Point)(resources.GetObject("lblCurrentJob.Location")));
			this.lblCurrentJob.Name = "lblCurrentJob";
			this.lblCurrentJob.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCurrentJob.RightToLeft")));
			this.lblCurrentJob.Size = ((System.Drawing.Size)(resources.GetObject("lblCurrentJob.Size")));
			this.lblCurrentJob.TabIndex = ((int)(resources.GetObject("lblCurrentJob.TabIndex")));
			this.lblCurrentJob.Text = resources.GetString("lblCurrentJob.Text");
			this.lblCurrentJob.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCurrentJob.TextAlign")));
			this.lblCurrentJob.Visible = ((bool)(resources.GetObject("lblCurrentJob.Visible")));
			// 
			// txtCurrentJob
			// 
			this.txtCurrentJob.AccessibleDescription = ((string)(resources.GetObject("txtCurrentJob.AccessibleDescription")));
			this.txtCurrentJob.AccessibleName = ((string)(resources.GetObject("txtCurrentJob.AccessibleName")));
			this.txtCurrentJob.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtCurrentJob.Anchor")));
			this.txtCurrentJob.AutoSize = ((bool)(resources.GetObject("txtCurrentJob.AutoSize")));
			this.txtCurrentJob.BackColor = System.Drawing.SystemColors.Control;
			this.txtCurrentJob.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtCurrentJob.BackgroundImage")));
			this.txtCurrentJob.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtCurrentJob.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtCurrentJob.Dock")));
			this.txtCurrentJob.Enabled = ((bool)(resources.GetObject("txtCurrentJob.Enabled")));
			this.txtCurrentJob.Font = ((System.Drawing.Font)(resources.GetObject("txtCurrentJob.Font")));
			this.txtCurrentJob.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtCurrentJob.ImeMode")));
			this.txtCurrentJob.Location = ((System.Drawing.Point)(resources.GetObject("txtCurrentJob.Location")));
			this.txtCurrentJob.MaxLength = ((int)(resources.GetObject("txtCurrentJob.MaxLength")));
			this.txtCurrentJob.Multiline = ((bool)(resources.GetObject("txtCurrentJob.Multiline")));
			this.txtCurrentJob.Name = "txtCurrentJob";
			this.txtCurrentJob.PasswordChar = ((char)(resources.GetObject("txtCurrentJob.PasswordChar")));
			this.txtCurrentJob.ReadOnly = true;
			this.txtCurrentJob.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtCurrentJob.RightToLeft")));
			this.txtCurrentJob.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtCurrentJob.ScrollBars")));
			this.txtCurrentJob.Size = ((System.Drawing.Size)(resources.GetObject("txtCurrentJob.Size")));
			this.txtCurrentJob.TabIndex = ((int)(resources.GetObject("txtCurrentJob.TabIndex")));
			this.txtCurrentJob.Text = resources.GetString("txtCurrentJob.Text");
			this.txtCurrentJob.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtCurrentJob.TextAlign")));
			this.txtCurrentJob.Visible = ((bool)(resources.GetObject("txtCurrentJob.Visible")));
			this.txtCurrentJob.WordWrap = ((bool)(resources.GetObject("txtCurrentJob.WordWrap")));
			// 
			// lblCurrentFile
			// 
			this.lblCurrentFile.AccessibleDescription = ((string)(resources.GetObject("lblCurrentFile.AccessibleDescription")));
			this.lblCurrentFile.AccessibleName = ((string)(resources.GetObject("lblCurrentFile.AccessibleName")));
			this.lblCurrentFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCurrentFile.Anchor")));
			this.lblCurrentFile.AutoSize = ((bool)(resources.GetObject("lblCurrentFile.AutoSize")));
			this.lblCurrentFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCurrentFile.Dock")));
			this.lblCurrentFile.Enabled = ((bool)(resources.GetObject("lblCurrentFile.Enabled")));
			this.lblCurrentFile.Font = ((System.Drawing.Font)(resources.GetObject("lblCurrentFile.Font")));
			this.lblCurrentFile.Image = ((System.Drawing.Image)(resources.GetObject("lblCurrentFile.Image")));
			this.lblCurrentFile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCurrentFile.ImageAlign")));
			this.lblCurrentFile.ImageIndex = ((int)(resources.GetObject("lblCurrentFile.ImageIndex")));
			this.lblCurrentFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCurrentFile.ImeMode")));
			this.lblCurrentFile.Location = ((System.Drawing.Point)(resources.GetObject("lblCurrentFile.Location")));
			this.lblCurrentFile.Name = "lblCurrentFile";
			this.lblCurrentFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCurrentFile.RightToLeft")));
			this.lblCurrentFile.Size = ((System.Drawing.Size)(resources.GetObject("lblCurrentFile.Size")));
			this.lblCurrentFile.TabIndex = ((int)(resources.GetObject("lblCurrentFile.TabIndex")));
			this.lblCurrentFile.Text = resources.GetString("lblCurrentFile.Text");
			this.lblCurrentFile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCurrentFile.TextAlign")));
			this.lblCurrentFile.Visible = ((bool)(resources.GetObject("lblCurrentFile.Visible")));
			// 
			// txtCurrentFile
			// 
			this.txtCurrentFile.AccessibleDescription = ((string)(resources.GetObject("txtCurrentFile.AccessibleDescription")));
			this.txtCurrentFile.AccessibleName = ((string)(resources.GetObject("txtCurrentFile.AccessibleName")));
			this.txtCurrentFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtCurrentFile.Anchor")));
			this.txtCurrentFile.AutoSize = ((bool)(resources.GetObject("txtCurrentFile.AutoSize")));
			this.txtCurrentFile.BackColor = System.Drawing.SystemColors.Control;
			this.txtCurrentFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtCurrentFile.BackgroundImage")));
			this.txtCurrentFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtCurrentFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtCurrentFile.Dock")));
			this.txtCurrentFile.Enabled = ((bool)(resources.GetObject("txtCurrentFile.Enabled")));
			this.txtCurrentFile.Font = ((System.Drawing.Font)(resources.GetObject("txtCurrentFile.Font")));
			this.txtCurrentFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtCurrentFile.ImeMode")));
			this.txtCurrentFile.Location = ((System.Drawing.Point)(resources.GetObject("txtCurrentFile.Location")));
			this.txtCurrentFile.MaxLength = ((int)(resources.GetObject("txtCurrentFile.MaxLength")));
			this.txtCurrentFile.Multiline = ((bool)(resources.GetObject("txtCurrentFile.Multiline")));
			this.txtCurrentFile.Name = "txtCurrentFile";
			this.txtCurrentFile.PasswordChar = ((char)(resources.GetObject("txtCurrentFile.PasswordChar")));
			this.txtCurrentFile.ReadOnly = true;
			this.txtCurrentFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtCurrentFile.RightToLeft")));
			this.txtCurrentFile.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtCurrentFile.ScrollBars")));
			this.txtCurrentFile.Size = ((System.Drawing.Size)(resources.GetObject("txtCurrentFile.Size")));
			this.txtCurrentFile.TabIndex = ((int)(resources.GetObject("txtCurrentFile.TabIndex")));
			this.txtCurrentFile.Text = resources.GetString("txtCurrentFile.Text");
			this.txtCurrentFile.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtCurrentFile.TextAlign")));
			this.txtCurrentFile.Visible = ((bool)(resources.GetObject("txtCurrentFile.Visible")));
			this.txtCurrentFile.WordWrap = ((bool)(resources.GetObject("txtCurrentFile.WordWrap")));
			// 
			// prgFileTransfer
			// 
			this.prgFileTransfer.AccessibleDescription = ((string)(resources.GetObject("prgFileTransfer.AccessibleDescription")));
			this.prgFileTransfer.AccessibleName = ((string)(resources.GetObject("prgFileTransfer.AccessibleName")));
			this.prgFileTransfer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("prgFileTransfer.Anchor")));
			this.prgFileTransfer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("prgFileTransfer.BackgroundImage")));
			this.prgFileTransfer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("prgFileTransfer.Dock")));
			this.prgFileTransfer.Enabled = ((bool)(resources.GetObject("prgFileTransfer.Enabled")));
			this.prgFileTransfer.Font = ((System.Drawing.Font)(resources.GetObject("prgFileTransfer.Font")));
			this.prgFileTransfer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("prgFileTransfer.ImeMode")));
			this.prgFileTransfer.Location = ((System.Drawing.Point)(resources.GetObject("prgFileTransfer.Location")));
			this.prgFileTransfer.Name = "prgFileTransfer";
			this.prgFileTransfer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("prgFileTransfer.RightToLeft")));
			this.prgFileTransfer.Size = ((System.Drawing.Size)(resources.GetObject("prgFileTransfer.Size")));
			this.prgFileTransfer.TabIndex = ((int)(resources.GetObject("prgFileTransfer.TabIndex")));
			this.prgFileTransfer.Text = resources.GetString("prgFileTransfer.Text");
			this.prgFileTransfer.Visible = ((bool)(resources.GetObject("prgFileTransfer.Visible")));
			// 
			// btnStart
			// 
			this.btnStart.AccessibleDescription = ((string)(resources.GetObject("btnStart.AccessibleDescription")));
			this.btnStart.AccessibleName = ((string)(resources.GetObject("btnStart.AccessibleName")));
			this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnStart.Anchor")));
			this.btnStart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnStart.BackgroundImage")));
			this.btnStart.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnStart.Dock")));
			this.btnStart.Enabled = ((bool)(resources.GetObject("btnStart.Enabled")));
			this.btnStart.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnStart.FlatStyle")));
			this.btnStart.Font = ((System.Drawing.Font)(resources.GetObject("btnStart.Font")));
			this.btnStart.Image = ((System.Drawing.Image)(resources.GetObject("btnStart.Image")));
			this.btnStart.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnStart.ImageAlign")));
			this.btnStart.ImageIndex = ((int)(resources.GetObject("btnStart.ImageIndex")));
			this.btnStart.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnStart.ImeMode")));
			this.btnStart.Location = ((System.Drawing.Point)(resources.GetObject("btnStart.Location")));
			this.btnStart.Name = "btnStart";
			this.btnStart.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnStart.RightToLeft")));
			this.btnStart.Size = ((System.Drawing.Size)(resources.GetObject("btnStart.Size")));
			this.btnStart.TabIndex = ((int)(resources.GetObject("btnStart.TabIndex")));
			this.btnStart.Text = resources.GetString("btnStart.Text");
			this.btnStart.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnStart.TextAlign")));
			this.btnStart.Visible = ((bool)(resources.GetObject("btnStart.Visible")));
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// btnStop
			// 
			this.btnStop.AccessibleDescription = ((string)(resources.GetObject("btnStop.AccessibleDescription")));
			this.btnStop.AccessibleName = ((string)(resources.GetObject("btnStop.AccessibleName")));
			this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnStop.Anchor")));
			this.btnStop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnStop.BackgroundImage")));
			this.btnStop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnStop.Dock")));
			this.btnStop.Enabled = ((bool)(resources.GetObject("btnStop.Enabled")));
			this.btnStop.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnStop.FlatStyle")));
			this.btnStop.Font = ((System.Drawing.Font)(resources.GetObject("btnStop.Font")));
			this.btnStop.Image = ((System.Drawing.Image)(resources.GetObject("btnStop.Image")));
			this.btnStop.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnStop.ImageAlign")));
			this.btnStop.ImageIndex = ((int)(resources.GetObject("btnStop.ImageIndex")));
			this.btnStop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnStop.ImeMode")));
			this.btnStop.Location = ((System.Drawing.Point)(resources.GetObject("btnStop.Location")));
			this.btnStop.Name = "btnStop";
			this.btnStop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnStop.RightToLeft")));
			this.btnStop.Size = ((System.Drawing.Size)(resources.GetObject("btnStop.Size")));
			this.btnStop.TabIndex = ((int)(resources.GetObject("btnStop.TabIndex")));
			this.btnStop.Text = resources.GetString("btnStop.Text");
			this.btnStop.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnStop.TextAlign")));
			this.btnStop.Visible = ((bool)(resources.GetObject("btnStop.Visible")));
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// btnClose
			// 
			this.btnClose.AccessibleDescription = ((string)(resources.GetObject("btnClose.AccessibleDescription")));
			this.btnClose.AccessibleName = ((string)(resources.GetObject("btnClose.AccessibleName")));
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnClose.Anchor")));
			this.btnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClose.BackgroundImage")));
			this.btnClose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnClose.Dock")));
			this.btnClose.Enabled = ((bool)(resources.GetObject("btnClose.Enabled")));
			this.btnClose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnClose.FlatStyle")));
			this.btnClose.Font = ((System.Drawing.Font)(resources.GetObject("btnClose.Font")));
			this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
			this.btnClose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnClose.ImageAlign")));
			this.btnClose.ImageIndex = ((int)(resources.GetObject("btnClose.ImageIndex")));
			this.btnClose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnClose.ImeMode")));
			this.btnClose.Location = ((System.Drawing.Point)(resources.GetObject("btnClose.Location")));
			this.btnClose.Name = "btnClose";
			this.btnClose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnClose.RightToLeft")));
			this.btnClose.Size = ((System.Drawing.Size)(resources.GetObject("btnClose.Size")));
			this.btnClose.TabIndex = ((int)(resources.GetObject("btnClose.TabIndex")));
			this.btnClose.Text = resources.GetString("btnClose.Text");
			this.btnClose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnClose.TextAlign")));
			this.btnClose.Visible = ((bool)(resources.GetObject("btnClose.Visible")));
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// rbtnStationName
			// 
			this.rbtnStationName.AccessibleDescription = ((string)(resources.GetObject("rbtnStationName.AccessibleDescription")));
			this.rbtnStationName.AccessibleName = ((string)(resources.GetObject("rbtnStationName.AccessibleName")));
			this.rbtnStationName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbtnStationName.Anchor")));
			this.rbtnStationName.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbtnStationName.Appearance")));
			this.rbtnStationName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbtnStationName.BackgroundImage")));
			this.rbtnStationName.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbtnStationName.CheckAlign")));
			this.rbtnStationName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbtnStationName.Dock")));
			this.rbtnStationName.Enabled = ((bool)(resources.GetObject("rbtnStationName.Enabled")));
			this.rbtnStationName.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbtnStationName.FlatStyle")));
			this.rbtnStationName.Font = ((System.Drawing.Font)(resources.GetObject("rbtnStationName.Font")));
			this.rbtnStationName.Image = ((System.Drawing.Image)(resources.GetObject("rbtnStationName.Image")));
			this.rbtnStationName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbtnStationName.ImageAlign")));
			this.rbtnStationName.ImageIndex = ((int)(resources.GetObject("rbtnStationName.ImageIndex")));
			this.rbtnStationName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbtnStationName.ImeMode")));
			this.rbtnStationName.Location = ((System.Drawing.Point)(resources.GetObject("rbtnStationName.Location")));
			this.rbtnStationName.Name = "rbtnStationName";
			this.rbtnStationName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbtnStationName.RightToLeft")));
			this.rbtnStationName.Size = ((System.Drawing.Size)(resources.GetObject("rbtnStationName.Size")));
			this.rbtnStationName.TabIndex = ((int)(resources.GetObject("rbtnStationName.TabIndex")));
			this.rbtnStationName.Text = resources.GetString("rbtnStationName.Text");
			this.rbtnStationName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbtnStationName.TextAlign")));
			this.rbtnStationName.Visible = ((bool)(resources.GetObject("rbtnStationName.Visible")));
			this.rbtnStationName.CheckedChanged += new System.EventHandler(this.rbtnStationName_CheckedChanged);
			// 
			// cboStationName
			// 
			this.cboStationName.AccessibleDescription = ((string)(resources.GetObject("cboStationName.AccessibleDescription")));
			this.cboStationName.AccessibleName = ((string)(resources.GetObject("cboStationName.AccessibleName")));
			this.cboStationName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboStationName.Anchor")));
			this.cboStationName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboStationName.BackgroundImage")));
			this.cboStationName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboStationName.Dock")));
			this.cboStationName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboStationName.Enabled = ((bool)(resources.GetObject("cboStationName.Enabled")));
			this.cboStationName.Font = ((System.Drawing.Font)(resources.GetObject("cboStationName.Font")));
			this.cboStationName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboStationName.ImeMode")));
			this.cboStationName.IntegralHeight = ((bool)(resources.GetObject("cboStationName.IntegralHeight")));
			this.cboStationName.ItemHeight = ((int)(resources.GetObject("cboStationName.ItemHeight")));
			this.cboStationName.Location = ((System.Drawing.Point)(resources.GetObject("cboStationName.Location")));
			this.cboStationName.MaxDropDownItems = ((int)(resources.GetObject("cboStationName.MaxDropDownItems")));
			this.cboStationName.MaxLength = ((int)(resources.GetObject("cboStationName.MaxLength")));
			this.cboStationName.Name = "cboStationName";
			this.cboStationName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboStationName.RightToLeft")));
			this.cboStationName.Size = ((System.Drawing.Size)(resources.GetObject("cboStationName.Size")));
			this.cboStationName.TabIndex = ((int)(resources.GetObject("cboStationName.TabIndex")));
			this.cboStationName.Text = resources.GetString("cboStationName.Text");
			this.cboStationName.Visible = ((bool)(resources.GetObject("cboStationName.Visible")));
			this.cboStationName.SelectedIndexChanged += new System.EventHandler(this.cboStationName_SelectedIndexChanged);
			// 
			// btnStationNameMgr
			// 
			this.btnStationNameMgr.AccessibleDescription = ((string)(resources.GetObject("btnStationNameMgr.AccessibleDescription")));
			this.btnStationNameMgr.AccessibleName = ((string)(resources.GetObject("btnStationNameMgr.AccessibleName")));
			this.btnStationNameMgr.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnStationNameMgr.Anchor")));
			this.btnStationNameMgr.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnStationNameMgr.BackgroundImage")));
			this.btnStationNameMgr.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnStationNameMgr.Dock")));
			this.btnStationNameMgr.Enabled = ((bool)(resources.GetObject("btnStationNameMgr.Enabled")));
			this.btnStationNameMgr.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnStationNameMgr.FlatStyle")));
			this.btnStationNameMgr.Font = ((System.Drawing.Font)(resources.GetObject("btnStationNameMgr.Font")));
			this.btnStationNameMgr.Image = ((System.Drawing.Image)(resources.GetObject("btnStationNameMgr.Image")));
			this.btnStationNameMgr.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnStationNameMgr.ImageAlign")));
			this.btnStationNameMgr.ImageIndex = ((int)(resources.GetObject("btnStationNameMgr.ImageIndex")));
			this.btnStationNameMgr.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnStationNameMgr.ImeMode")));
			this.btnStationNameMgr.Location = ((System.Drawing.Point)(resources.GetObject("btnStationNameMgr.Location")));
			this.btnStationNameMgr.Name = "btnStationNameMgr";
			this.btnStationNameMgr.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnStationNameMgr.RightToLeft")));
			this.btnStationNameMgr.Size = ((System.Drawing.Size)(resources.GetObject("btnStationNameMgr.Size")));
			this.btnStationNameMgr.TabIndex = ((int)(resources.GetObject("btnStationNameMgr.TabIndex")));
			this.btnStationNameMgr.Text = resources.GetString("btnStationNameMgr.Text");
			this.btnStationNameMgr.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnStationNameMgr.TextAlign")));
			this.btnStationNameMgr.Visible = ((bool)(resources.GetObject("btnStationNameMgr.Visible")));
			this.btnStationNameMgr.Click += new System.EventHandler(this.btnStationNameMgr_Click);
			// 
			// rbtnIpAddress
			// 
			this.rbtnIpAddress.AccessibleDescription = ((string)(resources.GetObject("rbtnIpAddress.AccessibleDescription")));
			this.rbtnIpAddress.AccessibleName = ((string)(resources.GetObject("rbtnIpAddress.AccessibleName")));
			this.rbtnIpAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbtnIpAddress.Anchor")));
			this.rbtnIpAddress.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbtnIpAddress.Appearance")));
			this.rbtnIpAddress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbtnIpAddress.BackgroundImage")));
			this.rbtnIpAddress.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbtnIpAddress.CheckAlign")));
			this.rbtnIpAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbtnIpAddress.Dock")));
			this.rbtnIpAddress.Enabled = ((bool)(resources.GetObject("rbtnIpAddress.Enabled")));
			this.rbtnIpAddress.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbtnIpAddress.FlatStyle")));
			this.rbtnIpAddress.Font = ((System.Drawing.Font)(resources.GetObject("rbtnIpAddress.Font")));
			this.rbtnIpAddress.Image = ((System.Drawing.Image)(resources.GetObject("rbtnIpAddress.Image")));
			this.rbtnIpAddress.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbtnIpAddress.ImageAlign")));
			this.rbtnIpAddress.ImageIndex = ((int)(resources.GetObject("rbtnIpAddress.ImageIndex")));
			this.rbtnIpAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbtnIpAddress.ImeMode")));
			this.rbtnIpAddress.Location = ((System.Drawing.Point)(resources.GetObject("rbtnIpAddress.Location")));
			this.rbtnIpAddress.Name = "rbtnIpAddress";
			this.rbtnIpAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbtnIpAddress.RightToLeft")));
			this.rbtnIpAddress.Size = ((System.Drawing.Size)(resources.GetObject("rbtnIpAddress.Size")));
			this.rbtnIpAddress.TabIndex = ((int)(resources.GetObject("rbtnIpAddress.TabIndex")));
			this.rbtnIpAddress.Text = resources.GetString("rbtnIpAddress.Text");
			this.rbtnIpAddress.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbtnIpAddress.TextAlign")));
			this.rbtnIpAddress.Visible = ((bool)(resources.GetObject("rbtnIpAddress.Visible")));
			this.rbtnIpAddress.CheckedChanged += new System.EventHandler(this.rbtnIpAddress_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = ((string)(resources.GetObject("label1.AccessibleDescription")));
			this.label1.AccessibleName = ((string)(resources.GetObject("label1.AccessibleName")));
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// cboMoveFileTo
			// 
			this.cboMoveFileTo.AccessibleDescription = ((string)(resources.GetObject("cboMoveFileTo.AccessibleDescription")));
			this.cboMoveFileTo.AccessibleName = ((string)(resources.GetObject("cboMoveFileTo.AccessibleName")));
			this.cboMoveFileTo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboMoveFileTo.Anchor")));
			this.cboMoveFileTo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboMoveFileTo.BackgroundImage")));
			this.cboMoveFileTo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboMoveFileTo.Dock")));
			this.cboMoveFileTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMoveFileTo.Enabled = ((bool)(resources.GetObject("cboMoveFileTo.Enabled")));
			this.cboMoveFileTo.Font = ((System.Drawing.Font)(resources.GetObject("cboMoveFileTo.Font")));
			this.cboMoveFileTo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboMoveFileTo.ImeMode")));
			this.cboMoveFileTo.IntegralHeight = ((bool)(resources.GetObject("cboMoveFileTo.IntegralHeight")));
			this.cboMoveFileTo.ItemHeight = ((int)(resources.GetObject("cboMoveFileTo.ItemHeight")));
			this.cboMoveFileTo.Location = ((System.Drawing.Point)(resources.GetObject("cboMoveFileTo.Location")));
			this.cboMoveFileTo.MaxDropDownItems = ((int)(resources.GetObject("cboMoveFileTo.MaxDropDownItems")));
			this.cboMoveFileTo.MaxLength = ((int)(resources.GetObject("cboMoveFileTo.MaxLength")));
			this.cboMoveFileTo.Name = "cboMoveFileTo";
			this.cboMoveFileTo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboMoveFileTo.RightToLeft")));
			this.cboMoveFileTo.Size = ((System.Drawing.Size)(resources.GetObject("cboMoveFileTo.Size")));
			this.cboMoveFileTo.TabIndex = ((int)(resources.GetObject("cboMoveFileTo.TabIndex")));
			this.cboMoveFileTo.Text = resources.GetString("cboMoveFileTo.Text");
			this.cboMoveFileTo.Visible = ((bool)(resources.GetObject("cboMoveFileTo.Visible")));
			this.cboMoveFileTo.SelectedIndexChanged += new System.EventHandler(this.cboMoveFileTo_SelectedIndexChanged);
			// 
			// FileTransferDlg
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cboMoveFileTo,
																		  this.label1,
																		  this.rbtnIpAddress,
																		  this.btnStationNameMgr,
																		  this.cboStationName,
																		  this.rbtnStationName,
																		  this.btnClose,
																		  this.btnStop,
																		  this.btnStart,
																		  this.prgFileTransfer,
																		  this.txtCurrentFile,
																		  this.lblCurrentFile,
																		  this.txtCurrentJob,
																		  this.lblCurrentJob,
																		  this.txtTargetPort,
																		  this.lblTargetPort,
																		  this.txtTargetAddress,
																		  this.lblTargetAddress,
																		  this.lvwFileList});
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
			this.Name = "FileTransferDlg";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.Load += new System.EventHandler(this.FileTransferDlg_Load);
			this.ResumeLayout(false);
		}
		#endregion


		#region "Private Methods"
		//##
		//## Stop transfer
		private void StopTransferProcess()
		{
			//-- GUI
			this.btnStart.Enabled = true;
			// Returns the buttons to idle; reached on completion, on a network error, on Stop for
			// file copy, and from the copy worker through Invoke.
			this.btnStop.Enabled = false;
			this.btnClose.Enabled = true;
			//-- Transfer type
			if (_curTranType == 0)
			{
				// Cancels the file in flight and drops the target that DoFileTransfer added, so
				// the next Start registers a fresh one.
				this._fileTransfer.CancelTransferFile();
				this._fileTransfer.ClearTargetAddress();
				//-- GUI
				this.lblCurrentFile.Visible = false;
				this.lblCurrentJob.Visible = false;
				this.txtCurrentFile.Visible = false;
				this.txtCurrentJob.Visible = false;
				this.prgFileTransfer.Visible = false;
			}
			else
			{
				//-- Thread exists?
				if (_workingThread == null)
					return;
				// Only a thread in the Running state is aborted; a worker that is sleeping or
				// blocked in Invoke, including one calling here through Invoke, is left alone and
				// stops itself when it next checks _bStopTransfer.
				if (_workingThread.ThreadState == System.Threading.ThreadState.Running)
					_workingThread.Abort();
				_workingThread = null;
			}
			//-- Enable
			this.txtTargetAddress.ReadOnly = false;
			// Undoes the read-only lock that DoFileTransfer puts on the address fields.
			this.txtTargetPort.ReadOnly = false;
		}
		#endregion

		#region "Button event handlers"
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void btnStart_Click(object sender, System.EventArgs e)
		{
			// These defaults stand when no station entry matches the chosen name.
			String tmpAdr = "";			// TMP IP Address
			int tmpPort = 0;				// TMP Port
			int tmpTranType = 0;		// TMP Transfer type
			String tmpOutFolder = "";	// TMP Output folder
			//-- Empty
			if (FileCollect == null)
				return;
			//-- By station name
			if (rbtnStationName.Checked)
			{
				//-- Empty
				if(cboStationName.Items.Count == 0)
				{
					MessageBox.Show(
						this,
						"Please do station name setup",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Stop );
					btnStationNameMgr.Focus();
					return;
				}
				//-- Empty
				if(cboStationName.Text == "")
				{
					MessageBox.Show(
						this,
						"Please select station name",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Stop );
					cboStationName.Focus();
					return;
				}
				//-- Get IP/Port
				foreach (FileTransferNameInfo nameInfo in StationNameList)
				{
					// There is no break, so with duplicate station names the last match wins; with
					// no match the type stays 0 and the TCP branch runs with an empty address and
					// port 0.
					if (nameInfo.StationName == cboStationName.Text)
					{
						tmpTranType = nameInfo.TransferType;
						if (tmpTranType == 0)
						{
							tmpAdr = nameInfo.IpAddress;
							tmpPort = int.Parse(nameInfo.PortNumber);
						}
						else
						{
							// Destination directory for the copy route, passed to GetNewFileName.
							tmpOutFolder = nameInfo.OutputFolder;
						}
					}
				}
			}
			//-- By IP
			else
			{
				//-- Empty
				if(txtTargetAddress.Text.Length == 0)
				{
					ResourceManager rm = new ResourceManager( "Zalnoro.Rps2._Othes.FileTransferDlgString", typeof( FileTransferDlg ).Assembly );
					MessageBox.Show(
						this,
						rm.GetString("RES_MSG_INPUT_IP_ADDR"),
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Stop );
					txtTargetAddress.Focus();
					return;
				}
				tmpAdr = txtTargetAddress.Text;
				//-- Empty
				if(txtTargetPort.Text.Length == 0)
				{
					ResourceManager rm = new ResourceManager( "Zalnoro.Rps2._Othes.FileTransferDlgString", typeof( FileTransferDlg ).Assembly );
					MessageBox.Show(
						this,
						rm.GetString("RES_MSG_INPUT_PORT"),
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Stop );
					txtTargetPort.Focus();
					return;
				}
				// -1 marks text that won't parse, including digits too large for int, so the range
				// check below rejects it.
				tmpPort = -1;
				try
				{
					tmpPort = int.Parse(this.txtTargetPort.Text);
				}
				catch
				{}
			}
			//-- Set Transfer type
			_curTranType = tmpTranType;
			//-- Clear output folder
			_curOutFolder = "";
			//-- By Tcp/Ip
			if (tmpTranType == 0)
			{
				//-- Invalid port
				if(tmpPort > 0xFFFF || tmpPort < 0)
				{
					// For example 70000 parses but exceeds 0xFFFF (65535) and lands here; 0
					// passes.
					ResourceManager rm = new ResourceManager( "Zalnoro.Rps2._Othes.FileTransferDlgString", typeof( FileTransferDlg ).Assembly );
					MessageBox.Show(
						this,
						rm.GetString("RES_MSG_INVALID_PORT"),
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Stop);
					txtTargetPort.Focus();
					txtTargetPort.SelectionStart = 0;
					txtTargetPort.SelectionLength = this.txtTargetPort.Text.Length;
					return;
				}
				//-- Continue
				_curIPAddress = tmpAdr;
				_curPort = tmpPort;
				_bStopTransfer = false;
				// An empty queue returns after the type and flag are set, so nothing starts and
				// the buttons stay idle.
				if (FileCollect.Count == 0)
					return;
				DoFileTransfer(_curIPAddress, tmpPort);				
			}
			//-- By file copy
			else
			{
				//-- Continue
				_bStopTransfer = false;
				if (FileCollect.Count == 0)
					return;
				//-- Continue - File copy
				_curOutFolder = tmpOutFolder;
				// The worker reads _curOutFolder and FileCollect, so both are set before Start.
				_workingThread = new Thread(new ThreadStart(this.DoTransferByFileCopy));
				_workingThread.Start();
			}
		}
		private void btnStop_Click(object sender, System.EventArgs e)
		{
			//-- TCP/IP
			if (_curTranType == 0)
			{
				// TCP stop is deferred: the current file runs to its end and OnFinishTransfer
				// stops before starting the next one.
				_bStopTransfer = true;
				btnStop.Enabled = false;
			}
			//-- File copy
			else
			{
				_bStopTransfer = true;
				btnStop.Enabled = false;
				//-- Stop immediately
				if (_bStopTransfer)
				{
					// The flag was just set, so this always runs: the worker is aborted if
					// Running, otherwise it stops at its next file.
					StopTransferProcess();
				}				
			}
		}
		#endregion

		/// <summary>
		/// Hides the progress widgets, resets the counter and fills the list view in FileCollect
		/// order: Text is the job name, the sub-items are the file name and size text, and Tag is
		/// the full path that later lookups match on; the size text is parsed back with uint.Parse.
		/// </summary>
		private void FileTransferDlg_Load(object sender, System.EventArgs e)
		{
			//-- Setting up the input controls
			lblCurrentJob.Visible = false;
			lblCurrentFile.Visible = false;
			txtCurrentJob.Visible = false;
			txtCurrentFile.Visible = false;
			prgFileTransfer. Visible = false;
			btnStart.Enabled = true;
			btnStop.Enabled = false;
			btnClose.Enabled = true;

			//-- Add the job name, the file path and the file size to the list view
			_fileProcessed = 0;
			this.lvwFileList.Items.Clear();
			ListViewItem tmpLvwItem;
			foreach (HeldJobInfo jobSummary in FileCollect)
			{
				//-- Add to file list
				tmpLvwItem = new ListViewItem();
				tmpLvwItem.Text = jobSummary.JobName;
				tmpLvwItem.SubItems.Add(jobSummary.FileName);
				tmpLvwItem.SubItems.Add(jobSummary.FileSize.ToString());
				tmpLvwItem.Tag = jobSummary.FileFullPath;
				lvwFileList.Items.Add(tmpLvwItem);
			}
		}

		/// <summary>
		/// Counts files since the last Load for TCP, or since the start of the last copy run.
		/// </summary>
		public int GetNumFileTransfered()
		{
			return _fileProcessed;
		}
		/// <summary>
		/// Digits and control keys such as Backspace pass; any other typed key is swallowed, so
		/// typing 8a0 leaves 80.
		/// </summary>
		private void txtTargetPort_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char keyChar = e.KeyChar;
			if (char.IsDigit(keyChar) || char.IsControl(keyChar))
				e.Handled = false;
			else
				e.Handled = true;
		}
		#region "Private methods - TCPIP"
		/// <summary>
		/// Registers the target, locks the address fields and shows progress, then starts only the
		/// head of FileCollect; each later file is started by OnFinishTransfer, and the caller has
		/// already ensured FileCollect is not empty.
		/// </summary>
		private void DoFileTransfer(string ipAddress, int port)
		{
			//-- Start or stop
			btnStart.Enabled = false;
			btnStop.Enabled = true;
			btnClose.Enabled = false;

			//-- NFPSP
			_fileTransfer.AddTargetAddress(ipAddress, (ushort)port);

			//-- GUI
			lblCurrentJob.Visible = true;
			lblCurrentFile.Visible = true;
			txtCurrentJob.Visible = true;
			txtCurrentFile.Visible = true;
			prgFileTransfer.Visible = true;
			txtTargetAddress.ReadOnly = true;
			txtTargetPort.ReadOnly = true;
			//-- File name, Job name, Size
			string fullFileName;
			ListViewItem tmpFindItem = null;
			bool isFind = false;
			// If no row's Tag matches, the text boxes keep their old values and
			// _curTransferFileSize is not refreshed.
			fullFileName = ((Zalnoro.Rps2.HeldJobInfo)FileCollect[0]).FileFullPath;
			for (int n=0; n<lvwFileList.Items.Count; n++)
			{
				tmpFindItem = lvwFileList.Items[n];
				if((string)tmpFindItem.Tag == fullFileName)
				{
					isFind = true;
					break;
				}
			}
			if(isFind)
			{
				txtCurrentJob.Text = tmpFindItem.Text;
				txtCurrentFile.Text= tmpFindItem.SubItems[1].Text;
				// Size text written in Load; it becomes the divisor for progress.
				_curTransferFileSize = uint.Parse(tmpFindItem.SubItems[2].Text);
				prgFileTransfer.Value = 0;
			}
			_curTransferFile = fullFileName;

			//-- Begin to transfer the file.
			bool isOk;
			isOk = _fileTransfer.StartTransferFile(_curTransferFile);
			if(isOk == false)
			{
				// A refused start is reported as InError, which shows the connect message and
				// stops the transfer.
				OnNetworkError(_curIPAddress, (ushort)_curPort, SpoolerStatus.InError);
			}
		}
		#endregion

		#region "Private methods - Events"
		/// <summary>
		/// Runs after each file sent over TCP/IP: reports and removes the head, then either stops
		/// or starts the new head after a 500 ms pause.
		/// </summary>
		private void OnFinishTransfer()
		{
			string jobName;
			string filePath;
			string queueName;

			//-- Send event
			if (FileCollect.Count > 0)
			{
				jobName = ((HeldJobInfo)FileCollect[0]).JobName;
				filePath = ((HeldJobInfo)FileCollect[0]).FileFullPath;
				// An index matching no listed queue gives an empty queue name.
				queueName = GetQueueNameFromIndex(_intSendFileTo);
				if(FileSendToEvent != null)
					FileSendToEvent(this, new SendToEventArgs(jobName, filePath, queueName));
				//-- Remove from collection
				FileCollect.RemoveAt(0);
			}

			//-- Remove from ListView
			lvwFileList.Items.RemoveAt(0);
			//-- Processed
			_fileProcessed++;

			//-- Completed
			if (FileCollect.Count == 0)
			{
				// Completion is checked before the stop flag, so a Stop pressed during the last
				// file ends the same way.
				StopTransferProcess();
				return;
			}
			//-- Cancel
			if (_bStopTransfer)
			{
				StopTransferProcess();
				return;
			}
			//## Wait
			//-- For stability
			System.Threading.Thread.Sleep(500);
			//## Next file
			//-- GUI
			ListViewItem tmpFindItem = null;
			bool isFind = false;
			// Same Tag lookup as in DoFileTransfer, now for the new head.
			_curTransferFile = ((HeldJobInfo)FileCollect[0]).FileFullPath;
			for (int n=0; n<lvwFileList.Items.Count; n++)
			{
				tmpFindItem = lvwFileList.Items[n];
				if((string)tmpFindItem.Tag == _curTransferFile)
				{
					isFind = true;
					break;
				}
			}
			if(isFind)
			{
				txtCurrentJob.Text = tmpFindItem.Text;
				txtCurrentFile.Text= tmpFindItem.SubItems[1].Text;
				_curTransferFileSize = uint.Parse(tmpFindItem.SubItems[2].Text);
				prgFileTransfer.Value = 0;
			}

			//-- Begain to transfer the file
			bool isOk;
			isOk = _fileTransfer.StartTransferFile(_curTransferFile);
			if(isOk == false)
			{
				OnNetworkError(_curIPAddress, (ushort)_curPort, SpoolerStatus.InError);
			}
		}
		/// <summary>
		/// Returns the enum member's name via ToString; any index matching none of the four listed
		/// members falls to default and returns an empty string.
		/// </summary>
		private string GetQueueNameFromIndex(int index)
		{
			string queueName = "";
			switch (index)
			{
				default:
					break;
				case(int)RpsMainForm.AppQueueCtrlIndex.ReadyQueue:
					queueName = RpsMainForm.AppQueueCtrlIndex.ReadyQueue.ToString();
					break;
				case(int)RpsMainForm.AppQueueCtrlIndex.ActiveQueue:
					queueName = RpsMainForm.AppQueueCtrlIndex.ActiveQueue.ToString();
					break;
				case(int)RpsMainForm.AppQueueCtrlIndex.HeldQueue:
					queueName = RpsMainForm.AppQueueCtrlIndex.HeldQueue.ToString();
					break;
				case(int)RpsMainForm.AppQueueCtrlIndex.ErrorQueue:
					queueName = RpsMainForm.AppQueueCtrlIndex.ErrorQueue.ToString();
					break;
			}
			return queueName;
		}
		/// <summary>
		/// Callback fucntion when an error occurs
		/// </summary>
		private void OnNetworkError(string IPAddress, ushort IPPort, SpoolerStatus ErrorCode)
		{
			// default(SpoolerStatus) is the enum's zero value; only a non-zero status shows the
			// message, but every call stops the transfer.
			if (ErrorCode != default(SpoolerStatus))
			{
				ResourceManager rm = new ResourceManager( "Zalnoro.Rps2._Othes.FileTransferDlgString", typeof( FileTransferDlg ).Assembly );
				string error;
				// The message reads as the resource text, a space, then address:port.
				error = rm.GetString("RES_MSG_CANNOT_CONNECT") + " " + IPAddress + ":" + IPPort.ToString();
				MessageBox.Show(
					this,
					error,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Stop);
			}
			StopTransferProcess();
		}
		/// <summary>
		/// Callback function when a file transfer progress
		/// </summary>
		private void OnTransferProgress(uint TransferSize)
		{
			// Double division keeps fractions: 512 of 2048 bytes gives 0.25 * 100 = 25, where
			// integer division would give 0 before multiplying.
			int progress = 0;
			//-- Process GUI
			progress = (int)((double)TransferSize/(double)_curTransferFileSize*100);
			prgFileTransfer.Value = progress;
		}
		#endregion

		/// <summary>
		/// Runs on _workingThread and copies files from the head of FileCollect until it is empty,
		/// naming each copy with GetNewFileName and removing the row and entry after each file.
		/// </summary>
		public void DoTransferByFileCopy()
		{
			//-- This runs on its own thread: the controls only through Invoke
			this.Invoke((MethodInvoker)delegate {
			//-- Start or stop
			btnStart.Enabled = false;
			btnStop.Enabled = true;
			btnClose.Enabled = false;

			//-- GUI
			lblCurrentJob.Visible = true;
			lblCurrentFile.Visible = true;
			txtCurrentJob.Visible = true;
			txtCurrentFile.Visible = true;
			prgFileTransfer.Visible = true;
			});

			//-- CurrentFile
			string fileFullPath = "";

			//-- New file path
			string destFolder = _curOutFolder;
			// Keeps the destination path so the finally block can delete a partial copy.
			string oldFilePath = "";
			string newFilePath = "";

			//-- Copy
			FileStream copyInStream = null;
			FileStream copyOutStream = null;
			int readSize=0;
			// Bytes written so far for the current file.
			long woreSize=0;
			long fileSize=0;
			bool isAbort=false;
			bool isError=false;
			int progress=0;

			//-- Lock the 'this'
			System.Threading.Monitor.Enter(this);
			try
			{
				//-- For each file
				this._fileProcessed = 0;
				while(FileCollect.Count > 0)
				{
					//-- File name, Job name, Size
					string fullFileName;
					ListViewItem tmpFindItem = null;
					bool isFind = false;
					fullFileName = ((Zalnoro.Rps2.HeldJobInfo)FileCollect[0]).FileFullPath;
					// The lookup touches controls, so it runs on the UI thread; Invoke waits, so
					// isFind and tmpFindItem are set before the next line.
					this.Invoke((MethodInvoker)delegate {
					for (int n=0; n<lvwFileList.Items.Count; n++)
					{
						tmpFindItem = lvwFileList.Items[n];
						if((string)tmpFindItem.Tag == fullFileName)
						{
							isFind = true;
							break;
						}
					}
					if(isFind)
					{
						txtCurrentJob.Text = tmpFindItem.Text;
						txtCurrentFile.Text= tmpFindItem.SubItems[1].Text;
						_curTransferFileSize = uint.Parse(tmpFindItem.SubItems[2].Text);
						prgFileTransfer.Value = 0;
					}
					});
					_curTransferFile = fullFileName;
					//-- Cancel
					if (_bStopTransfer)
					{
						// Resets the UI on its own thread and leaves; the finally still closes the
						// streams and releases the lock.
						this.Invoke(new MethodInvoker(this.StopTransferProcess));
						return;
					}
					//## New path
					fileFullPath = _curTransferFile;
					// An empty name from GetNewFileName makes the FileStream constructor throw,
					// and the general catch reports it.
					newFilePath = GetNewFileName(fileFullPath, destFolder);
					oldFilePath = newFilePath;
					//## Copy
					copyInStream = null;
					copyOutStream = null;
					readSize=0;
					woreSize=0;
					fileSize=0;
					isAbort=false;
					isError=false;
					progress=0;

					copyInStream = new System.IO.FileStream(fileFullPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					// CreateNew throws an IOException if the destination already exists, reported
					// by the IOException catch.
					copyOutStream = new System.IO.FileStream(newFilePath, System.IO.FileMode.CreateNew, System.IO.FileAccess.Write);
					fileSize = copyInStream.Length;
					// A zero-length source skips the loop and leaves an empty destination file.
					if (fileSize > 0)
					{
						// A 5 MiB file reads 2, 2, 1 and then 0 MiB, giving progress 40, 80, 100
						// and 100; the 0-byte read writes nothing and ends the loop.
						do
						{
							//-- Read
							readSize = copyInStream.Read(_copyData, 0, _copyBufSize);
							//-- Write
							copyOutStream.Write(_copyData, 0, readSize);
							//-- Wrote size
							woreSize += readSize;
							//-- Progress
							progress = (int)(woreSize*100/fileSize);
							// Invoke is synchronous, so the delegate sees this pass's value of
							// progress.
							this.Invoke((MethodInvoker)delegate { prgFileTransfer.Value = progress; });
							//-- For ui
							System.Threading.Thread.Sleep(100);
						} while(readSize > 0);
						//-- End
						progress = 100;
						this.Invoke((MethodInvoker)delegate { prgFileTransfer.Value = progress; });
					}
					//-- End
					if (copyInStream != null)
					{
						// Closed and nulled here so the finally block finds nothing left to close.
						copyInStream.Close();
						copyInStream = null;
					}
					if (copyOutStream != null)
					{
						copyOutStream.Close();
						copyOutStream = null;
					}
					//================================
					//-- For normal end
					if (FileCollect.Count > 0)
					{
						//-- Remove from collection
						FileCollect.RemoveAt(0);
					}

					//-- Remove from ListView
					this.Invoke((MethodInvoker)delegate { lvwFileList.Items.RemoveAt(0); });
					//-- Processed
					_fileProcessed++;
				}
			}
			catch(ThreadAbortException)
			{
				// The runtime raises ThreadAbortException again at the end of this catch, so after
				// the finally the closing Invoke block below does not run.
				isAbort = true;
			}
			catch(System.IO.IOException ex)
			{
				// The message is shown on the UI thread; the flag makes the finally block remove
				// the partial copy.
				this.Invoke((MethodInvoker)delegate { System.Windows.Forms.MessageBox.Show(this, ex.Message, System.Windows.Forms.Application.ProductName); });
				isError = true;
			}
			catch(Exception ex)
			{
				this.Invoke((MethodInvoker)delegate { System.Windows.Forms.MessageBox.Show(this, ex.Message, System.Windows.Forms.Application.ProductName); });
				isError = true;
			}
			finally
			{
				if (copyInStream != null)
				{
					copyInStream.Close();
					copyInStream = null;
				}
				if (copyOutStream != null)
				{
					copyOutStream.Close();
					copyOutStream = null;
				}
				if (isAbort || isError)
				{
					//-- File is exists?
					//-- Delete new target file
					if(System.IO.File.Exists(fileFullPath))
					{
						// The partial destination is deleted only while the source still exists;
						// oldFilePath is empty when naming failed, so nothing is deleted then.
						newFilePath = oldFilePath;
						if (System.IO.File.Exists(newFilePath))
						{
							System.IO.File.Delete(newFilePath);
						}
						//-- Reset Progress bar
						progress = 0;
						this.Invoke((MethodInvoker)delegate { prgFileTransfer.Value = progress; });
					}
					else
					{
						//-- Reset Progress bar
						progress = 0;
						this.Invoke((MethodInvoker)delegate { prgFileTransfer.Value = progress; });
					}
					// Cleared for consistency; they are not read after this.
					isAbort = false;
					isError = false;
				}
				else
				{
					progress = 0;
					this.Invoke((MethodInvoker)delegate { prgFileTransfer.Value = progress; });
				}	
				//-- UnLock
				System.Threading.Monitor.Exit(this);
			}
			// Reached after a full run or a caught error; the early return on stop skips it and
			// leaves the reset to StopTransferProcess.
			this.Invoke((MethodInvoker)delegate {
			lblCurrentFile.Visible = false;
			lblCurrentJob.Visible = false;
			txtCurrentFile.Visible = false;
			txtCurrentJob.Visible = false;
			prgFileTransfer.Visible = false;
			this.btnStart.Enabled = true;
			this.btnStop.Enabled = false;
			this.btnClose.Enabled = true;
			});
		}
		private void rbtnStationName_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableStationNameControls(this.rbtnStationName.Checked);
			EnableIpAddressControls(this.rbtnIpAddress.Checked);
		}
		private void cboStationName_SelectedIndexChanged(object sender, System.EventArgs e)
		{}
		private void btnStationNameMgr_Click(object sender, System.EventArgs e)
		{
			string targetName = "";
			// The dialog edits the same StationNameList object, so the combo is rebuilt from that
			// list after OK.
			using (Zalnoro.Rps2.FileTransferNameListDlg dlg = new Zalnoro.Rps2.FileTransferNameListDlg(StationNameList))
			{
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					targetName = cboStationName.Text;
					// Clearing drops the selection; the earlier name is reselected only if it is
					// still listed, otherwise Text stays empty and btnStart_Click asks for a
					// choice.
					cboStationName.Items.Clear();
					foreach (FileTransferNameInfo nameInfo in StationNameList)
					{
						cboStationName.Items.Add(nameInfo.StationName);
					}
					for (int i=0; i<cboStationName.Items.Count; i++)
					{
						if (targetName == (string)cboStationName.Items[i])
						{
							cboStationName.SelectedIndex = i;
							break;
						}
					}
				}
			}
		}
		private void rbtnIpAddress_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableStationNameControls(this.rbtnStationName.Checked);
			EnableIpAddressControls(this.rbtnIpAddress.Checked);
		}
		private void EnableStationNameControls(bool bFlag)
		{
			cboStationName.Enabled = bFlag;
			btnStationNameMgr.Enabled = bFlag;
		}
		private void EnableIpAddressControls(bool bFlag)
		{
			lblTargetAddress.Enabled = bFlag;
			txtTargetAddress.Enabled = bFlag;
			lblTargetPort.Enabled = bFlag;
			txtTargetPort.Enabled = bFlag;
		}
		/// <summary>
		/// Picks a destination path in destFolder that does not exist yet, or returns an empty
		/// string when the numbering runs out.
		/// </summary>
		private string GetNewFileName(string filePath, string destFolder)
		{
			//-- FileInfo
			System.IO.FileInfo fileInfo;
			string fileName = "";
			string fileExt = "";
			string newFilePath = "";
			fileInfo = new System.IO.FileInfo(filePath);
			fileName = fileInfo.Name;
			fileExt = fileInfo.Extension;

			// A 23-character .RAS name splits into 11 leading characters, a 3-digit counter and 9
			// trailing characters that include the extension.
			if (fileExt.ToUpper() == ".RAS" && fileName.Length == 23)
			{
				string prePart;
				string midPart;
				string postPart;
				int midVal;
				prePart = fileName.Substring(0, 11);
				midPart = fileName.Substring(11, 3);
				postPart = fileName.Substring(14, 9);
				//## File
				//-- Mid opart
				midVal = 0;
				try
				{
					// A non-numeric counter keeps 0, so the first retry uses 001; a counter of 007
					// retries 008, 009 and so on.
					midVal = int.Parse(midPart);
				}
				catch
				{}
				//-- Find
				newFilePath = destFolder + "\\" + fileName;
				while(System.IO.File.Exists(newFilePath))
				{
					midVal++;
					newFilePath = destFolder + "\\" + prePart + String.Format("{0:000}", midVal) + postPart;
					//-- Max 999
					if (midVal > 999)
					{
						// 999 is the last counter tried; reaching 1000 gives up with an empty
						// path.
						newFilePath = "";
						break;
					}
				}
			}
			else
			{
				string baseName;
				//-- "Base_NN.Ext"
				//-- Base
				baseName = fileName.Substring(0, fileName.Length - fileExt.Length);
				//## File
				newFilePath = destFolder + "\\" + fileName;
				// If job.prn is taken, job_00.prn is tried, then job_01.prn; after job_98.prn is
				// found taken, building job_99.prn pushes n past 99 and the empty path is
				// returned.
				int n = 0;
				while(System.IO.File.Exists(newFilePath))
				{
					newFilePath = destFolder + "\\" + baseName + "_" + String.Format("{0:00}", n) + fileExt;
					n++;
					//-- Max 99
					if (n>99)
					{
						newFilePath = "";
						break;
					}
				}
			}
			return newFilePath;
		}

    private void cboMoveFileTo_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Index 0 maps to 0 and each other index to itself plus one: 1 to 2, 2 to 3, 3 to 4.
      _intSendFileTo = cboMoveFileTo.SelectedIndex == 0 ? 0 : cboMoveFileTo.SelectedIndex + 1;
    }

  }
}
