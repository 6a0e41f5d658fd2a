/*
 * Drives the job preview window on generated pages. One page is a 1000 x 800 gray raster whose ink
 * at each pixel is (x + 3y) mod 251; the other is a 1-bit page thresholded from the same pattern.
 * Private fields and protected Control handlers are reached by reflection through F and Call, and
 * Pump runs the message loop briefly so windows paint and handle input. Tests open the preview
 * through the job list or directly, then check view pixels, scrolling, the reduced overview and
 * closing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;
using Zalnoro.Rps2;
using Zalnoro.RasterFileUtility;

public class JobPreviewTests : IDisposable
{
	const int W = 1000, H = 800;
	/// <summary>
	/// The path ends in Held and Ready under a unique folder, which Dispose deletes by going up two
	/// levels.
	/// </summary>
	readonly string _queue = Path.Combine(Path.GetTempPath(), "rps_prev_" + Guid.NewGuid().ToString("N"), "Held", "Ready");
	readonly string _jobFolder;
	Form _host;

	public JobPreviewTests() { _jobFolder = Path.Combine(_queue, "job1"); Directory.CreateDirectory(_jobFolder); }
	public void Dispose()
	{
		if (_host != null) _host.Dispose();
		Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(_queue)), true);
	}

	// gray ink of pixel (x, y) of the test rasters, and its colour on screen
	static int Ink(int x, int y) { return (x + 3 * y) % 251; }
	/// <summary>
	/// Ink is shown inverted, so ink 0 is white; for example Ink(5, 7) = 26 is drawn as gray 229.
	/// </summary>
	static Color Shown(int x, int y) { int v = 255 - Ink(x, y); return Color.FromArgb(v, v, v); }

	static object F(object o, string name)
	{
		// Only instance fields declared on the object's own type are found; a miss gives null and
		// the GetValue call throws.
		return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
	}

	static void Call(object o, string method, object arg)
	{
		// The method is looked up on Control so protected On* handlers can be invoked on any
		// control.
		typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { arg });
	}

	static void Pump()
	{
		// Twenty rounds of DoEvents with 5 ms sleeps, about 100 ms of message handling.
		for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(5); }
	}

	// a W x H 8-bit gray page with a thumbnail, written as the program writes headers
	void MakeRas()
	{
		string path = Path.Combine(_jobFolder, "page1.ras");
		byte[] rows = new byte[W * H];
		for (int y = 0; y < H; y++)
			for (int x = 0; x < W; x++)
				rows[y * W + x] = (byte)Ink(x, y);
		using (FileStream fs = File.Create(path))
		{
			fs.Write(Encoding.ASCII.GetBytes("NFR\0"), 0, 4);
			// SetLength pads the header area with zeros, and the seek puts the rows right after
			// it, so the thumbnail starts at HEADER_SIZE + W * H.
			fs.SetLength(GCRasterFileHeader.HEADER_SIZE);
			fs.Seek(0, SeekOrigin.End);
			fs.Write(rows, 0, rows.Length);
			using (Bitmap thumb = new Bitmap(10, 8)) thumb.Save(fs, System.Drawing.Imaging.ImageFormat.Png);
		}
		// The header is opened on the file already on disk and filled in, as the program writes
		// headers.
		GCRasterFileHeader h = new GCRasterFileHeader(path);
		h.jobName = "Poster"; h.imageWidth = W; h.imageHeight = H; h.xResolution = h.yResolution = 100;
		h.RasterColorType = RasterFileInfo.RASTER_gray; h.ThumbNailPtr = GCRasterFileHeader.HEADER_SIZE + W * H;
		h.WriteRasterFileHeader();
	}

	// the Ready queue's list, its job selected, Preview as the menus call it
	JobFileViewCtrl PreviewFromQueue()
	{
		MakeRas();
		// The list is built on the Ready queue folder, where MakeRas put job1.
		JobFileViewCtrl ctrl = new JobFileViewCtrl(_queue, RpsMainForm.AppQueueCtrlIndex.ReadyQueue.ToString(), false);
		_host = new Form();
		_host.Controls.Add(ctrl);
		_host.Show();
		((ListView)F(ctrl, "lvwJobList")).Items[0].Selected = true;
		ctrl.DoShowJobPreview();
		Pump();
		return ctrl;
	}

	// as JobFileViewCtrl.DoShowJobPreview opens it
	JobPreviewDlg Open(string file)
	{
		JobPreviewDlg dlg = new JobPreviewDlg(Path.GetDirectoryName(file));
		dlg.SetPreviewFile(0, file);
		dlg.Show();
		Pump();
		return dlg;
	}

	[Fact]
	public void RasJob_Preview_Scroll_ReducedViewPickMovesMainView()
	{
		JobPreviewDlg dlg = (JobPreviewDlg)F(PreviewFromQueue(), "_dlgPreview");
		try
		{
			Control view = (Control)F(dlg, "ctrlDisplay");
			Bitmap bmp = (Bitmap)F(dlg, "_viewBmp");
			Assert.Equal(view.Size, bmp.Size);		// full resolution: one image pixel per screen pixel
			Assert.Equal(Shown(5, 7), bmp.GetPixel(5, 7));

			((ScrollBar)F(dlg, "hScrollBar1")).Value = 100;
			((ScrollBar)F(dlg, "vScrollBar1")).Value = 50;
			// After scrolling, the view starts at image pixel (100, 50), so view pixel (5, 7)
			// shows image pixel (105, 57).
			Assert.Equal(Shown(100 + 5, 50 + 7), ((Bitmap)F(dlg, "_viewBmp")).GetPixel(5, 7));

			((MenuItem)F(dlg, "menuPreviewReduced")).PerformClick();
			Pump();
			Form reduced = (Form)F(dlg, "_dlgReduced");
			int ratio = (int)F(reduced, "_ratio");
			// The overview bitmap is the page divided by the window's own ratio using integer
			// division.
			Assert.Equal(new Size(W / ratio, H / ratio), ((Bitmap)F(reduced, "_storeBmp")).Size);

			// Ctrl held + double click at (150, 130) of the overview
			Control overview = (Control)F(reduced, "ctrlDisplay");
			// Ctrl down, a press and a move at the same point, then a double click: the sequence
			// the overview treats as picking a point.
			Call(overview, "OnKeyDown", new KeyEventArgs(Keys.ControlKey));
			Call(overview, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 150, 130, 0));
			Call(overview, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 150, 130, 0));
			Call(overview, "OnDoubleClick", EventArgs.Empty);

			// the picked point is now the main view's centre
			bmp = (Bitmap)F(dlg, "_viewBmp");
			// The overview point is scaled back by the ratio; with a ratio of 4, (150, 130)
			// becomes image pixel (600, 520), which must now sit at the view's centre.
			Assert.Equal(Shown(150 * ratio, 130 * ratio), bmp.GetPixel(view.Width / 2, view.Height / 2));
		}
		finally
		{
			dlg.Close();
		}
	}

	[Fact]
	public void ClosePreview_ListKnowsItClosed_ReducedViewCloses()
	{
		JobFileViewCtrl ctrl = PreviewFromQueue();
		JobPreviewDlg dlg = (JobPreviewDlg)F(ctrl, "_dlgPreview");
		// The list marks that its preview is open, and closing the dialog must clear this.
		Assert.True((bool)F(ctrl, "_bShowPreview"));
		int closed = 0;
		ctrl.ClosePreviewEvent += delegate { closed++; };
		((MenuItem)F(dlg, "menuPreviewReduced")).PerformClick();
		Form reduced = (Form)F(dlg, "_dlgReduced");

		((MenuItem)F(dlg, "menuPreviewClose")).PerformClick();
		Pump();

		Assert.Equal(1, closed);		// the main form's handler clears its _bPreviewShown
		Assert.False((bool)F(ctrl, "_bShowPreview"));
		// Closing the main preview also disposes the overview window it opened.
		Assert.True(reduced.IsDisposed);
	}

	[Fact]
	public void PgbJob_Preview_And_ReducedView()
	{
		// "PGB\0", jobName[256], the header's 22 ints (stubs/native/CslPGBFun.c), then 1-bit rows: ink where Ink(x, y) > 125
		string path = Path.Combine(_jobFolder, "page1.pgb");
		// Each 1-bit row is padded to whole bytes: (1000 + 7) / 8 = 125 bytes.
		int dataWidth = (W + 7) / 8;
		using (BinaryWriter w = new BinaryWriter(File.Create(path)))
		{
			w.Write(Encoding.ASCII.GetBytes("PGB\0"));
			w.Write(new byte[256]);
			// As in the PGBFileInfo test, positions 0 and 1 hold the resolution and positions 9 to
			// 11 hold width, height and bytes per row.
			foreach (int i in new int[] { 100, 100, 0, 0, 0, 0, 0, 0, 0, W, H, dataWidth, 1, 0, 0, 1, 0, 0, 0, 0, 0, 1 })
				w.Write(i);
			byte[] row = new byte[dataWidth];
			for (int y = 0; y < H; y++)
			{
				Array.Clear(row, 0, dataWidth);
				for (int x = 0; x < W; x++)
					if (Ink(x, y) > 125) row[x / 8] |= (byte)(0x80 >> (x % 8));
				w.Write(row);
			}
		}
		JobPreviewDlg dlg = Open(path);
		try
		{
			Bitmap bmp = (Bitmap)F(dlg, "_viewBmp");
			// A set bit must appear black and a clear bit white in the view bitmap.
			for (int x = 0; x < 60; x++)
				Assert.Equal(Ink(x, 9) > 125 ? Color.FromArgb(0, 0, 0) : Color.FromArgb(255, 255, 255), bmp.GetPixel(x, 9));

			((MenuItem)F(dlg, "menuPreviewReduced")).PerformClick();
			Form reduced = (Form)F(dlg, "_dlgReduced");
			int ratio = (int)F(reduced, "_ratio");
			// The reduced view handles the PGB page the same way as the raster page.
			Assert.Equal(new Size(W / ratio, H / ratio), ((Bitmap)F(reduced, "_storeBmp")).Size);
		}
		finally
		{
			dlg.Close();
		}
	}
}
