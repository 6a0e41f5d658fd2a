/*
 * Runs an RpsInputQueueMgr set up as the main form does, spools hand-built raster, TIFF and
 * pagebuffer files into its default queue's folder, and checks where each job lands and what its
 * header carries. The constructor empties the spool and held folders and deletes the queue config
 * and user settings, so each manager starts with only the default spool queue. Manager events are
 * collected into lists. Pump runs the message loop while polling those lists, since the manager is
 * handed the form to deliver events through.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zalnoro.Rps2;
using Zalnoro.RasterFileUtility;

// Input queues through RpsInputQueueMgr as RpsMainForm creates and drives it (Start / Stop Input):
// files spooled into a queue's folder become job folders in Held\Ready or Held\Active.
public class InputQueueTests : IDisposable
{
	readonly ApplicationConfig _appCfg = new ApplicationConfig();
	readonly Form _form = new Form();	// the ISynchronizeInvoke the form passes
	/// <summary>
	/// Output file path of each finished job; below, the path of each read error and the message of
	/// each input error.
	/// </summary>
	readonly ArrayList _finished = ArrayList.Synchronized(new ArrayList());
	readonly ArrayList _readErrors = new ArrayList();
	readonly ArrayList _inputErrors = ArrayList.Synchronized(new ArrayList());
	RpsInputQueueMgr _mgr;

	public InputQueueTests()
	{
		_appCfg.CreateAppDefaultFolder();
		foreach (string file in Directory.GetFiles(_appCfg.GetAppSpoolFolder())) File.Delete(file);
		foreach (string folder in new string[] { _appCfg.GetAppHeldReadyFolder(), _appCfg.GetAppHeldActiveFolder(), _appCfg.GetConfigInputUserFolder() })
			foreach (string dir in Directory.GetDirectories(folder)) Directory.Delete(dir, true);
		File.Delete(_appCfg.GetInputQueueConfigFile());
		// Reading Handle creates the window handle, so calls marshalled through the form work even
		// though it is never shown.
		IntPtr handle = _form.Handle;
		_mgr = CreateManager();
	}

	public void Dispose()
	{
		_mgr.StopAllInput();
		_form.Dispose();
	}

	// as RpsMainForm's constructor (and the input queue view, for NewInputJobEvent) set it up
	RpsInputQueueMgr CreateManager()
	{
		RpsInputQueueMgr mgr = new RpsInputQueueMgr(_appCfg, new PrintDriverObj.OutputDeviceConfig(), new PrintDriverObj.DevicePageLayout());
		mgr.ConfigFileName = _appCfg.GetInputQueueConfigFile();
		mgr.FilenameRuleCfgFile = _appCfg.GetFilenameRuleConfigFile();
		mgr.ReadyFolder = _appCfg.GetAppHeldReadyFolder();
		mgr.ActiveFolder = _appCfg.GetAppHeldActiveFolder();
		mgr.InputFolder = _appCfg.GetAppHeldInputFolder();
		// Saved queues are loaded before the default queue is made. The restart test expects
		// exactly two queues after a reload, so a reloaded default is not added again.
		mgr.LoadInputQueueConfig();
		mgr.ReadFileErrorEvent += delegate(object s, RpsInputQueue.ReadFileErrorEventArgs e) { _readErrors.Add(e.FilePath); };
		mgr.CreateDefaultSpoolQueue();
		mgr.NewInputJobEvent += delegate(object s, RpsInputQueueMgr.NewInputJobEventArgs e) { };
		mgr.InputProgressEvent += delegate(object s, RpsFileTransferMgr.TransferEventArgs e) { };
		mgr.InputFinishEvent += delegate(object s, RpsFileTransferMgr.TransferEventArgs e) { _finished.Add(e.OutputFile); };
		mgr.InputErrorEvent += delegate(object s, RpsFileTransferMgr.TransferEventArgs e) { _inputErrors.Add(e.ErrMsg); };
		mgr.CheckIfJobOutputEvent += delegate(object s, RpsInputQueueMgr.CheckIfJobOutputEventArgs e) { };
		return mgr;
	}

	/// <summary>
	/// Polls every 10 ms, running pending messages, until done or the deadline; the final call
	/// means a condition met right at the deadline still counts.
	/// </summary>
	static bool Pump(Func<bool> done, int seconds)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
		return done();
	}

	string Spool(string name) { return _appCfg.GetAppSpoolFolder() + "\\" + name; }

	// waits for the one job the queue received; checks it lies in a job folder of the queue folder
	string WaitForJob(string queueFolder)
	{
		// Waiting on errors too makes a failed transfer end the wait at once instead of after 30
		// seconds.
		Assert.True(Pump(delegate { return _finished.Count > 0 || _inputErrors.Count > 0; }, 30), "no job received");
		Assert.Empty(_inputErrors);
		string outFile = (string)Assert.Single(_finished);
		Assert.True(File.Exists(outFile));
		// The output's grandparent is the queue folder: queue folder, then job folder, then file.
		Assert.Equal(Path.GetFullPath(queueFolder), Directory.GetParent(Path.GetDirectoryName(outFile)).FullName);
		Assert.NotNull(new RasterFileInfo(outFile).Thumbnail);
		return outFile;
	}

	// a 1-bit .ras job (the program's raster file header), made aside and moved into the spool folder complete
	void WriteRas(string path, string jobName)
	{
		string part = _appCfg.GetAppHeldTempFolder() + "\\" + Path.GetFileName(path);
		MemoryStream png = new MemoryStream();
		using (Bitmap thumb = new Bitmap(8, 4)) thumb.Save(png, ImageFormat.Png);
		// The PNG starts 64 bytes past the header. SetLength pads the file with zeros up to
		// thumbPtr, the seek moves to that end, and the thumbnail is appended there.
		int thumbPtr = GCRasterFileHeader.HEADER_SIZE + 4 * 16;
		using (FileStream fs = File.Create(part))
		{
			fs.Write(Encoding.ASCII.GetBytes("NFR\0"), 0, 4);
			fs.SetLength(thumbPtr);
			fs.Seek(0, SeekOrigin.End);
			png.WriteTo(fs);
		}
		// The magic is written first; GCRasterFileHeader then reads the file and writes the fields
		// set below back into it.
		GCRasterFileHeader h = new GCRasterFileHeader(part);
		h.jobName = jobName; h.imageWidth = 32; h.imageHeight = 16; h.xResolution = h.yResolution = 100;
		h.RasterColorType = RasterFileInfo.RASTER_backandwrite; h.noCopies = 1; h.ThumbNailPtr = thumbPtr;
		h.WriteRasterFileHeader();
		File.Move(part, path);
	}

	// an 8-bit CMYK (contone) TIFF, or with one sample a grey separation
	internal static void WriteTiff(string path, int width, int height, int xRes, int yRes, int samples = 4)
	{
		// Each row is tag, type and value, written as one 12-byte directory entry with a count of
		// 1. The offsets follow from the layout: 8 header bytes, then 2 + 10 × 12 + 4 = 126
		// directory bytes end at 134. The two resolution fractions sit at 134 and 142, and the
		// pixel bytes start at 150.
		int[,] tags = { { 256, 4, width }, { 257, 4, height }, { 258, 3, 8 }, { 262, 3, samples == 4 ? 5 : 1 }, { 273, 4, 150 }, { 277, 3, samples },
			{ 279, 4, width * height * samples }, { 282, 5, 134 }, { 283, 5, 142 }, { 296, 3, 2 } };
		MemoryStream ms = new MemoryStream();
		BinaryWriter w = new BinaryWriter(ms);
		// BinaryWriter writes little-endian, matching the "II" byte order, and the first directory
		// follows at offset 8.
		w.Write(Encoding.ASCII.GetBytes("II*\0")); w.Write(8);
		w.Write((short)10);
		for (int i = 0; i < 10; i++) { w.Write((short)tags[i, 0]); w.Write((short)tags[i, 1]); w.Write(1); w.Write(tags[i, 2]); }
		w.Write(0);
		// Each resolution is written as value over 1, e.g. 200/1 for an xRes of 200.
		w.Write(xRes); w.Write(1); w.Write(yRes); w.Write(1);
		// Zero pixel bytes, width × height × samples of them, matching the byte count in the
		// table: 20 × 10 × 4 = 800 for the CMYK case.
		w.Write(new byte[width * height * samples]);
		File.WriteAllBytes(path, ms.ToArray());
	}

	// a 1-bit pagebuffer (.pgb) page: "PGB\0", jobName[256], the PGBFileHeader ints, the rows
	internal static void WritePgb(string path, string jobName, int width, int height, int res)
	{
		MemoryStream ms = new MemoryStream();
		BinaryWriter w = new BinaryWriter(ms);
		w.Write(Encoding.ASCII.GetBytes("PGB\0"));
		byte[] name = new byte[256];
		// The name is zero-padded into 256 bytes; a longer ASCII name makes CopyTo throw.
		Encoding.ASCII.GetBytes(jobName).CopyTo(name, 0);
		w.Write(name);
		int[] ints = { res, res, 0, 0, 100, 0, 0, 0, 0, width, height, width / 8, 1, 0, 1, 1, 0, 0, 0, 0, 0, 1 };
		foreach (int v in ints) w.Write(v);
		// width / 8 bytes per row, so 64 × 32 gives 256 bytes; a width not divisible by 8 loses
		// its remainder.
		w.Write(new byte[width / 8 * height]);
		File.WriteAllBytes(path, ms.ToArray());
	}

	[Fact]
	public void RasFile_SpooledToDefaultQueue_BecomesJobInItsTargetQueue_AndLeavesSpool()
	{
		// The default queue takes .ras jobs into the Active queue.
		Assert.Equal("Active Queue", _mgr[0].TargetQueue);
		_mgr.StartAllInput(_form, false, 0);
		WriteRas(Spool("poster.ras"), "Poster");

		string outFile = WaitForJob(_appCfg.GetAppHeldActiveFolder());

		// The job keeps the spooled file name, and its job name comes from the .ras header.
		Assert.Equal("poster.ras", Path.GetFileName(outFile));
		Assert.Equal("Poster", new RasterFileInfo(outFile).JobName);
		// Polled rather than checked once, giving the removal up to five seconds after the finish
		// event.
		Assert.True(Pump(delegate { return !File.Exists(Spool("poster.ras")); }, 5));
		Assert.Empty(_readErrors);
	}

	[Fact]
	public void CmykTiff_WithUserDefinedSettings_IsConverted_WithTheQueueLayoutInPixels()
	{
		RpsInputQueue queue = _mgr[0];
		queue.FileType = RpsInputQueue.FileTypeEnum.TIFF;
		queue.TargetQueue = "Ready Queue";
		queue.UserDefinedDeviceSettings = true;
		// Saved before input starts, since StartAllInput reads the saved config.
		_mgr.SaveInputQueueConfig();
		// as InputQueueSetupDlg and the default page layout dialog save them: margins in inches
		InputQueueUserDefinedSetting setting = new InputQueueUserDefinedSetting();
		setting.Exposure = 80; setting.Negative = true; setting.EnDefLayout = true; setting.SelectUnits = "inch";
		setting.TopMargin = 1; setting.BottomMargin = 2; setting.LeftMargin = 1; setting.RightMargin = 2;
		Directory.CreateDirectory(_appCfg.GetConfigInputUserFolder() + "\\" + queue.QueueID);
		InputQueueUserDefinedSetting.SaveXmlUserDefinedSetting(_appCfg.GetConfigInputUserFolder() + "\\" + queue.QueueID + "\\UserDef.cfg", setting);
		_mgr.StartAllInput(_form, false, 0);
		WriteTiff(Spool("cmyk.tif"), 20, 10, 200, 100);

		string outFile = WaitForJob(_appCfg.GetAppHeldReadyFolder());

		// the user settings are in the header when the job arrives
		GCRasterFileHeader h = new GCRasterFileHeader(outFile);
		// The job name is the file name without its extension, and the negative setting shows as
		// imageNegate 1.
		Assert.Equal(new object[] { "cmyk", 20, 10, 200, 100, RasterFileInfo.RASTER_CMYKcontone, 80, 1 },
			new object[] { h.jobName, h.imageWidth, h.imageHeight, h.xResolution, h.yResolution, h.RasterColorType, h.exposure, h.imageNegate });
		// left/right margins in x pixels, top/bottom in y pixels
		Assert.Equal(new int[] { 200, 400, 100, 200 }, new int[] { h.leftMargin, h.rightMargin, h.topMargin, h.bottomMargin });
		Assert.True(Pump(delegate { return !File.Exists(Spool("cmyk.tif")); }, 5));
	}

	[Fact]
	public void PgbFile_WithUserDefinedSettings_IsConvertedToRasterJob()
	{
		_mgr[0].FileType = RpsInputQueue.FileTypeEnum.PGB;
		_mgr[0].UserDefinedDeviceSettings = true;
		_mgr.SaveInputQueueConfig();
		_mgr.StartAllInput(_form, false, 0);
		WritePgb(Spool("page.pgb"), "Flyer", 64, 32, 300);

		string outFile = WaitForJob(_appCfg.GetAppHeldActiveFolder());

		RasterFileInfo info = new RasterFileInfo(outFile);
		Assert.Equal(new object[] { "Flyer", 64, 32, 300, 300 },
			new object[] { info.JobName, info.ImageWidth, info.ImageHeight, info.XResolution, info.YResolution });
		Assert.True(Pump(delegate { return !File.Exists(Spool("page.pgb")); }, 5));
	}

	// Setup > Filename Rules saves a rule set, Setup > Input Queue picks it for a TIFF queue: each separation's job
	// carries the colour name of the first rule (by priority) its file name matches
	[Fact]
	public void TiffQueueWithRuleSet_TakesSeparations_EachWithItsColourName()
	{
		ArrayList sets = new ArrayList();
		sets.Add(new AppData { Id = "FilenameRuleSet2", Name = "Posters" });
		FilenameRule.SaveXmlFilenameRuleSets(_appCfg.GetFilenameRuleConfigFile(), sets);
		ArrayList rules = new ArrayList();
		// Matching follows the list order. poster_C.tif matches both *_C.tif and poster_?.tif and
		// gets Cyan from the first. poster_Orange.tif matches only *_Orange.tif, as ? stands for
		// one character.
		foreach (string[] r in new[] { new[] { "*_C.tif", "Cyan" }, new[] { "*_Orange.tif", "Orange" }, new[] { "poster_?.tif", "Process" } })
			rules.Add(new FilenameRule { FilenameRuleStr = r[0], ColorName = r[1] });
		FilenameRule.SaveXmlFilenameRules(_appCfg.GetConfigRulesFolder() + "\\FilenameRuleSet2.fxf", rules);
		_mgr[0].FileType = RpsInputQueue.FileTypeEnum.TIFF;
		_mgr[0].UserDefinedDeviceSettings = true;
		// The queue names its set by Name, while the rule file is named by the set's Id.
		_mgr[0].FilenameRuleName = "Posters";
		_mgr.SaveInputQueueConfig();
		_mgr.StartAllInput(_form, false, 0);
		WriteTiff(Spool("poster_C.tif"), 8, 4, 100, 100, 1);
		WriteTiff(Spool("poster_Orange.tif"), 8, 4, 100, 100, 1);

		Assert.True(Pump(delegate { return _finished.Count == 2; }, 30));
		Assert.Empty(_inputErrors);
		string[] colours = new string[2];
		foreach (string outFile in _finished)
		{
			RasterFileInfo info = new RasterFileInfo(outFile);
			// Jobs may finish in either order, so each colour is slotted by job name.
			colours[info.JobName == "poster_C" ? 0 : 1] = info.JobName + "=" + info.ColorName;
		}
		Assert.Equal(new[] { "poster_C=Cyan", "poster_Orange=Orange" }, colours);
	}

	[Fact]
	public void FileOfAnotherType_IsReportedAsReadError_AndNotTaken()
	{
		_mgr.StartAllInput(_form, false, 0);	// the default queue takes .ras (NFR) jobs
		WriteTiff(Spool("photo.tif"), 4, 4, 72, 72);

		Assert.True(Pump(delegate { return _readErrors.Count > 0; }, 10));
		Assert.Equal("photo.tif", Path.GetFileName((string)Assert.Single(_readErrors)));
		// Two more seconds of pumping give a late pickup time to show before asserting that none
		// happened.
		Pump(delegate { return false; }, 2);
		Assert.Empty(_finished);
		Assert.True(File.Exists(Spool("photo.tif")));
	}

	[Fact]
	public void AfterStopInput_SpooledFileIsNotTaken()
	{
		_mgr.StartAllInput(_form, false, 0);
		_mgr.StopAllInput();
		WriteRas(Spool("late.ras"), "Late");

		// Three seconds of pumping after the file arrives; with input stopped, no job folder may
		// appear.
		Pump(delegate { return false; }, 3);

		Assert.Empty(_finished);
		Assert.True(File.Exists(Spool("late.ras")));
		Assert.Empty(Directory.GetDirectories(_appCfg.GetAppHeldActiveFolder()));
	}

	[Fact]
	public void QueueList_SurvivesRestart()
	{
		RpsInputQueue queue = new RpsInputQueue();
		// The default queue already holds Queue001, so this one gets Queue002.
		queue.QueueID = _mgr.GetNewInputQueueID();
		queue.QueueName = "Proofs";
		queue.InputType = RpsInputQueue.InputTypeEnum.TcpIp;
		queue.PortNumber = 9100;
		queue.FileType = RpsInputQueue.FileTypeEnum.TIFF;
		queue.FilenameRuleName = "Harlequin TIFFs";
		queue.SupportNoExtTiff = true;
		queue.TargetQueue = "Ready Queue";
		queue.EnableBackup = true;
		queue.BackupFolder = "/tmp/backup";
		queue.UserDefinedDeviceSettings = true;
		queue.Exposure = 70;
		queue.EnableRotation = true;
		queue.RotationType = 1;
		queue.AutomaticRotation = 2;
		queue.Enable = false;
		_mgr.Add(queue);
		_mgr.SaveInputQueueConfig();	// as the form does on exit

		// A second manager built the same way reads the file written above.
		RpsInputQueueMgr restarted = CreateManager();

		Assert.Equal(2, restarted.Count);
		// The default queue comes back first, with its spool folder and defaults, ahead of the
		// added one.
		Assert.Equal(new object[] { "Queue001", "SpoolFolder", _appCfg.GetAppSpoolFolder(), RpsInputQueue.FileTypeEnum.NFR, "Active Queue", true },
			new object[] { restarted[0].QueueID, restarted[0].QueueName, restarted[0].SpoolFolder, restarted[0].FileType, restarted[0].TargetQueue, restarted[0].Enable });
		RpsInputQueue q = restarted[1];
		Assert.Equal(new object[] { "Queue002", "Proofs", RpsInputQueue.InputTypeEnum.TcpIp, 9100, RpsInputQueue.FileTypeEnum.TIFF, "Harlequin TIFFs", true,
				"Ready Queue", true, "/tmp/backup", true, 70, true, 1, 2, false },
			new object[] { q.QueueID, q.QueueName, q.InputType, q.PortNumber, q.FileType, q.FilenameRuleName, q.SupportNoExtTiff,
				q.TargetQueue, q.EnableBackup, q.BackupFolder, q.UserDefinedDeviceSettings, q.Exposure, q.EnableRotation, q.RotationType, q.AutomaticRotation, q.Enable });
	}
}
