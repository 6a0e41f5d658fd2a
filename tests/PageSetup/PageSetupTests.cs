/*
 * Builds raster pages in a fresh temp folder for each test and drives the page-setup, Job
 * Information and colour-table dialogs, as well as the cropping, step-and-repeat and tiling
 * engines. It then checks the .psi files, raster headers, pixel bytes and colour-table file they
 * leave behind. A modal dialog blocks the test thread, so OnForm arms a timer before the call that
 * opens the dialog, and that timer acts from inside the dialog's message loop. An exception raised
 * there is stored in _err and rethrown by Check once the dialog has returned. Dispose removes the
 * timers and the temp folder.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;
using Zalnoro.Rps2;
using Zalnoro.RasterFileUtility;

// Page setup, the page-setup engines, Job Information and the custom colour table as the program calls them.
public class PageSetupTests : IDisposable
{
	/// <summary>
	/// Unique per test instance through a new GUID, so pages from different tests never share a
	/// folder.
	/// </summary>
	readonly string _dir = Path.Combine(Path.GetTempPath(), "rps_ps_" + Guid.NewGuid().ToString("N"));
	/// <summary>
	/// Every timer started in this class, disposed in Dispose so none keeps ticking into a later
	/// test.
	/// </summary>
	readonly System.Collections.Generic.List<Timer> _timers = new System.Collections.Generic.List<Timer>();
	/// <summary>
	/// The first exception thrown by a dialog action; later ones are dropped so the first cause is
	/// the one reported.
	/// </summary>
	Exception _err;

	public void Dispose()
	{
		foreach (Timer t in _timers) t.Dispose();
		Directory.Delete(_dir, true);
	}

	// a job page of w x h pixels at 100 dpi as the input side leaves it: header, raster rows, thumbnail.
	// gray: pixel (x, y) = x + 2y; monochrome: rows of the same bytes
	string MakeRas(string relPath, int w, int h, int colorType)
	{
		string path = Path.Combine(_dir, relPath);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		// Gray pages use one byte per pixel and other types one bit, rounded up to whole bytes:
		// 100 pixels give 13 bytes per row, and 64 give 8.
		int rowBytes = (colorType == RasterFileInfo.RASTER_gray) ? w : (w + 7) / 8;
		using (FileStream fs = File.Create(path))
		{
			fs.Write(Encoding.ASCII.GetBytes("NFR\0"), 0, 4);
			fs.SetLength(GCRasterFileHeader.HEADER_SIZE);
			fs.Seek(0, SeekOrigin.End);
			for (int y = 0; y < h; y++)
				for (int x = 0; x < rowBytes; x++)
					fs.WriteByte((byte)(x + 2 * y));
			using (Bitmap thumb = new Bitmap(8, 6)) thumb.Save(fs, ImageFormat.Png);
		}
		GCRasterFileHeader hd = new GCRasterFileHeader(path);
		// Exposure starts at 5, which the Job Information test replaces with 7.
		hd.jobName = "Poster"; hd.pageNumber = 1; hd.noCopies = 1; hd.exposure = 5;
		hd.imageWidth = w; hd.imageHeight = h; hd.xResolution = hd.yResolution = 100;
		// The thumbnail offset is the header plus all raster rows; a 64 x 8 monochrome page gives
		// HEADER_SIZE + 64.
		hd.RasterColorType = colorType; hd.ThumbNailPtr = GCRasterFileHeader.HEADER_SIZE + rowBytes * h;
		hd.WriteRasterFileHeader();
		return path;
	}

	// runs act on the first shown form that matches, from the message loop of the modal dialog
	// (or message box) that is open then; closes everything if none comes or act fails
	void OnForm(Func<Form, bool> match, Action<Form> act)
	{
		// Ticks every 20 ms; after 500 ticks without a match, about 10 seconds, the wait ends in a
		// TimeoutException.
		Timer t = new Timer();
		int ticks = 0;
		_timers.Add(t);
		t.Interval = 20;
		t.Tick += delegate
		{
			foreach (Form f in Application.OpenForms)
			{
				// Hidden forms are skipped, so a dialog that exists but is not yet shown is not
				// acted on.
				if (!f.Visible || !match(f))
					continue;
				// The timer is disposed before act runs, so act runs only once even when it opens
				// nested modal dialogs that keep the message loop turning.
				t.Dispose();
				try { act(f); }
				catch (Exception e) { _err = _err ?? e; f.Close(); }
				return;
			}
			if (++ticks > 500)
			{
				t.Dispose();
				_err = _err ?? new TimeoutException("no dialog");
				// Closes every open form so the blocked ShowDialog returns.
				foreach (Form f in Application.OpenForms) f.Close();
			}
		};
		t.Start();
	}

	/// <summary>
	/// Matches the first visible form of type T and passes it to act already cast.
	/// </summary>
	void OnDialog<T>(Action<T> act) where T : Form { OnForm(f => f is T, f => act((T)f)); }

	// the next message box's text, then it is closed
	void OnMessageBox(Action<string> text)
	{
		// Message boxes are recognised by the type name MessageBoxForm and read through their
		// private msgbox_text field.
		OnForm(f => f.GetType().Name == "MessageBoxForm", f =>
		{
			text((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
			f.Close();
		});
	}

	void Check()
	{
		// Wraps the stored exception, keeping it as InnerException.
		if (_err != null) throw new Exception("in a dialog", _err);
	}

	static T Ctl<T>(object owner, string name) where T : class
	{
		// Reads a private instance field by name and casts it; a missing field gives a
		// NullReferenceException, and a field of another type an InvalidCastException.
		return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
	}

	static void Click(object owner, string button) { Ctl<Button>(owner, button).PerformClick(); }

	static byte Pixel(string ras, int x, int y)
	{
		GCRasterFileHeader h = new GCRasterFileHeader(ras);
		using (FileStream fs = File.OpenRead(ras))
		{
			// Counts rows of imageWidth bytes, one byte per pixel, so it fits gray pages only.
			fs.Seek(GCRasterFileHeader.HEADER_SIZE + y * h.imageWidth + x, SeekOrigin.Begin);
			return (byte)fs.ReadByte();
		}
	}

	[Theory]
	[InlineData(RpsPageSetupInfo.PAGE_SETUP_TYPE_NONE)]
	[InlineData(RpsPageSetupInfo.PAGE_SETUP_TYPE_CROPPING)]
	[InlineData(RpsPageSetupInfo.PAGE_SETUP_TYPE_SAR)]
	[InlineData(RpsPageSetupInfo.PAGE_SETUP_TYPE_TILING)]
	public void PageSetupMenu_WritesPsi_SendsJobToChosenQueue(int type)
	{
		string ras = MakeRas("Ready/job1/page1.ras", 100, 50, RasterFileInfo.RASTER_gray);
		// The view is built over the temp Ready folder, named as the Ready queue, and then given a
		// handle.
		JobFileViewCtrl ctrl = new JobFileViewCtrl(Path.Combine(_dir, "Ready"), RpsMainForm.AppQueueCtrlIndex.ReadyQueue.ToString(), false);
		ctrl.CreateControl();
		ctrl.DoSelectAllInJobList();
		string dest = null;
		bool ok = false;
		ctrl.MoveJobEvent += delegate(object s, QueueViewCtrl.MoveJobEventArgs e) { dest = e.DestQueueIndex; };
		ctrl.DoPageSetupEvent += delegate(object s, JobFileViewCtrl.DoPageSetupEventArgs e) { ok = e.IsOK && e.MenuIndex == type; };
		// One action serves all three dialogs: it sends the file to list index 2, sets a 0.25 inch
		// left crop where the dialog has that box, then presses OK.
		OnForm(f => f is RpsPageSetupDlg || f is RpsStepAndRepeatSetupDlg || f is RpsTilingSetupDlg, dlg =>
		{
			Ctl<ComboBox>(dlg, "cboSendFileTo").SelectedIndex = 2;	// Held Queue
			if (dlg is RpsPageSetupDlg) Ctl<NumericUpDown>(dlg, "numCropLeft").Value = 0.25m;	// inch
			Click(dlg, "btnOK");
		});

		// For NONE no dialog opens: the setting is written directly and nothing is moved, so dest
		// stays null.
		switch (type)
		{
			case RpsPageSetupInfo.PAGE_SETUP_TYPE_NONE: ctrl.DoSelectNoPageSetup(); break;
			case RpsPageSetupInfo.PAGE_SETUP_TYPE_CROPPING: ctrl.DoShowPageSetupDlg(); break;
			case RpsPageSetupInfo.PAGE_SETUP_TYPE_SAR: ctrl.DoShowStepAndRepeatSetupDlg(); break;
			case RpsPageSetupInfo.PAGE_SETUP_TYPE_TILING: ctrl.DoShowTilingSetupDlg(); break;
		}

		Check();
		Assert.True(ok);
		Assert.Equal(type, RpsPageSetupInfo.GetPageSetupSelection(ras));
		RpsPageSetupInfo psi = new RpsPageSetupInfo();
		RpsPageSetupInfo.LoadXmlPageSetupSetting(Path.ChangeExtension(ras, ".psi"), psi);
		// 0.25 inch at 25400 units per inch is 6350; only cropping saves it, and the other types
		// keep 0.
		Assert.Equal(type == RpsPageSetupInfo.PAGE_SETUP_TYPE_CROPPING ? 6350 : 0, psi.PageCropLeft);
		Assert.Equal(type == RpsPageSetupInfo.PAGE_SETUP_TYPE_NONE ? null : RpsMainForm.AppQueueCtrlIndex.HeldQueue.ToString(), dest);
	}

	[Fact]
	public void PageCroppingCancelled_NothingSaved_NotReportedAsOK()
	{
		string ras = MakeRas("Ready/job1/page1.ras", 100, 50, RasterFileInfo.RASTER_gray);
		JobFileViewCtrl ctrl = new JobFileViewCtrl(Path.Combine(_dir, "Ready"), RpsMainForm.AppQueueCtrlIndex.ReadyQueue.ToString(), false);
		ctrl.CreateControl();
		ctrl.DoSelectAllInJobList();
		string dest = null;
		bool? ok = null;
		ctrl.MoveJobEvent += delegate(object s, QueueViewCtrl.MoveJobEventArgs e) { dest = e.DestQueueIndex; };
		ctrl.DoPageSetupEvent += delegate(object s, JobFileViewCtrl.DoPageSetupEventArgs e) { ok = e.IsOK; };
		// Cancel after choosing a destination must discard both the choice and the settings.
		OnDialog<RpsPageSetupDlg>(dlg => { Ctl<ComboBox>(dlg, "cboSendFileTo").SelectedIndex = 2; Click(dlg, "btnCancel"); });

		ctrl.DoShowPageSetupDlg();

		Check();
		Assert.False(ok);
		Assert.Null(dest);
		Assert.False(File.Exists(Path.ChangeExtension(ras, ".psi")));
	}

	[Fact]
	public void CropLargerThanJob_Refused_WithItsMessage()
	{
		string ras = MakeRas("Ready/job1/page1.ras", 100, 50, RasterFileInfo.RASTER_gray);	// 1 x 0.5 inch
		RpsPageSetupInfo info = new RpsPageSetupInfo();
		string msg = null;
		DialogResult result;
		OnDialog<RpsPageSetupDlg>(dlg =>
		{
			// 2 inches, against a page only 1 inch wide.
			Ctl<NumericUpDown>(dlg, "numCropLeft").Value = 2;
			// Armed inside the dialog's loop before OK, so it catches the message box that OK
			// opens.
			OnMessageBox(text => msg = text);
			Click(dlg, "btnOK");
			// The refused OK leaves the dialog open; Cancel then closes it.
			Assert.True(dlg.Visible);
			Click(dlg, "btnCancel");
		});

		using (RpsPageSetupDlg dlg = new RpsPageSetupDlg(new string[] { ras }, info))
			result = dlg.ShowDialog();

		Check();
		Assert.Equal("The Crop Left value cannot be greater than Job Width!", msg);
		Assert.Equal(DialogResult.Cancel, result);
		// The refused value is not copied into info.
		Assert.Equal(0, info.PageCropLeft);
	}

	// a value out of range repaints the preview crossed out; its message comes once, at OK, not at each repaint
	[Theory]
	[InlineData("numSheetWidth", "The Sheet Width cannot be smaller than the Job Width!")]
	[InlineData("numVerticalLine1", "The Vertical Line 1 value cannot be greater than Job Width!")]
	public void StepAndRepeatOrTilingValueOutOfRange_MessageOnlyAtOK(string box, string expected)
	{
		string ras = MakeRas("Ready/job1/page1.ras", 100, 50, RasterFileInfo.RASTER_gray);	// 1 x 0.5 inch
		System.Collections.Generic.List<string> msgs = new System.Collections.Generic.List<string>();
		NumericUpDown value = null;
		bool atOK = false;
		Timer closer = new Timer();	// closes every message box, keeping its text
		_timers.Add(closer);
		closer.Interval = 20;
		closer.Tick += delegate
		{
			foreach (Form f in Application.OpenForms)
				if (f.Visible && f.GetType().Name == "MessageBoxForm")
				{
					msgs.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
					if (!atOK) value.Value = 1;	// a box at a repaint: the repaint after it finds the value right again
					f.Close();
					return;
				}
		};
		closer.Start();
		OnForm(f => f is RpsStepAndRepeatSetupDlg || f is RpsTilingSetupDlg, dlg =>
		{
			value = Ctl<NumericUpDown>(dlg, box);
			value.Value = box == "numSheetWidth" ? 0.5m : 2;	// inch; repaints the preview
			// Processes the repaint, and any message box it raises, while atOK is still false.
			Application.DoEvents();
			// From here on, every message box counts as the one raised by OK.
			atOK = true;
			Click(dlg, "btnOK");
			Click(dlg, "btnCancel");
		});

		using (Form dlg = box == "numSheetWidth" ? (Form)new RpsStepAndRepeatSetupDlg(new string[] { ras }, new RpsPageSetupInfo())
			: new RpsTilingSetupDlg(new string[] { ras }, new RpsPageSetupInfo()))
			dlg.ShowDialog();

		Check();
		// Only the box raised by OK is expected; a box from a repaint would add a second entry.
		Assert.Equal(new[] { expected }, msgs);
	}

	// the engines as RpsMainForm.DoPageCroppingFunction, DoStepAndRepeatFunction and DoTilingFunction run them
	[Fact]
	public void PageSetupEngines_WriteOutputFilesOfTheSetSize()
	{
		string ras = MakeRas("Active/job1/page1.ras", 100, 50, RasterFileInfo.RASTER_gray);	// 1 x 0.5 inch at 100 dpi
		ApplicationConfig appCfg = new ApplicationConfig();
		appCfg.CreateAppDefaultFolder();
		string temp = appCfg.GetAppHeldTempFolder();
		// Fills the buffer to its 255-char capacity ("content", a NUL, then 247 '*') and passes
		// that length as size, giving the engines room to write an output path.
		StringBuilder buf = new StringBuilder("content", 0xff);
		buf.Append('\0');
		buf.Append('*', buf.Capacity - 8);

		// cropping: 0.1 inch off the left and top, 0.2 off the right
		CslRpsCppDll.RpsCppStatus cppStatus = new CslRpsCppDll.RpsCppStatus();
		CslRpsCppDll.RpsCppParam cpp = new CslRpsCppDll.RpsCppParam();
		// Units are 25400 per inch, so at 100 dpi the crop values 2540 and 5080 are 10 and 20
		// pixels.
		cpp.FullPath = ras; cpp.OutputPath = cpp.TempPath = temp; cpp.CropNum = 1; cpp.MarkIndex = -1;
		CslRpsCppDll.RpsCppInfo[] crop = new CslRpsCppDll.RpsCppInfo[1];
		crop[0].Index = 1; crop[0].CropLeft = 2540; crop[0].CropTop = 2540; crop[0].CropRight = 5080; crop[0].Select = 1;
		// Every engine is used in the same order: create it with its parameters, start it, check
		// that progress reaches 100, read the output names, then close the handle.
		int h = CslRpsCppDll.CreateRpsCppObject(cpp, crop, 1, cppStatus);
		CslRpsCppDll.StartRpsCppFunction(h, cppStatus);
		Assert.Equal(100, CslRpsCppDll.CheckRpsCppProgress(h, cppStatus));
		Assert.Equal(1, CslRpsCppDll.GetRpsCppOutputFileNum(h, cppStatus));
		CslRpsCppDll.RpsCppOutFile cropFile = new CslRpsCppDll.RpsCppOutFile();
		cropFile.FileName = buf.ToString(); cropFile.size = buf.Length;
		CslRpsCppDll.GetRpsCppOutputFileList(h, ref cropFile, 0, cppStatus);
		CslRpsCppDll.CloseRpsCppObject(h, cppStatus);

		// step and repeat: two copies 1.2 inch apart on a 2.5 x 0.5 inch sheet
		CslRpsSarDll.RpsSarStatus sarStatus = new CslRpsSarDll.RpsSarStatus();
		CslRpsSarDll.RpsSarParam sar = new CslRpsSarDll.RpsSarParam();
		sar.FullPath = ras; sar.OutputPath = sar.TempPath = temp; sar.MarkIndex = -1;
		// 63500 x 12700 is a sheet of 250 x 50 pixels, and HoriOffset 30480 puts the second copy
		// at x = 120.
		sar.SheetWidth = 63500; sar.SheetHeight = 12700; sar.HoriRepeat = 2; sar.VertRepeat = 1; sar.HoriOffset = 30480;
		h = CslRpsSarDll.CreateRpsSarObject(sar, sarStatus);
		CslRpsSarDll.StartRpsSarFunction(h, sarStatus);
		Assert.Equal(100, CslRpsSarDll.CheckRpsSarProgress(h, sarStatus));
		CslRpsSarDll.ReturnStringParam sarFile = new CslRpsSarDll.ReturnStringParam();
		sarFile.buffer = buf.ToString(); sarFile.size = buf.Length;
		CslRpsSarDll.GetRpsSarOutputFileName(h, ref sarFile);
		CslRpsSarDll.CloseRpsSarObject(h, sarStatus);

		// tiling: two 0.5 inch tiles side by side, the second selected
		CslRpsTilDll.RpsTilStatus tilStatus = new CslRpsTilDll.RpsTilStatus();
		CslRpsTilDll.RpsTilParam til = new CslRpsTilDll.RpsTilParam();
		til.FullPath = ras; til.OutputPath = til.TempPath = temp; til.HoriTileNum = 2; til.VertTileNum = 1; til.MarkIndex = -1;
		CslRpsTilDll.RpsTilInfo[] tiles = new CslRpsTilDll.RpsTilInfo[2];
		for (int i = 0; i < 2; i++)
		{
			// Select is 0 for the first tile and 1 for the second, so only the second is written;
			// it starts at x = 50.
			tiles[i].Index = i + 1; tiles[i].XPos = 12700 * i; tiles[i].Width = tiles[i].Height = 12700; tiles[i].Select = i;
		}
		h = CslRpsTilDll.CreateRpsTilObject(til, tiles, 2, tilStatus);
		CslRpsTilDll.StartRpsTilFunction(h, tilStatus);
		Assert.Equal(100, CslRpsTilDll.CheckRpsTilProgress(h, tilStatus));
		Assert.Equal(1, CslRpsTilDll.GetRpsTilOutputFileNum(h, tilStatus));
		CslRpsTilDll.RpsTilOutFile tileFile = new CslRpsTilDll.RpsTilOutFile();
		tileFile.FileName = buf.ToString(); tileFile.size = buf.Length;
		CslRpsTilDll.GetRpsTilOutputFileList(h, ref tileFile, 0, tilStatus);
		CslRpsTilDll.CloseRpsTilObject(h, tilStatus);

		try
		{
			foreach (string f in new string[] { cropFile.FileName, sarFile.buffer, tileFile.FileName })
			{
				GCRasterFileHeader hd = GCRasterFileHeader.ReadRasterFileHeader(f);
				Assert.True(hd != null, f);
				Assert.Equal("Poster", hd.jobName);
				Assert.NotNull(new RasterFileInfo(f).Thumbnail);
			}
			// The crop is 100 - 10 - 20 = 70 wide and 50 - 10 = 40 high, and its (0, 0) is source
			// pixel (10, 10) = 10 + 2*10 = 30.
			Assert.Equal(new[] { 70, 40, 30 }, Size(cropFile.FileName, 0, 0));	// starts at (10, 10)
			// (125, 2) is the second copy's (5, 2) = 9, (121, 1) is its (1, 1) = 3, and (110, 0)
			// lies in the gap after the first 100-pixel copy, so it is 0.
			Assert.Equal(new[] { 250, 50, 9, 3, 0 }, Size(sarFile.buffer, 125, 2, 121, 1, 110, 0));
			// The selected tile is 50 x 50, and its (0, 1) is source pixel (50, 1) = 52.
			Assert.Equal(new[] { 50, 50, 52 }, Size(tileFile.FileName, 0, 1));
			Assert.Equal(0, cppStatus.ErrNum + sarStatus.ErrNum + tilStatus.ErrNum);
		}
		finally
		{
			// The output files are removed even when an assertion fails.
			File.Delete(cropFile.FileName); File.Delete(sarFile.buffer); File.Delete(tileFile.FileName);
		}
	}

	// width, height, then the pixels at the given x, y pairs
	static int[] Size(string ras, params int[] xy)
	{
		GCRasterFileHeader h = new GCRasterFileHeader(ras);
		// Two entries for the size, plus one per x, y pair.
		int[] r = new int[2 + xy.Length / 2];
		r[0] = h.imageWidth; r[1] = h.imageHeight;
		for (int i = 0; i < xy.Length; i += 2) r[2 + i / 2] = Pixel(ras, xy[i], xy[i + 1]);
		return r;
	}

	[Theory]
	[InlineData("3", 3)]
	[InlineData("3x", 1)]	// pasted past the digits-only key filter: the old copies stay
	public void JobInformationOK_WritesCopiesNegativeMirrorExposure_ToAllSelectedPages(string copies, int written)
	{
		string page1 = MakeRas("Held/job1/page1.ras", 64, 8, RasterFileInfo.RASTER_backandwrite);
		string page2 = MakeRas("Held/job1/page2.ras", 64, 8, RasterFileInfo.RASTER_backandwrite);
		HeldJobListMgr mgr = new HeldJobListMgr(Path.Combine(_dir, "Held"));
		mgr.RefreshFileInInputFolder();
		ListView list = new ListView();
		list.CreateControl();	// Mono keeps a selection only with a handle
		foreach (string p in new string[] { page1, page2 }) list.Items.Add(p).Tag = p;
		// Both pages are selected, so OK should write to each of them.
		list.Items[0].Selected = list.Items[1].Selected = true;
		OnDialog<JobInformationDlg>(dlg =>
		{
			Ctl<TextBox>(dlg, "txtNumberOfCopies").Text = copies;
			Ctl<TextBox>(dlg, "txtExposure").Text = "7";
			Ctl<CheckBox>(dlg, "chkNegative").Checked = true;
			Ctl<CheckBox>(dlg, "chkMirror").Checked = true;
			Ctl<CheckBox>(dlg, "chkLock").Checked = true;
			Click(dlg, "btnOK");
		});

		// The dialog opens on page1's entry; the list's selection decides which pages take the
		// edits.
		using (JobInformationDlg dlg = new JobInformationDlg(mgr.GetHeldJobInfo(page1), list, mgr, new PrintDriverObj(0, 1, false), ""))
			dlg.ShowDialog();

		Check();
		foreach (string p in new string[] { page1, page2 })
		{
			GCRasterFileHeader h = new GCRasterFileHeader(p);
			// A width still at 64 shows the header rewrite leaves the image size alone.
			Assert.Equal(new[] { written, 1, 1, 7, 64 }, new[] { h.noCopies, h.imageNegate, h.imageMirror, h.exposure, h.imageWidth });
			HeldJobInfo info = mgr.GetHeldJobInfo(p);
			Assert.Equal(new object[] { written, true, true, 7, true }, new object[] { info.NumberOfCopies, info.Negative, info.Mirror, info.Exposure, info.Lock });
		}
	}

	// Job Information > Page Layout twice: a margin changed, then set back; the page keeps the margin it had
	[Fact]
	public void JobInformationPageLayout_MarginChangedThenSetBack_OldMarginWritten()
	{
		string page = MakeRas("Held/job1/page1.ras", 64, 8, RasterFileInfo.RASTER_backandwrite);	// left margin 0
		HeldJobListMgr mgr = new HeldJobListMgr(Path.Combine(_dir, "Held"));
		mgr.RefreshFileInInputFolder();
		ListView list = new ListView();
		list.CreateControl();
		list.Items.Add(page).Tag = page;
		list.Items[0].Selected = true;
		// The first edit sets 5.00 and the second sets it back to 0.00; round counts the edits.
		string[] margins = { "5.00", "0.00" };
		int round = 0;
		Action<PageLayoutEditDlg> edit = p =>
		{
			TextBox left = Ctl<TextBox>(p, "txtLeftMargin");
			left.Focus();
			left.Text = margins[round++];
			Ctl<Button>(p, "btnOK").Focus();	// leaving the box takes the margin
			Click(p, "btnOK");
		};
		OnDialog<JobInformationDlg>(dlg =>
		{
			// Each OnDialog is armed before the click that opens Page Layout, because that click
			// blocks until the layout dialog closes.
			OnDialog(edit);
			Click(dlg, "btnPageLayout");
			OnDialog(edit);
			Click(dlg, "btnPageLayout");
			Click(dlg, "btnOK");
		});

		using (JobInformationDlg dlg = new JobInformationDlg(mgr.GetHeldJobInfo(page), list, mgr, new PrintDriverObj(0, 1, false), ""))
			dlg.ShowDialog();

		Check();
		Assert.Equal(2, round);
		// The page's header ends with the margin it started with, 0.
		Assert.Equal(0, new GCRasterFileHeader(page).leftMargin);
	}

	[Fact]
	public void ColorManager_AddEditDelete_SavedInColorTable_DuplicateRefused_DialogsDisposed()
	{
		Directory.CreateDirectory(_dir);
		string msg = null;
		int disposed = 0;
		// Arms the handler for the next add or edit dialog: it sets the name and cyan as the first
		// value, and for a refused entry it captures the message box, then cancels.
		Action<string, decimal, bool> add = delegate(string name, decimal cyan, bool ok)
		{
			OnDialog<AddCustomColorForm>(a =>
			{
				// Counts the disposals of each colour dialog.
				a.Disposed += delegate { disposed++; };
				Ctl<TextBox>(a, "txtColorName").Text = name;
				Ctl<NumericUpDown[]>(a, "numValues")[0].Value = cyan;
				if (!ok) OnMessageBox(text => msg = text);
				Click(a, "butOK");
				if (!ok) Click(a, "butCancel");
			});
		};
		OnDialog<EditCustomColorTableForm>(dlg =>
		{
			ListView list = Ctl<ListView>(dlg, "listViewCustomColor");
			add("Gold", 10, true);
			Click(dlg, "butAdd");
			add("Red", 20, true);
			Click(dlg, "butAdd");
			// A second Gold is refused with a message and cancelled.
			add("Gold", 30, false);
			Click(dlg, "butAdd");
			list.Items[0].Selected = true;	// Gold
			// Edit opens the same dialog on the selected Gold and sets its first value to 40.
			add("Gold", 40, true);
			Click(dlg, "butEdit");
			list.Items[0].Selected = false;
			list.Items[1].Selected = true;	// Red
			// Deleting Red leaves only Gold.
			Click(dlg, "butDel");
			Click(dlg, "butOK");
		});

		using (EditCustomColorTableForm dlg = new EditCustomColorTableForm(_dir))
			dlg.ShowDialog();
		for (int i = 0; i < 3; i++) { GC.Collect(); GC.WaitForPendingFinalizers(); }	// Mono's finalizers lay out forms left undisposed

		Check();
		Assert.Equal(4, disposed);	// each colour dialog is disposed once closed, none is left to the finalizers
		Assert.Equal("The color \"Gold\" already exists in the color table.", msg);
		// Four dialogs were opened, three through Add and one through Edit. The saved table holds
		// one line per colour, with four values to two decimals and the name in brackets.
		Assert.Equal(new[] { "40.00 0.00 0.00 0.00 (Gold)" }, File.ReadAllLines(Path.Combine(_dir, "CslColorTable.tbe")));
	}
}
