using System;
using System.Collections;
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

// Jobs of the main window as a whole (behind the licence gate) that the audit mended.
public class AuditTests : IDisposable
{
	const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
	static readonly ApplicationConfig App = new ApplicationConfig();
	readonly string _devCfg = App.GetConfigStationOutput();
	readonly string _savedDevCfg;
	readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();
	readonly ArrayList _answered = new ArrayList();
	Action<Form> _answer = delegate { };
	RpsMainForm _f;

	// empty queues, the .I32 roll device as the setup dialog saves it, and what Main() sets before the gate
	public AuditTests()
	{
		App.CreateAppDefaultFolder();
		foreach (string q in new[] { App.GetAppHeldReadyFolder(), App.GetAppHeldActiveFolder(), App.GetAppHeldHeldFolder(), App.GetAppHeldErrorFolder() })
		{
			// Job folders and FileList.xml are removed so the main window opens with empty Held
			// queues.
			foreach (string d in Directory.GetDirectories(q)) Directory.Delete(d, true);
			File.Delete(Path.Combine(q, "FileList.xml"));
		}
		_savedDevCfg = File.Exists(_devCfg) ? File.ReadAllText(_devCfg) : null;
		PrintDriverObj.OutputDeviceConfig dev = PrintDriverObj.MakeOutputDeviceDefault(App);
		dev.DriverName = "RollPrinter.I32";
		dev.DriverFullPath = App.GetAppDevicesFolder() + "\\RollPrinter.I32";
		dev.DeviceName = "Film Roll 24";
		Rps2XmlFunction.SaveXmlOutputDeviceConfig(_devCfg, dev);
		typeof(RpsMainForm).GetField("DefaultUICulture", Any).SetValue(null, Thread.CurrentThread.CurrentUICulture);

		// each modal dialog is answered once, from the message loop (so that it may open another), then closed
		_timer.Interval = 50;
		_timer.Tick += delegate {
			foreach (Form m in new ArrayList(Application.OpenForms))
			{
				if (!m.Modal || !m.Visible || m.DialogResult != DialogResult.None || _answered.Contains(m)) continue;
				_answered.Add(m);
				// BeginInvoke lets the tick return first, so the answer runs inside the dialog's
				// own message loop and may open and await a nested dialog.
				m.BeginInvoke(new MethodInvoker(delegate {
					_answer(m);
					// A dialog the answer left open is cancelled, so ShowDialog always returns and
					// the menu click under test completes.
					if (m.DialogResult == DialogResult.None) m.DialogResult = DialogResult.Cancel;
				}));
			}
		};
		_timer.Start();
	}

	public void Dispose()
	{
		if (_f != null) _f.Close();
		_timer.Dispose();
		// With no config before the test, the file is deleted rather than left holding the roll
		// device.
		if (_savedDevCfg != null) File.WriteAllText(_devCfg, _savedDevCfg); else File.Delete(_devCfg);
	}

	static object Get(object o, string name) { return o.GetType().GetField(name, Any).GetValue(o); }
	static void Press(Form f, string button) { ((Button)Get(f, button)).PerformClick(); }

	static void Pump(Func<bool> done, int seconds)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		// DoEvents keeps the timer and the forms running; a timeout only ends the wait, so callers
		// assert afterwards.
		while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
	}

	void Show()
	{
		_f = new RpsMainForm();
		_f.Show();
		// Returns once the title holds " - " or after 20 seconds, without failing.
		Pump(() => _f.Text.Contains(" - "), 20);
	}

	// the start-up screen closes itself, also when the start-up message (invalid device) was up longer than the screen's time
	[Fact]
	public void SplashScreen_ClosesItself_AfterALongStartUpMessage()
	{
		PrintDriverObj.OutputDeviceConfig dev = PrintDriverObj.MakeOutputDeviceDefault(App);
		dev.DriverName = "Missing.I32";
		dev.DriverFullPath = App.GetAppDevicesFolder() + "\\Missing.I32";
		Rps2XmlFunction.SaveXmlOutputDeviceConfig(_devCfg, dev);
		// This always waits the full 4 seconds, holding the one start-up message open past the
		// screen's time.
		_answer = delegate { Pump(() => false, 4); };
		Show();
		// Only the start-up message was answered; no other dialog came up.
		Assert.Single(_answered);
		Func<bool> splashGone = () => { foreach (Form m in Application.OpenForms) if (m is SplashScreenForm) return false; return true; };
		Pump(splashGone, 5);
		Assert.True(splashGone());
	}

	// Setup > Output Device > Options: the input options (ConfigRpsOptionsDlg) reach the file format engine,
	// from which the main window reads them after OK
	[Fact]
	public void OutputDeviceSetup_Options_AreTheInputEngineSettingsTheMainWindowReads()
	{
		string engineCfg = Path.Combine(App.GetApplicationFolder(), "decomcfg.ini");
		// Deleted before and after, so the values read come only from this dialog.
		File.Delete(engineCfg);
		Show();
		try
		{
			_answer = delegate(Form m) {
				// PerformClick is synchronous: Options blocks here while later ticks answer
				// ConfigRpsOptionsDlg, and only then is OK pressed, hence two answered dialogs.
				if (m is OutputDeviceSetupDlg) { Press(m, "btnOptions"); Press(m, "btnOK"); }
				if (!(m is ConfigRpsOptionsDlg)) return;
				((CheckBox)Get(m, "chkSimuInputOutput")).Checked = false;
				((CheckBox)Get(m, "chkLowPriorityInput")).Checked = true;
				Press(m, "btnOK");
			};
			((MenuItem)Get(_f, "menuSetupOutputDevice")).PerformClick();
			Assert.Equal(2, _answered.Count);
			ApplicationConfig appCfg = (ApplicationConfig)Get(_f, "_appCfg");
			// The two choices made above are expected to come back as FFSuspend 1 and FFPriority
			// 1.
			Assert.Equal(new[] { 1, 1 }, new[] { appCfg.FFSuspend, appCfg.FFPriority });
		}
		finally { File.Delete(engineCfg); }
	}

	// View > Job Information > Page Layout shows the page of the .I32 device the main window opened (24 inch roll)
	[Fact]
	public void JobInformation_PageLayout_ShowsTheI32DevicesPage()
	{
		string path = Path.Combine(App.GetAppHeldReadyFolder(), "R0001", "R0001.ras");
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		using (FileStream fs = File.Create(path))
		{
			// NFR magic, the header area padded to HEADER_SIZE + 64, then a PNG thumbnail at the
			// end, where ThumbNailPtr points.
			fs.Write(Encoding.ASCII.GetBytes("NFR\0"), 0, 4);
			fs.SetLength(GCRasterFileHeader.HEADER_SIZE + 64);
			fs.Seek(0, SeekOrigin.End);
			using (Bitmap thumb = new Bitmap(8, 8)) thumb.Save(fs, ImageFormat.Png);
		}
		GCRasterFileHeader h = new GCRasterFileHeader(path);
		h.jobName = "Ready job"; h.pageNumber = 1; h.noCopies = 1;
		h.imageWidth = 64; h.imageHeight = 8; h.xResolution = h.yResolution = 32;
		h.ThumbNailPtr = GCRasterFileHeader.HEADER_SIZE + 64;
		h.WriteRasterFileHeader();
		Show();

		string deviceWidth = null;
		_answer = delegate(Form m) {
			if (m is JobInformationDlg) Press(m, "btnPageLayout");
			if (m is PageLayoutEditDlg) deviceWidth = ((TextBox)Get(m, "txtDeviceWidth")).Text;
		};
		((ListView)Get(((ArrayList)Get(_f, "_queueJobListCtrls"))[0], "lvwJobList")).Items[0].Selected = true;
		((MenuItem)Get(_f, "menuViewJobInfo")).PerformClick();
		// 24 inches * 25.4 = 609.60 mm.
		Assert.Equal("609.60", deviceWidth);	// mm, the device's unit
	}
}
