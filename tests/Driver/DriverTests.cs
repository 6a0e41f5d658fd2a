/*
 * Exercises the output driver end to end. Each test builds a PrintDriverObj the way the main form
 * does and hooks a Job recorder to its events. It then sends a raster job, aborts one, runs device
 * menu items, or checks that a bad file is refused. Tests that send jobs pass a Form as the
 * ISynchronizeInvoke and run the message loop with Pump until the close event is recorded. Results
 * come from the recorded event codes, from the copies written under OutputFolder, and from the
 * part of Output.log added during the test.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zalnoro.Rps2;
using Zalnoro.Rps2.NorteRo;

// The output device through PrintDriverObj as the main form drives it; the device stand-in prints into Devices/Output.
public class DriverTests
{
    /// <summary>
    /// Folder where the device writes printed copies and Output.log; it is rebuilt from
    /// ApplicationConfig on each read.
    /// </summary>
    static string OutputFolder { get { return Path.Combine(new ApplicationConfig().GetApplicationFolder(), "Devices", "Output"); } }

    // as RpsMainForm.InitOutputDriver creates the driver
    static PrintDriverObj CreateDriver(string driverName, string driverFullPath, ISynchronizeInvoke ctrl)
    {
        ApplicationConfig appCfg = new ApplicationConfig();
        // The application's default folders are created first, so the application folder handed to
        // CreateDriver exists.
        appCfg.CreateAppDefaultFolder();
        PrintDriverObj driver = new PrintDriverObj(0, 1, false);
        // With no full path, the driver file is taken as the Devices folder plus driverName, and
        // GetPlgPathFromDriverPath derives the path CreateDriver takes from it. The assertion
        // stops the test at once if the driver cannot be created.
        Assert.True(driver.CreateDriver(driverName, appCfg.GetApplicationFolder() + "\\",
            OutputDeviceSetupDlg.GetPlgPathFromDriverPath(driverFullPath ?? appCfg.GetAppDevicesFolder() + "\\" + driverName, driverName), 64, 256, ctrl));
        return driver;
    }

    // a job file of the given size (a .ras job holds at least its 484-byte header)
    static string RasterFile(int size)
    {
        string path = Path.Combine(new ApplicationConfig().GetApplicationFolder(), "rps-" + Guid.NewGuid().ToString("N") + ".ras");
        byte[] data = new byte[size];
        // Fills the job with a repeating 0..255 byte pattern so the printed copy can be compared
        // byte for byte.
        for (int i = 0; i < size; i++) data[i] = (byte)i;
        File.WriteAllBytes(path, data);
        return path;
    }

    /// <summary>
    /// Runs the Windows Forms message loop in 5 ms steps until done() holds or 20 seconds pass,
    /// then asserts done(). DoEvents lets messages queued for the form be processed while the test
    /// thread waits.
    /// </summary>
    static void Pump(Func<bool> done)
    {
        DateTime end = DateTime.Now.AddSeconds(20);
        while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(5); }
        Assert.True(done());
    }

    /// <summary>
    /// Returns Output.log from offset from onward, which is what was logged after the LogLength()
    /// reading passed in.
    /// </summary>
    static string NewLog(long from)
    {
        string text = File.ReadAllText(Path.Combine(OutputFolder, "Output.log"));
        return text.Substring((int)from);
    }

    /// <summary>
    /// Current size of Output.log, or 0 if the device has not created it yet, so a later NewLog(0)
    /// returns the whole log.
    /// </summary>
    static long LogLength()
    {
        FileInfo fi = new FileInfo(Path.Combine(OutputFolder, "Output.log"));
        return fi.Exists ? fi.Length : 0;
    }

    /// <summary>
    /// Records what the driver reports for one job. Finish, Close and CloseResult start at -1 so a
    /// test can wait until the matching event has fired.
    /// </summary>
    class Job
    {
        public int Progress, Finish = -1, Close = -1, CloseResult = -1;
        public bool FinishAbort, CloseAbort;
        public List<string> Messages = new List<string>();

        // the form's handlers: the finish handler closes the output file
        public Job(PrintDriverObj driver, bool abortOnProgress)
        {
            driver.NewDriverMsgEvent += delegate (string msg) { Messages.Add(msg); };
            driver.OutputFileProgressEvent += delegate (int percent)
            {
                // With abortOnProgress set, only the first progress event aborts: Progress is
                // still 0 there, and it is set to the reported percent right after.
                if (abortOnProgress && Progress == 0) driver.AbortOutputFile();
                Progress = percent;
            };
            driver.OutputFileFinishEvent += delegate (int code, bool abort)
            {
                Finish = code; FinishAbort = abort;
                // Closing the output file here, as the form does, leads to CloseFileFinishEvent,
                // which the tests wait on through Close. The close call's own return code is kept
                // so a test can check it is 0.
                CloseResult = (int)driver.CloseOutputFile(false, abort);
            };
            driver.CloseFileFinishEvent += delegate (int code, bool abort) { Close = code; CloseAbort = abort; };
        }
    }

    /// <summary>
    /// Runs once per driver file, and both drivers must copy the job unchanged into OutputFolder.
    /// </summary>
    [Theory]
    [InlineData("RollPrinter.I32")]
    [InlineData("None.PRT")]
    public void OutputsJob(string driverName)
    {
        using (Form form = new Form())
        {
            // Reading Handle creates the window handle, which the form needs before it can marshal
            // calls as the driver's ISynchronizeInvoke.
            IntPtr handle = form.Handle;
            PrintDriverObj driver = CreateDriver(driverName, null, form);
            Job job = new Job(driver, false);
            string ras = RasterFile(4000);
            string name = Path.GetFileName(ras);

            // A 4000-byte file is larger than the header, so it passes the validity check.
            Assert.True(driver.CheckRasterFileValid(ras));
            Assert.Equal(PrintDriverObj.OUTPUT_SUCCEED_START, driver.StartOutputFile(ras));
            // The close event is recorded from within the finish handler, so by the time Close is
            // set, Finish, CloseResult and the last Progress are set too.
            Pump(() => job.Close != -1);
            driver.CloseDriver();

            Assert.Equal(100, job.Progress);
            Assert.Equal(PrintDriverObj.OUTPUT_SUCCEED_FINISH, job.Finish);   // EngErrorType DERR_NONE in the high 16 bits
            Assert.Equal(0, job.CloseResult);
            Assert.Equal(PrintDriverObj.OUTPUT_SUCCEED_FINISH, job.Close);
            Assert.False(job.FinishAbort || job.CloseAbort);
            Assert.Contains(job.Messages, m => m.Contains(name));
            // The device's copy ends with the job's own file name, so exactly one match ties it to
            // this job.
            string[] printed = Directory.GetFiles(OutputFolder, "*" + name);
            Assert.Single(printed);
            Assert.Equal(File.ReadAllBytes(ras), File.ReadAllBytes(printed[0]));
        }
    }

    [Fact]
    public void AbortsOutput()
    {
        using (Form form = new Form())
        {
            IntPtr handle = form.Handle;
            PrintDriverObj driver = CreateDriver("RollPrinter.I32", null, form);
            Job job = new Job(driver, true);
            string ras = RasterFile(4000);
            // Log size before the job, so NewLog returns only this test's entries.
            long log = LogLength();

            Assert.Equal(PrintDriverObj.OUTPUT_SUCCEED_START, driver.StartOutputFile(ras));
            Pump(() => job.Close != -1);
            driver.CloseDriver();

            // The abort reason is read from the low 16 bits of the finish code.
            Assert.Equal(PrintDriverObj.OUTPUT_ERROR_USER_ABORT, job.Finish & 0xFFFF);
            Assert.True(job.FinishAbort && job.CloseAbort);
            // Aborting on the first progress event leaves the job short of 100 percent, and no
            // printed copy remains.
            Assert.True(job.Progress < 100);
            Assert.Empty(Directory.GetFiles(OutputFolder, "*" + Path.GetFileName(ras)));
            Assert.Contains("ABORT\t" + Path.GetFileName(ras), NewLog(log));
        }
    }

    [Fact]
    public void DeviceMenuReachesDevice()
    {
        // Created with a null ISynchronizeInvoke, since this test waits for no output events.
        PrintDriverObj driver = CreateDriver("RollPrinter.I32", null, null);
        long log = LogLength();

        // as RpsMainForm.SetupDeviceMenu lists the menu and contectPluginMenuItem_Click runs an item
        Assert.True(driver.IsDeviceSupportMenu());
        List<PrintDriverObj.MenuStruct> menus = new List<PrintDriverObj.MenuStruct>();
        // Reads items by index until the driver reports an error or returns an empty caption;
        // menus.Count is always the next index to ask for.
        for (PrintDriverObj.MenuStruct m; !(m = driver.GetDeviceMenu(menus.Count)).bError && m.caption != "";)
            menus.Add(m);
        // Picks the Advance item whose value is 3 and the cut-and-feed item, and runs each with
        // its own index.
        int advance = menus.FindIndex(m => m.optionClass == DrvMenuClass.Advance && m.AdvValue == 3f);
        int cut = menus.FindIndex(m => m.optionClass == DrvMenuClass.CutAndFeed);
        driver.DoDeviceMenuFun(advance, menus[advance]);
        driver.DoDeviceMenuFun(cut, menus[cut]);
        driver.CloseDriver();

        string text = NewLog(log);
        // The device logs a MENU line for each item it ran, with the menu class and, for Advance,
        // its value.
        Assert.Contains("MENU\tAdvance\t3\t", text);
        Assert.Contains("MENU\tCutAndFeed\t", text);
    }

    [Fact]
    public void RefusesInvalidRasterFile()
    {
        PrintDriverObj driver = CreateDriver("None.PRT", null, null);
        // 300 bytes is shorter than a .ras header, so the file is invalid; a path that does not
        // exist is refused as well.
        string ras = RasterFile(300);

        Assert.False(driver.CheckRasterFileValid(ras));
        Assert.False(driver.CheckRasterFileValid(ras + ".missing"));
        // StartOutputFile makes the same check and answers OUTPUT_FAILED_INVALID_FILE instead of
        // starting.
        Assert.Equal(PrintDriverObj.OUTPUT_FAILED_INVALID_FILE, driver.StartOutputFile(ras));
        driver.CloseDriver();
    }

    [Fact]
    public void SetupDialogSavesOutputDevice()
    {
        ApplicationConfig appCfg = new ApplicationConfig();
        appCfg.CreateAppDefaultFolder();
        using (OutputDeviceSetupDlg dlg = new OutputDeviceSetupDlg(appCfg, false))
        {
            // Shown non-modally so its controls are created and can be found by name and set
            // directly.
            dlg.Show();
            ((ComboBox)dlg.Controls.Find("cboDriver", true)[0]).SelectedItem = "RollPrinter.I32";
            ((ComboBox)dlg.Controls.Find("cboDevice", true)[0]).SelectedItem = "Paper Roll 24";
            dlg.Controls.Find("txtStationName", true)[0].Text = "Station 7";
            ((Button)dlg.Controls.Find("btnOK", true)[0]).PerformClick();
            dlg.Close();
        }

        PrintDriverObj.OutputDeviceConfig cfg = Rps2XmlFunction.LoadXmlOutputDeviceConfig(appCfg.GetConfigStationOutput());
        Assert.Equal("RollPrinter.I32", cfg.DriverName);
        Assert.Equal("Paper Roll 24", cfg.DeviceName);
        Assert.Equal("Station 7", Rps2XmlFunction.LoadXmlGeneralConfig(appCfg.GetConfigStationGeneral()).StationName);
        // the driver the form then creates from OutputDev.cfg is on the chosen device
        PrintDriverObj driver = CreateDriver(cfg.DriverName, cfg.DriverFullPath, null);
        // The newly created driver reports the device the dialog saved.
        Assert.Equal("Paper Roll 24", driver.GetCurDeviceName());
        driver.CloseDriver();
    }
}
