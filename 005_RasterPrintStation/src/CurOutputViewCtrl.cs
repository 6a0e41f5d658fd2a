/*
 * Shows the job currently being output: a text summary, a thumbnail and a progress bar painted
 * onto a panel. AddJobToCurOutput copies a held job's attributes into a cached job record, saves
 * it as XML to CurJobInfo.inf in the held-current folder, takes over the thumbnail and redraws.
 * Progress goes through DoRefreshOutputView, which stores the percent and forces the progress
 * panel's Paint handler. MoveJobToOtherQueue moves the job's folder out of the held-active folder
 * into a target queue and rebuilds a job entry there. Static helpers read and write the job record
 * as XML or as a ten-line text file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.IO;

using Zalnoro.RasterFileUtility;


namespace Zalnoro.Rps2
{
	public class CurOutputViewCtrl : System.Windows.Forms.UserControl
	{
		public const string JobInfoXmlRootTag = "CurJobInfo";
		private System.Windows.Forms.Panel pnlCurOutputProgress;
		private System.Windows.Forms.Panel pnlJobInfo;
		private System.Windows.Forms.Panel pnlThumbnail;
		private System.Windows.Forms.Label lblThumbnail;
		private System.Windows.Forms.TextBox txtJobInfo;
		private System.Windows.Forms.Label lblJobInfo;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Null until the first AddJobToCurOutput call. While null, MoveJobToOtherQueue returns at
		/// once and RefreshCurrentOutputView leaves the summary text as it is.
		/// </summary>
		private HeldJobListMgr.CurJobInfo _curJobInfo;
	
		private ApplicationConfig _appCfg;

		/// <summary>
		/// Both come from CreateGraphics so drawing can happen outside a Paint event; _graProgress
		/// is recreated whenever the progress panel is resized.
		/// </summary>
		private Graphics _graThumbnail;
		private Graphics _graProgress;

		/// <summary>
		/// The control owns this image: replacing or clearing it disposes the old one, so callers
		/// must not dispose an image after handing it over.
		/// </summary>
		private Image _imgThumbnail;

		/// <summary>
		/// Read by pnlCurOutputProgress_Paint; a value of 0 or below draws no bar.
		/// </summary>
		private int		_percent;

		public CurOutputViewCtrl(ApplicationConfig appCfg)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			_curJobInfo = null;
			_appCfg = appCfg;
			
			_percent = 0;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CurOutputViewCtrl));
			this.pnlCurOutputProgress = new System.Windows.Forms.Panel();
			this.pnlJobInfo = new System.Windows.Forms.Panel();
			this.pnlThumbnail = new System.Windows.Forms.Panel();
			this.lblThumbnail = new System.Windows.Forms.Label();
			this.txtJobInfo = new System.Windows.Forms.TextBox();
			this.lblJobInfo = new System.Windows.Forms.Label();
			this.pnlJobInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlCurOutputProgress
			// 
			this.pnlCurOutputProgress.AccessibleDescription = ((string)(resources.GetObject("pnlCurOutputProgress.AccessibleDescription")));
			this.pnlCurOutputProgress.AccessibleName = ((string)(resources.GetObject("pnlCurOutputProgress.AccessibleName")));
			this.pnlCurOutputProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlCurOutputProgress.Anchor")));
			this.pnlCurOutputProgress.AutoScroll = ((bool)(resources.GetObject("pnlCurOutputProgress.AutoScroll")));
			this.pnlCurOutputProgress.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlCurOutputProgress.AutoScrollMargin")));
			this.pnlCurOutputProgress.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlCurOutputProgress.AutoScrollMinSize")));
			this.pnlCurOutputProgress.BackColor = System.Drawing.SystemColors.Window;
			this.pnlCurOutputProgress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlCurOutputProgress.BackgroundImage")));
			this.pnlCurOutputProgress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlCurOutputProgress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlCurOutputProgress.Dock")));
			this.pnlCurOutputProgress.Enabled = ((bool)(resources.GetObject("pnlCurOutputProgress.Enabled")));
			this.pnlCurOutputProgress.Font = ((System.Drawing.Font)(resources.GetObject("pnlCurOutputProgress.Font")));
			this.pnlCurOutputProgress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlCurOutputProgress.ImeMode")));
			this.pnlCurOutputProgress.Location = ((System.Drawing.Point)(resources.GetObject("pnlCurOutputProgress.Location")));
			this.pnlCurOutputProgress.Name = "pnlCurOutputProgress";
			this.pnlCurOutputProgress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlCurOutputProgress.RightToLeft")));
			this.pnlCurOutputProgress.Size = ((System.Drawing.Size)(resources.GetObject("pnlCurOutputProgress.Size")));
			this.pnlCurOutputProgress.TabIndex = ((int)(resources.GetObject("pnlCurOutputProgress.TabIndex")));
			this.pnlCurOutputProgress.Text = resources.GetString("pnlCurOutputProgress.Text");
			this.pnlCurOutputProgress.Visible = ((bool)(resources.GetObject("pnlCurOutputProgress.Visible")));
			this.pnlCurOutputProgress.Resize += new System.EventHandler(this.pnlCurOutputProgress_Resize);
			this.pnlCurOutputProgress.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlCurOutputProgress_Paint);
			// 
			// pnlJobInfo
			// 
			this.pnlJobInfo.AccessibleDescription = ((string)(resources.GetObject("pnlJobInfo.AccessibleDescription")));
			this.pnlJobInfo.AccessibleName = ((string)(resources.GetObject("pnlJobInfo.AccessibleName")));
			this.pnlJobInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlJobInfo.Anchor")));
			this.pnlJobInfo.AutoScroll = ((bool)(resources.GetObject("pnlJobInfo.AutoScroll")));
			this.pnlJobInfo.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlJobInfo.AutoScrollMargin")));
			this.pnlJobInfo.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlJobInfo.AutoScrollMinSize")));
			this.pnlJobInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlJobInfo.BackgroundImage")));
			this.pnlJobInfo.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.pnlThumbnail,
																					 this.lblThumbnail,
																					 this.txtJobInfo,
																					 this.lblJobInfo});
			this.pnlJobInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlJobInfo.Dock")));
			this.pnlJobInfo.Enabled = ((bool)(resources.GetObject("pnlJobInfo.Enabled")));
			this.pnlJobInfo.Font = ((System.Drawing.Font)(resources.GetObject("pnlJobInfo.Font")));
			this.pnlJobInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlJobInfo.ImeMode")));
			this.pnlJobInfo.Location = ((System.Drawing.Point)(resources.GetObject("pnlJobInfo.Location")));
			this.pnlJobInfo.Name = "pnlJobInfo";
			this.pnlJobInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlJobInfo.RightToLeft")));
			this.pnlJobInfo.Size = ((System.Drawing.Size)(resources.GetObject("pnlJobInfo.Size")));
			this.pnlJobInfo.TabIndex = ((int)(resources.GetObject("pnlJobInfo.TabIndex")));
			this.pnlJobInfo.Text = resources.GetString("pnlJobInfo.Text");
			this.pnlJobInfo.Visible = ((bool)(resources.GetObject("pnlJobInfo.Visible")));
			// 
			// pnlThumbnail
			// 
			this.pnlThumbnail.AccessibleDescription = ((string)(resources.GetObject("pnlThumbnail.AccessibleDescription")));
			this.pnlThumbnail.AccessibleName = ((string)(resources.GetObject("pnlThumbnail.AccessibleName")));
			this.pnlThumbnail.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlThumbnail.Anchor")));
			this.pnlThumbnail.AutoScroll = ((bool)(resources.GetObject("pnlThumbnail.AutoScroll")));
			this.pnlThumbnail.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlThumbnail.AutoScrollMargin")));
			this.pnlThumbnail.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlThumbnail.AutoScrollMinSize")));
			this.pnlThumbnail.BackColor = System.Drawing.SystemColors.Window;
			this.pnlThumbnail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlThumbnail.BackgroundImage")));
			this.pnlThumbnail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlThumbnail.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlThumbnail.Dock")));
			this.pnlThumbnail.Enabled = ((bool)(resources.GetObject("pnlThumbnail.Enabled")));
			this.pnlThumbnail.Font = ((System.Drawing.Font)(resources.GetObject("pnlThumbnail.Font")));
			this.pnlThumbnail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlThumbnail.ImeMode")));
			this.pnlThumbnail.Location = ((System.Drawing.Point)(resources.GetObject("pnlThumbnail.Location")));
			this.pnlThumbnail.Name = "pnlThumbnail";
			this.pnlThumbnail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlThumbnail.RightToLeft")));
			this.pnlThumbnail.Size = ((System.Drawing.Size)(resources.GetObject("pnlThumbnail.Size")));
			this.pnlThumbnail.TabIndex = ((int)(resources.GetObject("pnlThumbnail.TabIndex")));
			this.pnlThumbnail.Text = resources.GetString("pnlThumbnail.Text");
			this.pnlThumbnail.Visible = ((bool)(resources.GetObject("pnlThumbnail.Visible")));
			this.pnlThumbnail.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlThumbnail_Paint);
			// 
			// lblThumbnail
			// 
			this.lblThumbnail.AccessibleDescription = ((string)(resources.GetObject("lblThumbnail.AccessibleDescription")));
			this.lblThumbnail.AccessibleName = ((string)(resources.GetObject("lblThumbnail.AccessibleName")));
			this.lblThumbnail.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblThumbnail.Anchor")));
			this.lblThumbnail.AutoSize = ((bool)(resources.GetObject("lblThumbnail.AutoSize")));
			this.lblThumbnail.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblThumbnail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblThumbnail.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblThumbnail.Dock")));
			this.lblThumbnail.Enabled = ((bool)(resources.GetObject("lblThumbnail.Enabled")));
			this.lblThumbnail.Font = ((System.Drawing.Font)(resources.GetObject("lblThumbnail.Font")));
			this.lblThumbnail.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblThumbnail.Image = ((System.Drawing.Image)(resources.GetObject("lblThumbnail.Image")));
			this.lblThumbnail.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblThumbnail.ImageAlign")));
			this.lblThumbnail.ImageIndex = ((int)(resources.GetObject("lblThumbnail.ImageIndex")));
			this.lblThumbnail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblThumbnail.ImeMode")));
			this.lblThumbnail.Location = ((System.Drawing.Point)(resources.GetObject("lblThumbnail.Location")));
			this.lblThumbnail.Name = "lblThumbnail";
			this.lblThumbnail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblThumbnail.RightToLeft")));
			this.lblThumbnail.Size = ((System.Drawing.Size)(resources.GetObject("lblThumbnail.Size")));
			this.lblThumbnail.TabIndex = ((int)(resources.GetObject("lblThumbnail.TabIndex")));
			this.lblThumbnail.Text = resources.GetString("lblThumbnail.Text");
			this.lblThumbnail.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblThumbnail.TextAlign")));
			this.lblThumbnail.Visible = ((bool)(resources.GetObject("lblThumbnail.Visible")));
			// 
			// txtJobInfo
			// 
			this.txtJobInfo.AccessibleDescription = ((string)(resources.GetObject("txtJobInfo.AccessibleDescription")));
			this.txtJobInfo.AccessibleName = ((string)(resources.GetObject("txtJobInfo.AccessibleName")));
			this.txtJobInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtJobInfo.Anchor")));
			this.txtJobInfo.AutoSize = ((bool)(resources.GetObject("txtJobInfo.AutoSize")));
			this.txtJobInfo.BackColor = System.Drawing.SystemColors.Control;
			this.txtJobInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtJobInfo.BackgroundImage")));
			this.txtJobInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtJobInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtJobInfo.Dock")));
			this.txtJobInfo.Enabled = ((bool)(resources.GetObject("txtJobInfo.Enabled")));
			this.txtJobInfo.Font = ((System.Drawing.Font)(resources.GetObject("txtJobInfo.Font")));
			this.txtJobInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtJobInfo.ImeMode")));
			this.txtJobInfo.Location = ((System.Drawing.Point)(resources.GetObject("txtJobInfo.Location")));
			this.txtJobInfo.MaxLength = ((int)(resources.GetObject("txtJobInfo.MaxLength")));
			this.txtJobInfo.Multiline = ((bool)(resources.GetObject("txtJobInfo.Multiline")));
			this.txtJobInfo.Name = "txtJobInfo";
			this.txtJobInfo.PasswordChar = ((char)(resources.GetObject("txtJobInfo.PasswordChar")));
			this.txtJobInfo.ReadOnly = true;
			this.txtJobInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtJobInfo.RightToLeft")));
			this.txtJobInfo.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtJobInfo.ScrollBars")));
			this.txtJobInfo.Size = ((System.Drawing.Size)(resources.GetObject("txtJobInfo.Size")));
			this.txtJobInfo.TabIndex = ((int)(resources.GetObject("txtJobInfo.TabIndex")));
			this.txtJobInfo.TabStop = false;
			this.txtJobInfo.Text = resources.GetString("txtJobInfo.Text");
			this.txtJobInfo.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtJobInfo.TextAlign")));
			this.txtJobInfo.Visible = ((bool)(resources.GetObject("txtJobInfo.Visible")));
			this.txtJobInfo.WordWrap = ((bool)(resources.GetObject("txtJobInfo.WordWrap")));
			// 
			// lblJobInfo
			// 
			this.lblJobInfo.AccessibleDescription = ((string)(resources.GetObject("lblJobInfo.AccessibleDescription")));
			this.lblJobInfo.AccessibleName = ((string)(resources.GetObject("lblJobInfo.AccessibleName")));
			this.lblJobInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblJobInfo.Anchor")));
			this.lblJobInfo.AutoSize = ((bool)(resources.GetObject("lblJobInfo.AutoSize")));
			this.lblJobInfo.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblJobInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblJobInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblJobInfo.Dock")));
			this.lblJobInfo.Enabled = ((bool)(resources.GetObject("lblJobInfo.Enabled")));
			this.lblJobInfo.Font = ((System.Drawing.Font)(resources.GetObject("lblJobInfo.Font")));
			this.lblJobInfo.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblJobInfo.Image = ((System.Drawing.Image)(resources.GetObject("lblJobInfo.Image")));
			this.lblJobInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblJobInfo.ImageAlign")));
			this.lblJobInfo.ImageIndex = ((int)(resources.GetObject("lblJobInfo.ImageIndex")));
			this.lblJobInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblJobInfo.ImeMode")));
			this.lblJobInfo.Location = ((System.Drawing.Point)(resources.GetObject("lblJobInfo.Location")));
			this.lblJobInfo.Name = "lblJobInfo";
			this.lblJobInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblJobInfo.RightToLeft")));
			this.lblJobInfo.Size = ((System.Drawing.Size)(resources.GetObject("lblJobInfo.Size")));
			this.lblJobInfo.TabIndex = ((int)(resources.GetObject("lblJobInfo.TabIndex")));
			this.lblJobInfo.Text = resources.GetString("lblJobInfo.Text");
			this.lblJobInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblJobInfo.TextAlign")));
			this.lblJobInfo.Visible = ((bool)(resources.GetObject("lblJobInfo.Visible")));
			// 
			// CurOutputViewCtrl
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlCurOutputProgress,
																		  this.pnlJobInfo});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "CurOutputViewCtrl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.Load += new System.EventHandler(this.CurOutputViewCtrl_Load);
			this.pnlJobInfo.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region "Functions"
		#region "Add Job to Current"
		public void AddJobToCurOutput(string filePath)
		{
			// Reads the job attributes from the raster file and passes no thumbnail, so the
			// thumbnail panel stays empty.
			HeldJobInfo jInfo = new HeldJobInfo(new RasterFileInfo(filePath));

			Image img = null;
			
			AddJobToCurOutput(jInfo, img);
		}

		public void AddJobToCurOutput(HeldJobInfo jInfo, Image thumbnail)
		{
			// Created once and then reused; each later call overwrites every field listed below.
			if(_curJobInfo == null) {
				_curJobInfo = new HeldJobListMgr.CurJobInfo();
			}

			_curJobInfo.FileName = jInfo.FileName;
			_curJobInfo.FileSize = jInfo.FileSize;

			_curJobInfo.JobName = jInfo.JobName;
			_curJobInfo.User = jInfo.UserName;
			_curJobInfo.Page = jInfo.PageNumber;
			_curJobInfo.nCopies = jInfo.NumberOfCopies;
			_curJobInfo.nCopiesOutputed = jInfo.CopiesPrinted;
			_curJobInfo.Lock = jInfo.Lock;
			_curJobInfo.bChgAllPages = jInfo.ChangeAllPagesInJob;
			_curJobInfo.InternalID = jInfo.InternalID;

			// Overwritten on every call; MoveJobToOtherQueue reads this same file back to restore
			// lock and copy counts.
			string jobInfoPath = _appCfg.GetAppHeldCurrentFolder() + @"\CurJobInfo.inf";
			WriteXmlCurJobFile(jobInfoPath, _curJobInfo);

			// Disposes the previous thumbnail before storing the new one, even if the new one is
			// null.
			if(_imgThumbnail != null) {
				_imgThumbnail.Dispose();
				_imgThumbnail = null;
			}
			_imgThumbnail = thumbnail;

			RefreshCurrentOutputView(0);
		}

		public void SetCurOutputThumbnail(Image thumbnail)
		{
			if(_imgThumbnail != null) {
				_imgThumbnail.Dispose();
				_imgThumbnail = null;
			}
			// The first refresh runs with no image and leaves the thumbnail area alone; the second
			// draws the new image. Both reset the progress bar to 0.
			RefreshCurrentOutputView(0);
			_imgThumbnail = thumbnail;
			RefreshCurrentOutputView(0);
		}
		#endregion
		#region "Add Job to other JobList"
		public void MoveJobToOtherQueue(JobFileViewCtrl targetCtrl, string targetFolder, bool bHead, string errMsg)
		{
			if(_curJobInfo == null) {
				return;
			}

			string path;
			// The job file is expected at activeFolder\InternalID\FileName; if it is missing,
			// nothing is moved.
			path = _appCfg.GetAppHeldActiveFolder() + @"\" + _curJobInfo.InternalID + @"\" + _curJobInfo.FileName;

			if(File.Exists(path) == false) {
				return;
			}

			HeldJobInfo newJob = null;
			HeldJobListMgr.CurJobInfo curInfo = null;

			string srcFolder = _appCfg.GetAppHeldActiveFolder() + @"\" + _curJobInfo.InternalID;
			string trgFolder = targetFolder + "\\" + _curJobInfo.InternalID;
			string trgFile = trgFolder + "\\" + _curJobInfo.FileName;
		
			// Moves the whole job folder. Directory.Move throws if the target folder already
			// exists, and the move is skipped when source and target paths match.
			if(srcFolder != trgFolder) {
				Directory.Move(srcFolder, trgFolder);
			}
			if(File.Exists(trgFile) == false) {
               return;
			}
			// Only a .RAS file has its header parsed; .PGB and any other extension get an empty
			// HeldJobInfo that is filled only with the fields set below.
			if(trgFile.Substring(trgFile.Length - 4, 4).ToUpper() == ".RAS") {
				newJob = new HeldJobInfo(new RasterFileInfo(trgFile));
			}
            else if(trgFile.Substring(trgFile.Length - 4, 4).ToUpper() == ".PGB") {
				newJob = new HeldJobInfo();
			}
			else {
				newJob = new HeldJobInfo();
			}

			//Lockなどの属性を設定
			curInfo = null;
			string curInfoPath = "";
			curInfoPath = _appCfg.GetAppHeldCurrentFolder() + @"\CurJobInfo.inf";
			// The saved file's counts are used as they are. The cached fallback adds one to the
			// printed count, e.g. nCopiesOutputed 2 gives CopiesPrinted 3.
			if(File.Exists(curInfoPath) == true) {
				curInfo = ReadXmlCurJobFile(curInfoPath);
				newJob.Lock = curInfo.Lock;
				newJob.NumberOfCopies = curInfo.nCopies;
				newJob.CopiesPrinted  = curInfo.nCopiesOutputed;
			}
			else {
				newJob.Lock = _curJobInfo.Lock;
				newJob.NumberOfCopies = _curJobInfo.nCopies;
				newJob.CopiesPrinted  = _curJobInfo.nCopiesOutputed + 1;
			}

			//エラー状態を設定
			if(errMsg != "") {
				newJob.LastError = errMsg;
				newJob.OutputStatus = HeldJobInfo.OUTPUT_STATUS_FAILED;
			}
			else {
				newJob.OutputStatus = HeldJobInfo.OUTPUT_STATUS_SUCCEED;		//出力済み
			}
			targetCtrl.AddExistingJobToJobList(newJob, bHead);
		}
		public void MoveJobToOtherQueue(JobFileViewCtrl targetCtrl, string targetFolder, bool bHead)
		{
			MoveJobToOtherQueue(targetCtrl, targetFolder, bHead, "");
		}
		#endregion

		public static void	WriteXmlCurJobFile(string fileName, HeldJobListMgr.CurJobInfo curInfo)
		{
			Rps2XmlFunction.SaveXmlCurrentOutputJobInfo(fileName, curInfo);
		}

		public static HeldJobListMgr.CurJobInfo ReadXmlCurJobFile(string fileName)
		{
			HeldJobListMgr.CurJobInfo curInfo = new HeldJobListMgr.CurJobInfo();
			Rps2XmlFunction.LoadXmlCurrentOutputJobInfo(fileName, curInfo);
			return curInfo;
		}

		/// <summary>
		/// Ten lines in a fixed order: name, size, job, user, page, copies, printed, lock,
		/// all-pages flag, ID. ReadTxtCurJobFile depends on this exact order.
		/// </summary>
		public static	void	WriteTxtCurJobFile(string fileName, HeldJobListMgr.CurJobInfo curInfo)
		{
			StreamWriter jobInfoWriter = new StreamWriter(fileName, false);
			//印刷ファイル名
			jobInfoWriter.WriteLine(curInfo.FileName);
			// ファイルサイズ
			jobInfoWriter.WriteLine(curInfo.FileSize.ToString());
			// ジョブ名
			jobInfoWriter.WriteLine(curInfo.JobName);
			// ユーザー名
			jobInfoWriter.WriteLine(curInfo.User);
			// ページ数
			jobInfoWriter.WriteLine(curInfo.Page.ToString());
			// 印刷部数
			jobInfoWriter.WriteLine(curInfo.nCopies.ToString());
			// 印刷済み部数
			jobInfoWriter.WriteLine(curInfo.nCopiesOutputed.ToString());
			// ロック
			jobInfoWriter.WriteLine(curInfo.Lock?"TRUE":"FALSE");
			//全ページ変更許可？
			jobInfoWriter.WriteLine(curInfo.bChgAllPages?"TRUE":"FALSE");
			//InternalID
			jobInfoWriter.WriteLine(curInfo.InternalID);

			//ファイルクローズ
			jobInfoWriter.Close();
		}

		public static HeldJobListMgr.CurJobInfo ReadTxtCurJobFile(string fileName)
		{
			HeldJobListMgr.CurJobInfo  curInfo = new HeldJobListMgr.CurJobInfo();
			//インフォ ファイル オープン
			StreamReader jobInfoReader = new StreamReader(fileName);

			curInfo.FileName			= jobInfoReader.ReadLine();
			// int.Parse throws on a non-numeric line, and on a missing line because ReadLine then
			// returns null.
			curInfo.FileSize			= int.Parse(jobInfoReader.ReadLine());
			curInfo.JobName				= jobInfoReader.ReadLine();
			curInfo.User				= jobInfoReader.ReadLine();
			curInfo.Page				= int.Parse(jobInfoReader.ReadLine());
			curInfo.nCopies				= int.Parse(jobInfoReader.ReadLine());
			curInfo.nCopiesOutputed		= int.Parse(jobInfoReader.ReadLine());
			// Only the exact text "TRUE" gives true; any other text, including "true", gives
			// false.
			curInfo.Lock				= jobInfoReader.ReadLine()=="TRUE"?true:false;
			curInfo.bChgAllPages		= jobInfoReader.ReadLine()=="TRUE"?true:false;
			curInfo.InternalID			= jobInfoReader.ReadLine();
			
			//ファイルクローズ
			jobInfoReader.Close();
			return curInfo;
		}

		//--------------------------------------------------------------
		// 印刷進捗の表示を更新する。
		public void DoRefreshOutputView(int percent)
		{
			_percent = percent;
			// Refresh repaints right away, so the Paint handler sees the percent stored just
			// above.
			this.pnlCurOutputProgress.Refresh();
		}

		public void RefreshCurrentOutputView(int percent)
		{
			if(_curJobInfo != null) {
				txtJobInfo.Text = "Job Name : " + _curJobInfo.JobName + Environment.NewLine
					+ "File Name : " + _curJobInfo.FileName + Environment.NewLine
					+ "User : " + _curJobInfo.User + Environment.NewLine
					+ "Page : " + _curJobInfo.Page.ToString() + Environment.NewLine
					+ "Copies : " + _curJobInfo.nCopies.ToString();
			}
			if(_imgThumbnail != null) {
				if(_graThumbnail == null) {
					// Draws straight onto the panel, outside a Paint event. pnlThumbnail_Paint
					// draws the image again whenever the panel repaints.
					_graThumbnail = pnlThumbnail.CreateGraphics();
				}
				_graThumbnail.DrawImage(_imgThumbnail, 0, 0, pnlThumbnail.Width, pnlThumbnail.Height);
			}
			DoRefreshOutputView(percent);
		}

		public void SetCurrentOutputProgress(int percent)
		{
			DoRefreshOutputView(percent);
		}
		
		//--------------------------------------------------------------
		// Clear Current Output
		public void ClearCurrectOutput()
		{
			// Clears only the display. _curJobInfo is kept, so a later RefreshCurrentOutputView
			// shows the previous job's text again.
			txtJobInfo.Text = Environment.NewLine;
			try {
				if(_graThumbnail == null) {
					_graThumbnail = pnlThumbnail.CreateGraphics();
				}
				if(_graProgress == null) {
					_graProgress = pnlCurOutputProgress.CreateGraphics();
				}
				// The inner try lets the thumbnail still be disposed if clearing the surface
				// fails.
				try {
					_graThumbnail.Clear(SystemColors.Window);
				} catch {}
				if(_imgThumbnail != null) {
					_imgThumbnail.Dispose();
					_imgThumbnail = null;
				}
			} catch {}
			try {
				_graProgress.Clear(SystemColors.Window);
			} catch {}
		}

		//--------------------------------------------------------------
		// 印刷進捗グラフのサイズが変わった時に描画領域を作り直して消去する。
		private void pnlCurOutputProgress_Resize(object sender, System.EventArgs e)
		{
			// A Graphics taken before the resize keeps the old surface size, so a new one is taken
			// for the new size.
			if(_graProgress != null) {
				_graProgress.Dispose();
				_graProgress = pnlCurOutputProgress.CreateGraphics();
			}
			if(_graProgress == null) {
				_graProgress = pnlCurOutputProgress.CreateGraphics();
			}
			try {
				_graProgress.Clear(SystemColors.Window);
			} catch {}
			
		}

		private void pnlCurOutputProgress_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(_percent > 0) {
				// The bar width is scaled to the client width, multiplying before dividing so
				// integer division does not round small values down to zero. Example: 45% of a
				// 200-pixel panel gives a bar 90 pixels wide and 20 pixels high.
				e.Graphics.FillRectangle(Brushes.DarkBlue, 0, 0, (_percent * pnlCurOutputProgress.ClientSize.Width) / 100, 20);
				e.Graphics.DrawString(_percent.ToString() + "%", this.Font, Brushes.White, 0, 2);
			}
		}

		private void pnlThumbnail_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(_imgThumbnail != null) {
				e.Graphics.DrawImage(_imgThumbnail, 0, 0, pnlThumbnail.Width, pnlThumbnail.Height);
			}
		}


		#endregion
		#region String
		public void ReloadControlString()
		{
			ChangeStringOfInitializeComponent();
		}

		/// <summary>
		/// Reloads only the Text properties, using the current UI culture. This also replaces the
		/// job summary in txtJobInfo with its resource text until the next refresh.
		/// </summary>
		private void ChangeStringOfInitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CurOutputViewCtrl));
			this.pnlCurOutputProgress.Text = resources.GetString("pnlCurOutputProgress.Text");
			this.pnlJobInfo.Text = resources.GetString("pnlJobInfo.Text");
			this.pnlThumbnail.Text = resources.GetString("pnlThumbnail.Text");
			this.lblThumbnail.Text = resources.GetString("lblThumbnail.Text");
			this.txtJobInfo.Text = resources.GetString("txtJobInfo.Text");
			this.lblJobInfo.Text= resources.GetString("lblJobInfo.Text");
		}
		#endregion

		private void CurOutputViewCtrl_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
