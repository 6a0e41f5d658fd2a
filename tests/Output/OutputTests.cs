/*
 * Runs the main window end to end against the on-disk queues and the output device's log. Each
 * test builds job folders in the Active queue, writes the station configuration and opens the
 * form. It then drives the form through reflection on its private fields, menus and buttons, and
 * checks the queue views, the device log lines and the form's log text. The constructor empties
 * the queue folders and records the device log's length, so Device reports only what the current
 * test caused. A 50 ms timer answers every message box and keeps its text in _seen, and Pump runs
 * the message loop while a test waits for a condition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zalnoro.Rps2;
using Zalnoro.RasterFileUtility;

// Output from the main window behind the licence gate: the form's own output loop
// (StartJobOutput -> PrintDriverObj -> device stand-in -> finish and close-finish handlers), its menus and buttons.
public class OutputTests : IDisposable
{
	/// <summary>
	/// Binding flags that reach private and public, instance and static members; every reflective
	/// lookup in this class uses them.
	/// </summary>
	const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
	/// <summary>
	/// Static and shared by all tests, so every path below resolves to the same application
	/// folders.
	/// </summary>
	static readonly ApplicationConfig App = new ApplicationConfig();
	/// <summary>
	/// Path of the log the output device appends to, one tab-separated line per action, which
	/// Device reads.
	/// </summary>
	static string DeviceLog { get { return Path.Combine(App.GetApplicationFolder(), "Devices", "Output", "Output.log"); } }

	readonly List<string> _seen = new List<string>();	// message boxes, answered
	/// <summary>
	/// Polls for open message boxes every 50 ms; it is started in the constructor and disposed with
	/// the test.
	/// </summary>
	readonly System.Windows.Forms.Timer _answer = new System.Windows.Forms.Timer();
	/// <summary>
	/// Byte length of the device log when the test began, or 0 when no log exists yet; Device seeks
	/// past it so lines from earlier tests are skipped.
	/// </summary>
	readonly long _log;
	/// <summary>
	/// The form under test, set by Show; it stays null for a test that never shows it, which is why
	/// Dispose checks it.
	/// </summary>
	RpsMainForm _f;

	public OutputTests()
	{
		App.CreateAppDefaultFolder();
		// Deletes every job folder and FileList.xml in the Ready, Active, Held and Error queue
		// folders, so each test starts from empty queues and no job left by another test appears
		// in the views.
		foreach (string q in new[] { App.GetAppHeldReadyFolder(), App.GetAppHeldActiveFolder(), App.GetAppHeldHeldFolder(), App.GetAppHeldErrorFolder() })
		{
			foreach (string d in Directory.GetDirectories(q)) Directory.Delete(d, true);
			File.Delete(Path.Combine(q, "FileList.xml"));
		}
		_log = File.Exists(DeviceLog) ? new FileInfo(DeviceLog).Length : 0;
		// Sets the form's static DefaultUICulture field to the thread's current UI culture before
		// any form is created.
		typeof(RpsMainForm).GetField("DefaultUICulture", Any).SetValue(null, Thread.CurrentThread.CurrentUICulture);
		_answer.Interval = 50;
		_answer.Tick += delegate {
			// OpenForms is copied into an ArrayList first because setting DialogResult on a modal
			// box closes it, which changes the collection being enumerated.
			foreach (Form m in new ArrayList(Application.OpenForms))
			{
				FieldInfo text = m.GetType().GetField("msgbox_text", Any);
				// Only forms with a msgbox_text field are treated as message boxes; a hidden box,
				// or one already given a result, is skipped so each box's text is recorded once.
				if (text == null || !m.Visible || m.DialogResult != DialogResult.None) continue;
				_seen.Add((string)text.GetValue(m));
				// Setting DialogResult on a box shown modally ends its ShowDialog as if OK were
				// pressed.
				m.DialogResult = DialogResult.OK;
			}
		};
		_answer.Start();
	}

	public void Dispose()
	{
		// Closes the form so its windows and timers do not outlive the test.
		if (_f != null) _f.Close();
		_answer.Dispose();
	}

	/// <summary>
	/// Reads a field by name from the object's runtime type, private or public; a missing field
	/// makes GetField return null and the call throw.
	/// </summary>
	static object Get(object o, string name) { return o.GetType().GetField(name, Any).GetValue(o); }
	void Call(string method) { typeof(RpsMainForm).GetMethod(method, Any).Invoke(_f, null); }
	void Click(string menu) { ((MenuItem)Get(_f, menu)).PerformClick(); }
	/// <summary>
	/// Returns the queue view at that index of _queueJobListCtrls; these tests use 1 for Current, 2
	/// for Active, 3 for Held, 4 for Error and 6 for the log view.
	/// </summary>
	object List(int queue) { return ((ArrayList)Get(_f, "_queueJobListCtrls"))[queue]; }
	bool Flag(string name) { return (bool)Get(_f, name); }
	/// <summary>
	/// The log text is the first child control of view 6, read as a TextBox; CurrentJob reads
	/// txtJobInfo of the Current view.
	/// </summary>
	string Log() { return ((TextBox)((Control)List(6)).Controls[0]).Text; }
	string CurrentJob() { return ((TextBox)Get(List(1), "txtJobInfo")).Text; }

	/// <summary>
	/// Item captions of the view's job list in display order, which the tests compare with job
	/// names such as {"First", "Second"}.
	/// </summary>
	string[] Queue(int queue)
	{
		ListView l = (ListView)Get(List(queue), "lvwJobList");
		string[] s = new string[l.Items.Count];
		for (int i = 0; i < s.Length; i++) s[i] = l.Items[i].Text;
		return s;
	}

	static void Pump(Func<bool> done)
	{
		// Waits up to 20 seconds, processing pending messages every 10 ms so the form's timers and
		// events keep firing; the final assert fails the test instead of hanging it when the
		// condition never holds.
		DateTime end = DateTime.Now.AddSeconds(20);
		while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
		Assert.True(done());
	}

	// what the device did since the test began: "PRINT J0001.ras", "ABORT ...", "MENU ..." (printed file path dropped)
	List<string> Device(List<string> printedFiles = null)
	{
		List<string> lines = new List<string>();
		if (!File.Exists(DeviceLog)) return lines;
		// FileShare.ReadWrite lets the log be read while a writer still holds it open.
		using (FileStream fs = new FileStream(DeviceLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
		{
			fs.Seek(_log, SeekOrigin.Begin);
			foreach (string line in new StreamReader(fs).ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] f = line.Split('\t');
				// Field 2 is the action and field 3 the file name; for MENU, field 4 (the command
				// argument) is appended, giving e.g. "MENU Advance 3", while for PRINT field 4 is
				// the printed file's path.
				lines.Add(f[2] + " " + f[3] + (f[2] == "MENU" ? " " + f[4] : ""));
				// The PRINT path goes into printedFiles so a test can open the exact file the
				// device received.
				if (printedFiles != null && f[2] == "PRINT") printedFiles.Add(f[4]);
			}
		}
		return lines;
	}

	// a job folder in the Active queue holding one .ras page, as the input writes it
	static string MakeJob(string id, string name, int copies, int width)
	{
		// Each job is a folder named by its id inside the Active folder, holding one page named
		// id.ras.
		string path = Path.Combine(App.GetAppHeldActiveFolder(), id, id + ".ras");
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		// The thumbnail offset is the header plus one byte per pixel for 50 rows; width 100 puts
		// it at HEADER_SIZE + 5000.
		int thumbPtr = GCRasterFileHeader.HEADER_SIZE + width * 50;
		using (FileStream fs = File.Create(path))
		{
			fs.Write(Encoding.ASCII.GetBytes("NFR\0"), 0, 4);
			// Extending the file to thumbPtr zero-fills everything after the four signature bytes;
			// the header fields are written over that area below.
			fs.SetLength(thumbPtr);
			fs.Seek(0, SeekOrigin.End);
			// An 8 x 8 PNG appended at thumbPtr becomes the page's thumbnail.
			using (Bitmap thumb = new Bitmap(8, 8)) thumb.Save(fs, ImageFormat.Png);
		}
		// The header is read back from the file just written, its fields are set, and
		// WriteRasterFileHeader saves it; ThumbNailPtr must equal the offset where the PNG was
		// written.
		GCRasterFileHeader h = new GCRasterFileHeader(path);
		h.jobName = name; h.Username = "bob"; h.pageNumber = 1; h.noCopies = copies;
		h.imageWidth = width; h.imageHeight = 50; h.xResolution = h.yResolution = 100; h.RasterColorType = RasterFileInfo.RASTER_gray;
		h.ThumbNailPtr = thumbPtr;
		h.WriteRasterFileHeader();
		return path;
	}

	// the main window on the given driver (Config/Station files as the setup dialog saves them)
	void Show(string driver, bool disableOPWhenJobCancel = false)
	{
		// Both config files are saved before the form is constructed: the general config carries
		// bDisableOPWhenJobCancel, and the device config names the driver file in the
		// application's Devices folder.
		PrintDriverObj.GeneralConfig g = PrintDriverObj.MakeGeneralDefault(App);
		g.bDisableOPWhenJobCancel = disableOPWhenJobCancel;
		Rps2XmlFunction.SaveXmlGeneralConfig(App.GetConfigStationGeneral(), g);
		PrintDriverObj.OutputDeviceConfig dev = PrintDriverObj.MakeOutputDeviceDefault(App);
		dev.DriverName = driver;
		dev.DriverFullPath = App.GetAppDevicesFolder() + "\\" + driver;
		Rps2XmlFunction.SaveXmlOutputDeviceConfig(App.GetConfigStationOutput(), dev);
		_f = new RpsMainForm();
		_f.Show();
		// The tests take a title containing " - " as the sign that the form has finished starting
		// up.
		Pump(() => _f.Text.Contains(" - "));
	}

	// Application > Start Output; the timer's dongle check would refuse (no dongle), so the test ticks
	// past it: StartJobOutput as timerOutput_Tick calls it
	void StartOutput()
	{
		Click("menuApplicationStartOutput");
		((System.Windows.Forms.Timer)Get(_f, "timerOutput")).Interval = int.MaxValue;
		// An interval of int.MaxValue milliseconds is about 24.8 days, so the timer cannot tick
		// during a test and StartJobOutput is entered directly.
		Call("StartJobOutput");
	}

	[Fact]
	public void NoDongle_TimerRefusesOutput()
	{
		MakeJob("J0001", "First", 1, 100);
		Show("None.PRT");
		Click("menuApplicationStartOutput");
		// Only the menu click is made here, so the form's own timer runs; the test waits for the
		// message box it shows.
		Pump(() => _seen.Count > 0);
		Assert.Equal(new[] { "No dongle found! Output is disabled." }, _seen.ToArray());
		Assert.False(Flag("_bOutputStarted"));
		Assert.Equal(new[] { "First" }, Queue(2));
		Assert.Empty(Device());
		Assert.Contains("ERR - dongle does not exist!", Log());
	}

	[Fact]
	public void StartOutput_PrintsFirstActiveJob_ShowsItInCurrent_MovesItToHeld()
	{
		string first = MakeJob("J0001", "First", 1, 100);
		MakeJob("J0002", "Second", 1, 100);
		Show("None.PRT");
		StartOutput();
		Assert.Equal(new[] { "Second" }, Queue(2));
		Assert.Contains("Job Name : First", CurrentJob());
		ProgressBar bar = (ProgressBar)Get(_f, "prgCurrentOutput");
		// Waits until the bar has moved and the Current view's _percent equals it, so both views
		// show the same progress.
		Pump(() => bar.Value > 0 && (int)Get(List(1), "_percent") == bar.Value);	// the main window's progress and the Current queue view's
		Assert.Equal("First", ((TextBox)Get(_f, "txtCurJobName")).Text);

		Pump(() => Queue(3).Length == 1);
		List<string> printed = new List<string>();
		Assert.Equal(new[] { "PRINT J0001.ras" }, Device(printed).ToArray());
		// The file the device printed has the same bytes as the page now in the Held folder, and
		// the next assert shows the page has left the Active folder.
		Assert.Equal(File.ReadAllBytes(Path.Combine(App.GetAppHeldHeldFolder(), "J0001", "J0001.ras")), File.ReadAllBytes(printed[0]));
		Assert.False(File.Exists(first));
		Assert.Equal(new[] { "First" }, Queue(3));
		Assert.Equal(new[] { "Second" }, Queue(2));
		// Once the job ends, the progress bar is back at 0 and the Current view's job text holds
		// only a line break.
		Assert.Equal(0, bar.Value);
		Assert.Equal(Environment.NewLine, CurrentJob());
		Assert.Contains("INF - First page 1 (J0001.ras) Output finish.", Log());
		Assert.Empty(_seen);
	}

	[Fact]
	public void JobWithCopies_PrintedThatManyTimes()
	{
		MakeJob("J0001", "Copies", 3, 100);
		Show("RollPrinter.I32");
		StartOutput();
		Pump(() => Queue(3).Length == 1);
		Assert.Equal(new[] { "PRINT J0001.ras", "PRINT J0001.ras", "PRINT J0001.ras" }, Device().ToArray());
		// CopiesPrinted on the Held entry counts all 3 passes.
		Assert.Equal(3, ((HeldJobListMgr)Get(List(3), "_jobListMgr")).GetHeldJobInfo(0).CopiesPrinted);
	}

	// the driver refuses a damaged raster file: with bDisableOPWhenJobCancel the job stays and output stops,
	// otherwise the job goes to the Error queue and output goes on
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void InvalidRaster_GoesWhereDisableOPWhenJobCancelSays(bool disable)
	{
		string ras = MakeJob("J0001", "Damaged", 1, 100);
		Show("None.PRT", disable);
		// Truncating the page to 100 bytes after the form has loaded the job leaves a file the
		// driver rejects at StartJobOutput.
		using (FileStream fs = File.OpenWrite(ras)) fs.SetLength(100);
		StartOutput();
		// With disable the job stays in Active and output stops; without it the job moves to Error
		// and output stays started. In both cases LastError is set and no job is left in output.
		Assert.Equal(disable ? new[] { "Damaged" } : new string[0], Queue(2));
		Assert.Equal(disable ? new string[0] : new[] { "Damaged" }, Queue(4));
		HeldJobListMgr mgr = (HeldJobListMgr)Get(List(disable ? 2 : 4), "_jobListMgr");
		Assert.Equal("Invalid raster file format for the output device", mgr.GetHeldJobInfo(0).LastError);
		Assert.Equal(!disable, Flag("_bOutputStarted"));
		Assert.False(Flag("_bJobInOutput"));
		Assert.Empty(Device());
		Assert.Contains("ERR - Invalid raster format!", Log());
	}

	[Theory]
	[InlineData("menuApplicationAbortOutput")]
	[InlineData("btnAbortCurrentJob")]
	public void AbortOutput_CancelsCurrentJob_ReturnsItToActive(string control)
	{
		MakeJob("J0001", "First", 1, 100);
		MakeJob("J0002", "Second", 1, 100);
		Show("RollPrinter.I32");
		StartOutput();
		// Menu controls are MenuItem fields clicked through Click; the button is fetched as a
		// Button and clicked directly.
		if (control.StartsWith("menu")) Click(control); else ((Button)Get(_f, control)).PerformClick();

		// The aborted job returns to Active ahead of the job that was waiting, with its page file
		// still in place.
		Assert.Equal(new[] { "First", "Second" }, Queue(2));
		Assert.True(File.Exists(Path.Combine(App.GetAppHeldActiveFolder(), "J0001", "J0001.ras")));
		Assert.Equal(new[] { "ABORT J0001.ras" }, Device().ToArray());
		Assert.False(Flag("_bJobInOutput") || Flag("_bOutputStarted"));
		Assert.Empty(Queue(3));
		Assert.Contains("RPS - Abort Current Output.", Log());
	}

	[Fact]
	public void StopOutput_StopsAfterCurrentJob()
	{
		MakeJob("J0001", "First", 1, 100);
		MakeJob("J0002", "Second", 1, 100);
		Show("RollPrinter.I32");
		StartOutput();
		// Stop Output during a job leaves _bJobInOutput set; the job runs to its end, and only
		// then does output stop with the output timer disabled.
		Click("menuApplicationStopOutput");
		Assert.True(Flag("_bJobInOutput"));
		Pump(() => !Flag("_bJobInOutput"));
		Assert.Equal(new[] { "First" }, Queue(3));
		Assert.Equal(new[] { "Second" }, Queue(2));
		Assert.Equal(new[] { "PRINT J0001.ras" }, Device().ToArray());
		Assert.False(Flag("_bOutputStarted") || ((System.Windows.Forms.Timer)Get(_f, "timerOutput")).Enabled);
	}

	// the device option menu the form builds from the driver's device menu; a cut without an online processor stops output
	[Fact]
	public void DeviceOptionMenu_SendsRollAdvanceAndCutToDevice()
	{
		Show("RollPrinter.I32");
		// The menu exists once the form has opened on the RollPrinter driver; by the captions
		// asserted below, item 1 is Advance 3 inch and item 3 is Cut Media With Feed.
		ContextMenu menu = (ContextMenu)Get(_f, "contextPluginMenu");
		List<string> captions = new List<string>();
		foreach (MenuItem m in menu.MenuItems) captions.Add(m.Text);
		Assert.Equal(new[] { "Advance 1 inch", "Advance 3 inch", "-", "Cut Media With Feed", "Cut Media No Feed" }, captions.ToArray());
		Assert.True(((Button)Get(_f, "btnDeviceOptionMenu")).Enabled);

		Click("menuApplicationStartOutput");
		// Start Output is clicked without ticking the timer, so the advance reaches the device
		// while output is flagged as started.
		menu.MenuItems[1].PerformClick();
		Assert.True(Flag("_bOutputStarted"));
		// The cut sends CutAndFeed with argument 0 and clears _bOutputStarted.
		menu.MenuItems[3].PerformClick();
		Assert.Equal(new[] { "MENU Advance 3", "MENU CutAndFeed 0" }, Device().ToArray());
		Assert.False(Flag("_bOutputStarted"));
		Assert.Contains("INF - Media cut and output disable", Log());
	}

	// the port menu as btnOutputPortMenu_Click builds it before showing it
	[Fact]
	public void OutputPortMenu_ListsPorts_SavesChoice()
	{
		string cfg = Path.Combine(App.GetApplicationFolder(), "CfFlowPrnQ.cfg");
		// The saved port name is one the menu does not offer, so no item should come out checked.
		File.WriteAllText(cfg, "[COLOR_FLOW_PRN_Q]\nNAME=Gone Printer\n");
		Show("None.PRT");
		ContextMenu menu = (ContextMenu)Get(_f, "contextOutputPort");
		Call("SetupOutputPortMenu");
		// Expected items are LPT1 first, then each installed printer in the order PrinterSettings
		// lists them; a checked item would carry " *".
		List<string> ports = new List<string> { "LPT1" };
		foreach (string p in System.Drawing.Printing.PrinterSettings.InstalledPrinters) ports.Add(p);
		List<string> items = new List<string>();
		foreach (MenuItem m in menu.MenuItems) items.Add(m.Text + (m.Checked ? " *" : ""));
		Assert.Equal(ports.ToArray(), items.ToArray());

		// Picking LPT1 saves it for ReadSelectedOutputPort and rewrites NAME in the cfg file;
		// rebuilding the menu then checks that item.
		menu.MenuItems[0].PerformClick();
		Assert.Equal("LPT1", PrintDriverObj.ReadSelectedOutputPort());
		Assert.Contains("NAME=LPT1", File.ReadAllText(cfg));
		Call("SetupOutputPortMenu");
		Assert.True(menu.MenuItems[0].Checked);
	}

	// a tiled job: the tiling engine runs on the output timer's ticks, then each selected tile is printed through the loop
	[Fact]
	public void TiledJob_PrintsEachTileThroughTheLoop()
	{
		string ras = MakeJob("J0001", "Poster", 1, 100);
		RpsPageSetupInfo psi = new RpsPageSetupInfo();
		psi.PageSetupType = RpsPageSetupInfo.PAGE_SETUP_TYPE_TILING;
		psi.TilHoriTileNum = 2; psi.TilVertTileNum = 1;
		for (int i = 0; i < 2; i++)
		{
			RpsPageSetupInfo.TileInfo t = new RpsPageSetupInfo.TileInfo();
			// Units are 25400 per inch, so at 100 dpi 15240 is 60 pixels, 10160 is 40 and 12700 is
			// 50 rows; tile 2 starts at x = 60.
			t.TileIndex = i + 1; t.X = 15240 * i; t.Width = 15240 - 5080 * i; t.Height = 12700; t.Select = true;	// 60 and 40 pixels wide
			psi.AddNewTileInfo(t);
		}
		// The .psi file beside the page, with the same name and a .psi extension, selects tiling
		// for the job.
		RpsPageSetupInfo.SaveXmlPageSetupSetting(Path.ChangeExtension(ras, ".psi"), psi);
		Show("None.PRT");
		StartOutput();
		Assert.Empty(Queue(2));
		Assert.Contains("Job Name : Poster", CurrentJob());
		MethodInfo tick = typeof(RpsMainForm).GetMethod("timerOutput_Tick", Any);
		// Ticks the output timer by hand, at most 10 times, while _bPageSetupEnabled shows the
		// tiling is still running.
		for (int i = 0; i < 10 && Flag("_bPageSetupEnabled"); i++) tick.Invoke(_f, new object[] { null, null });

		Pump(() => Queue(3).Length == 1);
		List<string> printed = new List<string>();
		Assert.Equal(new[] { "PRINT J0001_tile1.ras", "PRINT J0001_tile2.ras" }, Device(printed).ToArray());
		// Each tile file keeps the width set for it in the tile list.
		Assert.Equal(new[] { 60, 40 }, new[] { new GCRasterFileHeader(printed[0]).imageWidth, new GCRasterFileHeader(printed[1]).imageWidth });
		Assert.Equal(new[] { "Poster" }, Queue(3));
		// No tile .ras file is left in the temp folder after printing.
		Assert.Empty(Directory.GetFiles(App.GetAppHeldTempFolder(), "*.ras"));
		Assert.Empty(_seen);
	}
	// Edit > Page Setup > Tiling with no tile picked (the .psi holds none): at each Start Output the tiling error aborts
	// the output and the job goes back to the Active queue
	[Fact]
	public void TiledJobWithNoTile_AbortedBackToActive_StartedTwice()
	{
		string ras = MakeJob("J0001", "Poster", 1, 100);
		Show("None.PRT");
		// The Active view is shown and its one job selected, so Edit > Tiling applies to that job.
		Click("menuViewActiveQueue");
		((ListView)Get(List(2), "lvwJobList")).Items[0].Selected = true;
		// Runs inside the tiling dialog's modal loop: when it finds the dialog, the timer disposes
		// itself and clicks OK with no tile chosen.
		System.Windows.Forms.Timer ok = new System.Windows.Forms.Timer { Interval = 50, Enabled = true };
		ok.Tick += delegate { foreach (Form m in Application.OpenForms) if (m is RpsTilingSetupDlg) { ok.Dispose(); ((Button)Get(m, "btnOK")).PerformClick(); return; } };
		Click("menuEditTiling");
		RpsPageSetupInfo psi = new RpsPageSetupInfo();
		Assert.True(RpsPageSetupInfo.LoadXmlPageSetupSetting(Path.ChangeExtension(ras, ".psi"), psi));
		// The saved .psi holds the tiling type with 0 tiles.
		Assert.Equal(new[] { RpsPageSetupInfo.PAGE_SETUP_TYPE_TILING, 0 }, new[] { psi.PageSetupType, psi.GetTotalTileNumber() });
		MethodInfo tick = typeof(RpsMainForm).GetMethod("timerOutput_Tick", Any);
		// Output is started twice to show the job can be started again after the abort and ends
		// the same way.
		for (int start = 0; start < 2; start++)
		{
			StartOutput();
			for (int i = 0; i < 10 && Flag("_bPageSetupEnabled"); i++) tick.Invoke(_f, new object[] { null, null });
			Assert.Equal(new[] { "Poster" }, Queue(2));
			Assert.False(Flag("_bOutputStarted") || Flag("_bPageSetupEnabled"));
		}
		Assert.True(File.Exists(ras));
		Assert.Empty(Queue(3));
		Assert.Empty(Queue(4));
		Assert.Empty(Device());
		// Splitting on the message and subtracting one counts its occurrences in the log: one per
		// start, 2 in total.
		Assert.Equal(2, Log().Split(new[] { "ERR - Tiling Error: Abort Current Output!" }, StringSplitOptions.None).Length - 1);
	}
}
