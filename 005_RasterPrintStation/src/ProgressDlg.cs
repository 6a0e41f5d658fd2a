/*
 * Shows a marquee progress bar while a worker thread renders a preview bitmap. One constructor
 * sets up an NfrPreviewInfoClass for the whole raster and the other a PgbPreviewInfoClass for a
 * region. Load starts the thread, which stores the bitmap, or null on any exception, and then
 * closes the form. Callers read GetResultBitmap after ShowDialog returns.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Zalnoro.Rps2
{
	/// <summary>
	/// ProgressDlg: renders a preview bitmap with a progress bar, then closes itself
	/// </summary>
	public class ProgressDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.ProgressBar prgPreview;

		private NfrPreviewInfoClass		_previewInfo;
		private PgbPreviewInfoClass		_previewPgbInfo;
		private Bitmap	_resultBmp;

		/// <summary>
		/// Constructor: the whole raster reduced by ratio
		/// </summary>
		public ProgressDlg(int previewType, int ratio, NfrPreviewInfoClass previewInfo)
		{
			InitializeComponent();

			RasterFileInfo rasInfo = new RasterFileInfo(previewInfo.GetPreviewFile(0));
			previewInfo.PreviewType = previewType;
			previewInfo.ReduceScale = ratio;
			previewInfo.X = 0;
			previewInfo.Y = 0;
			// A 4000 x 3000 raster at ratio 4 gives a 1000 x 750 preview; integer division drops
			// any remainder.
			previewInfo.Width = rasInfo.ImageWidth / ratio;
			previewInfo.Height = rasInfo.ImageHeight / ratio;
			_previewInfo = previewInfo;
		}

		/// <summary>
		/// Constructor for .pgb file: w x h from (x, y) reduced by ratio
		/// </summary>
		public ProgressDlg(int previewType, int ratio, PgbPreviewInfoClass previewInfo, int hDC, int x, int y, int w, int h)
		{
			InitializeComponent();

			previewInfo.PreviewType = previewType;
			previewInfo.ReduceScale = ratio;
			previewInfo.hdc = hDC;
			previewInfo.X = x;
			previewInfo.Y = y;
			previewInfo.Width = w;
			previewInfo.Height = h;
			_previewPgbInfo = previewInfo;
		}

		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.prgPreview = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(12, 12);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(276, 18);
			this.lblMessage.Text = "Creating the preview...";
			// 
			// prgPreview
			// 
			this.prgPreview.Location = new System.Drawing.Point(12, 36);
			this.prgPreview.Name = "prgPreview";
			this.prgPreview.Size = new System.Drawing.Size(276, 18);
			this.prgPreview.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			// 
			// ProgressDlg
			// 
			this.ClientSize = new System.Drawing.Size(300, 66);
			this.ControlBox = false;
			this.Controls.Add(this.prgPreview);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ProgressDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Preview";
			this.Load += new System.EventHandler(this.ProgressDlg_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The rendered bitmap; null if it could not be made
		/// </summary>
		public Bitmap GetResultBitmap()
		{
			return _resultBmp;
		}

		/// <param name="e">EventArgs</param>
		private void ProgressDlg_Load(object sender, System.EventArgs e)
		{
			new Thread(new ThreadStart(DoPreviewFunction)).Start();
		}

		private void DoPreviewFunction()
		{
			try {
				// Only the .pgb constructor sets _previewPgbInfo, so this picks the path that
				// matches the constructor used.
				if (_previewPgbInfo != null) {
					_resultBmp = _previewPgbInfo.GetPgbViewObject();
				}
				else {
					_resultBmp = _previewInfo.GetCPViewObject(null);
				}
			}
			catch {
				_resultBmp = null;
			}
			// Close has to run on the UI thread, so BeginInvoke queues it there. _resultBmp is
			// already set, so it is ready when ShowDialog returns.
			this.BeginInvoke(new MethodInvoker(this.Close));
		}
	}
}
