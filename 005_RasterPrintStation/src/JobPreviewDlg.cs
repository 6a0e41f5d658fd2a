/*
 * Shows a job's raster at full scale in a scrollable view. Files are added with SetPreviewFile
 * before the form loads, and a .PGB extension switches the whole preview to the PGB reader. On
 * load, the image size and job name come from file index 0, and the scroll ranges are set from the
 * view size. Each resize or scroll renders only the visible rectangle into _viewBmp, which Paint
 * draws at the origin. The reduced preview, opened from the menu, moves the view by setting the
 * scroll bars and closes together with this form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Zalnoro.Rps2
{
	/// <summary>
	/// JobPreviewDlg: the job's raster at full resolution; the reduced preview (JobPreviewReducedDlg) moves it
	/// </summary>
	public class JobPreviewDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuPreview;
		private System.Windows.Forms.MenuItem menuPreviewReduced;
		private System.Windows.Forms.MenuItem menuPreviewSep;
		private System.Windows.Forms.MenuItem menuPreviewClose;
		private System.Windows.Forms.VScrollBar vScrollBar1;
		private System.Windows.Forms.HScrollBar hScrollBar1;
		private JobPreviewDisplayCtrl ctrlDisplay;

		private NfrPreviewInfoClass		_previewInfo;
		private PgbPreviewInfoClass		_previewPgbInfo;
		/// <summary>
		/// Set once any .PGB file is added and never cleared, so one PGB file sends every render to
		/// the PGB reader.
		/// </summary>
		private bool	_bPgbFile;
		private int		_imageW, _imageH;
		private Bitmap	_viewBmp;
		private JobPreviewReducedDlg	_dlgReduced;

		public delegate void ClosePreviewEventHandler(object sender, EventArgs e);
		public event ClosePreviewEventHandler ClosePreviewEvent;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="folder">the job's folder</param>
		public JobPreviewDlg(string folder)
		{
			InitializeComponent();

			_previewInfo = new NfrPreviewInfoClass();
			_previewInfo.PreviewPath = folder;
			_previewPgbInfo = new PgbPreviewInfoClass();
			_bPgbFile = false;
		}

		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuPreview = new System.Windows.Forms.MenuItem();
			this.menuPreviewReduced = new System.Windows.Forms.MenuItem();
			this.menuPreviewSep = new System.Windows.Forms.MenuItem();
			this.menuPreviewClose = new System.Windows.Forms.MenuItem();
			this.ctrlDisplay = new JobPreviewDisplayCtrl();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuPreview});
			this.menuPreview.Text = "&Preview";
			this.menuPreview.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuPreviewReduced, this.menuPreviewSep, this.menuPreviewClose});
			this.menuPreviewReduced.Text = "&Reduced Preview";
			this.menuPreviewReduced.Click += new System.EventHandler(this.menuPreviewReduced_Click);
			this.menuPreviewSep.Text = "-";
			this.menuPreviewClose.Text = "&Close";
			this.menuPreviewClose.Click += new System.EventHandler(this.menuPreviewClose_Click);
			// 
			// ctrlDisplay
			// 
			this.ctrlDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlDisplay.Name = "ctrlDisplay";
			this.ctrlDisplay.Paint += new System.Windows.Forms.PaintEventHandler(this.ctrlDisplay_Paint);
			this.ctrlDisplay.Resize += new System.EventHandler(this.ctrlDisplay_Resize);
			// 
			// vScrollBar1, hScrollBar1
			// 
			this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.ValueChanged += new System.EventHandler(this.ScrollBar_ValueChanged);
			this.hScrollBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.ValueChanged += new System.EventHandler(this.ScrollBar_ValueChanged);
			// 
			// JobPreviewDlg
			// 
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.Controls.Add(this.ctrlDisplay);
			this.Controls.Add(this.vScrollBar1);
			this.Controls.Add(this.hScrollBar1);
			this.Menu = this.mainMenu1;
			this.Name = "JobPreviewDlg";
			this.ShowInTaskbar = false;
			this.Text = "Job Preview";
			this.Load += new System.EventHandler(this.JobPreviewDlg_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Adds a file of the job (.ras, or .pgb)
		/// </summary>
		public void SetPreviewFile(int index, string fileName)
		{
			// ToUpper lets ".pgb" match as well.
			if (Path.GetExtension(fileName).ToUpper() == ".PGB") {
				_bPgbFile = true;
				_previewPgbInfo.SetPreviewFile(index, fileName);
			}
			else {
				_previewInfo.SetPreviewFile(index, fileName, "");
			}
		}

		/// <param name="e">EventArgs</param>
		protected override void OnClosed(EventArgs e)
		{
			// The reduced preview closes with this form, and the rendered bitmap is released
			// before ClosePreviewEvent tells the owner.
			if (_dlgReduced != null) {
				_dlgReduced.Close();
			}
			if (_viewBmp != null) {
				_viewBmp.Dispose();
				_viewBmp = null;
			}
			base.OnClosed(e);

			if (ClosePreviewEvent != null) {
				ClosePreviewEvent(this, EventArgs.Empty);
			}
		}

		/// <param name="e">EventArgs</param>
		private void JobPreviewDlg_Load(object sender, System.EventArgs e)
		{
			string jobName;
			// Only file index 0 supplies the image size and job name.
			if (_bPgbFile) {
				PGBFileInfo pgbInfo = new PGBFileInfo(_previewPgbInfo.GetPreviewFile(0));
				_imageW = pgbInfo.FileHeader.imageWidth;
				_imageH = pgbInfo.FileHeader.imageHeight;
				jobName = pgbInfo.FileHeader.jobName;
			}
			else {
				RasterFileInfo rasInfo = new RasterFileInfo(_previewInfo.GetPreviewFile(0));
				_imageW = rasInfo.ImageWidth;
				_imageH = rasInfo.ImageHeight;
				jobName = rasInfo.JobName;
			}
			this.Text = this.Text + " - " + jobName;
			DoResizeFunction();
		}

		/// <param name="e">EventArgs</param>
		private void ctrlDisplay_Resize(object sender, System.EventArgs e)
		{
			DoResizeFunction();
		}

		/// <summary>
		/// Scroll ranges: a scroll value is the image pixel at the view's left / top
		/// </summary>
		private void DoResizeFunction()
		{
			int cx = ctrlDisplay.Width;
			int cy = ctrlDisplay.Height;
			// Stops while the image size is still unknown or the view has no area.
			if (_imageW == 0 || cx == 0 || cy == 0) {
				return;
			}
			this.hScrollBar1.LargeChange = cx;
			this.hScrollBar1.SmallChange = 10;
			// A scroll bar's highest Value is Maximum - LargeChange + 1, so the highest Value here
			// is Max(imageW - cx, 0). For an image 2000 wide in a 600 view, Maximum is 1999 and
			// the highest Value is 1400, which shows pixels 1400 to 1999. For an image 400 wide,
			// the highest Value is 0.
			this.hScrollBar1.Maximum = Math.Max(_imageW - cx, 0) + cx - 1;
			// Clamps the current value to the new range, so a view that grows does not leave the
			// image edge out of sight.
			this.hScrollBar1.Value = Math.Min(this.hScrollBar1.Value, Math.Max(_imageW - cx, 0));
			this.vScrollBar1.LargeChange = cy;
			this.vScrollBar1.SmallChange = 10;
			this.vScrollBar1.Maximum = Math.Max(_imageH - cy, 0) + cy - 1;
			this.vScrollBar1.Value = Math.Min(this.vScrollBar1.Value, Math.Max(_imageH - cy, 0));

			GetViewBitmap();
		}

		/// <param name="e">EventArgs</param>
		private void ScrollBar_ValueChanged(object sender, System.EventArgs e)
		{
			GetViewBitmap();
		}

		/// <summary>
		/// Renders the part of the raster the view shows
		/// </summary>
		private void GetViewBitmap()
		{
			int x = this.hScrollBar1.Value;
			int y = this.vScrollBar1.Value;
			// The width is clipped at the image edge. At x 1400 with a view 600 wide on an image
			// 2000 wide, w is 600. A view wider than the image gets the image width.
			int w = Math.Min(ctrlDisplay.Width, _imageW - x);
			int h = Math.Min(ctrlDisplay.Height, _imageH - y);
			// Nothing is rendered when no part of the image falls in the view, and the old bitmap
			// stays.
			if (w <= 0 || h <= 0) {
				return;
			}

			Bitmap bmp;
			if (_bPgbFile) {
				_previewPgbInfo.PreviewType = 1;
				_previewPgbInfo.ReduceScale = 1;
				_previewPgbInfo.X = x;
				_previewPgbInfo.Y = y;
				_previewPgbInfo.Width = w;
				_previewPgbInfo.Height = h;
				bmp = _previewPgbInfo.GetPgbViewObject();
			}
			else {
				_previewInfo.PreviewType = 1;
				_previewInfo.ReduceScale = 1;
				_previewInfo.X = x;
				_previewInfo.Y = y;
				_previewInfo.Width = w;
				_previewInfo.Height = h;
				bmp = _previewInfo.GetCPViewObject(null);
			}
			// The old bitmap is disposed only after the new one exists. Invalidate then repaints
			// from it.
			if (_viewBmp != null) {
				_viewBmp.Dispose();
			}
			_viewBmp = bmp;
			this.ctrlDisplay.Invalidate();
		}

		/// <param name="e">PaintEventArgs</param>
		private void ctrlDisplay_Paint(object sender, PaintEventArgs e)
		{
			if (_viewBmp != null) {
				// Drawn at its own size from the top left. Any area beyond it keeps the control's
				// background.
				e.Graphics.DrawImage(_viewBmp, 0, 0, _viewBmp.Width, _viewBmp.Height);
			}
		}

		/// <summary>
		/// Opens the reduced preview
		/// </summary>
		/// <param name="e">EventArgs</param>
		private void menuPreviewReduced_Click(object sender, System.EventArgs e)
		{
			// Only one reduced preview exists at a time, so a second menu click brings the open
			// one to the front.
			if (_dlgReduced != null) {
				_dlgReduced.Activate();
				return;
			}
			if (_bPgbFile) {
				_dlgReduced = new JobPreviewReducedDlg(_previewPgbInfo);
			}
			else {
				_dlgReduced = new JobPreviewReducedDlg(_previewInfo);
			}
			_dlgReduced.PreviewCoordinateChangeEvent += new JobPreviewReducedDlg.PreviewCoordinateChangeEventHandler(OnPreviewCoordinateChange);
			_dlgReduced.CloseReduceEvent += new JobPreviewReducedDlg.CloseReduceEventHandler(OnCloseReduce);
			// As an owned form, it stays above this one.
			_dlgReduced.Owner = this;
			_dlgReduced.Show();
		}

		/// <summary>
		/// A point picked in the reduced preview: the view moves there
		/// </summary>
		private void OnPreviewCoordinateChange(object sender, JobPreviewThumbnailDlg.PreviewCoordinateChangeEventArgs e)
		{
			int x = e.X;
			int y = e.Y;
			// Moves the picked point to the middle of the view. Picking x 1000 in a view 600 wide
			// starts the view at 700.
			if (e.Center) {
				x = x - ctrlDisplay.Width / 2;
				y = y - ctrlDisplay.Height / 2;
			}
			// Clamped to the same range DoResizeFunction allows. Setting Value raises
			// ValueChanged, which renders the new area.
			this.hScrollBar1.Value = Math.Max(0, Math.Min(x, Math.Max(_imageW - ctrlDisplay.Width, 0)));
			this.vScrollBar1.Value = Math.Max(0, Math.Min(y, Math.Max(_imageH - ctrlDisplay.Height, 0)));
		}

		private void OnCloseReduce(object sender, System.EventArgs e)
		{
			// Clearing the field lets the next menu click create a new reduced preview.
			_dlgReduced = null;
		}

		/// <param name="e">EventArgs</param>
		private void menuPreviewClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
