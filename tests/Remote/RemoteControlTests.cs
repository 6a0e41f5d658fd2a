using System;
using System.Collections;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.CSharp;
using Xunit;
using Zalnoro.Rps2;
using Zalnoro.RasterFileUtility;

// Remote control of the main window (behind the licence gate) by another process over .NET Remoting.
public class RemoteControlTests
{
	// the other program: talks to the station only through IRpsV2RemoteObject; each action answers whether it was done
	const string Client = @"using System; using System.Threading; using Zalnoro.Remoting.Interfaces.Rps2;
	class RemoteClient {
		static IRpsV2RemoteObject r;
		static void Wait(Func<bool> done) { DateTime end = DateTime.Now.AddSeconds(30); while (!done() && DateTime.Now < end) Thread.Sleep(20); Console.Write(done() + "" ""); }
		static void Main() {
			System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(new System.Runtime.Remoting.Channels.Tcp.TcpClientChannel(), false);
			r = (IRpsV2RemoteObject)Activator.GetObject(typeof(IRpsV2RemoteObject), ""tcp://127.0.0.1:1234/RpsV2RemoteObject.soap"");
			Console.Write(r.GetActiveQueJobNum() + "" "");
			Console.Write(r.StartInput() + "" "" + r.StartInput() + "" "" + r.IsInputStarted() + "" "");	// the second is refused: already started
			Wait(() => r.GetActiveQueJobNum() == 1);
			Console.Write(r.StopInput() + "" "" + r.IsInputStarted() + "" "");
			Console.Write(r.StartOutput() + "" "" + r.IsOutputStarted() + "" "");
			Console.Write(r.StopOutput() + "" "" + r.IsOutputStarted() + "" "");
		} }";

	[Fact]
	public void OtherProcess_StartsStopsInputAndOutput_ReadsActiveJobCount()
	{
		ApplicationConfig app = new ApplicationConfig();
		app.CreateAppDefaultFolder();
		// Empties the Active queue and the spool folder so that the client's first count reads 0.
		foreach (string d in Directory.GetDirectories(app.GetAppHeldActiveFolder())) Directory.Delete(d, true);
		File.Delete(Path.Combine(app.GetAppHeldActiveFolder(), "FileList.xml"));
		foreach (string file in Directory.GetFiles(app.GetAppSpoolFolder())) File.Delete(file);
		File.Delete(app.GetInputQueueConfigFile());	// the default spool queue (into the Active queue) is made again
		typeof(RpsMainForm).GetField("DefaultUICulture", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Thread.CurrentThread.CurrentUICulture);

		string dir = Path.GetDirectoryName(typeof(RpsMainForm).Assembly.Location);
		string exe = Path.Combine(dir, "RemoteClient.exe");
		// Besides the framework, the client's only reference is the station's executable, which
		// supplies IRpsV2RemoteObject.
		var opts = new CompilerParameters(new[] { "System.Runtime.Remoting.dll", "System.Core.dll", Path.Combine(dir, "RasterPrintStation.exe") }, exe);
		opts.GenerateExecutable = true;
		Assert.Empty(new CSharpCodeProvider().CompileAssemblyFromSource(opts, Client).Errors);

		RpsMainForm f = new RpsMainForm();
		Process client = null;
		// answers the form's own message should output be refused (no dongle) before the client stops it
		System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100, Enabled = true };
		// Copied first, because closing a modal form while enumerating Application.OpenForms would
		// change the collection.
		answer.Tick += delegate { foreach (Form m in new ArrayList(Application.OpenForms)) if (m.Modal) m.DialogResult = DialogResult.OK; };
		try
		{
			f.Show();
			Pump(() => f.Text.Contains(" - "));	// Load has run (and published the remote object)
			Assert.NotNull(ChannelServices.GetChannel("tcp"));	// this process serves port 1234 (no other run holds it)
			client = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
			bool spooled = false;
			Pump(delegate {
				// Spooled once, and only after input has started, so that the client's wait for
				// one active job can end.
				if (f.IsInputStarted() && !spooled) { Spool(app, "R0001"); spooled = true; }	// a job arrives while input runs
				return client.HasExited;
			});
			// 0 jobs; start, second start refused, started; job counted; stop, not started; start
			// output, started; stop output, not started.
			Assert.Equal("0 True False True True True False True True True False ", client.StandardOutput.ReadToEnd());
		}
		finally
		{
			if (client != null && !client.HasExited) client.Kill();
			answer.Dispose();
			f.Close();
		}
	}

	static void Pump(Func<bool> done)
	{
		// Messages are pumped so the form and its timers keep running on this thread; fails after
		// 60 seconds.
		DateTime end = DateTime.Now.AddSeconds(60);
		while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
		Assert.True(done());
	}

	// a .ras job made aside and moved into the spool folder complete
	static void Spool(ApplicationConfig app, string id)
	{
		string path = Path.Combine(app.GetAppHeldTempFolder(), id + ".ras");
		// 64 zero bytes lie between the header and the thumbnail.
		int thumbPtr = GCRasterFileHeader.HEADER_SIZE + 64;
		using (FileStream fs = File.Create(path))
		{
			fs.Write(Encoding.ASCII.GetBytes("NFR\0"), 0, 4);
			fs.SetLength(thumbPtr);
			fs.Seek(0, SeekOrigin.End);
			using (Bitmap thumb = new Bitmap(8, 8)) thumb.Save(fs, ImageFormat.Png);
		}
		GCRasterFileHeader h = new GCRasterFileHeader(path);
		h.jobName = id; h.pageNumber = 1; h.noCopies = 1;
		h.imageWidth = 64; h.imageHeight = 8; h.xResolution = 32; h.yResolution = 32;
		h.ThumbNailPtr = thumbPtr;
		h.WriteRasterFileHeader();
		File.Move(path, Path.Combine(app.GetAppSpoolFolder(), id + ".ras"));
	}
}
