/*
 * A Windows Forms control that shows the raster job files of one print queue in a detail list,
 * with a text pane and a thumbnail for the selected job. Rows mirror the order of a
 * HeldJobListMgr: the manager scans the folder and raises AddNewJobEvent, and OnAddNewJob turns
 * each event into a row whose Tag holds the job's full file path. User actions from the context
 * menu, column clicks and drag and drop either reorder rows and manager entries together or raise
 * events (MoveJobEvent, JobNumberEvent, page setup events) for the owning form to act on. Other
 * queues' controls are driven through the public Move… and Add… methods, which hand HeldJobInfo
 * objects from one manager to another. The queue identity is a string holding an AppQueueCtrlIndex
 * member name, which is compared as a string throughout.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.IO;


namespace Zalnoro.Rps2
{
	/// <summary>
	/// Hosts one queue view; the owner subscribes to the public events and supplies the queue
	/// folder and queue name at construction.
	/// </summary>
	public class JobFileViewCtrl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel pnlJobInfo;
		private System.Windows.Forms.Panel pnlJobList;
		/// <summary>
		/// Each row's Tag is the job's full file path, and the row order is kept equal to the
		/// HeldJobListMgr order so index-based manager calls line up with row indices.
		/// </summary>
		private System.Windows.Forms.ListView lvwJobList;
		private System.Windows.Forms.Label lblJobInfo;
		/// <summary>
		/// Read-only pane that DoFileListJobSelection fills with the first selected job's details.
		/// </summary>
		private System.Windows.Forms.TextBox txtJobInfo;
		private System.Windows.Forms.Label lblThumbnail;
		/// <summary>
		/// Painted by hand through CreateGraphics and the Paint handler rather than by a child
		/// PictureBox, so the cached _imgThumbnail has to be redrawn on every Paint.
		/// </summary>
		private System.Windows.Forms.Panel pnlThumbnail;
		private System.Windows.Forms.ColumnHeader columnJobName;
		private System.Windows.Forms.ColumnHeader columnUserName;
		private System.Windows.Forms.ColumnHeader columnPage;
		private System.Windows.Forms.ContextMenu contextJobList;
		private System.Windows.Forms.MenuItem menuJobListInfo;
		private System.Windows.Forms.MenuItem menuJobListPreview;
		private System.Windows.Forms.MenuItem menuJobListLock;
		private System.Windows.Forms.MenuItem menuJobListUnlock;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuJobListMoveTo;
		private System.Windows.Forms.MenuItem menuJobListMoveToReady;
		private System.Windows.Forms.MenuItem menuJobListMoveToActive;
		private System.Windows.Forms.MenuItem menuJobListMoveToHeld;
		private System.Windows.Forms.MenuItem menuJobListMoveToError;
		private System.Windows.Forms.MenuItem menuJobListSendTo;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuJobListDelete;
		private System.Windows.Forms.MenuItem menuJobListSelectAll;
		private System.Windows.Forms.MenuItem menuJobListSelectNone;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuJobListMoveToTop;
		private System.Windows.Forms.MenuItem menuJobListMoveToBottom;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuJobListPageSetup;
		private System.Windows.Forms.ColumnHeader columnTime;
		private System.Windows.Forms.ColumnHeader columnDate;
		private System.Windows.Forms.ImageList imageListJobIcon;
		private System.Windows.Forms.MenuItem menuJobListPageCropping;
		private System.Windows.Forms.MenuItem menuJobListStepAndRepeat;
		private System.Windows.Forms.MenuItem menuJobListTiling;
		private System.Windows.Forms.MenuItem menuJobListNoPageSetup;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuJobListSortBy;
		private System.Windows.Forms.MenuItem menuJobListSortByWidth;
		private System.Windows.Forms.MenuItem menuJobListSortByHeight;
		private System.Windows.Forms.MenuItem menuJobListSortByName;
		private System.Windows.Forms.MenuItem menuJobListSortByTime;
		private System.Windows.Forms.MenuItem menuJobListSortByFileName;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Builds the view for one queue: queueIndex is the AppQueueCtrlIndex member name of that
		/// queue and folder is scanned by the job list manager. bColorExpress hides the Send To
		/// menu item.
		/// </summary>
		public JobFileViewCtrl(string folder, string queueIndex, bool bColorExpress)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			_bColorExpress = bColorExpress;

			// Wired here instead of in InitializeComponent; the handler sets the menu item states
			// from the selection each time the menu opens.
			contextJobList.Popup += new EventHandler(contextJobList_Popup);

			_queueIndex = queueIndex;
			menuJobListMoveToReady.Enabled = true;
			menuJobListMoveToActive.Enabled = true;
			menuJobListMoveToHeld.Enabled = true;
			menuJobListMoveToError.Enabled = true;
			// The Move To entry that points back at this queue is disabled, so a job cannot be
			// moved onto its own queue; an unknown queue name leaves all four enabled.
			if (_queueIndex == RpsMainForm.AppQueueCtrlIndex.ReadyQueue.ToString()) {
				menuJobListMoveToReady.Enabled = false;
			}
			else if (_queueIndex == RpsMainForm.AppQueueCtrlIndex.ActiveQueue.ToString()) {
				menuJobListMoveToActive.Enabled = false;
			}
			else if (_queueIndex == RpsMainForm.AppQueueCtrlIndex.HeldQueue.ToString()) {
				menuJobListMoveToHeld.Enabled = false;
			}
			else if (_queueIndex == RpsMainForm.AppQueueCtrlIndex.ErrorQueue.ToString()) {
				menuJobListMoveToError.Enabled = false;
			}

			_dragOverCount = 0;
			_tnWidth = 0;
			_tnHeight = 0;

			// Unit for the image size and resolution strings in the info pane; ResetJobListSetting
			// reloads it.
			_curUnit = Rps2IniFunction.LoadIniDeviceSetupDlgUnit();

			// Must run after _queueIndex is set, because the manager's scan can raise AddNewJob
			// and read-error events at once, and those handlers report _queueIndex.
			InitJobListMgr(folder);

			if (_bColorExpress) {
				menuJobListSendTo.Visible = false;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Standard designer disposal; only the components container is disposed here, not
			// _imgThumbnail.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(JobFileViewCtrl));
			this.pnlJobInfo = new System.Windows.Forms.Panel();
			this.pnlThumbnail = new System.Windows.Forms.Panel();
			this.lblThumbnail = new System.Windows.Forms.Label();
			this.txtJobInfo = new System.Windows.Forms.TextBox();
			this.lblJobInfo = new System.Windows.Forms.Label();
			this.pnlJobList = new System.Windows.Forms.Panel();
			this.lvwJobList = new System.Windows.Forms.ListView();
			this.columnJobName = new System.Windows.Forms.ColumnHeader();
			this.columnUserName = new System.Windows.Forms.ColumnHeader();
			this.columnPage = new System.Windows.Forms.ColumnHeader();
			this.columnTime = new System.Windows.Forms.ColumnHeader();
			this.columnDate = new System.Windows.Forms.ColumnHeader();
			this.contextJobList = new System.Windows.Forms.ContextMenu();
			this.menuJobListInfo = new System.Windows.Forms.MenuItem();
			this.menuJobListPreview = new System.Windows.Forms.MenuItem();
			this.menuJobListLock = new System.Windows.Forms.MenuItem();
			this.menuJobListUnlock = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuJobListMoveTo = new System.Windows.Forms.MenuItem();
			this.menuJobListMoveToReady = new System.Windows.Forms.MenuItem();
			this.menuJobListMoveToActive = new System.Windows.Forms.MenuItem();
			this.menuJobListMoveToHeld = new System.Windows.Forms.MenuItem();
			this.menuJobListMoveToError = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuJobListMoveToTop = new System.Windows.Forms.MenuItem();
			this.menuJobListMoveToBottom = new System.Windows.Forms.MenuItem();
			this.menuJobListSendTo = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuJobListSortBy = new System.Windows.Forms.MenuItem();
			this.menuJobListSortByName = new System.Windows.Forms.MenuItem();
			this.menuJobListSortByTime = new System.Windows.Forms.MenuItem();
			this.menuJobListSortByFileName = new System.Windows.Forms.MenuItem();
			this.menuJobListSortByWidth = new System.Windows.Forms.MenuItem();
			this.menuJobListSortByHeight = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuJobListDelete = new System.Windows.Forms.MenuItem();
			this.menuJobListSelectAll = new System.Windows.Forms.MenuItem();
			this.menuJobListSelectNone = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuJobListPageSetup = new System.Windows.Forms.MenuItem();
			this.menuJobListNoPageSetup = new System.Windows.Forms.MenuItem();
			this.menuJobListPageCropping = new System.Windows.Forms.MenuItem();
			this.menuJobListStepAndRepeat = new System.Windows.Forms.MenuItem();
			this.menuJobListTiling = new System.Windows.Forms.MenuItem();
			this.imageListJobIcon = new System.Windows.Forms.ImageList(this.components);
			this.pnlJobInfo.SuspendLayout();
			this.pnlJobList.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlJobInfo
			// 
			this.pnlJobInfo.AccessibleDescription = resources.GetString("pnlJobInfo.AccessibleDescription");
			this.pnlJobInfo.AccessibleName = resources.GetString("pnlJobInfo.AccessibleName");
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
			this.pnlThumbnail.AccessibleDescription = resources.GetString("pnlThumbnail.AccessibleDescription");
			this.pnlThumbnail.AccessibleName = resources.GetString("pnlThumbnail.AccessibleName");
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
			this.lblThumbnail.AccessibleDescription = resources.GetString("lblThumbnail.AccessibleDescription");
			this.lblThumbnail.AccessibleName = resources.GetString("lblThumbnail.AccessibleName");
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
			this.txtJobInfo.AccessibleDescription = resources.GetString("txtJobInfo.AccessibleDescription");
			this.txtJobInfo.AccessibleName = resources.GetString("txtJobInfo.AccessibleName");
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
			this.lblJobInfo.AccessibleDescription = resources.GetString("lblJobInfo.AccessibleDescription");
			this.lblJobInfo.AccessibleName = resources.GetString("lblJobInfo.AccessibleName");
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
			// pnlJobList
			// 
			this.pnlJobList.AccessibleDescription = resources.GetString("pnlJobList.AccessibleDescription");
			this.pnlJobList.AccessibleName = resources.GetString("pnlJobList.AccessibleName");
			this.pnlJobList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlJobList.Anchor")));
			this.pnlJobList.AutoScroll = ((bool)(resources.GetObject("pnlJobList.AutoScroll")));
			this.pnlJobList.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlJobList.AutoScrollMargin")));
			this.pnlJobList.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlJobList.AutoScrollMinSize")));
			this.pnlJobList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlJobList.BackgroundImage")));
			this.pnlJobList.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.lvwJobList});
			this.pnlJobList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlJobList.Dock")));
			this.pnlJobList.Enabled = ((bool)(resources.GetObject("pnlJobList.Enabled")));
			this.pnlJobList.Font = ((System.Drawing.Font)(resources.GetObject("pnlJobList.Font")));
			this.pnlJobList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlJobList.ImeMode")));
			this.pnlJobList.Location = ((System.Drawing.Point)(resources.GetObject("pnlJobList.Location")));
			this.pnlJobList.Name = "pnlJobList";
			this.pnlJobList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlJobList.RightToLeft")));
			this.pnlJobList.Size = ((System.Drawing.Size)(resources.GetObject("pnlJobList.Size")));
			this.pnlJobList.TabIndex = ((int)(resources.GetObject("pnlJobList.TabIndex")));
			this.pnlJobList.Text = resources.GetString("pnlJobList.Text");
			this.pnlJobList.Visible = ((bool)(resources.GetObject("pnlJobList.Visible")));
			this.pnlJobList.SizeChanged += new System.EventHandler(this.pnlJobList_SizeChanged);
			// 
			// lvwJobList
			// 
			this.lvwJobList.AccessibleDescription = resources.GetString("lvwJobList.AccessibleDescription");
			this.lvwJobList.AccessibleName = resources.GetString("lvwJobList.AccessibleName");
			this.lvwJobList.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lvwJobList.Alignment")));
			this.lvwJobList.AllowDrop = true;
			this.lvwJobList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lvwJobList.Anchor")));
			this.lvwJobList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lvwJobList.BackgroundImage")));
			this.lvwJobList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.columnJobName,
																						 this.columnUserName,
																						 this.columnPage,
																						 this.columnTime,
																						 this.columnDate});
			this.lvwJobList.ContextMenu = this.contextJobList;
			this.lvwJobList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lvwJobList.Dock")));
			this.lvwJobList.Enabled = ((bool)(resources.GetObject("lvwJobList.Enabled")));
			this.lvwJobList.Font = ((System.Drawing.Font)(resources.GetObject("lvwJobList.Font")));
			this.lvwJobList.FullRowSelect = true;
			this.lvwJobList.HideSelection = false;
			this.lvwJobList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lvwJobList.ImeMode")));
			this.lvwJobList.LabelWrap = ((bool)(resources.GetObject("lvwJobList.LabelWrap")));
			this.lvwJobList.Location = ((System.Drawing.Point)(resources.GetObject("lvwJobList.Location")));
			this.lvwJobList.Name = "lvwJobList";
			this.lvwJobList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lvwJobList.RightToLeft")));
			this.lvwJobList.Size = ((System.Drawing.Size)(resources.GetObject("lvwJobList.Size")));
			this.lvwJobList.SmallImageList = this.imageListJobIcon;
			this.lvwJobList.TabIndex = ((int)(resources.GetObject("lvwJobList.TabIndex")));
			this.lvwJobList.Text = resources.GetString("lvwJobList.Text");
			this.lvwJobList.View = System.Windows.Forms.View.Details;
			this.lvwJobList.Visible = ((bool)(resources.GetObject("lvwJobList.Visible")));
			this.lvwJobList.Resize += new System.EventHandler(this.lvwJobList_Resize);
			this.lvwJobList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvwJobList_MouseDown);
			this.lvwJobList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwJobList_MouseUp);
			this.lvwJobList.DragOver += new System.Windows.Forms.DragEventHandler(this.lvwJobList_DragOver);
			this.lvwJobList.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvwJobList_DragDrop);
			this.lvwJobList.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvwJobList_DragEnter);
			this.lvwJobList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwJobList_ColumnClick);
			this.lvwJobList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvwJobList_MouseMove);
			this.lvwJobList.SelectedIndexChanged += new System.EventHandler(this.lvwJobList_SelectedIndexChanged);
			// 
			// columnJobName
			// 
			this.columnJobName.Text = resources.GetString("columnJobName.Text");
			this.columnJobName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnJobName.TextAlign")));
			this.columnJobName.Width = ((int)(resources.GetObject("columnJobName.Width")));
			// 
			// columnUserName
			// 
			this.columnUserName.Text = resources.GetString("columnUserName.Text");
			this.columnUserName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnUserName.TextAlign")));
			this.columnUserName.Width = ((int)(resources.GetObject("columnUserName.Width")));
			// 
			// columnPage
			// 
			this.columnPage.Text = resources.GetString("columnPage.Text");
			this.columnPage.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnPage.TextAlign")));
			this.columnPage.Width = ((int)(resources.GetObject("columnPage.Width")));
			// 
			// columnTime
			// 
			this.columnTime.Text = resources.GetString("columnTime.Text");
			this.columnTime.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnTime.TextAlign")));
			this.columnTime.Width = ((int)(resources.GetObject("columnTime.Width")));
			// 
			// columnDate
			// 
			this.columnDate.Text = resources.GetString("columnDate.Text");
			this.columnDate.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnDate.TextAlign")));
			this.columnDate.Width = ((int)(resources.GetObject("columnDate.Width")));
			// 
			// contextJobList
			// 
			this.contextJobList.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.menuJobListInfo,
																						   this.menuJobListPreview,
																						   this.menuJobListLock,
																						   this.menuJobListUnlock,
																						   this.menuItem8,
																						   this.menuJobListMoveTo,
																						   this.menuJobListSendTo,
																						   this.menuItem5,
																						   this.menuJobListSortBy,
																						   this.menuItem6,
																						   this.menuJobListDelete,
																						   this.menuJobListSelectAll,
																						   this.menuJobListSelectNone,
																						   this.menuItem2,
																						   this.menuJobListPageSetup});
			this.contextJobList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextJobList.RightToLeft")));
			// 
			// menuJobListInfo
			// 
			this.menuJobListInfo.Enabled = ((bool)(resources.GetObject("menuJobListInfo.Enabled")));
			this.menuJobListInfo.Index = 0;
			this.menuJobListInfo.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListInfo.Shortcut")));
			this.menuJobListInfo.ShowShortcut = ((bool)(resources.GetObject("menuJobListInfo.ShowShortcut")));
			this.menuJobListInfo.Text = resources.GetString("menuJobListInfo.Text");
			this.menuJobListInfo.Visible = ((bool)(resources.GetObject("menuJobListInfo.Visible")));
			this.menuJobListInfo.Click += new System.EventHandler(this.menuJobListInfo_Click);
			// 
			// menuJobListPreview
			// 
			this.menuJobListPreview.Enabled = ((bool)(resources.GetObject("menuJobListPreview.Enabled")));
			this.menuJobListPreview.Index = 1;
			this.menuJobListPreview.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListPreview.Shortcut")));
			this.menuJobListPreview.ShowShortcut = ((bool)(resources.GetObject("menuJobListPreview.ShowShortcut")));
			this.menuJobListPreview.Text = resources.GetString("menuJobListPreview.Text");
			this.menuJobListPreview.Visible = ((bool)(resources.GetObject("menuJobListPreview.Visible")));
			this.menuJobListPreview.Click += new System.EventHandler(this.menuJobListPreview_Click);
			// 
			// menuJobListLock
			// 
			this.menuJobListLock.Enabled = ((bool)(resources.GetObject("menuJobListLock.Enabled")));
			this.menuJobListLock.Index = 2;
			this.menuJobListLock.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListLock.Shortcut")));
			this.menuJobListLock.ShowShortcut = ((bool)(resources.GetObject("menuJobListLock.ShowShortcut")));
			this.menuJobListLock.Text = resources.GetString("menuJobListLock.Text");
			this.menuJobListLock.Visible = ((bool)(resources.GetObject("menuJobListLock.Visible")));
			this.menuJobListLock.Click += new System.EventHandler(this.menuJobListLock_Click);
			// 
			// menuJobListUnlock
			// 
			this.menuJobListUnlock.Enabled = ((bool)(resources.GetObject("menuJobListUnlock.Enabled")));
			this.menuJobListUnlock.Index = 3;
			this.menuJobListUnlock.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListUnlock.Shortcut")));
			this.menuJobListUnlock.ShowShortcut = ((bool)(resources.GetObject("menuJobListUnlock.ShowShortcut")));
			this.menuJobListUnlock.Text = resources.GetString("menuJobListUnlock.Text");
			this.menuJobListUnlock.Visible = ((bool)(resources.GetObject("menuJobListUnlock.Visible")));
			this.menuJobListUnlock.Click += new System.EventHandler(this.menuJobListUnlock_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Enabled = ((bool)(resources.GetObject("menuItem8.Enabled")));
			this.menuItem8.Index = 4;
			this.menuItem8.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem8.Shortcut")));
			this.menuItem8.ShowShortcut = ((bool)(resources.GetObject("menuItem8.ShowShortcut")));
			this.menuItem8.Text = resources.GetString("menuItem8.Text");
			this.menuItem8.Visible = ((bool)(resources.GetObject("menuItem8.Visible")));
			// 
			// menuJobListMoveTo
			// 
			this.menuJobListMoveTo.Enabled = ((bool)(resources.GetObject("menuJobListMoveTo.Enabled")));
			this.menuJobListMoveTo.Index = 5;
			this.menuJobListMoveTo.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.menuJobListMoveToReady,
																							  this.menuJobListMoveToActive,
																							  this.menuJobListMoveToHeld,
																							  this.menuJobListMoveToError,
																							  this.menuItem1,
																							  this.menuJobListMoveToTop,
																							  this.menuJobListMoveToBottom});
			this.menuJobListMoveTo.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListMoveTo.Shortcut")));
			this.menuJobListMoveTo.ShowShortcut = ((bool)(resources.GetObject("menuJobListMoveTo.ShowShortcut")));
			this.menuJobListMoveTo.Text = resources.GetString("menuJobListMoveTo.Text");
			this.menuJobListMoveTo.Visible = ((bool)(resources.GetObject("menuJobListMoveTo.Visible")));
			// 
			// menuJobListMoveToReady
			// 
			this.menuJobListMoveToReady.Enabled = ((bool)(resources.GetObject("menuJobListMoveToReady.Enabled")));
			this.menuJobListMoveToReady.Index = 0;
			this.menuJobListMoveToReady.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListMoveToReady.Shortcut")));
			this.menuJobListMoveToReady.ShowShortcut = ((bool)(resources.GetObject("menuJobListMoveToReady.ShowShortcut")));
			this.menuJobListMoveToReady.Text = resources.GetString("menuJobListMoveToReady.Text");
			this.menuJobListMoveToReady.Visible = ((bool)(resources.GetObject("menuJobListMoveToReady.Visible")));
			this.menuJobListMoveToReady.Click += new System.EventHandler(this.menuJobListMoveToReady_Click);
			// 
			// menuJobListMoveToActive
			// 
			this.menuJobListMoveToActive.Enabled = ((bool)(resources.GetObject("menuJobListMoveToActive.Enabled")));
			this.menuJobListMoveToActive.Index = 1;
			this.menuJobListMoveToActive.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListMoveToActive.Shortcut")));
			this.menuJobListMoveToActive.ShowShortcut = ((bool)(resources.GetObject("menuJobListMoveToActive.ShowShortcut")));
			this.menuJobListMoveToActive.Text = resources.GetString("menuJobListMoveToActive.Text");
			this.menuJobListMoveToActive.Visible = ((bool)(resources.GetObject("menuJobListMoveToActive.Visible")));
			this.menuJobListMoveToActive.Click += new System.EventHandler(this.menuJobListMoveToActive_Click);
			// 
			// menuJobListMoveToHeld
			// 
			this.menuJobListMoveToHeld.Enabled = ((bool)(resources.GetObject("menuJobListMoveToHeld.Enabled")));
			this.menuJobListMoveToHeld.Index = 2;
			this.menuJobListMoveToHeld.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListMoveToHeld.Shortcut")));
			this.menuJobListMoveToHeld.ShowShortcut = ((bool)(resources.GetObject("menuJobListMoveToHeld.ShowShortcut")));
			this.menuJobListMoveToHeld.Text = resources.GetString("menuJobListMoveToHeld.Text");
			this.menuJobListMoveToHeld.Visible = ((bool)(resources.GetObject("menuJobListMoveToHeld.Visible")));
			this.menuJobListMoveToHeld.Click += new System.EventHandler(this.menuJobListMoveToHeld_Click);
			// 
			// menuJobListMoveToError
			// 
			this.menuJobListMoveToError.Enabled = ((bool)(resources.GetObject("menuJobListMoveToError.Enabled")));
			this.menuJobListMoveToError.Index = 3;
			this.menuJobListMoveToError.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListMoveToError.Shortcut")));
			this.menuJobListMoveToError.ShowShortcut = ((bool)(resources.GetObject("menuJobListMoveToError.ShowShortcut")));
			this.menuJobListMoveToError.Text = resources.GetString("menuJobListMoveToError.Text");
			this.menuJobListMoveToError.Visible = ((bool)(resources.GetObject("menuJobListMoveToError.Visible")));
			this.menuJobListMoveToError.Click += new System.EventHandler(this.menuJobListMoveToError_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
			this.menuItem1.Index = 4;
			this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
			this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
			this.menuItem1.Text = resources.GetString("menuItem1.Text");
			this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
			// 
			// menuJobListMoveToTop
			// 
			this.menuJobListMoveToTop.Enabled = ((bool)(resources.GetObject("menuJobListMoveToTop.Enabled")));
			this.menuJobListMoveToTop.Index = 5;
			this.menuJobListMoveToTop.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListMoveToTop.Shortcut")));
			this.menuJobListMoveToTop.ShowShortcut = ((bool)(resources.GetObject("menuJobListMoveToTop.ShowShortcut")));
			this.menuJobListMoveToTop.Text = resources.GetString("menuJobListMoveToTop.Text");
			this.menuJobListMoveToTop.Visible = ((bool)(resources.GetObject("menuJobListMoveToTop.Visible")));
			this.menuJobListMoveToTop.Click += new System.EventHandler(this.menuJobListMoveToTop_Click);
			// 
			// menuJobListMoveToBottom
			// 
			this.menuJobListMoveToBottom.Enabled = ((bool)(resources.GetObject("menuJobListMoveToBottom.Enabled")));
			this.menuJobListMoveToBottom.Index = 6;
			this.menuJobListMoveToBottom.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListMoveToBottom.Shortcut")));
			this.menuJobListMoveToBottom.ShowShortcut = ((bool)(resources.GetObject("menuJobListMoveToBottom.ShowShortcut")));
			this.menuJobListMoveToBottom.Text = resources.GetString("menuJobListMoveToBottom.Text");
			this.menuJobListMoveToBottom.Visible = ((bool)(resources.GetObject("menuJobListMoveToBottom.Visible")));
			this.menuJobListMoveToBottom.Click += new System.EventHandler(this.menuJobListMoveToBottom_Click);
			// 
			// menuJobListSendTo
			// 
			this.menuJobListSendTo.Enabled = ((bool)(resources.GetObject("menuJobListSendTo.Enabled")));
			this.menuJobListSendTo.Index = 6;
			this.menuJobListSendTo.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListSendTo.Shortcut")));
			this.menuJobListSendTo.ShowShortcut = ((bool)(resources.GetObject("menuJobListSendTo.ShowShortcut")));
			this.menuJobListSendTo.Text = resources.GetString("menuJobListSendTo.Text");
			this.menuJobListSendTo.Visible = ((bool)(resources.GetObject("menuJobListSendTo.Visible")));
			this.menuJobListSendTo.Click += new System.EventHandler(this.menuJobListSendTo_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Enabled = ((bool)(resources.GetObject("menuItem5.Enabled")));
			this.menuItem5.Index = 7;
			this.menuItem5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem5.Shortcut")));
			this.menuItem5.ShowShortcut = ((bool)(resources.GetObject("menuItem5.ShowShortcut")));
			this.menuItem5.Text = resources.GetString("menuItem5.Text");
			this.menuItem5.Visible = ((bool)(resources.GetObject("menuItem5.Visible")));
			// 
			// menuJobListSortBy
			// 
			this.menuJobListSortBy.Enabled = ((bool)(resources.GetObject("menuJobListSortBy.Enabled")));
			this.menuJobListSortBy.Index = 8;
			this.menuJobListSortBy.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.menuJobListSortByName,
																							  this.menuJobListSortByTime,
																							  this.menuJobListSortByFileName,
																							  this.menuJobListSortByWidth,
																							  this.menuJobListSortByHeight});
			this.menuJobListSortBy.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListSortBy.Shortcut")));
			this.menuJobListSortBy.ShowShortcut = ((bool)(resources.GetObject("menuJobListSortBy.ShowShortcut")));
			this.menuJobListSortBy.Text = resources.GetString("menuJobListSortBy.Text");
			this.menuJobListSortBy.Visible = ((bool)(resources.GetObject("menuJobListSortBy.Visible")));
			// 
			// menuJobListSortByName
			// 
			this.menuJobListSortByName.Enabled = ((bool)(resources.GetObject("menuJobListSortByName.Enabled")));
			this.menuJobListSortByName.Index = 0;
			this.menuJobListSortByName.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListSortByName.Shortcut")));
			this.menuJobListSortByName.ShowShortcut = ((bool)(resources.GetObject("menuJobListSortByName.ShowShortcut")));
			this.menuJobListSortByName.Text = resources.GetString("menuJobListSortByName.Text");
			this.menuJobListSortByName.Visible = ((bool)(resources.GetObject("menuJobListSortByName.Visible")));
			this.menuJobListSortByName.Click += new System.EventHandler(this.menuJobListSortByName_Click);
			// 
			// menuJobListSortByTime
			// 
			this.menuJobListSortByTime.Enabled = ((bool)(resources.GetObject("menuJobListSortByTime.Enabled")));
			this.menuJobListSortByTime.Index = 1;
			this.menuJobListSortByTime.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListSortByTime.Shortcut")));
			this.menuJobListSortByTime.ShowShortcut = ((bool)(resources.GetObject("menuJobListSortByTime.ShowShortcut")));
			this.menuJobListSortByTime.Text = resources.GetString("menuJobListSortByTime.Text");
			this.menuJobListSortByTime.Visible = ((bool)(resources.GetObject("menuJobListSortByTime.Visible")));
			this.menuJobListSortByTime.Click += new System.EventHandler(this.menuJobListSortByTime_Click);
			// 
			// menuJobListSortByFileName
			// 
			this.menuJobListSortByFileName.Enabled = ((bool)(resources.GetObject("menuJobListSortByFileName.Enabled")));
			this.menuJobListSortByFileName.Index = 2;
			this.menuJobListSortByFileName.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListSortByFileName.Shortcut")));
			this.menuJobListSortByFileName.ShowShortcut = ((bool)(resources.GetObject("menuJobListSortByFileName.ShowShortcut")));
			this.menuJobListSortByFileName.Text = resources.GetString("menuJobListSortByFileName.Text");
			this.menuJobListSortByFileName.Visible = ((bool)(resources.GetObject("menuJobListSortByFileName.Visible")));
			this.menuJobListSortByFileName.Click += new System.EventHandler(this.menuJobListSortByFileName_Click);
			// 
			// menuJobListSortByWidth
			// 
			this.menuJobListSortByWidth.Enabled = ((bool)(resources.GetObject("menuJobListSortByWidth.Enabled")));
			this.menuJobListSortByWidth.Index = 3;
			this.menuJobListSortByWidth.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListSortByWidth.Shortcut")));
			this.menuJobListSortByWidth.ShowShortcut = ((bool)(resources.GetObject("menuJobListSortByWidth.ShowShortcut")));
			this.menuJobListSortByWidth.Text = resources.GetString("menuJobListSortByWidth.Text");
			this.menuJobListSortByWidth.Visible = ((bool)(resources.GetObject("menuJobListSortByWidth.Visible")));
			this.menuJobListSortByWidth.Click += new System.EventHandler(this.menuJobListSortByWidth_Click);
			// 
			// menuJobListSortByHeight
			// 
			this.menuJobListSortByHeight.Enabled = ((bool)(resources.GetObject("menuJobListSortByHeight.Enabled")));
			this.menuJobListSortByHeight.Index = 4;
			this.menuJobListSortByHeight.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListSortByHeight.Shortcut")));
			this.menuJobListSortByHeight.ShowShortcut = ((bool)(resources.GetObject("menuJobListSortByHeight.ShowShortcut")));
			this.menuJobListSortByHeight.Text = resources.GetString("menuJobListSortByHeight.Text");
			this.menuJobListSortByHeight.Visible = ((bool)(resources.GetObject("menuJobListSortByHeight.Visible")));
			this.menuJobListSortByHeight.Click += new System.EventHandler(this.menuJobListSortByHeight_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Enabled = ((bool)(resources.GetObject("menuItem6.Enabled")));
			this.menuItem6.Index = 9;
			this.menuItem6.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem6.Shortcut")));
			this.menuItem6.ShowShortcut = ((bool)(resources.GetObject("menuItem6.ShowShortcut")));
			this.menuItem6.Text = resources.GetString("menuItem6.Text");
			this.menuItem6.Visible = ((bool)(resources.GetObject("menuItem6.Visible")));
			// 
			// menuJobListDelete
			// 
			this.menuJobListDelete.Enabled = ((bool)(resources.GetObject("menuJobListDelete.Enabled")));
			this.menuJobListDelete.Index = 10;
			this.menuJobListDelete.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListDelete.Shortcut")));
			this.menuJobListDelete.ShowShortcut = ((bool)(resources.GetObject("menuJobListDelete.ShowShortcut")));
			this.menuJobListDelete.Text = resources.GetString("menuJobListDelete.Text");
			this.menuJobListDelete.Visible = ((bool)(resources.GetObject("menuJobListDelete.Visible")));
			this.menuJobListDelete.Click += new System.EventHandler(this.menuJobListDelete_Click);
			// 
			// menuJobListSelectAll
			// 
			this.menuJobListSelectAll.Enabled = ((bool)(resources.GetObject("menuJobListSelectAll.Enabled")));
			this.menuJobListSelectAll.Index = 11;
			this.menuJobListSelectAll.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListSelectAll.Shortcut")));
			this.menuJobListSelectAll.ShowShortcut = ((bool)(resources.GetObject("menuJobListSelectAll.ShowShortcut")));
			this.menuJobListSelectAll.Text = resources.GetString("menuJobListSelectAll.Text");
			this.menuJobListSelectAll.Visible = ((bool)(resources.GetObject("menuJobListSelectAll.Visible")));
			this.menuJobListSelectAll.Click += new System.EventHandler(this.menuJobListSelectAll_Click);
			// 
			// menuJobListSelectNone
			// 
			this.menuJobListSelectNone.Enabled = ((bool)(resources.GetObject("menuJobListSelectNone.Enabled")));
			this.menuJobListSelectNone.Index = 12;
			this.menuJobListSelectNone.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListSelectNone.Shortcut")));
			this.menuJobListSelectNone.ShowShortcut = ((bool)(resources.GetObject("menuJobListSelectNone.ShowShortcut")));
			this.menuJobListSelectNone.Text = resources.GetString("menuJobListSelectNone.Text");
			this.menuJobListSelectNone.Visible = ((bool)(resources.GetObject("menuJobListSelectNone.Visible")));
			this.menuJobListSelectNone.Click += new System.EventHandler(this.menuJobListSelectNone_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
			this.menuItem2.Index = 13;
			this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
			this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
			this.menuItem2.Text = resources.GetString("menuItem2.Text");
			this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
			// 
			// menuJobListPageSetup
			// 
			this.menuJobListPageSetup.Enabled = ((bool)(resources.GetObject("menuJobListPageSetup.Enabled")));
			this.menuJobListPageSetup.Index = 14;
			this.menuJobListPageSetup.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								 this.menuJobListNoPageSetup,
																								 this.menuJobListPageCropping,
																								 this.menuJobListStepAndRepeat,
																								 this.menuJobListTiling});
			this.menuJobListPageSetup.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListPageSetup.Shortcut")));
			this.menuJobListPageSetup.ShowShortcut = ((bool)(resources.GetObject("menuJobListPageSetup.ShowShortcut")));
			this.menuJobListPageSetup.Text = resources.GetString("menuJobListPageSetup.Text");
			this.menuJobListPageSetup.Visible = ((bool)(resources.GetObject("menuJobListPageSetup.Visible")));
			this.menuJobListPageSetup.Popup += new System.EventHandler(this.menuJobListPageSetup_Popup);
			// 
			// menuJobListNoPageSetup
			// 
			this.menuJobListNoPageSetup.Enabled = ((bool)(resources.GetObject("menuJobListNoPageSetup.Enabled")));
			this.menuJobListNoPageSetup.Index = 0;
			this.menuJobListNoPageSetup.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListNoPageSetup.Shortcut")));
			this.menuJobListNoPageSetup.ShowShortcut = ((bool)(resources.GetObject("menuJobListNoPageSetup.ShowShortcut")));
			this.menuJobListNoPageSetup.Text = resources.GetString("menuJobListNoPageSetup.Text");
			this.menuJobListNoPageSetup.Visible = ((bool)(resources.GetObject("menuJobListNoPageSetup.Visible")));
			this.menuJobListNoPageSetup.Click += new System.EventHandler(this.menuJobListNoPageSetup_Click);
			// 
			// menuJobListPageCropping
			// 
			this.menuJobListPageCropping.Enabled = ((bool)(resources.GetObject("menuJobListPageCropping.Enabled")));
			this.menuJobListPageCropping.Index = 1;
			this.menuJobListPageCropping.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListPageCropping.Shortcut")));
			this.menuJobListPageCropping.ShowShortcut = ((bool)(resources.GetObject("menuJobListPageCropping.ShowShortcut")));
			this.menuJobListPageCropping.Text = resources.GetString("menuJobListPageCropping.Text");
			this.menuJobListPageCropping.Visible = ((bool)(resources.GetObject("menuJobListPageCropping.Visible")));
			this.menuJobListPageCropping.Click += new System.EventHandler(this.menuJobListPageCropping_Click);
			// 
			// menuJobListStepAndRepeat
			// 
			this.menuJobListStepAndRepeat.Enabled = ((bool)(resources.GetObject("menuJobListStepAndRepeat.Enabled")));
			this.menuJobListStepAndRepeat.Index = 2;
			this.menuJobListStepAndRepeat.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListStepAndRepeat.Shortcut")));
			this.menuJobListStepAndRepeat.ShowShortcut = ((bool)(resources.GetObject("menuJobListStepAndRepeat.ShowShortcut")));
			this.menuJobListStepAndRepeat.Text = resources.GetString("menuJobListStepAndRepeat.Text");
			this.menuJobListStepAndRepeat.Visible = ((bool)(resources.GetObject("menuJobListStepAndRepeat.Visible")));
			this.menuJobListStepAndRepeat.Click += new System.EventHandler(this.menuJobListStepAndRepeat_Click);
			// 
			// menuJobListTiling
			// 
			this.menuJobListTiling.Enabled = ((bool)(resources.GetObject("menuJobListTiling.Enabled")));
			this.menuJobListTiling.Index = 3;
			this.menuJobListTiling.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuJobListTiling.Shortcut")));
			this.menuJobListTiling.ShowShortcut = ((bool)(resources.GetObject("menuJobListTiling.ShowShortcut")));
			this.menuJobListTiling.Text = resources.GetString("menuJobListTiling.Text");
			this.menuJobListTiling.Visible = ((bool)(resources.GetObject("menuJobListTiling.Visible")));
			this.menuJobListTiling.Click += new System.EventHandler(this.menuJobListTiling_Click);
			// 
			// imageListJobIcon
			// 
			this.imageListJobIcon.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageListJobIcon.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageListJobIcon.ImageSize")));
			this.imageListJobIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListJobIcon.ImageStream")));
			this.imageListJobIcon.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// JobFileViewCtrl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlJobList,
																		  this.pnlJobInfo});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "JobFileViewCtrl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.Load += new System.EventHandler(this.JobFileViewCtrl_Load);
			this.pnlJobInfo.ResumeLayout(false);
			this.pnlJobList.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Raised to ask the owner to move jobs between queues; this control only reports the
		/// source and target queue names (plus a path for Send To).
		/// </summary>
		public delegate void MoveJobEventHandler(object sender, QueueViewCtrl.MoveJobEventArgs e);
		/// <summary>
		/// Raised by CallMoveJobEvent and by OnFileSendToFinish.
		/// </summary>
		public event MoveJobEventHandler MoveJobEvent;

		/// <summary>
		/// Carries a queue name and its current row count for the owner's queue list.
		/// </summary>
		public class JobNumberEventArgs : EventArgs 
		{
			public string QueueName;
			public int JobNumber;

			public JobNumberEventArgs(string queueName, int jobNumber)
			{
				this.QueueName = queueName;
				this.JobNumber = jobNumber;
			}
		}

		public delegate void JobNumberEventHandler(object sender, JobNumberEventArgs e);
		/// <summary>
		/// Raised by UpdateQueueListJobNumber after any change to the number of rows.
		/// </summary>
		public event JobNumberEventHandler JobNumberEvent;

		/// <summary>
		/// Identifies a file the job list manager failed to read, together with the queue it
		/// belongs to.
		/// </summary>
		public class ReadJobErrorEventArgs : EventArgs 
		{
			public string QueueName;
			public string FilePath;

			public ReadJobErrorEventArgs(string queueName, string filePath)
			{
				this.QueueName = queueName;
				this.FilePath = filePath;
			}
		}

		public delegate void ReadJobErrorEventHandler(object sender, ReadJobErrorEventArgs e);
		/// <summary>
		/// Forwarded from the manager's ReadFileErrorEvent with this control's queue name added.
		/// </summary>
		public event ReadJobErrorEventHandler ReadJobErrorEvent;

		/// <summary>
		/// Gives the info handler the file plus the list view and manager, so it can work on the
		/// same rows and job entries this control uses.
		/// </summary>
		public class ShowJobInfoEventArgs : EventArgs 
		{
			public string FileName;
			public ListView JobList;
			public HeldJobListMgr JobMgr;

			public ShowJobInfoEventArgs(string fileName, ListView jobList, HeldJobListMgr jobMgr)
			{
				this.FileName = fileName;
				this.JobList = jobList;
				this.JobMgr = jobMgr;
			}
		}

		public delegate void ShowJobInfoHandler(object sender, ShowJobInfoEventArgs e);
		/// <summary>
		/// Raised by DoShowJobInformation for the first selected row only.
		/// </summary>
		public event ShowJobInfoHandler ShowJobInfoEvent;

		public delegate void ShowPreviewEventHandler(object sender, EventArgs e);
		/// <summary>
		/// Raised after the preview dialog is shown; the owner can use it to track that a preview
		/// is open.
		/// </summary>
		public event ShowPreviewEventHandler ShowPreviewEvent;

		public delegate void ClosePreviewEventHandler(object sender, EventArgs e);
		/// <summary>
		/// Raised when the preview dialog reports it closed, after _bShowPreview is cleared.
		/// </summary>
		public event ClosePreviewEventHandler ClosePreviewEvent;

		/// <summary>
		/// Flags for the step-and-repeat and tiling features, both false until a handler sets them.
		/// </summary>
		public class CheckFeatureEnableEventArgs : EventArgs 
		{
			public bool SAR;
			public bool TIL;

			public CheckFeatureEnableEventArgs()
			{
				this.SAR = false;
				this.TIL = false;
			}
		}

		public delegate void CheckFeatureEnableEventHandler(object sender, CheckFeatureEnableEventArgs e);
		public event CheckFeatureEnableEventHandler CheckFeatureEnableEvent;

		public delegate void StartPageSetupEventHandler(object sender, EventArgs e);
		/// <summary>
		/// Raised at the start of every page setup action, before the selection is checked, so
		/// handlers run even when nothing is selected.
		/// </summary>
		public event StartPageSetupEventHandler StartPageSetupEvent;

		/// <summary>
		/// Reports which page setup type was applied and whether its dialog was confirmed.
		/// </summary>
		public class DoPageSetupEventArgs : EventArgs 
		{
			public int MenuIndex;
			public bool IsOK;

			public DoPageSetupEventArgs(int menuIndex, bool bOK)
			{
				this.MenuIndex = menuIndex;
				this.IsOK = bOK;
			}
		}

		public delegate void DoPageSetupEventHandler(object sender, DoPageSetupEventArgs e);
		/// <summary>
		/// Raised at the end of each page setup action with the setup type and the dialog result.
		/// </summary>
		public event DoPageSetupEventHandler DoPageSetupEvent;

		/// <summary>
		/// Turns one manager event into a list row with icon, job name, user, page count, time and
		/// date, then reports the new row count.
		/// </summary>
		private void OnAddNewJob(object sender, HeldJobListMgr.JobListMgrEventArgs e)
		{
			ListViewItem listItem = new ListViewItem();

			// The icon index comes from the colour format and output status; see SetDisplayJobIcon
			// for the mapping.
			SetDisplayJobIcon(listItem, e.DisplayColorFormat, e.OutputStatus);
			listItem.Text = e.JobName;
			// The user column stays blank when it would only repeat the job name.
			if (e.JobName != e.UserName) {
				listItem.SubItems.Add(e.UserName);
			}
			else {
				listItem.SubItems.Add("");
			}
			listItem.SubItems.Add(e.PageNumber.ToString());
			// Time is shown as two-digit hour and minute, for example 9:05 becomes "09:05".
			listItem.SubItems.Add(String.Format("{0:00}", e.FileTime.Hour) + ":" + String.Format("{0:00}", e.FileTime.Minute));
			string year = String.Format("{0:00}", e.FileTime.Year);
			// Keeps the last two digits of the year: 2007 is formatted as "2007" and becomes "07",
			// giving a date such as "03/11/07" in day/month/year order.
			year = year.Substring(year.Length - 2, 2);
			listItem.SubItems.Add(String.Format("{0:00}", e.FileTime.Day) + "/" + String.Format("{0:00}", e.FileTime.Month) + "/" + year);
			// The full path is the key used by every later lookup in the manager, so it must stay
			// unique per row.
			listItem.Tag = e.FileName;
			// Head insertion is used when jobs are moved to the top of the queue; otherwise the
			// row is appended.
			if (e.InsertHead) {
				lvwJobList.Items.Insert(0, listItem);
			}
			else {
				lvwJobList.Items.Add(listItem);
			}
			UpdateQueueListJobNumber();
		}
		
		/// <summary>
		/// Only forwards the failure; no row is added for an unreadable file.
		/// </summary>
		private void OnReadFileError(object sender, HeldJobListMgr.JobListMgrEventArgs e)
		{
			if (ReadJobErrorEvent != null)
				ReadJobErrorEvent(this, new ReadJobErrorEventArgs(_queueIndex, e.FileName));
		}

		private void lvwJobList_Resize(object sender, System.EventArgs e)
		{
		}
		
		private void JobFileViewCtrl_Load(object sender, System.EventArgs e)
		{
		}

		private void lvwJobList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
		
		/// <summary>
		/// Fills the info pane and thumbnail from the selection; although it sizes arrays for every
		/// selected row, the loop breaks after the first, so only the first selected job is shown.
		/// </summary>
		private void DoFileListJobSelection()
		{
			if (lvwJobList.SelectedItems.Count > 0) {
				int x = 0;
				int y = 0;
				RasterFileInfo fileInfo = null;
				string fileName = "";
				int num = 0;
				string[] thumbnailFileName = new string [lvwJobList.SelectedItems.Count];
				string txt = "";
				// String resources for the info labels are looked up by key each time, so a
				// changed UI culture takes effect on the next selection.
				ResourceManager resourceString = new ResourceManager("Zalnoro.Rps2._UserControl.JobFileViewCtrlString", typeof(JobFileViewCtrl).Assembly);

				txt = "";
				txtJobInfo.Text = "";
				foreach (ListViewItem item2 in lvwJobList.SelectedItems) {
					fileName = (string)item2.Tag;
					fileInfo = new RasterFileInfo(fileName);

					txt = txt + resourceString.GetString("RES_STR_JOB_NAME") + ": " + fileInfo.JobName + "\r\n";
					txt = txt + resourceString.GetString("RES_STR_FILE_NAME") + ": " + System.IO.Path.GetFileName(fileName) + "\r\n";
					// Scales the byte count by 1024 per step and picks the unit at the step where
					// it stops exceeding 1024; for 5,000,000 bytes: 4882.8 is still over 1024,
					// then 4.77 is not, giving "4.77 MB".
					double tmpSize = fileInfo.FileSize;
					string fileSizeStr = "";
					if (tmpSize > 1024) {
						tmpSize = tmpSize / 1024;
						if (tmpSize > 1024) {
							tmpSize = tmpSize / 1024;
							if (tmpSize > 1024) {
								tmpSize = tmpSize / 1024;
								if (tmpSize > 1024) {
									tmpSize = tmpSize / 1024;
								}
								else {
									fileSizeStr = String.Format("{0:0.00} GB", tmpSize);
								}
							}
							else {
								fileSizeStr = String.Format("{0:0.00} MB", tmpSize);
							}
						}
						else {
							fileSizeStr = String.Format("{0:0.00} KB", tmpSize);
						}
					}
					else {
						fileSizeStr = String.Format("{0:0.00} B", tmpSize);
					}
					txt = txt + resourceString.GetString("RES_STR_FILE_SIZE") + ": " + fileSizeStr + "\r\n";
					txt = txt + resourceString.GetString("RES_STR_COLOR_NAME") + ": " + fileInfo.ColorName + "\r\n";
					txt = txt + resourceString.GetString("RES_STR_IMAGE_SIZE") + ": " + fileInfo.GetImageSizeString(_curUnit) + "\r\n";
					txt = txt + resourceString.GetString("RES_STR_RESOLUTION") + ": " + fileInfo.GetImageResString(_curUnit) + "\r\n";
					// The internal ID shown is the name of the folder that contains the job file,
					// for example "J001" for "C:\Held\J001\a.ras".
					System.IO.FileInfo internalIdFileInfo = new System.IO.FileInfo(fileName);
					System.IO.DirectoryInfo internalIdDirInfo = new System.IO.DirectoryInfo(internalIdFileInfo.DirectoryName);
					txt = txt + resourceString.GetString("RES_STR_INTERNAL_ID") + ": " + internalIdDirInfo.Name + "\r\n";
					txt = txt + "\r\n";
					// Records the thumbnail source; num ends at 1 because of the break, so only
					// index 0 is filled.
					thumbnailFileName[num] = fileInfo.FileName;
					num++;
					break;
				}
				txtJobInfo.Text = txt;
				Image image = RasterFileInfo.GetCombinedThumbnail(thumbnailFileName);
				if (image != null) {
					// Centres the image in the panel: a 200-pixel-wide panel and a 120-pixel image
					// give x = 40; an image larger than the panel gives a negative offset and is
					// clipped.
					x = (pnlThumbnail.ClientRectangle.Width - image.Width) / 2;
					y = (pnlThumbnail.ClientRectangle.Height - image.Height) / 2;
					pnlThumbnail.SuspendLayout();
					Graphics g = pnlThumbnail.CreateGraphics();
					try {
						g.Clear(SystemColors.Window);
					}
					catch{}
					g.DrawImage(image, new Point(x, y));
					g.Dispose(); 
					pnlThumbnail.ResumeLayout();
				}
				else {
					Graphics g = pnlThumbnail.CreateGraphics();
					try {
						g.Clear(SystemColors.Window);
					}
					catch{}
					g.Dispose();
				}
				// The previous thumbnail is disposed before the new one replaces it, so only one
				// combined image is held at a time; Paint redraws from this field.
				if (_imgThumbnail != null) {
					_imgThumbnail.Dispose();
				}
				_imgThumbnail = image;
			}
			else {
				// With no selection the pane is emptied and the thumbnail area is blanked, but the
				// cached image is kept until ClearSelectedJobInfo runs.
				txtJobInfo.Text = "\r\n";
				Graphics g;
				g = pnlThumbnail.CreateGraphics();
				try {
					g.Clear(SystemColors.Window);
				}
				catch{}
				g.Dispose();
			}
		}

		/// <summary>
		/// Has the shape of an Image.GetThumbnailImageAbort callback; returning false never aborts.
		/// </summary>
		public bool ThumbnailCallback()
		{
			return false;
		}

		/// <summary>
		/// Only a left-button release refreshes the info pane; a right click leaves it as it was so
		/// the context menu works on the current selection.
		/// </summary>
		private void lvwJobList_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int selCount = lvwJobList.SelectedItems.Count;
			if (e.Button == MouseButtons.Left) {
				DoFileListJobSelection();
			}
			else if (e.Button == MouseButtons.Right) {
			}
		}

		public int TotalItemsCount
		{
			get {return lvwJobList.Items.Count;}
		}

		public int SelectedItemsCount
		{
			get {return lvwJobList.SelectedItems.Count;}
		}

		/// <summary>
		/// Selecting row by row raises the list view's selection change for each row.
		/// </summary>
		public void DoSelectAllInJobList()
		{
			for (int i = 0; i < lvwJobList.Items.Count; i++) {
				lvwJobList.Items[i].Selected = true;
			}
		}

		public void DoSelectNoneInJobList()
		{
			for (int i = 0; i < lvwJobList.Items.Count; i++) {
				lvwJobList.Items[i].Selected = false;
			}
		}

		/// <summary>
		/// The row appears only when the manager raises AddNewJobEvent, which OnAddNewJob handles.
		/// </summary>
		public void AddNewJobToJobList(string fileName)
		{
			this._jobListMgr.DoAddJobToJobList(fileName);
		}

		public void AddNewJobToJobList(string fileName, bool bHead)
		{
			this._jobListMgr.DoAddJobToJobList(fileName, bHead);
		}

		/// <summary>
		/// Hands an existing HeldJobInfo to the manager; bHead decides head or tail placement.
		/// </summary>
		public void AddExistingJobToJobList(HeldJobInfo jInfo, bool bHead)
		{
			this._jobListMgr.AddHeldJobInfo(jInfo, bHead);
		}

		/// <summary>
		/// Asks for confirmation, then deletes every selected job through the manager and removes
		/// its row.
		/// </summary>
		public void DoDeleteInJobList()
		{
			ResourceManager resourceString = new ResourceManager("Zalnoro.Rps2._UserControl.JobFileViewCtrlString", typeof(JobFileViewCtrl).Assembly);
            string warning;
			int selCount = lvwJobList.SelectedItems.Count;
			
			// One job gets its own message; for several the count is placed between two resource
			// strings, e.g. 3 selected gives prefix + "3" + suffix.
			if (selCount == 1) {
				warning = resourceString.GetString("RES_MSG_DELETE_WARNING_1");
			}
			else {
				warning = String.Format(resourceString.GetString("RES_MSG_DELETE_WARNING_2A") + "{0}" + resourceString.GetString("RES_MSG_DELETE_WARNING_2B"), selCount);
			}

			DialogResult result = MessageBox.Show(this, warning, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (result == DialogResult.Yes) {
				// The cached thumbnail is disposed before any file is deleted.
				if (_imgThumbnail != null) {
					_imgThumbnail.Dispose();
					_imgThumbnail = null;
				}

				foreach (ListViewItem item in lvwJobList.SelectedItems) {
					this._jobListMgr.DoDeleteJobInJobList((string)item.Tag);
					lvwJobList.Items.Remove(item);
				}

				// Reports the count once after all deletions.
				UpdateQueueListJobNumber();
			}
		}

		/// <summary>
		/// Returns the full path stored in the row's Tag; an index outside the list throws from the
		/// Items indexer.
		/// </summary>
		public string GetItem(int index)
		{
			string filePath = "";

			filePath = (string)lvwJobList.Items[index].Tag;

			return filePath;
		}
		
		/// <summary>
		/// Removes only the row, not the manager entry; the job count is reported even when the
		/// index was out of range.
		/// </summary>
		public void RemoveItem(int index)
		{
			if (index < lvwJobList.Items.Count) {
				lvwJobList.Items.RemoveAt(index);
			}

			UpdateQueueListJobNumber();
		}

		/// <summary>
		/// Stores the message in the manager at the same index as the row; an empty message leaves
		/// the icon unchanged.
		/// </summary>
		public void SetErrorMessage(int index, string msg)
		{
			if (index < lvwJobList.Items.Count) {
				this._jobListMgr.SetHeldJobErrMsg(index, msg);
				if (msg != "") {
					ListViewItem li = lvwJobList.Items[index];
					// Icon indices 4 and above belong to colour format 1 (see SetDisplayJobIcon),
					// so the format is kept and only the status switches to 2, giving icon 6 or 2.
					if (li.ImageIndex >= 4) {
						SetDisplayJobIcon(li, 1, 2);
					}
					else {
						SetDisplayJobIcon(li, 0, 2);
					}
				}
			}
		}

		private void menuJobListInfo_Click(object sender, System.EventArgs e)
		{
			DoShowJobInformation();
		}

		/// <summary>
		/// Handles only the first selected job; with no subscriber nothing happens.
		/// </summary>
		public void DoShowJobInformation()
		{
			string fullFileName;

			foreach (ListViewItem item in lvwJobList.SelectedItems) {
				fullFileName = (string)item.Tag;
				if (ShowJobInfoEvent == null)
					return;
				ShowJobInfoEvent(this, new ShowJobInfoEventArgs(fullFileName, lvwJobList, this._jobListMgr));
				break;
			}
		}

		private void menuJobListPreview_Click(object sender, System.EventArgs e)
		{
			DoShowJobPreview();
		}

		/// <summary>
		/// Creates one preview dialog for the folder of the first selected job and passes each
		/// selected file to it at position 0.
		/// </summary>
		public void DoShowJobPreview()
		{
			string foldName = "";
			string fileName = "";
			bool bFind = false;

			foreach (ListViewItem item in lvwJobList.SelectedItems) {
				fileName = (string)item.Tag;
				string name = System.IO.Path.GetFileName(fileName);
				foldName = System.IO.Path.GetDirectoryName(fileName);
				if (!bFind) {
					bFind = true;
					// A new dialog is created on every call, and _dlgPreview is overwritten with
					// it.
					this._dlgPreview = new JobPreviewDlg(foldName);
					this._dlgPreview.ClosePreviewEvent += new JobPreviewDlg.ClosePreviewEventHandler(OnClosePreviewDlg);
				}
				this._dlgPreview.SetPreviewFile(0, fileName);
			}

			if (bFind) {
				this._dlgPreview.Show();
				// While this flag is set, drags do not start and the context menu disables most
				// actions.
				this._bShowPreview = true;

				if (ShowPreviewEvent != null) {
					ShowPreviewEvent(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Called by the preview dialog's close event; clears the flag so drag and the menu work
		/// again.
		/// </summary>
		private void OnClosePreviewDlg(object sender, EventArgs e)
		{
			this._bShowPreview = false;

			if (ClosePreviewEvent != null) {
				ClosePreviewEvent(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Lets the owner set the preview flag directly, for example when a preview is opened or
		/// closed from elsewhere.
		/// </summary>
		public void SetShowPreviewDlg(bool flag)
		{
			this._bShowPreview = flag;
		}

		private void menuJobListLock_Click(object sender, System.EventArgs e)
		{
		}

		private void menuJobListUnlock_Click(object sender, System.EventArgs e)
		{
		}
		
		private void menuJobListSendTo_Click(object sender, System.EventArgs e)
		{
			DoSendJobToOtherStation();
		}

		/// <summary>
		/// Collects the HeldJobInfo of every selected row and opens the transfer dialog modally;
		/// results arrive through OnFileSendToFinish.
		/// </summary>
		public void DoSendJobToOtherStation()
		{
			ArrayList jobInfoList = new ArrayList();
			HeldJobInfo jInfo = null;

			foreach (ListViewItem item in lvwJobList.SelectedItems) {
				jInfo = this._jobListMgr.GetHeldJobInfo((string)item.Tag);
				jobInfoList.Add(jInfo);
			}
			using (FileTransferDlg dlg = new FileTransferDlg(jobInfoList)) {
				dlg.FileSendToEvent += new FileTransferDlg.FileSendToEventHandler(OnFileSendToFinish);
				dlg.ShowDialog(this);
			}
		}

		/// <summary>
		/// A transfer into this same queue is ignored; otherwise the owner gets a move request with
		/// the transferred file's path.
		/// </summary>
		private void OnFileSendToFinish(object sender, FileTransferDlg.SendToEventArgs e)
		{
			if (e.QueueName == QueueIndex)
				return;
			if (MoveJobEvent == null)
				return;
			MoveJobEvent(this, new QueueViewCtrl.MoveJobEventArgs(_queueIndex, e.QueueName, e.FileFullPath));
		}

		private void menuJobListDelete_Click(object sender, System.EventArgs e)
		{
			DoDeleteInJobList();
		}

		private void lvwJobList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		/// <summary>
		/// Starts a drag as soon as the mouse moves with the left button down over a row; the data
		/// carried is this control's queue name, not the jobs themselves.
		/// </summary>
		private void lvwJobList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && !_bShowPreview) {
				ListViewItem item = lvwJobList.GetItemAt(e.X, e.Y);
				if (item != null) {
					// Remembered so CheckDragDropEffect can refuse a drop onto the row being
					// dragged.
					_indexOfItemUnderMouseToDrag = item.Index;
					// DoDragDrop blocks until the drop ends, so the move and scroll handlers run
					// inside this call.
					lvwJobList.DoDragDrop(_queueIndex, DragDropEffects.Move);
				}

			}
		}

		private void lvwJobList_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = CheckDragDropEffect(e);
		}

		/// <summary>
		/// Scrolling is only checked on every tenth DragOver event, which limits how fast the list
		/// scrolls while the cursor rests near an edge.
		/// </summary>
		private void lvwJobList_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = CheckDragDropEffect(e);

			this._dragOverCount++;
			if (this._dragOverCount < 10) {
				return;
			}
			this._dragOverCount = 0;
			
			// Drag coordinates are in screen pixels and must be converted to list coordinates
			// before hit testing.
			Point pt = lvwJobList.PointToClient(new System.Drawing.Point(e.X, e.Y));
			HandleListViewDragScroll(lvwJobList, pt.X, pt.Y);
		}
		
		/// <summary>
		/// Only drags that started in this same queue are handled, and they reorder rows within the
		/// list.
		/// </summary>
		private void lvwJobList_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			string srcQueueIndex = e.Data.GetData(typeof(string)).ToString();
			Point pt = lvwJobList.PointToClient(new System.Drawing.Point(e.X, e.Y));
			
			if (srcQueueIndex == _queueIndex) {
				HandleDragDropLocal(lvwJobList, pt.X, pt.Y);
			}
		}

		/// <summary>
		/// Allows Move only when the drag data is one of the four queue names and the cursor is
		/// over a row other than the one the drag started on; everything else, including empty
		/// space below the last row, gets None.
		/// </summary>
		private DragDropEffects CheckDragDropEffect(DragEventArgs e)
		{
			DragDropEffects result;
			bool bCheck = false;
			
			if (e.Data.GetDataPresent(typeof(string))) {
				string srcQueueIndex = e.Data.GetData(typeof(string)).ToString();
				if (srcQueueIndex == RpsMainForm.AppQueueCtrlIndex.ReadyQueue.ToString() || 
					srcQueueIndex == RpsMainForm.AppQueueCtrlIndex.ActiveQueue.ToString() ||
					srcQueueIndex == RpsMainForm.AppQueueCtrlIndex.HeldQueue.ToString() ||
					srcQueueIndex == RpsMainForm.AppQueueCtrlIndex.ErrorQueue.ToString()) {
					Point pt = lvwJobList.PointToClient(new System.Drawing.Point(e.X, e.Y));
					ListViewItem item = lvwJobList.GetItemAt(pt.X, pt.Y);
					if (item != null) {
						if (item.Index != _indexOfItemUnderMouseToDrag) {
							bCheck = true;
						}
					}
				}
			}

			if (bCheck) {
				result = DragDropEffects.Move;
			}
			else {
				result = DragDropEffects.None;
			}

			return result;
		}
		
		/// <summary>
		/// Moves all selected rows, and their manager entries, to just after the row under the drop
		/// point, keeping their relative order and leaving them selected.
		/// </summary>
		private void HandleDragDropLocal(ListView lView, int x, int y)
		{
			int cIndex;
			ListViewItem dItem;
			ListViewItem item;
			ListViewItem topListItem;
			ArrayList listItemList = new ArrayList();
			ArrayList holdInfoList = new ArrayList();
			HeldJobInfo jInfo = null;
			
			if (lView.Items.Count == 0) {
				return;
			}

			topListItem = lView.TopItem;
			if (topListItem == null) {
				return;
			}
			
			bool isInsertBefore = false;
			// A drop above the first visible row inserts at the very top; a drop on empty space
			// leaves dItem null and appends at the end.
			if (y < lView.GetItemRect(topListItem.Index).Top) {
				isInsertBefore = true;
				dItem = null;
			}
			else {
				dItem = lView.GetItemAt(x, y);
				if (dItem == null) {
					isInsertBefore = false;
				}
			}

			int dIndex;
			int itemCount = lView.Items.Count;
			if (dItem == null) {
				if (isInsertBefore) {
					dIndex = 0;
				}
				else {
					dIndex = itemCount;
				}
			}
			else {
				// Finds the target row's index by comparison, since the index is needed for the
				// arithmetic below.
				for (dIndex = 0; dIndex < itemCount; dIndex++) {
					if (lView.Items[dIndex] == dItem)
						break;
				}
				if (dIndex > itemCount)
					dIndex = itemCount;
			}
			
			this.SuspendLayout();
			// Removes selected rows from the bottom up so earlier indices stay valid; each removed
			// row at or before the target shifts the target down by one.
			for (cIndex = itemCount-1; cIndex >= 0; cIndex--) {
				if (lView.Items[cIndex].Selected) {
					if (cIndex <= dIndex) {
						dIndex--;
					}
					dItem = lView.Items[cIndex];
					lView.Items.RemoveAt(cIndex);
					listItemList.Add(dItem);
					// The manager entry is read by the same index before removal, which relies on
					// the manager order matching the row order.
					jInfo = this._jobListMgr.GetHeldJobInfo(cIndex);
					this._jobListMgr.DoRemoveJobFromJobList((string)dItem.Tag);
					holdInfoList.Add(jInfo);
				}
			}
			
			// Converts "the target row" into "the slot after it". Example with rows A B C D E, B
			// selected and dropped on D: target 3 becomes 2 after removing B, then 3, so the
			// result is A C D B E.
			if (isInsertBefore) {
				dIndex = 0;
			}
			else if (dIndex >= lView.Items.Count) {
				dIndex = lView.Items.Count;
			}
			else {
				dIndex++;
			}

			lView.SelectedItems.Clear();
			itemCount = listItemList.Count;
			// listItemList is in bottom-up order, so walking it backwards reinserts the rows
			// top-down in their original order.
			for (cIndex = itemCount-1; cIndex >= 0; cIndex--) {
				item = (ListViewItem)listItemList[cIndex];
				lView.Items.Insert(dIndex, item);
				lView.Items[dIndex].Selected = true;
				// The manager entry is inserted at the same index as the row so both orders stay
				// in step.
				this._jobListMgr.InsertHeldJobInfo((HeldJobInfo)holdInfoList[cIndex], dIndex);
				dIndex++;
			}

			this.ResumeLayout();
		}

		/// <summary>
		/// Scrolls the list one row while dragging: up when the cursor is within 5 pixels of the
		/// top row, down when the cursor is over empty space below the rows.
		/// </summary>
		private void HandleListViewDragScroll(ListView lView, int x, int y)
		{
			ListViewItem topListItem;
			ListViewItem nowListItem;
			int nowIndex;
			int itemCount;
			int	fndX, fndY;
			ListViewItem fndListItem;
			bool isOnTop;
			
			if (lView.Items.Count == 0) {
				return;
			}

			topListItem = lView.TopItem;
			if (topListItem == null) {
				return;
			}
			
			if (y < lView.GetItemRect(topListItem.Index).Top + 5) {
				isOnTop = true;
			}
			else {
				// Probes 5 pixels below the cursor; if that point is over a row the cursor is
				// inside the list and no scrolling is done.
				fndListItem = lView.GetItemAt(x, y + 5);
				if (fndListItem != null) {
					return;
				}
				isOnTop = false;
			}
			
			nowListItem = topListItem;
			itemCount = lView.Items.Count;
			for (nowIndex = 0; nowIndex < itemCount; nowIndex++) {
				if (lView.Items[nowIndex] == nowListItem)
					break;
			}

			if (isOnTop) {
				if (nowIndex > 0) {
					ListViewItem preListItem = lView.Items[nowIndex - 1];
					preListItem.EnsureVisible();
				}
			}
			else {
				// Counts visible rows by probing down from the middle of the top row in steps of
				// one row height; the first probe that hits nothing gives the index of the first
				// row below the visible area.
				fndX = x;
				fndY = (nowListItem.Bounds.Height / 2);
				int i;
				for (i = nowIndex; i < itemCount; i++) {
					if (lView.GetItemAt(fndX, fndY) == null) {
						break;
					}
					else {
						fndY += nowListItem.Bounds.Height;
					}
				}
				// Making that next row visible scrolls down by one; near the end of the list the
				// last row is used instead.
				if (i < itemCount - 1) {
					ListViewItem finListItem = lView.Items[i];
					finListItem.EnsureVisible();
				}
				else {
					ListViewItem lastListItem = lView.Items[itemCount - 1];
					lastListItem.EnsureVisible();
				}
			}
		}

		private void menuJobListMoveToReady_Click(object sender, System.EventArgs e)
		{
			CallMoveJobEvent(RpsMainForm.AppQueueCtrlIndex.ReadyQueue.ToString());
		}

		private void menuJobListMoveToActive_Click(object sender, System.EventArgs e)
		{
			CallMoveJobEvent(RpsMainForm.AppQueueCtrlIndex.ActiveQueue.ToString());
		}

		private void menuJobListMoveToHeld_Click(object sender, System.EventArgs e)
		{
			CallMoveJobEvent(RpsMainForm.AppQueueCtrlIndex.HeldQueue.ToString());
		}

		private void menuJobListMoveToError_Click(object sender, System.EventArgs e)
		{
			CallMoveJobEvent(RpsMainForm.AppQueueCtrlIndex.ErrorQueue.ToString());
		}

		/// <summary>
		/// Asks the owner to move the currently selected jobs from this queue to targetQueue;
		/// without a subscriber nothing happens.
		/// </summary>
		public void CallMoveJobEvent(string targetQueue)
		{
			if (MoveJobEvent == null)
				return;
			MoveJobEvent(this, new QueueViewCtrl.MoveJobEventArgs(_queueIndex, targetQueue));
		}
		
		/// <summary>
		/// Moves the single job with this path to targetCtrl, searching from the bottom and
		/// stopping at the first match; an unknown path moves nothing.
		/// </summary>
		public void MoveJobToOtherQueue(JobFileViewCtrl targetCtrl, string targetFolder, string fileName)
		{
			ArrayList jInfoList = new ArrayList();
			ListViewItem item;
			HeldJobInfo jInfo = null;
			string itemFileName;
			int index;
			int totalCount;

			totalCount = lvwJobList.Items.Count;
			for (index = (totalCount - 1); index >= 0; index--) {
				int itemIndex = index;
				item = lvwJobList.Items[itemIndex];
				itemFileName = (string)item.Tag;
				if (itemFileName == fileName) {
					// Cached thumbnail released before the manager moves the file.
					if (_imgThumbnail != null) {
						_imgThumbnail.Dispose();
						_imgThumbnail = null;
					}

					jInfo = this._jobListMgr.GetHeldJobInfo(itemIndex);
					this._jobListMgr.DoMoveJobToOtherJobList(fileName, targetFolder);
					lvwJobList.Items.RemoveAt(itemIndex);

					UpdateQueueListJobNumber();

					// The job keeps its own parent folder inside the target: "C:\Held\J001\a.ras"
					// moved to "C:\Ready" becomes "C:\Ready\J001\a.ras".
					string newFullPathStr = targetFolder + "\\" + System.IO.Directory.GetParent(fileName).Name + "\\" + System.IO.Path.GetFileName(fileName);
					jInfo.FileFullPath = newFullPathStr;
					jInfoList.Add(jInfo);
					break;
				}
			}
			
			totalCount = jInfoList.Count;
			for (index = totalCount - 1; index >= 0; index--) {
				targetCtrl.AddExistingJobToJobList((HeldJobInfo)jInfoList[index], false); 
			}

		}

		/// <summary>
		/// Moves every selected job to targetCtrl, appending them at its tail in their original
		/// order.
		/// </summary>
		public void MoveJobToOtherQueue(JobFileViewCtrl targetCtrl, string targetFolder)
		{
			ArrayList jInfoList = new ArrayList();
			ListViewItem item;
			HeldJobInfo jInfo = null;
			string fileName;
			int index;
			int totalCount;

			totalCount = lvwJobList.SelectedIndices.Count;
			// Selected indices are walked from the highest down so removing a row does not shift
			// the indices still to be processed.
			for (index = (totalCount - 1); index >= 0; index--) {
				int itemIndex = lvwJobList.SelectedIndices[index];
				item = lvwJobList.Items[itemIndex];
				fileName = (string)item.Tag;

				if (_imgThumbnail != null) {
					_imgThumbnail.Dispose();
					_imgThumbnail = null;
				}

				jInfo = this._jobListMgr.GetHeldJobInfo(itemIndex);
				this._jobListMgr.DoMoveJobToOtherJobList(fileName, targetFolder);
				lvwJobList.Items.RemoveAt(itemIndex);

				UpdateQueueListJobNumber();

				string newFullPathStr = targetFolder + "\\" + System.IO.Directory.GetParent(fileName).Name + "\\" + System.IO.Path.GetFileName(fileName);
				jInfo.FileFullPath = newFullPathStr;
				jInfoList.Add(jInfo);
			}
			
			totalCount = jInfoList.Count;
			// jInfoList is in descending index order, so adding it back to front restores
			// ascending order in the target.
			for (index = totalCount - 1; index >= 0; index--) {
				targetCtrl.AddExistingJobToJobList((HeldJobInfo)jInfoList[index], false); 
			}

		}

		/// <summary>
		/// Moves the first job in the list to the current output view with the given thumbnail; the
		/// list must not be empty or the Items indexer throws.
		/// </summary>
		public void MoveFirstJobToCurOutput(CurOutputViewCtrl targetCtrl, string targetFolder, System.Drawing.Image thumbnail)
		{
			ListViewItem item;
			HeldJobInfo jInfo;
			string fileName;
			int itemIndex = 0;

			item = lvwJobList.Items[itemIndex];
			fileName = (string)item.Tag;
			jInfo = this._jobListMgr.GetHeldJobInfo(fileName);
			// An empty target folder is passed to the manager here, unlike the queue-to-queue
			// moves.
			this._jobListMgr.DoMoveJobToOtherJobList(fileName, "");
			lvwJobList.Items.RemoveAt(itemIndex);

			UpdateQueueListJobNumber();

			string newFullPathStr = targetFolder + "\\" + System.IO.Path.GetFileName(fileName);
			targetCtrl.AddJobToCurOutput(jInfo, thumbnail);
		}

		/// <summary>
		/// Moves the first job to the tail of another queue, using the same path rule as
		/// MoveJobToOtherQueue.
		/// </summary>
		public void MoveFirstJobToOtherQueue(JobFileViewCtrl targetCtrl, string targetFolder)
		{
			ListViewItem item;
			string fileName;
			int itemIndex = 0;

			item = lvwJobList.Items[itemIndex];
			fileName = (string)item.Tag;

			if (_imgThumbnail != null) {
				_imgThumbnail.Dispose();
				_imgThumbnail = null;
			}

			HeldJobInfo jInfo = this._jobListMgr.GetHeldJobInfo(fileName);
			this._jobListMgr.DoMoveJobToOtherJobList(fileName, targetFolder);
			lvwJobList.Items.RemoveAt(itemIndex);

			UpdateQueueListJobNumber();

			string newFullPathStr = targetFolder + "\\" + System.IO.Directory.GetParent(fileName).Name + "\\" + System.IO.Path.GetFileName(fileName);
			jInfo.FileFullPath = newFullPathStr;
			targetCtrl.AddExistingJobToJobList(jInfo, false); 
		}

		private void menuJobListSelectAll_Click(object sender, System.EventArgs e)
		{
			DoSelectAllInJobList();
		}

		private void menuJobListSelectNone_Click(object sender, System.EventArgs e)
		{
			DoSelectNoneInJobList();
		}

		private void menuJobListMoveToTop_Click(object sender, System.EventArgs e)
		{
			DoMoveJobToTopOfQueue();
		}

		/// <summary>
		/// Takes the selected jobs out of the row list and the manager, then gives them back at the
		/// head.
		/// </summary>
		public void DoMoveJobToTopOfQueue()
		{
			ArrayList jInfoList = new ArrayList();
			ListViewItem item;
			HeldJobInfo jInfo = null;
			string fileName;
			int index;
			int totalCount;

			totalCount = lvwJobList.SelectedIndices.Count;
			for (index = (totalCount - 1); index >= 0; index--) {
				int itemIndex = lvwJobList.SelectedIndices[index];
				item = lvwJobList.Items[itemIndex];
				fileName = (string)item.Tag;

				jInfo = this._jobListMgr.GetHeldJobInfo(itemIndex);
				this._jobListMgr.DoRemoveJobFromJobList(fileName);
				lvwJobList.Items.RemoveAt(itemIndex);
				jInfoList.Add(jInfo);
			}
			
			totalCount = jInfoList.Count;
			// Entries are in descending index order and each goes in at the head, so the
			// lowest-indexed one ends up first: selected rows 2 and 5 are added as 5 then 2,
			// giving 2, 5 at the top.
			for (index = 0; index < totalCount; index++) {
				AddExistingJobToJobList((HeldJobInfo)jInfoList[index], true); 
			}
		}

		private void menuJobListMoveToBottom_Click(object sender, System.EventArgs e)
		{
			DoMoveJobToBottomOfQueue();
		}

		/// <summary>
		/// Same removal as DoMoveJobToTopOfQueue, but entries are appended at the tail.
		/// </summary>
		public void DoMoveJobToBottomOfQueue()
		{
			ArrayList jInfoList = new ArrayList();
			ListViewItem item;
			HeldJobInfo jInfo = null;
			string fileName;
			int index;
			int totalCount;

			totalCount = lvwJobList.SelectedIndices.Count;
			for (index = (totalCount - 1); index >= 0; index--) {
				int itemIndex = lvwJobList.SelectedIndices[index];
				item = lvwJobList.Items[itemIndex];
				fileName = (string)item.Tag;

				jInfo = this._jobListMgr.GetHeldJobInfo(itemIndex);
				this._jobListMgr.DoRemoveJobFromJobList(fileName);
				lvwJobList.Items.RemoveAt(itemIndex);
				jInfoList.Add(jInfo);
			}
			
			totalCount = jInfoList.Count;
			// Walking the descending list backwards appends in ascending order, so the moved jobs
			// keep their relative order at the bottom.
			for (index = totalCount - 1; index >= 0; index--) {
				AddExistingJobToJobList((HeldJobInfo)jInfoList[index], false); 
			}
		}
		
		public void SaveHeldJobListInfo()
		{
			this._jobListMgr.SaveXmlHeldJobListInfo();
		}

		public void LoadHeldJobListInfo()
		{
			this._jobListMgr.LoadXmlHeldJobListInfo();
		}
		
		/// <summary>
		/// Saves the old manager's list before discarding it, clears the rows and reports zero
		/// jobs, then builds a manager for the new folder.
		/// </summary>
		public void ChangeHeldFolder(string folder)
		{
			if (this._jobListMgr != null) {
				this._jobListMgr.SaveXmlHeldJobListInfo();
				this._jobListMgr = null;
			}
			lvwJobList.Items.Clear();

			UpdateQueueListJobNumber();

			InitJobListMgr(folder);
		}

		/// <summary>
		/// Handlers are attached before RefreshFileInInputFolder so that every job found during the
		/// scan produces a row and every read failure is reported.
		/// </summary>
		private void InitJobListMgr(string folder)
		{
			this._jobListMgr = new HeldJobListMgr(folder);
			this._jobListMgr.AddNewJobEvent += new HeldJobListMgr.AddNewJobEventHandler(OnAddNewJob);
			this._jobListMgr.ReadFileErrorEvent += new HeldJobListMgr.ReadFileErrorEventHandler(OnReadFileError);

		
			this._jobListMgr.RefreshFileInInputFolder();
		}

		/// <summary>
		/// Reloads the display unit and rebuilds the info pane so sizes and resolutions show in the
		/// new unit.
		/// </summary>
		public void ResetJobListSetting()
		{
			this._curUnit = Rps2IniFunction.LoadIniDeviceSetupDlgUnit();
			DoFileListJobSelection();
		}

		/// <summary>
		/// Redraws the thumbnail from _imgThumbnail when one is cached; with nothing selected,
		/// ClearSelectedJobInfo first disposes it, so the panel is blanked.
		/// </summary>
		private void pnlThumbnail_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (lvwJobList.SelectedItems.Count <= 0) {
				ClearSelectedJobInfo();
			}

			int xPos = 0;
			int yPos = 0;

			if (_imgThumbnail != null) {
				// Remembered sizes are reused by the file fallback below, which only takes the
				// file's own size when none is stored.
				_tnWidth = _imgThumbnail.Width;
				_tnHeight = _imgThumbnail.Height;
				xPos = (pnlThumbnail.ClientRectangle.Width - _tnWidth) / 2;
				yPos = (pnlThumbnail.ClientRectangle.Height - _tnHeight) / 2;
				pnlThumbnail.SuspendLayout();
				Graphics g = pnlThumbnail.CreateGraphics();
				g.Clear(SystemColors.Window);
				g.DrawImage(_imgThumbnail, xPos, yPos, _tnWidth, _tnHeight);
				g.Dispose(); 
				pnlThumbnail.ResumeLayout();
			}
			else {
				// Fallback that loads the image from _tnFileName, draws it into the paint event's
				// Graphics and disposes it straight away.
				if (_tnFileName != "" && System.IO.File.Exists(_tnFileName)) {
					Image t1Image = Image.FromFile(_tnFileName);
					if (_tnWidth <= 0) {
						_tnWidth = t1Image.Width;
					}
					if (_tnHeight <= 0) {
						_tnHeight = t1Image.Height;
					}
					xPos = (pnlThumbnail.ClientRectangle.Width - _tnWidth) / 2;
					yPos = (pnlThumbnail.ClientRectangle.Height - _tnHeight) / 2;
					pnlThumbnail.SuspendLayout();
					Graphics g = e.Graphics;
					g.Clear(SystemColors.Window);
					g.DrawImage(t1Image, xPos, yPos, _tnWidth, _tnHeight);
					g.Dispose(); 
					pnlThumbnail.ResumeLayout();
					t1Image.Dispose();
					t1Image = null;
				}
				else {
					Graphics g = pnlThumbnail.CreateGraphics();
					g.Clear(SystemColors.Window);
					g.Dispose(); 
				}
			}
		}

		/// <summary>
		/// Empties the info pane, blanks the panel and disposes the cached thumbnail; errors from
		/// clearing or disposing the Graphics are ignored.
		/// </summary>
		private void ClearSelectedJobInfo()
		{
			txtJobInfo.Text = "";
			Graphics g = pnlThumbnail.CreateGraphics();
			try {
				g.Clear(SystemColors.Window);
			}
			catch{}
			try {
				g.Dispose();
			}
			catch{}

			if (_imgThumbnail != null) {
				_imgThumbnail.Dispose();
				_imgThumbnail = null;
			}
		}

		/// <summary>
		/// Reports this queue's row count; called after every add, remove and folder change.
		/// </summary>
		public void UpdateQueueListJobNumber()
		{
			if (JobNumberEvent == null)
				return;
			JobNumberEvent(this, new JobNumberEventArgs(_queueIndex, lvwJobList.Items.Count));
		}

		/// <summary>
		/// Runs page cropping setup for the selected jobs and then asks for them to move to the
		/// queue chosen in the dialog.
		/// </summary>
		public void DoShowPageSetupDlg()
		{
			if (StartPageSetupEvent != null) {
				StartPageSetupEvent(this, EventArgs.Empty);
			}
			
			int selCount = lvwJobList.SelectedItems.Count;
			if (selCount <= 0) {
				return;
			}
			
			string[] jobFileName = new string[selCount];
			for (int i = 0; i < selCount; i++) {
				jobFileName[i] = (string)lvwJobList.SelectedItems[i].Tag;
			}

			RpsPageSetupInfo setupInfo = new RpsPageSetupInfo();

			// The first selected job is the reference: it must exist and end in ".ras", and its
			// saved settings and image size are used for all others.
			string rasterFilePath = jobFileName[0];
			if (!System.IO.File.Exists(rasterFilePath)) {
				return;
			}

			if (!IsNetflowRasterFile(rasterFilePath)) {
				return;
			}

			RasterFileInfo rBaseInfo = new RasterFileInfo(rasterFilePath);
			RasterFileInfo rCheckInfo = null;
			// Settings live next to the raster file with the extension swapped, for example
			// "a.ras" uses "a.psi".
			string setupFilePath = GetPageSetupPathFromRasFilePath(rasterFilePath);
			if (System.IO.File.Exists(setupFilePath)) {
				RpsPageSetupInfo.LoadXmlPageSetupSetting(setupFilePath, setupInfo);
			}


			// The send-to queue defaults to this queue, so if the user leaves it,
			// MoveSelectedFileToSendToQueue does nothing.
			setupInfo.PageSendTo = RpsPageSetupInfo.GetRpsQueueNameFromQueueIndexStr(this.QueueIndex);
			DialogResult result;
			using (RpsPageSetupDlg dlg = new RpsPageSetupDlg(jobFileName, setupInfo)) {
				result = dlg.ShowDialog();
				if (result == DialogResult.OK) {
					setupInfo.PageSetupType = RpsPageSetupInfo.PAGE_SETUP_TYPE_CROPPING;

					bool bShown = false;
					for (int f = 0; f < jobFileName.Length; f++) {
						rasterFilePath = jobFileName[f];
						// Settings are written only to jobs with the same width, height and both
						// resolutions as the first; others are skipped and the warning is shown at
						// most once.
						if (System.IO.File.Exists(rasterFilePath) && IsNetflowRasterFile(rasterFilePath)) {
							rCheckInfo = new RasterFileInfo(rasterFilePath);
							if (rCheckInfo.ImageWidth == rBaseInfo.ImageWidth && 
								rCheckInfo.ImageHeight == rBaseInfo.ImageHeight &&
								rCheckInfo.XResolution == rBaseInfo.XResolution &&
								rCheckInfo.YResolution == rBaseInfo.YResolution) {
								
								setupFilePath = GetPageSetupPathFromRasFilePath(rasterFilePath);
								RpsPageSetupInfo.SaveXmlPageSetupSetting(setupFilePath, setupInfo);
							}
							else if(!bShown) {
								MessageBox.Show(this, "Some selected jobs have different size from the first selected job!\nThe Page Cropping setting will not apply on the jobs with different size!", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
								bShown = true;
							}
						}
					}
				}
			}

			// Runs whether the dialog was confirmed or cancelled.
			MoveSelectedFileToSendToQueue(jobFileName, setupInfo.PageSendTo);

			if (DoPageSetupEvent != null) {
				DoPageSetupEvent(this, new DoPageSetupEventArgs(RpsPageSetupInfo.PAGE_SETUP_TYPE_CROPPING, result == DialogResult.OK));
			}
		}

		public string QueueIndex 
		{
			get {return _queueIndex;}
		}

		/// <summary>
		/// Maps colour format 1 to icons 4, 5, 6 and any other format to 0, 1, 2, for output status
		/// other, 1 and 2 respectively.
		/// </summary>
		private void SetDisplayJobIcon(ListViewItem item, int colorFormat, int outputStatus)
		{
			if (colorFormat == 1) {
				if (outputStatus == 1) {
					item.ImageIndex = 5;
				}
				else if (outputStatus == 2) {
					item.ImageIndex = 6;
				}
				else {
					item.ImageIndex = 4;
				}
			}
			else {
				if (outputStatus == 1) {
					item.ImageIndex = 1;
				}
				else if (outputStatus == 2) {
					item.ImageIndex = 2;
				}
				else {
					item.ImageIndex = 0;
				}
			}
		}

		/// <summary>
		/// Returns -1 when the list is empty.
		/// </summary>
		public int GetLastItemIndex()
		{
			return lvwJobList.Items.Count - 1;
		}
		
		public void ReloadControlString()
		{
			ChangeStringOfInitializeComponent();
		}
		
		/// <summary>
		/// Re-reads the localized texts from the control's resources, using the current UI culture;
		/// it also resets the info pane text.
		/// </summary>
		private void ChangeStringOfInitializeComponent() 
		{
			ResourceManager resources = new ResourceManager(typeof(JobFileViewCtrl));
			
			this.pnlJobInfo.Text = resources.GetString("pnlJobInfo.Text");
			this.pnlThumbnail.Text = resources.GetString("pnlThumbnail.Text");
			this.lblThumbnail.Text = resources.GetString("lblThumbnail.Text");
			this.txtJobInfo.Text = resources.GetString("txtJobInfo.Text");
			this.lblJobInfo.Text = resources.GetString("lblJobInfo.Text");
			this.pnlJobList.Text = resources.GetString("pnlJobList.Text");
			this.lvwJobList.Text = resources.GetString("lvwJobList.Text");
			this.columnJobName.Text = resources.GetString("columnJobName.Text");
			this.columnUserName.Text = resources.GetString("columnUserName.Text");
			this.columnPage.Text = resources.GetString("columnPage.Text");
			this.columnTime.Text = resources.GetString("columnTime.Text");
			this.columnDate.Text = resources.GetString("columnDate.Text");
			this.menuJobListInfo.Text = resources.GetString("menuJobListInfo.Text");
			this.menuJobListPreview.Text = resources.GetString("menuJobListPreview.Text");
			this.menuJobListLock.Text = resources.GetString("menuJobListLock.Text");
			this.menuJobListUnlock.Text = resources.GetString("menuJobListUnlock.Text");
			this.menuItem5.Text = resources.GetString("menuItem5.Text");
			this.menuJobListMoveTo.Text = resources.GetString("menuJobListMoveTo.Text");
			this.menuJobListMoveToReady.Text = resources.GetString("menuJobListMoveToReady.Text");
			this.menuJobListMoveToActive.Text = resources.GetString("menuJobListMoveToActive.Text");
			this.menuJobListMoveToHeld.Text = resources.GetString("menuJobListMoveToHeld.Text");
			this.menuJobListMoveToError.Text = resources.GetString("menuJobListMoveToError.Text");
			this.menuItem1.Text = resources.GetString("menuItem1.Text");
			this.menuJobListMoveToTop.Text = resources.GetString("menuJobListMoveToTop.Text");
			this.menuJobListMoveToBottom.Text = resources.GetString("menuJobListMoveToBottom.Text");
			this.menuJobListSendTo.Text = resources.GetString("menuJobListSendTo.Text");
			this.menuItem6.Text = resources.GetString("menuItem6.Text");
			this.menuJobListDelete.Text = resources.GetString("menuJobListDelete.Text");
			this.menuJobListSelectAll.Text = resources.GetString("menuJobListSelectAll.Text");
			this.menuJobListSelectNone.Text = resources.GetString("menuJobListSelectNone.Text");
			this.menuItem2.Text = resources.GetString("menuItem2.Text");
			this.menuJobListPageSetup.Text = resources.GetString("menuJobListPageSetup.Text");
			this.menuJobListPageCropping.Text = resources.GetString("menuJobListPageCropping.Text");
			this.menuJobListStepAndRepeat.Text = resources.GetString("menuJobListStepAndRepeat.Text");
			this.menuJobListTiling.Text = resources.GetString("menuJobListTiling.Text");
		}

		private void menuJobListNoPageSetup_Click(object sender, System.EventArgs e)
		{
			DoSelectNoPageSetup();
		}

		private void menuJobListPageCropping_Click(object sender, System.EventArgs e)
		{
			DoShowPageSetupDlg();
		}

		private void menuJobListStepAndRepeat_Click(object sender, System.EventArgs e)
		{
			DoShowStepAndRepeatSetupDlg();
		}

		private void menuJobListTiling_Click(object sender, System.EventArgs e)
		{
			DoShowTilingSetupDlg();
		}

		/// <summary>
		/// Marks the selected jobs as having no page setup without opening a dialog and without
		/// moving them.
		/// </summary>
		public void DoSelectNoPageSetup()
		{
			if (StartPageSetupEvent != null) {
				StartPageSetupEvent(this, EventArgs.Empty);
			}

			int selCount = lvwJobList.SelectedItems.Count;
			if (selCount <= 0) {
				return;
			}

			string[] jobFileName = new string[selCount];
			for (int i = 0; i < selCount; i++) {
				jobFileName[i] = (string)lvwJobList.SelectedItems[i].Tag;
			}

			RpsPageSetupInfo setupInfo = new RpsPageSetupInfo();
			string rasterFilePath = jobFileName[0];
			if (!System.IO.File.Exists(rasterFilePath)) {
				return;
			}
			// Same ".ras" check as IsNetflowRasterFile, written inline; the following line builds
			// the ".psi" path as GetPageSetupPathFromRasFilePath does.
			if (rasterFilePath.Substring(rasterFilePath.Length - ".ras".Length, ".ras".Length) != ".ras") {
				return;
			}
			string setupFilePath = rasterFilePath.Substring(0, rasterFilePath.Length - ".ras".Length) + ".psi";
			
			if (System.IO.File.Exists(setupFilePath)) {
				RpsPageSetupInfo.LoadXmlPageSetupSetting(setupFilePath, setupInfo);
			}


			// The existing settings are loaded first so only the type changes, then written to
			// every job that matches the first job's size.
			setupInfo.PageSetupType = RpsPageSetupInfo.PAGE_SETUP_TYPE_NONE;

			RasterFileInfo rBaseInfo = new RasterFileInfo(rasterFilePath);
			RasterFileInfo rCheckInfo = null;

			bool bShown = false;
			for (int f = 0; f < jobFileName.Length; f++) {
				rasterFilePath = jobFileName[f];
				if (System.IO.File.Exists(rasterFilePath) && IsNetflowRasterFile(rasterFilePath)) {
					rCheckInfo = new RasterFileInfo(rasterFilePath);
					if (rCheckInfo.ImageWidth == rBaseInfo.ImageWidth && 
						rCheckInfo.ImageHeight == rBaseInfo.ImageHeight &&
						rCheckInfo.XResolution == rBaseInfo.XResolution &&
						rCheckInfo.YResolution == rBaseInfo.YResolution) {
						
						setupFilePath = GetPageSetupPathFromRasFilePath(rasterFilePath);
						RpsPageSetupInfo.SaveXmlPageSetupSetting(setupFilePath, setupInfo);
					}
					else if(!bShown) {
						MessageBox.Show(this, "Some selected jobs have different size from the first selected job!\nThe Page Setup setting will not apply on the jobs with different size!", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
						bShown = true;
					}
				}
			}


			if (DoPageSetupEvent != null) {
				DoPageSetupEvent(this, new DoPageSetupEventArgs(RpsPageSetupInfo.PAGE_SETUP_TYPE_NONE, true));
			}
		}

		/// <summary>
		/// Step-and-repeat counterpart of DoShowPageSetupDlg, using SarSendTo and
		/// PAGE_SETUP_TYPE_SAR.
		/// </summary>
		public void DoShowStepAndRepeatSetupDlg()
		{
			if (StartPageSetupEvent != null) {
				StartPageSetupEvent(this, EventArgs.Empty);
			}
			
			int selCount = lvwJobList.SelectedItems.Count;
			if (selCount <= 0) {
				return;
			}
			
			string[] jobFileName = new string[selCount];
			for (int i = 0; i < selCount; i++) {
				jobFileName[i] = (string)lvwJobList.SelectedItems[i].Tag;
			}

			RpsPageSetupInfo setupInfo = new RpsPageSetupInfo();

			string rasterFilePath = jobFileName[0];
			if (!System.IO.File.Exists(rasterFilePath)) {
				return;
			}

			if (!IsNetflowRasterFile(rasterFilePath)) {
				return;
			}

			RasterFileInfo rBaseInfo = new RasterFileInfo(rasterFilePath);
			RasterFileInfo rCheckInfo = null;
			string setupFilePath = GetPageSetupPathFromRasFilePath(rasterFilePath);
			if (System.IO.File.Exists(setupFilePath)) {
				RpsPageSetupInfo.LoadXmlPageSetupSetting(setupFilePath, setupInfo);
			}


			setupInfo.SarSendTo = RpsPageSetupInfo.GetRpsQueueNameFromQueueIndexStr(this.QueueIndex);
			DialogResult result;
			using (RpsStepAndRepeatSetupDlg dlg = new RpsStepAndRepeatSetupDlg(jobFileName, setupInfo)) {
				result = dlg.ShowDialog();
				if (result == DialogResult.OK) {
					setupInfo.PageSetupType = RpsPageSetupInfo.PAGE_SETUP_TYPE_SAR;
					
					bool bShown = false;
					for (int f = 0; f < jobFileName.Length; f++) {
						rasterFilePath = jobFileName[f];
						if (System.IO.File.Exists(rasterFilePath) && IsNetflowRasterFile(rasterFilePath)) {
							rCheckInfo = new RasterFileInfo(rasterFilePath);
							if (rCheckInfo.ImageWidth == rBaseInfo.ImageWidth && 
								rCheckInfo.ImageHeight == rBaseInfo.ImageHeight &&
								rCheckInfo.XResolution == rBaseInfo.XResolution &&
								rCheckInfo.YResolution == rBaseInfo.YResolution) {
								
								setupFilePath = GetPageSetupPathFromRasFilePath(rasterFilePath);
								RpsPageSetupInfo.SaveXmlPageSetupSetting(setupFilePath, setupInfo);
							}
							else if(!bShown) {
								MessageBox.Show(this, "Some selected jobs have different size from the first selected job!\nThe Step And Repeat setting will not apply on the jobs with different size!", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
								bShown = true;
							}
						}
					}
				}
			}

			MoveSelectedFileToSendToQueue(jobFileName, setupInfo.SarSendTo);

			if (DoPageSetupEvent != null) {
				DoPageSetupEvent(this, new DoPageSetupEventArgs(RpsPageSetupInfo.PAGE_SETUP_TYPE_SAR, result == DialogResult.OK));
			}
		}

		/// <summary>
		/// Tiling counterpart of DoShowPageSetupDlg, using TilSendTo and PAGE_SETUP_TYPE_TILING.
		/// </summary>
		public void DoShowTilingSetupDlg()
		{
			if (StartPageSetupEvent != null) {
				StartPageSetupEvent(this, EventArgs.Empty);
			}
			
			int selCount = lvwJobList.SelectedItems.Count;
			if (selCount <= 0) {
				return;
			}
			
			string[] jobFileName = new string[selCount];
			for (int i = 0; i < selCount; i++) {
				jobFileName[i] = (string)lvwJobList.SelectedItems[i].Tag;
			}

			RpsPageSetupInfo setupInfo = new RpsPageSetupInfo();

			string rasterFilePath = jobFileName[0];
			if (!System.IO.File.Exists(rasterFilePath)) {
				return;
			}

			if (!IsNetflowRasterFile(rasterFilePath)) {
				return;
			}

			RasterFileInfo rBaseInfo = new RasterFileInfo(rasterFilePath);
			RasterFileInfo rCheckInfo = null;
			string setupFilePath = GetPageSetupPathFromRasFilePath(rasterFilePath);
			if (System.IO.File.Exists(setupFilePath)) {
				RpsPageSetupInfo.LoadXmlPageSetupSetting(setupFilePath, setupInfo);
			}

			setupInfo.TilSendTo = RpsPageSetupInfo.GetRpsQueueNameFromQueueIndexStr(this.QueueIndex);
			DialogResult result;
			using (RpsTilingSetupDlg dlg = new RpsTilingSetupDlg(jobFileName, setupInfo)) {
				result = dlg.ShowDialog();
				if (result == DialogResult.OK) {
					setupInfo.PageSetupType = RpsPageSetupInfo.PAGE_SETUP_TYPE_TILING;
					
					bool bShown = false;
					for (int f = 0; f < jobFileName.Length; f++) {
						rasterFilePath = jobFileName[f];
						if (System.IO.File.Exists(rasterFilePath) && IsNetflowRasterFile(rasterFilePath)) {
							rCheckInfo = new RasterFileInfo(rasterFilePath);
							if (rCheckInfo.ImageWidth == rBaseInfo.ImageWidth && 
								rCheckInfo.ImageHeight == rBaseInfo.ImageHeight &&
								rCheckInfo.XResolution == rBaseInfo.XResolution &&
								rCheckInfo.YResolution == rBaseInfo.YResolution) {
								
								setupFilePath = GetPageSetupPathFromRasFilePath(rasterFilePath);
								RpsPageSetupInfo.SaveXmlPageSetupSetting(setupFilePath, setupInfo);
							}
							else if(!bShown) {
								MessageBox.Show(this, "Some selected jobs have different size from the first selected job!\nThe Tiling setting will not apply on the jobs with different size!", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
								bShown = true;
							}
						}
					}
				}
			}

			MoveSelectedFileToSendToQueue(jobFileName, setupInfo.TilSendTo);

			if (DoPageSetupEvent != null) {
				DoPageSetupEvent(this, new DoPageSetupEventArgs(RpsPageSetupInfo.PAGE_SETUP_TYPE_TILING, result == DialogResult.OK));
			}
		}

		/// <summary>
		/// Gives the page setup submenu radio-style checks: all four are cleared, then mItem is
		/// checked.
		/// </summary>
		private void EnablePageSetupSubMenu(MenuItem mItem)
		{
			menuJobListNoPageSetup.Checked = false;
			menuJobListPageCropping.Checked = false;
			menuJobListStepAndRepeat.Checked = false;
			menuJobListTiling.Checked = false;
			mItem.Checked = true;
		}

		/// <summary>
		/// Reads the page setup type stored for the first selected job; with no selection it
		/// returns PAGE_SETUP_TYPE_NONE.
		/// </summary>
		public int GetSelectedPageSetupType()
		{
			int result = RpsPageSetupInfo.PAGE_SETUP_TYPE_NONE;
			if (lvwJobList.SelectedItems.Count > 0) {
				string fileName = (string)lvwJobList.SelectedItems[0].Tag;
				result = RpsPageSetupInfo.GetPageSetupSelection(fileName);	
			}
			return result;
		}
		
		/// <summary>
		/// Any value other than cropping, step-and-repeat or tiling checks the "no page setup"
		/// item.
		/// </summary>
		private void SelectPageSetupType(int index)
		{
			switch (index) {
			case RpsPageSetupInfo.PAGE_SETUP_TYPE_CROPPING : EnablePageSetupSubMenu(menuJobListPageCropping); break;
			case RpsPageSetupInfo.PAGE_SETUP_TYPE_SAR : EnablePageSetupSubMenu(menuJobListStepAndRepeat); break;
			case RpsPageSetupInfo.PAGE_SETUP_TYPE_TILING : EnablePageSetupSubMenu(menuJobListTiling); break;
			case RpsPageSetupInfo.PAGE_SETUP_TYPE_NONE :
			default : EnablePageSetupSubMenu(menuJobListNoPageSetup); break;
			}
		}
		
		/// <summary>
		/// Matches only a lowercase ".ras" ending, so "A.RAS" is rejected; a path shorter than four
		/// characters makes Substring throw.
		/// </summary>
		private bool IsNetflowRasterFile(string rasterFilePath)
		{
			bool bResult = true;
			if (rasterFilePath.Substring(rasterFilePath.Length - ".ras".Length, ".ras".Length) != ".ras") {
				bResult = false;
			}
			return bResult;
		}

		/// <summary>
		/// Assumes a four-character extension; "C:\Q\J1\a.ras" gives "C:\Q\J1\a.psi".
		/// </summary>
		private string GetPageSetupPathFromRasFilePath(string rasterFilePath)
		{
			string result = rasterFilePath.Substring(0, rasterFilePath.Length - ".ras".Length) + ".psi";
			return result;
		}

		/// <summary>
		/// Feature switches set by UpdateFeatureStatus; they control whether the step-and-repeat
		/// and tiling items are visible.
		/// </summary>
		private bool _bSar = false;
		private bool _bTil = false;

		/// <summary>
		/// Converts the queue name chosen in a setup dialog to a queue index and requests a move
		/// only if it differs from this queue; the event carries only source and target, not the
		/// file list.
		/// </summary>
		private void MoveSelectedFileToSendToQueue(string[] selectFiles, string queueName)
		{
			string targetQueueIndex = RpsPageSetupInfo.GetQueueIndexStrFromRpsQueueName(queueName);
			if (targetQueueIndex == this.QueueIndex) 
				return;
			CallMoveJobEvent(targetQueueIndex);
		}

		public void UpdateFeatureStatus(bool bSar, bool bTil)
		{
			this._bSar = bSar;
			this._bTil = bTil;
		}

		/// <summary>
		/// Applies the feature switches each time the page setup submenu opens.
		/// </summary>
		private void menuJobListPageSetup_Popup(object sender, System.EventArgs e)
		{
			menuJobListStepAndRepeat.Visible = this._bSar;
			menuJobListTiling.Visible = this._bTil;
		}

		private void contextJobList_Popup(object sender, System.EventArgs e)
		{
			int selCount = lvwJobList.SelectedItems.Count;

			// While a preview is open, every action that works on jobs is disabled whatever the
			// selection.
			if (this._bShowPreview) {
				menuJobListInfo.Enabled = false;
				menuJobListPreview.Enabled = false;
				menuJobListLock.Enabled = false;
				menuJobListUnlock.Enabled = false;
				menuJobListMoveTo.Enabled = false;
				menuJobListSendTo.Enabled = false;
				menuJobListDelete.Enabled = false;
				menuJobListPageSetup.Enabled = false;
				menuJobListSortBy.Enabled = false;
			}
			else {
				menuJobListInfo.Enabled = (selCount > 0)? true : false;
				menuJobListPreview.Enabled = (selCount > 0)? true : false;
				menuJobListLock.Enabled = (selCount > 0)? true : false;
				menuJobListUnlock.Enabled = (selCount > 0)? true : false;
				menuJobListMoveTo.Enabled = (selCount > 0)? true : false;
				menuJobListSendTo.Enabled = (selCount > 0)? true : false;
				menuJobListDelete.Enabled = (selCount > 0)? true : false;
				menuJobListPageSetup.Enabled = (selCount > 0)? true : false;
				menuJobListSortBy.Enabled = (lvwJobList.Items.Count > 0)? true : false;
			}


			// Select All is off when every row is already selected, which includes an empty list
			// (0 equals 0).
			menuJobListSelectAll.Enabled = (selCount == lvwJobList.Items.Count)? false : true;
			menuJobListSelectNone.Enabled = (selCount > 0)? true : false;

			if (lvwJobList.SelectedItems.Count > 0) {
				string rasterFilePath = (string)lvwJobList.SelectedItems[0].Tag;
				int opType = RpsPageSetupInfo.GetPageSetupSelection(rasterFilePath);
				// A stored type whose menu item is hidden is shown as "no page setup"; Visible
				// here holds what the submenu's Popup last set.
				if (!menuJobListStepAndRepeat.Visible && RpsPageSetupInfo.PAGE_SETUP_TYPE_SAR == opType) {
					opType = RpsPageSetupInfo.PAGE_SETUP_TYPE_NONE;
				}

				if (!menuJobListTiling.Visible && RpsPageSetupInfo.PAGE_SETUP_TYPE_TILING == opType) {
					opType = RpsPageSetupInfo.PAGE_SETUP_TYPE_NONE;
				}
				SelectPageSetupType(opType);
			}
		}

		/// <summary>
		/// Stretches the job name column over the width the other four columns leave, keeping 22
		/// pixels spare; a 600-pixel list with 240 pixels of other columns gives 338, and a result
		/// of zero or less becomes 32.
		/// </summary>
		private void pnlJobList_SizeChanged(object sender, System.EventArgs e)
		{
			int avaWidth = 22;
			int newWidth = this.lvwJobList.Width - columnUserName.Width - columnPage.Width 
				- columnTime.Width - columnDate.Width - avaWidth;
			if (newWidth <= 0) {
				newWidth = 32;
			}
			columnJobName.Width = newWidth;
		}

		private void menuJobListSortByWidth_Click(object sender, System.EventArgs e)
		{
			SortJobByImageWidth();
		}

		private void menuJobListSortByHeight_Click(object sender, System.EventArgs e)
		{
			SortJobByImageHeight();
		}

		/// <summary>
		/// Rebuilds every row in the manager's current order by feeding OnAddNewJob the same data a
		/// scan would, so each row reports the job count again.
		/// </summary>
		private void RefreshJobListPosition()
		{
			lvwJobList.Items.Clear();

			int listCount = this._jobListMgr.GetHeldJobInfoListCount();
			HeldJobInfo jInfo = null;
			for (int i = 0; i < listCount; i++) {
				jInfo = this._jobListMgr.GetHeldJobInfo(i);

				HeldJobListMgr.JobListMgrEventArgs e;
				e = new HeldJobListMgr.JobListMgrEventArgs(jInfo.JobName);
				e.FileName = jInfo.FileFullPath;
				e.UserName = jInfo.UserName;
				e.PageNumber = jInfo.PageNumber;
				e.FileTime = jInfo.FileTime;
				e.DisplayColorFormat = this._jobListMgr.GetDisplayColorFormat(jInfo);
				e.OutputStatus = jInfo.OutputStatus;
				e.InsertHead = false;
				OnAddNewJob(this, e);
			}
		}

		/// <summary>
		/// Returns 0 if the list view has not been created.
		/// </summary>
		public int GetQueueJobNumber()
		{
			if (lvwJobList != null) {
				return lvwJobList.Items.Count;
			}
			return 0;
		}

		private void menuJobListSortByName_Click(object sender, System.EventArgs e)
		{
			SortJobByJobName();
		}

		private void menuJobListSortByTime_Click(object sender, System.EventArgs e)
		{
			SortJobByJobTime();
		}

		private void menuJobListSortByFileName_Click(object sender, System.EventArgs e)
		{
			SortJobByFileName();
		}

		/// <summary>
		/// The time and date columns both sort by the job's file time.
		/// </summary>
		private void lvwJobList_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			int columnIndex = e.Column;
			switch (columnIndex) {
			case JobFileViewCtrl.INDEX_COLUMN_JOB_NAME :
				SortJobByJobName();
				break;
			case JobFileViewCtrl.INDEX_COLUMN_USER_NAME :
				SortJobByUserName();
				break;
			case JobFileViewCtrl.INDEX_COLUMN_PAGE :
				SortJobByPageNo();
				break;
			case JobFileViewCtrl.INDEX_COLUMN_TIME :
				SortJobByJobTime();
				break;
			case JobFileViewCtrl.INDEX_COLUMN_DATE :
				SortJobByJobTime();
				break;
			}
		}

		/// <summary>
		/// Each sort reorders the manager's list and then rebuilds the rows from it, so rows and
		/// manager entries stay in the same order.
		/// </summary>
		private void SortJobByImageWidth()
		{
			this._jobListMgr.SortJobListBy(HeldJobListMgr.SORT_INDEX_IMAGE_WIDTH);
			RefreshJobListPosition();
		}

		private void SortJobByImageHeight()
		{
			this._jobListMgr.SortJobListBy(HeldJobListMgr.SORT_INDEX_IMAGE_HEIGHT);
			RefreshJobListPosition();
		}

		private void SortJobByJobName()
		{
			this._jobListMgr.SortJobListBy(HeldJobListMgr.SORT_INDEX_JOB_NAME);
			RefreshJobListPosition();
		}

		private void SortJobByJobTime()
		{
			this._jobListMgr.SortJobListBy(HeldJobListMgr.SORT_INDEX_JOB_TIME);
			RefreshJobListPosition();
		}

		private void SortJobByFileName()
		{
			this._jobListMgr.SortJobListBy(HeldJobListMgr.SORT_INDEX_FILE_NAME);
			RefreshJobListPosition();
		}
		
		private void SortJobByUserName()
		{
			this._jobListMgr.SortJobListBy(HeldJobListMgr.SORT_INDEX_USER_NAME);
			RefreshJobListPosition();
		}

		private void SortJobByPageNo()
		{
			this._jobListMgr.SortJobListBy(HeldJobListMgr.SORT_INDEX_PAGE_NO);
			RefreshJobListPosition();
		}

		/// <summary>
		/// Column positions must match the order the columns are added to lvwJobList: name, user,
		/// page, time, date.
		/// </summary>
		private const int INDEX_COLUMN_JOB_NAME = 0;
		private const int INDEX_COLUMN_USER_NAME = 1;
		private const int INDEX_COLUMN_PAGE = 2;
		private const int INDEX_COLUMN_TIME = 3;
		private const int INDEX_COLUMN_DATE = 4;

		/// <summary>
		/// Public aliases of the page setup types for callers of this control.
		/// </summary>
		public const int MENU_INDEX_NO_PAGE_SETUP = RpsPageSetupInfo.PAGE_SETUP_TYPE_NONE;
		public const int MENU_INDEX_PAGE_CROPPING = RpsPageSetupInfo.PAGE_SETUP_TYPE_CROPPING;
		public const int MENU_INDEX_STEP_AND_REPEAT = RpsPageSetupInfo.PAGE_SETUP_TYPE_SAR;
		public const int MENU_INDEX_TILING = RpsPageSetupInfo.PAGE_SETUP_TYPE_TILING;

		private bool _bColorExpress;
		/// <summary>
		/// Display unit read from the ini settings, passed to RasterFileInfo when formatting sizes
		/// and resolutions.
		/// </summary>
		private int _curUnit;
		private HeldJobListMgr _jobListMgr;
		private string _queueIndex;
		private bool _bShowPreview;
		/// <summary>
		/// Row index where the current drag began; it is not reset after a drop.
		/// </summary>
		private int _indexOfItemUnderMouseToDrag;
		/// <summary>
		/// Counts DragOver events so scrolling is checked on every tenth one.
		/// </summary>
		private int _dragOverCount;
		private JobPreviewDlg _dlgPreview;
		/// <summary>
		/// Cached thumbnail of the first selected job; owned by this control and disposed whenever
		/// it is replaced, cleared or its job moved or deleted.
		/// </summary>
		private Image _imgThumbnail;
		private string _tnFileName;
		/// <summary>
		/// Last drawn thumbnail size, reused by the Paint fallback when it is positive.
		/// </summary>
		private int _tnWidth;
		private int _tnHeight;
	}
}
