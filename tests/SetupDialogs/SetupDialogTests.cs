/*
 * Opens the Setup dialogs modally, scripts the operator's clicks through Drive, and then checks
 * what they saved. The checks build a new queue manager, reopen the filename rules dialog, or run
 * a job through the result. Drive's timer acts on whichever form is on top, so a script can step
 * into nested dialogs and message boxes in order. CloseMsg records each message box text into
 * _msgs for the assertions. The constructor resets the queue config, user settings and rule files
 * and writes a single rule set, Harlequin TIFFs; each instance also gets its own temporary spool
 * folder, removed in Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zalnoro.Rps2;
using Zalnoro.RasterFileUtility;

// The Setup menu's dialogs, driven as the operator does: a timer clicks through the modal dialogs they open.
public class SetupDialogTests : IDisposable
{
	readonly ApplicationConfig _appCfg = new ApplicationConfig();
	/// <summary>
	/// A fresh folder per instance, so queues made here never share a spool with another run.
	/// </summary>
	readonly string _spool = Path.Combine(Path.GetTempPath(), "rps_spool_" + Guid.NewGuid().ToString("N"));
	readonly List<string> _msgs = new List<string>();
	PrintDriverObj.OutputDeviceConfig _devCfg;
	PrintDriverObj.DevicePageLayout _layout;

	public SetupDialogTests()
	{
		_appCfg.CreateAppDefaultFolder();
		File.Delete(_appCfg.GetInputQueueConfigFile());
		Directory.Delete(_appCfg.GetConfigInputUserFolder(), true);
		foreach (string file in Directory.GetFiles(_appCfg.GetConfigRulesFolder()))
			File.Delete(file);
		ArrayList sets = new ArrayList();	// the rule sets InputQueueSetupDlg lists
		sets.Add(new AppData { Id = "FilenameRuleSet1", Name = "Harlequin TIFFs" });
		FilenameRule.SaveXmlFilenameRuleSets(_appCfg.GetFilenameRuleConfigFile(), sets);
		Directory.CreateDirectory(_spool);
		_devCfg.DeviceName = "Film Roll 24";
		_layout.MediaWidth = 240000;	// 24 x 36 inch
		_layout.MediaLength = 360000;
		_layout.dType = Zalnoro.Rps2.NorteRo.DrvDeviceType.Capstan;
	}

	public void Dispose() { Directory.Delete(_spool, true); }

	// the queue manager as RpsMainForm sets it up
	RpsInputQueueMgr NewQueueMgr()
	{
		RpsInputQueueMgr mgr = new RpsInputQueueMgr(_appCfg, _devCfg, _layout);
		mgr.ConfigFileName = _appCfg.GetInputQueueConfigFile();
		mgr.FilenameRuleCfgFile = _appCfg.GetFilenameRuleConfigFile();
		mgr.ReadyFolder = _appCfg.GetAppHeldReadyFolder();
		mgr.ActiveFolder = _appCfg.GetAppHeldActiveFolder();
		mgr.InputFolder = _appCfg.GetAppHeldInputFolder();
		mgr.LoadInputQueueConfig();
		// With a saved config loaded, no default is added back: after the default queue is
		// deleted, a reload still finds only the one remaining queue.
		mgr.CreateDefaultSpoolQueue();
		return mgr;
	}

	void ShowMgrDlg(RpsInputQueueMgr mgr)
	{
		using (InputQueueSetupMgrDlg dlg = new InputQueueSetupMgrDlg(mgr, _appCfg, _devCfg, _layout, false, false))
			dlg.ShowDialog();
	}

	static Tuple<string, Action<Form>> On(string formType, Action<Form> act) { return Tuple.Create(formType, act); }

	// runs show (a modal dialog) while a timer plays the steps: each waits until a form of its type is the top
	// open form, then acts on it (posted, so that the modal dialogs it opens run their own loop)
	static void Drive(Action show, params Tuple<string, Action<Form>>[] steps)
	{
		// Index of the next step. It advances when a step is posted, so a later tick never repeats
		// the step on the same form.
		int next = 0;
		Exception err = null;
		DateTime end = DateTime.Now.AddSeconds(30);
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		timer.Interval = 50;
		timer.Tick += delegate
		{
			// Waits while no form is open, as before show has put up its dialog.
			if (Application.OpenForms.Count == 0)
				return;
			// The last open form is taken as the one on top, the newest modal dialog.
			Form top = Application.OpenForms[Application.OpenForms.Count - 1];
			if (err != null)	// a step failed: out through the dialogs' loops
				throw new Exception("in a dialog", err);
			if (DateTime.Now > end)
				top.Close();	// a step never came: unwind, failing below
			else if (next < steps.Length && top.GetType().Name == steps[next].Item1)
			{
				Action<Form> step = steps[next++].Item2;
				// Exceptions are stored rather than thrown inside the posted call, and the next
				// tick rethrows them wrapped.
				top.BeginInvoke((MethodInvoker)delegate { try { step(top); } catch (Exception e) { err = e; } });
			}
		};
		timer.Start();
		try { show(); }
		finally { timer.Dispose(); }
		// Fails when the deadline closed the dialogs before every step had run.
		Assert.Equal(steps.Length, next);
	}

	/// <summary>
	/// Searches nested controls and takes the first match; an unknown name throws
	/// IndexOutOfRangeException.
	/// </summary>
	static Control Find(Form f, string name) { return f.Controls.Find(name, true)[0]; }
	static void Set(Form f, string name, string text) { Find(f, name).Text = text; }
	static void Click(Form f, string name) { ((Button)Find(f, name)).PerformClick(); }
	// as the operator types and clicks: leaving a text box validates it
	static void Type(Form f, string name, string text) { Find(f, name).Focus(); Find(f, name).Text = text; }
	/// <summary>
	/// Focusing the button first moves focus off the text box, so its validation runs before the
	/// click.
	/// </summary>
	static void Press(Form f, string name) { Find(f, name).Focus(); Click(f, name); }
	static void Check(Form f, string name) { ((CheckBox)Find(f, name)).Checked = true; }
	/// <summary>
	/// Selects the queue row at that index in lvwQueues.
	/// </summary>
	static void Select(Form f, int index) { ((ListView)Find(f, "lvwQueues")).Items[index].Selected = true; }

	// a message box the dialog shows: its text is kept, the box closed (Mono's MessageBoxForm)
	Action<Form> CloseMsg(Action then = null)
	{
		return f => {
			// The text is read by reflection from the box's private msgbox_text field.
			_msgs.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
			if (then != null) then();
			f.Close();
		};
	}

	/// <summary>
	/// A header-only .ras of 16 × 4 pixels, with 64 zero bytes after the header and no thumbnail;
	/// the path is returned so the call can be nested.
	/// </summary>
	static string MakeRas(string path, int xRes, int yRes)
	{
		using (FileStream fs = File.Create(path))
		{
			fs.Write(Encoding.ASCII.GetBytes("NFR\0"), 0, 4);
			fs.SetLength(GCRasterFileHeader.HEADER_SIZE + 64);
		}
		GCRasterFileHeader h = new GCRasterFileHeader(path);
		h.imageWidth = 16; h.imageHeight = 4; h.xResolution = xRes; h.yResolution = yRes;
		h.RasterColorType = RasterFileInfo.RASTER_backandwrite;
		h.WriteRasterFileHeader();
		return path;
	}

	[Fact]
	public void AddQueue_OnNewSpoolFolder_FileDroppedThereIsTaken()
	{
		RpsInputQueueMgr mgr = NewQueueMgr();
		Drive(() => ShowMgrDlg(mgr),
			On("InputQueueSetupMgrDlg", f => Click(f, "btnAdd")),
			On("InputQueueSetupDlg", f => {
				Set(f, "txtQueueName", "Plates");
				Set(f, "txtSpoolFolder", _spool);
				((ComboBox)Find(f, "cboGoTo")).SelectedIndex = 0;	// Ready Queue
				Click(f, "btnOk"); }),
			On("InputQueueSetupMgrDlg", f => Click(f, "btnOK")));

		// Start Input as the form does it (StartAllInput reads inquemgr.cfg)
		using (Form form = new Form())
		{
			IntPtr handle = form.Handle;
			mgr.NewInputJobEvent += delegate { };
			mgr.InputProgressEvent += delegate { };
			mgr.InputFinishEvent += delegate { };
			mgr.StartAllInput(form, false, 0);
			string name = "plate_" + Guid.NewGuid().ToString("N") + ".ras";
			// Built beside the spool folder and moved in, so the queue sees a complete file; the
			// unique name makes the search below find only this job.
			File.Move(MakeRas(Path.Combine(_spool, "..", name), 100, 100), Path.Combine(_spool, name));
			string[] taken = { };
			// Polls for up to 20 seconds, pumping messages, for the file anywhere under the Ready
			// folder's job folders.
			for (DateTime end = DateTime.Now.AddSeconds(20); taken.Length == 0 && DateTime.Now < end; Thread.Sleep(20))
			{
				Application.DoEvents();
				taken = Directory.GetFiles(_appCfg.GetAppHeldReadyFolder(), name, SearchOption.AllDirectories);
			}
			mgr.StopAllInput();
			Assert.Single(taken);
			Assert.False(File.Exists(Path.Combine(_spool, name)));
		}
	}

	[Fact]
	public void EditAndDeleteQueue_SavedForNextStart()
	{
		RpsInputQueueMgr mgr = NewQueueMgr();	// its default SpoolFolder queue
		// A second queue on this instance's spool folder, saved so the dialog starts from it.
		mgr.Add(new RpsInputQueue { QueueID = mgr.GetNewInputQueueID(), QueueName = "Film", SpoolFolder = _spool, PortNumber = 515 });
		mgr.SaveInputQueueConfig();

		// Row 1 is Film, edited; then row 0, the default queue, is deleted, and OK saves both
		// changes.
		Drive(() => ShowMgrDlg(mgr),
			On("InputQueueSetupMgrDlg", f => { Select(f, 1); Click(f, "btnEdit"); }),
			On("InputQueueSetupDlg", f => {
				Set(f, "txtQueueName", "Film 2");
				// Blanking the port is accepted, and the saved 515 is kept, as the assertion below
				// checks.
				Set(f, "txtPortNumber", "");	// not used by a spool-folder queue
				((CheckBox)Find(f, "chkEnable")).Checked = false;
				Click(f, "btnOk"); }),
			On("InputQueueSetupMgrDlg", f => { Select(f, 0); Click(f, "btnDelete"); Click(f, "btnOK"); }));

		// A fresh manager reads the saved config, and only Film 2 remains.
		RpsInputQueue queue = Assert.Single(NewQueueMgr().Cast<RpsInputQueue>());
		Assert.Equal(new object[] { "Film 2", false, _spool, 515 }, new object[] { queue.QueueName, queue.Enable, queue.SpoolFolder, queue.PortNumber });
	}

	[Fact]
	public void QueueSetupMistakes_ShowMessage_ChangeNothing()
	{
		RpsInputQueueMgr mgr = NewQueueMgr();
		// The config as saved before the dialog, compared as text at the end.
		string saved = File.ReadAllText(_appCfg.GetInputQueueConfigFile());

		Drive(() => ShowMgrDlg(mgr),
			On("InputQueueSetupMgrDlg", f => Click(f, "btnAdd")),
			On("InputQueueSetupDlg", f => Click(f, "btnOk")),
			On("MessageBoxForm", CloseMsg()),
			On("InputQueueSetupDlg", f => {
				Set(f, "txtQueueName", "Plates");
				Set(f, "txtSpoolFolder", _spool + "_missing");
				Click(f, "btnOk"); }),
			On("MessageBoxForm", CloseMsg()),
			On("InputQueueSetupDlg", f => Click(f, "btnCancel")),
			On("InputQueueSetupMgrDlg", f => { Select(f, 0); Click(f, "btnDelete"); Click(f, "btnCancel"); }));

		// Deleting in the manager dialog and then cancelling leaves both the manager's list and
		// the file as they were.
		Assert.Equal(new[] { "The queue name cannot be blank!", "The spool folder does not exist!" }, _msgs);
		Assert.Equal("SpoolFolder", Assert.Single(mgr.Cast<RpsInputQueue>()).QueueName);
		Assert.Equal(saved, File.ReadAllText(_appCfg.GetInputQueueConfigFile()));
	}

	[Fact]
	public void DefaultLayout_OfQueue_IsWrittenIntoItsJobs()
	{
		RpsInputQueueMgr mgr = NewQueueMgr();
		Drive(() => ShowMgrDlg(mgr),
			On("InputQueueSetupMgrDlg", f => { Select(f, 0); Click(f, "btnEdit"); }),
			On("InputQueueSetupDlg", f => {
				((TabControl)Find(f, "tcInputSetup")).SelectedIndex = 2;
				Check(f, "chkUserDefinedSettings");
				Check(f, "chkDefaultLayout");
				Click(f, "btnPageLayout"); }),
			On("PageLayoutEditDlg", f => {
				((ComboBox)Find(f, "cboSelectUnits")).SelectedIndex = 1;	// inches
				Type(f, "txtLeftMargin", "1");
				Type(f, "txtTopMargin", "2");
				// Press rather than Click, so that the last margin box is validated before OK.
				Press(f, "btnOK"); }),
			On("InputQueueSetupDlg", f => Click(f, "btnOk")),
			On("InputQueueSetupMgrDlg", f => Click(f, "btnOK")));

		RpsInputQueue queue = NewQueueMgr()[0];
		Assert.True(queue.UserDefinedDeviceSettings && queue.EnableDefaultLayout);
		// what RpsFileTransferMgr does to each job of the queue, at 100 x 200 dpi
		string ras = MakeRas(Path.Combine(_spool, "page.ras"), 100, 200);
		// 1 inch left at 100 dpi across gives 100, and 2 inches top at 200 dpi down gives 400;
		// margins left unset stay 0.
		new RpsFileTransferMgr().UpdateRasterFileHeader(ras, _appCfg.GetConfigInputUserFolder() + "\\" + queue.QueueID + "\\UserDef.cfg");
		GCRasterFileHeader h = new GCRasterFileHeader(ras);
		Assert.Equal(new[] { 100, 0, 400, 0 }, new[] { h.leftMargin, h.rightMargin, h.topMargin, h.bottomMargin });
	}

	// Setup > Input Queue > edit the default queue: file type, target queue, user defined settings with an exposure
	void SetUpQueue(RpsInputQueueMgr mgr, int fileType, int goTo, string exposure)
	{
		// fileType and goTo are combo box indexes; exposure is the text typed into txtExposure.
		Drive(() => ShowMgrDlg(mgr),
			On("InputQueueSetupMgrDlg", f => { Select(f, 0); Click(f, "btnEdit"); }),
			On("InputQueueSetupDlg", f => {
				((ComboBox)Find(f, "cboFileType")).SelectedIndex = fileType;
				((ComboBox)Find(f, "cboGoTo")).SelectedIndex = goTo;
				Check(f, "chkUserDefinedSettings");
				Set(f, "txtExposure", exposure);
				Click(f, "btnOk"); }),
			On("InputQueueSetupMgrDlg", f => Click(f, "btnOK")));
	}

	// input started as the form does it; true once the job (its name) is in the queue folder with the exposure
	static bool TakeJob(RpsInputQueueMgr mgr, Action spool, string queueFolder, string jobName, int exposure)
	{
		// Returns false after 30 seconds without such a job; input is stopped either way.
		using (Form form = new Form())
		{
			IntPtr handle = form.Handle;
			mgr.StartAllInput(form, false, 0);
			spool();
			bool taken = false;
			for (DateTime end = DateTime.Now.AddSeconds(30); !taken && DateTime.Now < end; Thread.Sleep(20))
			{
				Application.DoEvents();
				// Matching on both job name and exposure means a job left over from an earlier
				// run, or one taken with old settings, does not count.
				taken = Directory.GetFiles(queueFolder, "*.ras", SearchOption.AllDirectories)
					.Select(f => new GCRasterFileHeader(f)).Any(h => h.jobName == jobName && h.exposure == exposure);
			}
			mgr.StopAllInput();
			return taken;
		}
	}

	[Fact]
	public void ConvertingQueue_SetUpAgainAfterAJob_NextJobTakenWithTheNewSettings()
	{
		RpsInputQueueMgr mgr = NewQueueMgr();
		mgr.NewInputJobEvent += delegate { };
		mgr.InputProgressEvent += delegate { };
		mgr.InputFinishEvent += delegate { };
		// The held folders are not cleared in this class, so a unique id keeps earlier jobs from
		// matching.
		string id = Guid.NewGuid().ToString("N"), spool = _appCfg.GetAppSpoolFolder();
		SetUpQueue(mgr, 0, 0, "80");	// TIFF into the Ready queue
		Assert.True(TakeJob(mgr, () => InputQueueTests.WriteTiff(Path.Combine(spool, "t" + id + ".tif"), 8, 4, 100, 100),
			_appCfg.GetAppHeldReadyFolder(), "t" + id, 80));

		SetUpQueue(mgr, 2, 1, "60");	// PGB into the Active queue
		InputQueueUserDefinedSetting setting = new InputQueueUserDefinedSetting();
		// Reading UserDef.cfg back shows that the second setup overwrote the first one's exposure
		// of 80.
		Assert.True(InputQueueUserDefinedSetting.LoadXmlUserDefinedSetting(_appCfg.GetConfigInputUserFolder() + "\\" + mgr[0].QueueID + "\\UserDef.cfg", setting));
		Assert.Equal(60, setting.Exposure);
		Assert.True(TakeJob(mgr, () => InputQueueTests.WritePgb(Path.Combine(spool, "p" + id + ".pgb"), "p" + id, 64, 32, 300),
			_appCfg.GetAppHeldActiveFolder(), "p" + id, 60));
	}

	[Fact]
	public void DefaultLayout_MarginBeyondLimit_HeldAtIt_CancelChangesNothing()
	{
		// The same setting object goes through Cancel first, then through OK.
		InputQueueUserDefinedSetting setting = new InputQueueUserDefinedSetting { LeftMargin = 5 };
		foreach (string button in new[] { "btnCancel", "btnOK" })
		{
			using (PageLayoutEditDlg dlg = new PageLayoutEditDlg(_layout, setting))
				Drive(() => dlg.ShowDialog(), On("PageLayoutEditDlg", f => {
					Type(f, "txtLeftMargin", "30000");	// mm; the dialog holds margins to 999 inches
					Press(f, button); }));
			// Cancel keeps the 5 set above; OK keeps the limit, 999 × 25.4 = 25374.6, rounded to
			// 25375.
			Assert.Equal(button == "btnOK" ? 25375 : 5, setting.LeftMargin);
		}
	}

	List<string> ShowRuleSets()
	{
		// Each set contributes "name:" and then one "rule=colour" entry per rule, in list order.
		List<string> seen = new List<string>();
		using (FilenameRulesMgrForm dlg = new FilenameRulesMgrForm(_appCfg.GetConfigRulesFolder()))
			Drive(() => dlg.ShowDialog(), On("FilenameRulesMgrForm", f => {
				ListBox sets = (ListBox)Find(f, "lstRuleSets");
				for (int i = 0; i < sets.Items.Count; i++)
				{
					// Selecting loads and shows that set's rules through the form's own handler.
					sets.SelectedIndex = i;
					seen.Add(sets.Items[i] + ":");
					foreach (ListViewItem rule in ((ListView)Find(f, "lvwRules")).Items)
						seen.Add(rule.Text + "=" + rule.SubItems[1].Text);
				}
				// Cancel writes nothing, so reading leaves the files unchanged.
				Click(f, "btnCancel"); }));
		return seen;
	}

	[Fact]
	public void AddRuleSetAndRule_SeenOnReopen()
	{
		using (FilenameRulesMgrForm dlg = new FilenameRulesMgrForm(_appCfg.GetConfigRulesFolder()))
			Drive(() => dlg.ShowDialog(), On("FilenameRulesMgrForm", f => {
				Set(f, "txtRuleSetName", "Spare");	// added and deleted first: the next set gets its id and file
				Click(f, "btnAddRuleSet");
				Click(f, "btnDeleteRuleSet");
				Set(f, "txtRuleSetName", "Agfa TIFFs");
				Click(f, "btnAddRuleSet");
				Set(f, "txtRule", "*_C.tif");
				Set(f, "txtColorName", "Cyan");
				Click(f, "btnAddRule");
				Click(f, "btnOK"); }));

		// Harlequin holds FilenameRuleSet1, so Spare and then Agfa TIFFs both get
		// FilenameRuleSet2; the rule shown on reopen proves Agfa's file survived Spare's deletion.
		Assert.Equal(new[] { "Harlequin TIFFs:", "Agfa TIFFs:", "*_C.tif=Cyan" }, ShowRuleSets());
	}

	[Fact]
	public void RuleMistakes_ShowMessage_ChangeNothing()
	{
		using (FilenameRulesMgrForm dlg = new FilenameRulesMgrForm(_appCfg.GetConfigRulesFolder()))
			Drive(() => dlg.ShowDialog(),
				On("FilenameRulesMgrForm", f => { Set(f, "txtRuleSetName", ""); Click(f, "btnAddRuleSet"); }),
				On("MessageBoxForm", CloseMsg()),
				On("FilenameRulesMgrForm", f => { Set(f, "txtRuleSetName", "Harlequin TIFFs"); Click(f, "btnAddRuleSet"); }),
				On("MessageBoxForm", CloseMsg()),
				On("FilenameRulesMgrForm", f => { Set(f, "txtRule", " "); Click(f, "btnAddRule"); }),
				On("MessageBoxForm", CloseMsg()),
				On("FilenameRulesMgrForm", f => Click(f, "btnOK")));

		// The " " rule is trimmed to blank and refused, since txtRule is the only text checked; OK
		// after the three refusals saves the set list unchanged.
		Assert.Equal(new[] { "The rule set name cannot be blank!", "A rule set of this name already exists!",
			"The filename rule cannot be blank!" }, _msgs);
		// Harlequin TIFFs shows with no rules.
		Assert.Equal(new[] { "Harlequin TIFFs:" }, ShowRuleSets());
	}
}
