/*
 * Runs the real RpsMainForm against emptied held queues and checks menus, queue tiles and job
 * lists through reflection on its private fields. Open clears the queues and sets the culture
 * field, MakeJob adds .ras jobs beforehand, and Show opens the form and waits for Load. While a
 * test runs, a Dialogs timer answers every modal window and records it, so menus that open message
 * boxes or dialogs don't block the test. Each test closes the form in finally; the last one checks
 * what Exit saves and that the next start restores it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zalnoro.Rps2;
using Zalnoro.RasterFileUtility;

// The main window behind the licence gate, driven through its own menus; the gate itself through Main().
public class MainWindowTests
{
	/// <summary>
	/// Reflection flags covering every member, used for private fields and for Main.
	/// </summary>
	const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
	static readonly ApplicationConfig App = new ApplicationConfig();

	/// <summary>
	/// Reads a field by name from the object's runtime type, such as the form's private controls
	/// and lists.
	/// </summary>
	static object Get(object o, string name) { return o.GetType().GetField(name, Any).GetValue(o); }
	static void Click(RpsMainForm f, string menu) { ((MenuItem)Get(f, menu)).PerformClick(); }
	/// <summary>
	/// Queue views by index: 0 Ready, 1 Current, 2 Active, 3 Held, 4 Error, 5 Input, 6 Status
	/// Monitor, as MainWindow_ShowsEachQueue checks.
	/// </summary>
	static ArrayList Views(RpsMainForm f) { return (ArrayList)Get(f, "_queueViewCtrls"); }
	static ArrayList Lists(RpsMainForm f) { return (ArrayList)Get(f, "_queueJobListCtrls"); }
	/// <summary>
	/// The ListView inside the job list control of one queue.
	/// </summary>
	static ListView JobList(RpsMainForm f, int queue) { return (ListView)Get(Lists(f)[queue], "lvwJobList"); }

	/// <summary>
	/// Processes messages in 10 ms steps for up to 20 seconds, then asserts the condition.
	/// </summary>
	static void Pump(Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(20);
		while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
		Assert.True(done());
	}

	// answers every modal window (message boxes, dialogs) and records it: a message box's text, else the form's type
	sealed class Dialogs : IDisposable
	{
		public readonly List<string> Seen = new List<string>();
		/// <summary>
		/// A Windows Forms timer ticks on the UI thread, also inside a modal dialog's message loop,
		/// so it can answer the dialog that blocks the test.
		/// </summary>
		readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();
		public Dialogs(Action<Form> answer)
		{
			_timer.Interval = 50;
			_timer.Tick += delegate {
				// The forms are copied first, since answering a form closes it and changes
				// Application.OpenForms.
				foreach (Form f in new ArrayList(Application.OpenForms))
				{
					// Skips non-modal or hidden forms and ones already answered, so each dialog is
					// recorded once.
					if (!f.Modal || !f.Visible || f.DialogResult != DialogResult.None) continue;
					// A msgbox_text field marks the program's message box, whose text is recorded
					// instead of the type name.
					FieldInfo text = f.GetType().GetField("msgbox_text", Any);
					Seen.Add(text != null ? (string)text.GetValue(f) : f.GetType().Name);
					if (answer != null) answer(f);
					// If answer set no result, message boxes get Yes and other dialogs OK, which
					// confirms prompts such as the delete question.
					if (f.DialogResult == DialogResult.None) f.DialogResult = (text != null) ? DialogResult.Yes : DialogResult.OK;
				}
			};
			_timer.Start();
		}
		public void Dispose() { _timer.Dispose(); }
	}

	// a job folder in a held queue holding one .ras page with a thumbnail, as the input writes it
	static void MakeJob(string queueFolder, string id, string jobName)
	{
		string path = Path.Combine(queueFolder, id, id + ".ras");
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		// The thumbnail starts 64 bytes after the header, as the input writes it.
		int thumbPtr = GCRasterFileHeader.HEADER_SIZE + 64;
		using (FileStream fs = File.Create(path))
		{
			fs.Write(Encoding.ASCII.GetBytes("NFR\0"), 0, 4);
			fs.SetLength(thumbPtr);
			fs.Seek(0, SeekOrigin.End);
			using (Bitmap thumb = new Bitmap(8, 8)) thumb.Save(fs, ImageFormat.Png);
		}
		GCRasterFileHeader h = new GCRasterFileHeader(path);
		h.jobName = jobName; h.Username = "bob"; h.pageNumber = 1; h.noCopies = 1;
		h.imageWidth = 64; h.imageHeight = 8; h.xResolution = 32; h.yResolution = 32;
		h.ThumbNailPtr = thumbPtr;
		h.WriteRasterFileHeader();
	}

	// empty queues, and what Main() sets before the gate
	static void Open()
	{
		App.CreateAppDefaultFolder();
		foreach (string q in new[] { App.GetAppHeldReadyFolder(), App.GetAppHeldActiveFolder(), App.GetAppHeldHeldFolder(), App.GetAppHeldErrorFolder() })
		{
			foreach (string d in Directory.GetDirectories(q)) Directory.Delete(d, true);
			File.Delete(Path.Combine(q, "FileList.xml"));
		}
		typeof(RpsMainForm).GetField("DefaultUICulture", Any).SetValue(null, Thread.CurrentThread.CurrentUICulture);
	}

	static RpsMainForm Show()
	{
		RpsMainForm f = new RpsMainForm();
		f.Show();
		Pump(() => f.Text.Contains(" - "));	// Load has run: the driver is set up and the title names the station
		return f;
	}

	static string Tile(RpsMainForm f, int i)
	{
		QueueViewCtrl v = (QueueViewCtrl)Views(f)[i];
		// A JobNumber below 0 means the tile shows no count, as for Current Queue and Status
		// Monitor; " *" marks the selected tile.
		return v.QueueName + (v.JobNumber < 0 ? "" : " " + v.JobNumber) + (v.QueueSelected ? " *" : "");
	}

	[Theory]
	[InlineData("")]
	[InlineData("12345")]
	public void Start_EndsAtPasswordDialog_RefusesPassword(string password)
	{
		Open();
		string pwFile = Path.Combine(App.GetAppConfigFolder(), "CePwConfig.xml");
		File.Delete(pwFile);
		bool asked = false;
		using (Dialogs d = new Dialogs(delegate(Form f) {
			if (!(f is ColorExpressSecurityDlg)) return;
			asked = true;
			f.Controls.Find("txtPassword", true)[0].Text = password;
			f.DialogResult = DialogResult.OK;
		}))
		{
			// Main runs the gate on this thread. The Dialogs timer enters the password and answers
			// the message box that follows, and Main then returns.
			typeof(RpsMainForm).GetMethod("Main", Any).Invoke(null, null);

			Assert.True(asked);
			// Exactly two windows appear: the password dialog, then a message whose wording
			// differs between an empty and a non-empty password.
			Assert.Equal(new[] { "ColorExpressSecurityDlg", password == "" ? "No valid dongle or password!\nRaster PrintStation cannot operate in this state."
				: "No valid dongle and password!\nPrintStation cannot o/p at this state." }, d.Seen.ToArray());
			// No main window is left open after the password is refused.
			foreach (Form f in Application.OpenForms) Assert.IsNotType<RpsMainForm>(f);
		}
		// what was entered is kept for the next start (nothing when empty)
		Assert.Equal(password, Rps2XmlFunction.LoadXmlSecurityConfig(pwFile));
		File.Delete(pwFile);
	}

	[Fact]
	public void MainWindow_ShowsEachQueue()
	{
		Open();
		MakeJob(App.GetAppHeldReadyFolder(), "R0001", "Ready job");
		MakeJob(App.GetAppHeldActiveFolder(), "A0001", "Active 1");
		MakeJob(App.GetAppHeldActiveFolder(), "A0002", "Active 2");
		using (Dialogs d = new Dialogs(null))
		{
			RpsMainForm f = Show();
			try
			{
				// After load, Ready is selected and counts 1, and Active counts its 2 jobs.
				Assert.Equal(new[] { "Ready Queue 1 *", "Current Queue", "Active Queue 2", "Held Queue 0", "Error Queue 0", "Input Queue 0", "Status Monitor" },
					new[] { Tile(f, 0), Tile(f, 1), Tile(f, 2), Tile(f, 3), Tile(f, 4), Tile(f, 5), Tile(f, 6) });
				// Each job list item's Tag holds the job's .ras path.
				Assert.EndsWith("R0001.ras", (string)JobList(f, 0).Items[0].Tag);
				// Disk space shows two decimals with GB or MB, for example "12.34 GB".
				Assert.Matches(@"^\d+\.\d\d [GM]B$", ((StatusBarPanel)Get(f, "sbpnlDiskSpace")).Text);

				// View switches the queue shown on the right
				string[] menus = { "menuViewReadyQueue", "menuViewCurrentQueue", "menuViewActiveQueue", "menuViewHeldQueue", "menuViewErrorQueue", "menuViewInputQueue", "menuViewStatusMonitor" };
				// Walks from Status Monitor down to Ready. Each View item shows its list, selects
				// its tile, sets _selectedQueueIndex and checks its menu item.
				for (int i = 6; i >= 0; i--)
				{
					Click(f, menus[i]);
					Assert.True(((Control)Lists(f)[i]).Visible, menus[i]);
					Assert.EndsWith(" *", Tile(f, i));
					Assert.Equal(i, (int)Get(f, "_selectedQueueIndex"));
					Assert.True(((MenuItem)Get(f, menus[i])).Checked);
				}
				// The Status Monitor's first control is the log text box, which holds the start-up
				// line.
				TextBox log = (TextBox)((Control)Lists(f)[6]).Controls[0];
				Assert.Contains("Raster PrintStation 2 (", log.Text);
				Assert.Empty(d.Seen);
			}
			finally { f.Close(); }
		}
		// Closing the form writes the exit line to LogFile.txt.
		Assert.Contains("RPS - Exit Application.", File.ReadAllText(Path.Combine(App.GetApplicationFolder(), "LogFile.txt")));
	}

	/// <summary>
	/// Item texts, which are the job names, in display order.
	/// </summary>
	static string[] Names(ListView l) { string[] s = new string[l.Items.Count]; for (int i = 0; i < s.Length; i++) s[i] = l.Items[i].Text; return s; }

	[Fact]
	public void EditMenu_MovesDeletesSelects()
	{
		Open();
		foreach (string n in new[] { "A", "B", "C" }) MakeJob(App.GetAppHeldActiveFolder(), "J000" + n, n);
		using (Dialogs d = new Dialogs(null))
		{
			RpsMainForm f = Show();
			try
			{
				Click(f, "menuViewActiveQueue");
				ListView active = JobList(f, 2);
				// Jobs are listed in the order MakeJob created them.
				Assert.Equal(new[] { "A", "B", "C" }, Names(active));

				Click(f, "menuEditSelectAll");
				Assert.Equal(3, active.SelectedItems.Count);
				Click(f, "menuEditSelectNone");
				Assert.Empty(active.SelectedItems);

				// Move to Top and Move to Bottom act on the selected job: C goes first, then A
				// goes last, which restores A B C.
				active.Items[2].Selected = true;
				Click(f, "menuEditMoveToTop");
				Assert.Equal(new[] { "C", "A", "B" }, Names(active));
				Click(f, "menuEditSelectNone");
				active.Items[0].Selected = true;
				Click(f, "menuEditMoveToBottom");
				Assert.Equal(new[] { "A", "B", "C" }, Names(active));

				Click(f, "menuEditSelectNone");
				active.Items[1].Selected = true;
				// Move to Held moves the job folder into Held and updates both lists and both tile
				// counts.
				Click(f, "menuEditMoveToHeld");
				Assert.Equal(new[] { "A", "C" }, Names(active));
				Assert.Equal(new[] { "B" }, Names(JobList(f, 3)));
				Assert.True(File.Exists(Path.Combine(App.GetAppHeldHeldFolder(), "J000B", "J000B.ras")));
				Assert.Equal(new[] { "Active Queue 2 *", "Held Queue 1" }, new[] { Tile(f, 2), Tile(f, 3) });

				active.Items[0].Selected = true;
				// Delete asks for confirmation; Dialogs answers Yes, so the job folder is removed.
				Click(f, "menuEditDelete");
				Assert.Equal(new[] { "Delete the selected job?" }, d.Seen.ToArray());
				Assert.Equal(new[] { "C" }, Names(active));
				Assert.False(Directory.Exists(Path.Combine(App.GetAppHeldActiveFolder(), "J000A")));
				Assert.Equal("Active Queue 1 *", Tile(f, 2));
			}
			finally { f.Close(); }
		}
	}

	// a job list drags its queue index; the queue tiles that take jobs move the dragged (selected) jobs to their queue
	[Fact]
	public void QueueTile_DropMovesSelectedJobs()
	{
		Open();
		MakeJob(App.GetAppHeldActiveFolder(), "J000A", "A");
		using (Dialogs d = new Dialogs(null))
		{
			RpsMainForm f = Show();
			try
			{
				Click(f, "menuViewActiveQueue");
				JobList(f, 2).Items[0].Selected = true;
				// The handler is invoked directly, with the string "ActiveQueue" as the drag data,
				// as a drag from the Active job list carries.
				MethodInfo drop = typeof(QueueViewCtrl).GetMethod("OnQueueDragDrop", Any);
				foreach (int tile in new[] { 1, 2, 6, 4 })	// Current, Active itself, Status Monitor: refused; Error takes it
					drop.Invoke(Views(f)[tile], new object[] { null, new DragEventArgs(new DataObject("ActiveQueue"), 1, 0, 0, DragDropEffects.Move, DragDropEffects.Move) });
				// Only the Error tile took the job, and its folder moved with it.
				Assert.Equal(new[] { "Active Queue 0 *", "Error Queue 1" }, new[] { Tile(f, 2), Tile(f, 4) });
				Assert.True(File.Exists(Path.Combine(App.GetAppHeldErrorFolder(), "J000A", "J000A.ras")));
			}
			finally { f.Close(); }
		}
	}

	// Start Input: a file spooled into the default spool queue is listed in the Input Queue until it is moved into the Active queue
	[Fact]
	public void InputQueueView_ListsSpooledFileUntilTransferred()
	{
		Open();
		// With the spool emptied and no queue config, only the fresh default queue picks up the
		// file.
		foreach (string file in Directory.GetFiles(App.GetAppSpoolFolder())) File.Delete(file);
		File.Delete(App.GetInputQueueConfigFile());	// the default spool queue is made again
		using (Dialogs d = new Dialogs(null))
		{
			RpsMainForm f = Show();
			try
			{
				InputFileViewCtrl input = (InputFileViewCtrl)Lists(f)[5];
				List<int> counts = new List<int>();
				// Records the Input Queue's job count each time it is reported.
				input.JobNumberEvent += delegate(object s, JobFileViewCtrl.JobNumberEventArgs e) { counts.Add(e.JobNumber); };
				Click(f, "menuApplicationStartInput");
				// The job is built in Temp and moved into the spool so it arrives complete.
				MakeJob(App.GetAppHeldTempFolder(), "S0001", "Spooled");
				File.Move(Path.Combine(App.GetAppHeldTempFolder(), "S0001", "S0001.ras"), Path.Combine(App.GetAppSpoolFolder(), "S0001.ras"));
				// Waits until Active holds the job and the Input Queue has reported 1 and then 0.
				Pump(() => JobList(f, 2).Items.Count == 1 && counts.Count == 2);
				Assert.Equal(new[] { 1, 0 }, counts.ToArray());
				Assert.Equal("Input Queue 0", Tile(f, 5));
				Click(f, "menuApplicationStopInput");
			}
			finally { f.Close(); }
		}
	}

	[Fact]
	public void LanguageMenu_WritesLangConfig_ReloadsStrings()
	{
		Open();
		CultureInfo before = Thread.CurrentThread.CurrentUICulture;
		string langFile = Path.Combine(App.GetAppConfigFolder(), "LangConfig.xml");
		using (Dialogs d = new Dialogs(null))
		{
			RpsMainForm f = Show();
			try
			{
				MenuItem edit = (MenuItem)Get(f, "menuEdit");
				// The texts are overwritten so the test can see the language switch reload them.
				edit.Text = "?";
				((QueueViewCtrl)Views(f)[3]).QueueName = "?";
				Click(f, "menuSetupLanguageJapanese");
				Assert.Equal("ja", Thread.CurrentThread.CurrentUICulture.Name);
				Assert.Contains("<language>ja</language>", File.ReadAllText(langFile));
				Assert.True(((MenuItem)Get(f, "menuSetupLanguageJapanese")).Checked);
				// no Japanese resources here: the neutral strings come back
				Assert.Equal("&Edit", edit.Text);
				Assert.Equal("Held Queue 0", Tile(f, 3));

				Click(f, "menuSetupLanguageDefault");
				Assert.Equal(before, Thread.CurrentThread.CurrentUICulture);
				// Choosing Default clears the saved language, written as an empty or self-closing
				// element.
				Assert.Matches(@"<language( ?/>|>\s*</language>)", File.ReadAllText(langFile));
				Assert.True(((MenuItem)Get(f, "menuSetupLanguageDefault")).Checked);
			}
			finally { f.Close(); Thread.CurrentThread.CurrentUICulture = before; }
		}
	}

	[Fact]
	public void HelpAbout_Opens()
	{
		Open();
		using (Dialogs d = new Dialogs(null))
		{
			RpsMainForm f = Show();
			try
			{
				Click(f, "menuAboutRps");
				// The About box is not a message box, so it is recorded by type name.
				Assert.Equal(new[] { "AboutRpsDlg" }, d.Seen.ToArray());
			}
			finally { f.Close(); }
		}
	}

	[Fact]
	public void Exit_SavesGeometryAndConfigs()
	{
		Open();
		MakeJob(App.GetAppHeldHeldFolder(), "H0001", "Held job");
		using (Dialogs d = new Dialogs(null))
		{
			RpsMainForm f = Show();
			// Normal state is needed for Bounds to apply; Pump waits until the resize has taken
			// effect.
			f.WindowState = FormWindowState.Normal;
			f.Bounds = new Rectangle(30, 40, 780, 560);
			Pump(() => f.Width == 780);
			// Exit closes and disposes the form, saving its geometry, the queue file lists and the
			// input queue config.
			Click(f, "menuApplicationExit");
			Assert.True(f.IsDisposed);

			AppDisplayParam p = Rps2XmlFunction.LoadXmlAppDisplayParam(Path.Combine(App.GetAppConfigFolder(), "appdispm.cfg"));
			// The saved height is 19 less than the height set, so 560 becomes 541, and state 0 is
			// saved.
			Assert.Equal(new[] { 30, 40, 780, 560 - 19, 0 }, new[] { p.MainLeft, p.MainTop, p.MainWidth, p.MainHeight, p.MainState });
			Assert.Contains("H0001", File.ReadAllText(Path.Combine(App.GetAppHeldHeldFolder(), "FileList.xml")));
			Assert.Contains("SpoolFolder", File.ReadAllText(App.GetInputQueueConfigFile()));

			// the next start opens where the window was left
			f = Show();
			try { Assert.Equal(new Rectangle(30, 40, 780, 560 - 19), f.Bounds); }
			finally { f.Close(); }
		}
	}
}
