/*
 * Shows a scaled-down copy of a preview image in a scrollable window and reports a picked point
 * back in full-size image coordinates. On load it takes the first non-empty preview file name from
 * the info object given to the constructor and reads the image size. DoResizeFunction then works
 * out an integer reduction ratio once, fetches the reduced bitmap through a modal ProgressDlg and
 * sets the scroll bar ranges. The Paint handler copies the visible window of that bitmap, using
 * the scroll values as source offsets. A double-click with a key held maps the last mouse position
 * through the scroll offset and ratio and raises PreviewCoordinateChangeEvent, and closing frees
 * the bitmap and drawing surface before raising CloseReduceEvent.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;
namespace Zalnoro.Rps2
{
	/// <summary>
	/// JobPreviewReducedDlg 
	/// </summary>
	public class JobPreviewReducedDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuReducedPreview;
		private System.Windows.Forms.MenuItem menuReducedPreviewClose;
		private System.Windows.Forms.VScrollBar vScrollBar1;
		private System.Windows.Forms.HScrollBar hScrollBar1;
		private System.Windows.Forms.Panel pnlDisplayPreview;
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Reduced bitmap filled by GetReduceBitmap; Paint draws it only once _bGetBitmapReady is
		/// true, and OnClosing disposes it.
		/// </summary>
		private System.Drawing.Bitmap	_storeBmp;
		private bool	_bGetBitmapReady;
		private RasterFileInfo	_rasInfo;
		private PGBFileInfo		_pgbInfo;
		/// <summary>
		/// Reduced image size; while either is 0, DoResizeFunction computes the ratio and fetches
		/// the bitmap, so after that later resizes reuse the same bitmap.
		/// </summary>
		private int		_reduceW, _reduceH;
		private NfrPreviewInfoClass		_previewInfo;
		private PgbPreviewInfoClass		_previewPgbInfo;
		/// <summary>
		/// Set by the constructor to RAS or PGB; every value other than PGB takes the raster
		/// branches.
		/// </summary>
		private int		_previewFileType;
		private int		oldX;
		private int		oldY;
		private int		oldW;
		private int		oldH;
		/// <summary>
		/// Built in the constructor rather than in InitializeComponent and placed inside the panel;
		/// it receives the mouse, key and paint events.
		/// </summary>
		JobPreviewDisplayCtrl	ctrlDisplay;

		/// <summary>
		/// Preview type
		/// </summary>
		private const int FILE_TYPE_RAS    = 0;
		private const int FILE_TYPE_PGB    = 1;
		private const int FILE_TYPE_TIFF   = 2;
		private const int FILE_TYPE_UNKNOWN = 99;

		/// <summary>
		/// Divisor from full-size to reduced pixels, also used to multiply picked mouse coordinates
		/// back to full size.
		/// </summary>
		private int		_ratio;
		// 許容幅
		private int		_cx, _cy;
		// Present position
		private int		_currentX, _currentY;
		// mouse position
		private int		_curMouseX, _curMouseY;
		/// <summary>
		/// Set by MouseDown and required by the double-click handler, which clears it after a pick.
		/// </summary>
		private	bool	_leftButtonDown;
		// QuickView display DC related
		System.Drawing.Graphics _gra;
		/// <summary>
		/// Device context taken from _gra for the PGB reduction; it must be released before _gra is
		/// disposed.
		/// </summary>
		IntPtr			_hDC;
		/// <summary>
		/// Set first in OnClosing so Paint and Resize stop touching the bitmap being freed.
		/// </summary>
		private	bool	_isClosing;

		/// <summary>
		/// Raised by ChangePreviewCoordinate with full-size coordinates.
		/// </summary>
		public event PreviewCoordinateChangeEventHandler PreviewCoordinateChangeEvent;
		public delegate void PreviewCoordinateChangeEventHandler(object sender, JobPreviewThumbnailDlg.PreviewCoordinateChangeEventArgs e);
		public event CloseReduceEventHandler CloseReduceEvent;
		public delegate void CloseReduceEventHandler(object sender, System.EventArgs e);

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="previewInfo">NfrPreviewInfoClass to display in preview</param>
		public JobPreviewReducedDlg(NfrPreviewInfoClass	previewInfo)
		{
			// Raster variant: keeps the NfrPreviewInfoClass and marks the type as RAS; control
			// setup is repeated in the PGB constructor and must be kept in step with it.
			InitializeComponent();

			_previewInfo = previewInfo;
			_rasInfo = null;
			_pgbInfo = null;
			_previewFileType = FILE_TYPE_RAS;
			_gra = null;
			_hDC = IntPtr.Zero;
			_isClosing = false;

			ctrlDisplay = new JobPreviewDisplayCtrl();
			this.SuspendLayout();

			// Dock Fill inside the panel puts the control's origin at the panel's top-left, which
			// matches the origin Paint draws at.
			ctrlDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			ctrlDisplay.Name = "Display Preview";
			ctrlDisplay.Size = new System.Drawing.Size(616, 440);
			ctrlDisplay.TabIndex = 0;
			ctrlDisplay.DoubleClick += new System.EventHandler(this.ctrlDisplay_DoubleClick);
			ctrlDisplay.MouseDown += new MouseEventHandler(this.ctrlDisplay_MouseDown);
			ctrlDisplay.MouseMove += new MouseEventHandler(this.ctrlDisplay_MouseMove);
			ctrlDisplay.Paint += new PaintEventHandler(this.ctrlDisplay_Paint);
			ctrlDisplay.Resize += new EventHandler(this.ctrlDisplay_Resize);
			ctrlDisplay.KeyDown += new KeyEventHandler(this.ctrlDisplay_KeyDown);
			ctrlDisplay.KeyUp += new KeyEventHandler(this.ctrlDisplay_KeyUp);

			this.pnlDisplayPreview.Controls.AddRange(
				new System.Windows.Forms.Control[] {
						ctrlDisplay});

			this.ResumeLayout();
		}

		/// <summary>
		/// Constructor for .pgb file
		/// </summary>
		/// <param name="previewInfo">PgbPreviewInfoClass to display in preview</param>
		public JobPreviewReducedDlg(PgbPreviewInfoClass	previewInfo)
		{
			// Same setup as the raster constructor, but keeps a PgbPreviewInfoClass and marks the
			// type as PGB.
			InitializeComponent();

			_previewPgbInfo = previewInfo;
			_rasInfo = null;
			_pgbInfo = null;
			_previewFileType = FILE_TYPE_PGB;
			_gra = null;
			_hDC = IntPtr.Zero;
			_isClosing = false;

			ctrlDisplay = new JobPreviewDisplayCtrl();
			this.SuspendLayout();

			ctrlDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			ctrlDisplay.Name = "Display Preview";
			ctrlDisplay.Size = new System.Drawing.Size(616, 440);
			ctrlDisplay.TabIndex = 0;
			ctrlDisplay.DoubleClick += new System.EventHandler(this.ctrlDisplay_DoubleClick);
			ctrlDisplay.MouseDown += new MouseEventHandler(this.ctrlDisplay_MouseDown);
			ctrlDisplay.MouseMove += new MouseEventHandler(this.ctrlDisplay_MouseMove);
			ctrlDisplay.Paint += new PaintEventHandler(this.ctrlDisplay_Paint);
			ctrlDisplay.Resize += new EventHandler(this.ctrlDisplay_Resize);
			ctrlDisplay.KeyDown += new KeyEventHandler(this.ctrlDisplay_KeyDown);
			ctrlDisplay.KeyUp += new KeyEventHandler(this.ctrlDisplay_KeyUp);

			this.pnlDisplayPreview.Controls.AddRange(
				new System.Windows.Forms.Control[] {
						ctrlDisplay});

			this.ResumeLayout();
		}

		/// <summary>
		/// Frees only the designer components; the bitmap and graphics are released in OnClosing.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Zalnoro.Rps2.JobPreviewReducedDlg));
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuReducedPreview = new System.Windows.Forms.MenuItem();
			this.menuReducedPreviewClose = new System.Windows.Forms.MenuItem();
			this.pnlDisplayPreview = new System.Windows.Forms.Panel();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(
				new System.Windows.Forms.MenuItem[] {
					this.menuReducedPreview});
			// 
			// menuReducedPreview
			// 
			this.menuReducedPreview.Index = 0;
			this.menuReducedPreview.MenuItems.AddRange(
				new System.Windows.Forms.MenuItem[] {
					this.menuReducedPreviewClose});
			resources.ApplyResources(this.menuReducedPreview, "menuReducedPreview");
			// 
			// menuReducedPreviewClose
			// 
			this.menuReducedPreviewClose.Index = 0;
			resources.ApplyResources(this.menuReducedPreviewClose, "menuReducedPreviewClose");
			this.menuReducedPreviewClose.Click += new System.EventHandler(this.menuReducedPreviewClose_Click);
			// 
			// pnlDisplayPreview
			// 
			this.pnlDisplayPreview.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.pnlDisplayPreview, "pnlDisplayPreview");
			this.pnlDisplayPreview.Name = "pnlDisplayPreview";
			// 
			// vScrollBar1
			// 
			resources.ApplyResources(this.vScrollBar1, "vScrollBar1");
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
			// 
			// hScrollBar1
			// 
			resources.ApplyResources(this.hScrollBar1, "hScrollBar1");
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
			// 
			// JobPreviewReducedDlg
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.hScrollBar1);
			this.Controls.Add(this.vScrollBar1);
			this.Controls.Add(this.pnlDisplayPreview);
			this.Menu = this.mainMenu1;
			this.Name = "JobPreviewReducedDlg";
			this.Resize += new System.EventHandler(this.JobPreviewReducedDlg_Resize);
			this.Load += new System.EventHandler(this.JobPreviewReducedDlg_Load);
			this.ResumeLayout(false);

		}

		/// <param name="ce">CancelEventArgs</param>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs ce)
		{
			// Raised before releasing anything so handlers that fire during teardown return early.
			_isClosing = true;

			if (_storeBmp != null) {
				_storeBmp.Dispose();
				_storeBmp = null;
			}
			// The HDC came from _gra, so it is released before _gra itself is disposed.
			if (_hDC != IntPtr.Zero) {
				_gra.ReleaseHdc(_hDC);
				_hDC = IntPtr.Zero;
			}
			if (_gra != null) {
				_gra.Dispose();
				_gra = null;
			}

			if (CloseReduceEvent != null) {
				CloseReduceEvent(this, System.EventArgs.Empty);
			}

			base.OnClosing(ce);
		}

		#region EventHandler
		/// <summary>
		/// Form load
		/// </summary>
		/// <param name="e">EventArgs</param>
		private void JobPreviewReducedDlg_Load(object sender, System.EventArgs e)
		{
			// Created before DoResizeFunction because the PGB path of GetReduceBitmap takes its
			// HDC from this object.
			_gra = pnlDisplayPreview.CreateGraphics();
			int i = 0;
			string filename = "";
			if (_previewFileType == FILE_TYPE_PGB) {
				// Tries preview slots 0 to 3 and keeps the first non-empty name; if all are empty
				// the form closes at once.
				for (i=0; i<4; i++) {
					filename = _previewPgbInfo.GetPreviewFile(i);
					if (filename.Length != 0) {
						break;
					}
				}
				if (filename.Length != 0) {
					_pgbInfo = new PGBFileInfo(filename);
				}
				else {
					Close();
					return;
				}
			}
			else {
				for (i=0; i<4; i++) {
					filename = _previewInfo.GetPreviewFile(i);
					if (filename.Length != 0) {
						break;
					}
				}
				if (filename.Length != 0) {
					_rasInfo = new RasterFileInfo(filename);
				}
				else {
					Close();
					return;
				}
			}
			// Reset before the first DoResizeFunction so nothing paints until a bitmap has been
			// fetched.
			_bGetBitmapReady = false;
			_leftButtonDown = false;
			this.hScrollBar1.Value = 0;
			this.vScrollBar1.Value = 0;
			DoResizeFunction();
		}

		/// <summary>
		/// Resize
		/// </summary>
		/// <param name="e">EventArgs</param>
		private void JobPreviewReducedDlg_Resize(object sender, System.EventArgs e)
		{
			// Lays out the panel and both scroll bars around each other; a zero-size client area,
			// such as when minimized, is skipped.
			int	cx =0,cy = 0;
			cx = this.ClientRectangle.Width;
			cy = this.ClientRectangle.Height;
			if (cx == 0 || cy == 0) {
				return;
			}

			pnlDisplayPreview.Left = 0;
			pnlDisplayPreview.Top = 0;
			pnlDisplayPreview.Width = cx - vScrollBar1.Width;
			pnlDisplayPreview.Height = cy - hScrollBar1.Height;

			vScrollBar1.Top = 0;
			oldW = cx - vScrollBar1.Width;
			vScrollBar1.Left = oldW;
			vScrollBar1.Height = cy - hScrollBar1.Height;

			hScrollBar1.Left = 0;
			oldH = cy - hScrollBar1.Height;
			hScrollBar1.Top = oldH;
			hScrollBar1.Width = cx - vScrollBar1.Width;
		}

		/// <summary>
		/// Close menu click
		/// </summary>
		/// <param name="e">EventArgs</param>
		private void menuReducedPreviewClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <param name="e">EventArgs</param>
		private void ctrlDisplay_DoubleClick(object sender, System.EventArgs e)
		{
			// A pick needs a prior left-button press and the cross cursor that KeyDown sets; the
			// position is the last one recorded by MouseMove.
			if (_leftButtonDown == true && this.Cursor == System.Windows.Forms.Cursors.Cross) {	//double click.
				_currentX = _curMouseX;
				_currentY = _curMouseY;
				MouseToBitmapCoord();
				ChangePreviewCoordinate();
				_leftButtonDown = false;
			}
		}

		/// <param name="e">MouseEventArgs</param>
		private void ctrlDisplay_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left) {	//left button push on now.
				_leftButtonDown = true;
			}
			else {
				_leftButtonDown = false;
			}
		}
												  
		/// <param name="e">MouseEventArgs</param>
		private void ctrlDisplay_MouseMove(object sender, MouseEventArgs e)
		{
			_curMouseX = e.X;
			_curMouseY = e.Y;
		}
		

		/// <param name="e">PaintEventArgs</param>
		private void ctrlDisplay_Paint(object sender, PaintEventArgs e)
		{
			// Copies a window of the reduced bitmap: its size is the reduced size clipped to
			// _cx/_cy and its source origin is the scroll values; with reduced 800x600, _cx 500
			// and hScrollBar1 at 120, source columns 120 to 619 are drawn.
			if (_isClosing) {
				return;
			}

			if (_bGetBitmapReady == false) {
				return;
			}
			int		destWith = 0;
			int		destHigh = 0;
			if (_reduceW > _cx) {
				destWith = _cx;
			}
			else {
				destWith = _reduceW;
			}
			if (_reduceH > _cy) {
				destHigh = _cy;
			}
			else {
				destHigh = _reduceH;
			}
			e.Graphics.DrawImage(_storeBmp,
				new Rectangle(0, 0, destWith, destHigh),
				this.hScrollBar1.Value,
				this.vScrollBar1.Value,
				destWith,
				destHigh,
				GraphicsUnit.Pixel);
		}

		/// <param name="e">EventArgs</param>
		private void ctrlDisplay_Resize(object sender, System.EventArgs e)
		{
			if (_isClosing) {
				return;
			}

			DoResizeFunction();
		}

		private void DoResizeFunction()
		{
			// _cx/_cy start as the full client size and shrink below when a scroll bar is needed.
			_cx = this.ClientRectangle.Width;
			_cy = this.ClientRectangle.Height;
			if (_cx == 0 || _cy == 0) {
				return;
			}

			System.Resources.ResourceManager resMan;
			if (_previewFileType == FILE_TYPE_PGB) {
				if (_pgbInfo == null) {
					return;
				}
				// Ratio is the larger of the two integer quotients plus one, so the reduced image
				// fits even after truncation: an image of 5000x3000 in a 600x400 client gives 7
				// and 8, ratio 9, reduced size 555x333.
				if (_reduceW == 0 || _reduceH == 0) {
					_ratio = _pgbInfo.FileHeader.imageHeight / _cy;
					int	w = _pgbInfo.FileHeader.imageWidth / _cx;
					if (w > _ratio) {
						_ratio = w;
					}
					_ratio++;//@edge truncate.
					if (_ratio == 0) {
						_ratio = 1;
					}
					_reduceH = _pgbInfo.FileHeader.imageHeight / _ratio;
					_reduceW = _pgbInfo.FileHeader.imageWidth / _ratio;

					resMan = new System.Resources.ResourceManager("Zalnoro.Rps2._JobPreview.JobPreviewReducedDlgString", typeof(Zalnoro.Rps2.JobPreviewReducedDlg).Assembly);
					// The title shows the scale as "1 : ratio".
					this.Text = resMan.GetString("RES_STR_DLG_TITLE") + " (1 : " + _ratio.ToString() + ")";

					// If either reduced side comes out as 0, this block runs again on the next
					// resize.
					GetReduceBitmap();
				}
			}
			else {
				if (_rasInfo == null) {
					return;
				}
				if (_reduceW == 0 || _reduceH == 0) {
					_ratio = _rasInfo.ImageHeight / _cy;
					int	w = _rasInfo.ImageWidth / _cx;
					if (w > _ratio) {
						_ratio = w;
					}
					_ratio++;//@edge truncate.
					if (_ratio == 0) {
						_ratio = 1;
					}
					_reduceH = _rasInfo.ImageHeight / _ratio;
					_reduceW = _rasInfo.ImageWidth / _ratio;

					resMan = new System.Resources.ResourceManager("Zalnoro.Rps2._JobPreview.JobPreviewReducedDlgString", typeof(Zalnoro.Rps2.JobPreviewReducedDlg).Assembly);
					this.Text = resMan.GetString("RES_STR_DLG_TITLE") + " (1 : " + _ratio.ToString() + ")";

					GetReduceBitmap();
				}
			}


			// When the reduced width exceeds the client width, the horizontal bar is enabled and
			// its height taken from the drawable height; otherwise its value is reset to 0 so
			// drawing starts at the left edge.
			if (this.ClientRectangle.Width < _reduceW) {
				this.hScrollBar1.Enabled = true;
				this.hScrollBar1.Top = _cy - this.hScrollBar1.Height;
				this.hScrollBar1.Left = 0;
				_cy = _cy - this.hScrollBar1.Height;
			}
			else {
				this.hScrollBar1.Enabled = false;
				this.hScrollBar1.Value = 0;
			}
			// Same rule for the vertical bar, taking its width from the drawable width.
			if (this.ClientRectangle.Height < _reduceH) {
				this.vScrollBar1.Enabled = true;
				this.vScrollBar1.Left = _cx - this.vScrollBar1.Width;
				this.vScrollBar1.Top = 0;
				_cx = _cx - this.vScrollBar1.Width;
			}
			else {
				this.vScrollBar1.Enabled = false;
				this.vScrollBar1.Value = 0;
			}
			this.hScrollBar1.Width = _cx;
			this.vScrollBar1.Height = _cy;

			this.hScrollBar1.Minimum = 0;
			// Maximum is how far the reduced image overhangs the drawable area, clamped at 0.
			if ((_reduceW - _cx) < 0) {
				this.hScrollBar1.Maximum = 0;
			}
			else {
				this.hScrollBar1.Maximum = _reduceW - _cx;
			}
			this.hScrollBar1.SmallChange = 10;
			this.hScrollBar1.LargeChange = 50;

			this.vScrollBar1.Minimum = 0;
			if ((_reduceH - _cy) < 0) {
				this.vScrollBar1.Maximum = 0;
			}
			else {
				this.vScrollBar1.Maximum = _reduceH - _cy;
			}
			this.vScrollBar1.SmallChange = 10;
			this.vScrollBar1.LargeChange = 50;

			// A WinForms scroll bar's Value can only reach Maximum - LargeChange + 1, so adding
			// LargeChange - 1 lets the value reach the full overhang: an overhang of 300 becomes
			// Maximum 349, with a reachable Value of 300.
			vScrollBar1.Maximum = vScrollBar1.Maximum + vScrollBar1.LargeChange - 1;
			hScrollBar1.Maximum = hScrollBar1.Maximum + hScrollBar1.LargeChange - 1;

			this.ctrlDisplay.Refresh();
		}

		/// <param name="e">EventArgs</param>
		private void vScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			// Repaints so Paint uses the new source offset.
			this.ctrlDisplay.Refresh();
		}
		
		/// <param name="e">EventArgs</param>
		private void hScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			this.ctrlDisplay.Refresh();	
		}
		#endregion
		#region MouseDown handling

		/// <summary>
		/// KeyEvent Down spot
		/// </summary>
		/// <param name="e">EventArgs</param>
		private void ctrlDisplay_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) 
		{
			// Any key held on the display arms picking by showing the cross cursor; KeyUp restores
			// the arrow.
			this.Cursor = Cursors.Cross;
		}
		
		/// <summary>
		/// KeyEvent Up spot
		/// </summary>
		/// <param name="e">EventArgs</param>
		private void ctrlDisplay_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) 
		{
			this.Cursor = Cursors.Arrow;
		}

		/// <summary>
		/// Preview position changed spot
		/// </summary>
		private bool ChangePreviewCoordinate()
		{
			// Rejects points beyond the full-size image and returns false without raising the
			// event; the wait cursor is shown while the handlers run.
			if (_previewFileType == FILE_TYPE_PGB) {
				if (_currentX > _pgbInfo.FileHeader.imageWidth || _currentY > _pgbInfo.FileHeader.imageHeight) {
					return	false;
				}
			}
			else {
				if (_currentX > _rasInfo.ImageWidth || _currentY > _rasInfo.ImageHeight) {
					return false;
				}
			}
			this.Cursor = Cursors.WaitCursor;
			if (PreviewCoordinateChangeEvent != null) {
				PreviewCoordinateChangeEvent(this, new JobPreviewThumbnailDlg.PreviewCoordinateChangeEventArgs(_currentX, _currentY, true));
			}
			this.Cursor = Cursors.Arrow;

			return	true;
		}

		/// <summary>
		/// double click on Bitmap's coordinate
		/// </summary>
		private void MouseToBitmapCoord()
		{
			// Adds the scroll offset, then scales by the ratio: mouse (100,50) with scroll (120,0)
			// and ratio 9 gives (1980,450).
			_currentX = _currentX + this.hScrollBar1.Value;
			_currentY = _currentY + this.vScrollBar1.Value;
			_currentX = _currentX * _ratio;
			_currentY = _currentY * _ratio;
		}

		private void GetReduceBitmap()
		{
			// The PGB path passes the panel's HDC and the reduced size to ProgressDlg, while the
			// raster path passes only the ratio and the info object; the dialog runs modally.
			this.Cursor = Cursors.WaitCursor;
			ProgressDlg		progDlg = null;

			if (_previewFileType == FILE_TYPE_PGB) {
				_hDC = _gra.GetHdc();
				progDlg = new ProgressDlg(2, _ratio, _previewPgbInfo, (int)_hDC, 0, 0, _reduceW, _reduceH);
			}
			else {
				progDlg = new ProgressDlg(2, _ratio, _previewInfo);
			}
			progDlg.ShowDialog(this);

			_storeBmp = progDlg.GetResultBitmap();
			// On a null result _bGetBitmapReady stays false, so Paint draws nothing, and a PGB HDC
			// stays held until OnClosing releases it.
			if (_storeBmp == null) {
				progDlg = null;
				this.Cursor = Cursors.Arrow;
				return;
			}
			if (_previewFileType == FILE_TYPE_PGB) {
				_gra.ReleaseHdc(_hDC);
				_hDC = IntPtr.Zero;
			}
			this.ctrlDisplay.Refresh();
			progDlg = null;
			// Set only after the bitmap is stored and the display refreshed.
			_bGetBitmapReady = true;
			this.Cursor = Cursors.Arrow;
		}
		#endregion
	}
}
