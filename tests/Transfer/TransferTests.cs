/*
 * Tests drive the Send To dialog through its private controls, read by reflection, and pump the
 * message loop until a condition holds or 20 seconds pass. A polling timer closes each message box
 * and keeps its text, so an error becomes a collected string instead of a modal box that would
 * block the test. Each test gets its own temp folder and starts and ends with no station list
 * file, so stations saved by one test never reach another. The last test drives GCSpoolerTransfer
 * directly against a listener that never answers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zalnoro.NFPSP.SpoolerTransfer;
using Zalnoro.Rps2;

// Send To (FileTransferDlg) over TCP/IP to a TcpIp input queue, into a folder, the station list, errors and cancel.
public class TransferTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test writes its jobs into a fresh
	/// folder, and Dispose deletes it recursively.
	/// </summary>
	readonly string _dir = Path.Combine(Path.GetTempPath(), "rps_send_" + Guid.NewGuid().ToString("N"));
	/// <summary>
	/// the station list beside the executable, which the dialog loads; deleting it in the
	/// constructor and in Dispose makes each test start from an empty list.
	/// </summary>
	readonly string _cfg = Path.GetDirectoryName(Application.ExecutablePath) + "/Config/stnalst.cfg";

	public TransferTests() { Directory.CreateDirectory(_dir); File.Delete(_cfg); }
	public void Dispose() { Directory.Delete(_dir, true); File.Delete(_cfg); }

	static object Field(object o, string name)
	{
		// a renamed or missing field makes GetField return null, so the GetValue call throws
		// rather than returning a wrong value.
		return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
	}

	// clicked from the message loop, so that a timer may drive the modal dialog it opens
	static void Click(object form, string button)
	{
		Button b = (Button)Field(form, button);
		// BeginInvoke needs the button's handle, so the form must already be shown.
		b.BeginInvoke(new MethodInvoker(b.PerformClick));
	}

	// the dialog shown last (the modal one on top)
	static Form Top()
	{
		Form top = null;
		foreach (Form f in Application.OpenForms) if (f.Visible) top = f;
		return top;
	}

	// closes the message boxes shown (Mono's MessageBoxForm), keeping their texts
	static Timer MessageBoxes(ArrayList texts)
	{
		Timer timer = new Timer();
		// only one box is closed per tick because of the break: closing a form changes OpenForms
		// while it is being enumerated.
		timer.Interval = 50;
		timer.Tick += delegate
		{
			foreach (Form f in Application.OpenForms)
				if (f.GetType().Name == "MessageBoxForm") { texts.Add(Field(f, "msgbox_text")); f.Close(); break; }
		};
		timer.Start();
		return timer;
	}

	static int FreePort()
	{
		// port 0 lets the system choose a free port; stopping the listener releases it again, so
		// in the refusing test nothing is listening there.
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	static void PumpUntil(Func<bool> done)
	{
		Stopwatch sw = Stopwatch.StartNew();
		// DoEvents is what runs the queued clicks and timer ticks; after 20 seconds the loop gives
		// up and the assert fails.
		while (!done() && sw.ElapsedMilliseconds < 20000) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
		Assert.True(done());
	}

	// a raster (NFR) job file as the queues hold it
	HeldJobInfo Job(string name)
	{
		HeldJobInfo job = new HeldJobInfo();
		job.FileFullPath = Path.Combine(_dir, name);
		// 200000 bytes, the first four being the tag and the rest zero; the first test checks that
		// exactly this size arrives.
		byte[] data = new byte[200000];
		System.Text.Encoding.ASCII.GetBytes("NFR\0").CopyTo(data, 0);
		File.WriteAllBytes(job.FileFullPath, data);
		job.FileName = name; job.JobName = "Poster"; job.FileSize = data.Length;
		return job;
	}

	[Fact]
	public void SendToIpAddress_JobArrivesInTcpIpQueuesTargetQueue()
	{
		int port = FreePort();
		ApplicationConfig appCfg = new ApplicationConfig();
		appCfg.CreateAppDefaultFolder();
		RpsInputQueueMgr mgr = new RpsInputQueueMgr(appCfg, new PrintDriverObj.OutputDeviceConfig(), new PrintDriverObj.DevicePageLayout());
		mgr.ConfigFileName = Path.Combine(_dir, "inquemgr.cfg");
		mgr.ReadyFolder = appCfg.GetAppHeldReadyFolder();
		mgr.ActiveFolder = appCfg.GetAppHeldActiveFolder();
		mgr.InputFolder = appCfg.GetAppHeldInputFolder();
		RpsInputQueue queue = new RpsInputQueue();
		queue.QueueID = "T1"; queue.QueueName = "Net"; queue.InputType = RpsInputQueue.InputTypeEnum.TcpIp;
		queue.PortNumber = port; queue.FileType = RpsInputQueue.FileTypeEnum.NFR; queue.TargetQueue = "Ready Queue";
		mgr.Add(queue);
		mgr.SaveInputQueueConfig();
		mgr.NewInputJobEvent += delegate { };
		mgr.InputProgressEvent += delegate { };
		mgr.InputFinishEvent += delegate { };

		string sentQueue = null;
		string name = "sent_" + port + ".ras";
		using (FileTransferDlg dlg = new FileTransferDlg(new ArrayList { Job(name) }))
		{
			dlg.FileSendToEvent += delegate(object s, FileTransferDlg.SendToEventArgs e) { sentQueue = e.QueueName; };
			dlg.Show();
			mgr.StartAllInput(dlg, false, 0);
			try
			{
				((RadioButton)Field(dlg, "rbtnIpAddress")).Checked = true;
				((TextBox)Field(dlg, "txtTargetAddress")).Text = "127.0.0.1";
				((TextBox)Field(dlg, "txtTargetPort")).Text = port.ToString();
				string[] found = new string[0];
				ArrayList shown = new ArrayList();
				using (MessageBoxes(shown))
				{
					Click(dlg, "btnStart");
					// a shown message box ends the wait at once, so a failure doesn't sit out the
					// full 20 seconds; found is only set while no box has appeared.
					PumpUntil(() => shown.Count > 0 || (found = Directory.GetFiles(appCfg.GetAppHeldReadyFolder(), name, SearchOption.AllDirectories)).Length == 1);
				}
				Assert.Empty(shown);
				Assert.Equal(200000, new FileInfo(found[0]).Length);
				Assert.Equal("HeldQueue", sentQueue);	// the default of "Move sent jobs to"
				// the ready folder lies under the application's default folder rather than the
				// temp folder, so Dispose would not remove the received job.
				Directory.Delete(Path.GetDirectoryName(found[0]), true);
			}
			finally { mgr.StopAllInput(); }
		}
	}

	[Fact]
	public void SendToFolderStation_CopiesJobsIntoTheFolder()
	{
		FileTransferNameInfo station = new FileTransferNameInfo();
		station.StationName = "Share"; station.TransferType = FileTransferNameEditDlg.TRANSFER_TYPE_FOLDER;
		station.OutputFolder = Directory.CreateDirectory(Path.Combine(_dir, "out")).FullName;
		Rps2XmlFunction.SaveXmlFileTransferNameList(_cfg, new ArrayList { station });
		HeldJobInfo job = Job("page1.ras");
		Control.CheckForIllegalCrossThreadCalls = true;	// the copy runs on its own thread: the dialog's controls only through Invoke
		try
		{
			using (FileTransferDlg dlg = new FileTransferDlg(new ArrayList { job }))
			{
				dlg.Show();
				Click(dlg, "btnStart");
				// a re-enabled start button is taken as the end of the run, so the count alone is
				// not enough to stop waiting.
				PumpUntil(() => dlg.GetNumFileTransfered() == 1 && ((Button)Field(dlg, "btnStart")).Enabled);
			}
		}
		finally { Control.CheckForIllegalCrossThreadCalls = false; }
		Assert.Equal(File.ReadAllBytes(job.FileFullPath), File.ReadAllBytes(Path.Combine(station.OutputFolder, "page1.ras")));
	}

	[Fact]
	public void StationList_AddedStation_IsSavedAndReadBack()
	{
		// 0 main dialog, 1 list dialog opened, 2 edit dialog filled, 3 back in the list, 4 back in
		// the main dialog, 5 main dialog closed.
		int step = 0;
		Stopwatch sw = Stopwatch.StartNew();
		Timer timer = new Timer();
		timer.Interval = 50;
		timer.Tick += delegate
		{
			Form top = Top();
			// after 20 seconds whatever form is on top is closed, so ShowDialog returns and the
			// step assert fails instead of hanging.
			if (sw.ElapsedMilliseconds > 20000) top.Close();
			else if (step == 0 && top is FileTransferDlg) { step = 1; Click(top, "btnStationNameMgr"); }
			else if (step == 1 && top is FileTransferNameListDlg) { step = 2; Click(top, "btnAdd"); }
			else if (step == 2 && top is FileTransferNameEditDlg)
			{
				step = 3;
				FileTransferNameEditDlg edit = (FileTransferNameEditDlg)top;
				edit.StationName = "Loop"; edit.IpAddress = "127.0.0.1"; edit.PortNumber = "5151";
				// setting DialogResult on a modal form closes it and returns that result to its
				// caller.
				edit.DialogResult = DialogResult.OK;
			}
			else if (step == 3 && top is FileTransferNameListDlg) { step = 4; top.DialogResult = DialogResult.OK; }
			else if (step == 4 && top is FileTransferDlg) { step = 5; top.Close(); }
		};
		using (FileTransferDlg dlg = new FileTransferDlg(new ArrayList()))
		{
			timer.Start();
			// ShowDialog blocks here, and the timer ticks run inside its modal loop.
			dlg.ShowDialog();
			timer.Stop();
			Assert.Equal(5, step);
			// the combo box must already list the new station once the list dialog closes with OK.
			Assert.Equal(new object[] { "Loop" }, new ArrayList(((ComboBox)Field(dlg, "cboStationName")).Items).ToArray());
		}
		ArrayList list = new ArrayList();
		Assert.True(Rps2XmlFunction.LoadXmlFileTransferNameList(_cfg, list));
		FileTransferNameInfo info = (FileTransferNameInfo)Assert.Single(list);
		// 0 is the transfer type expected for a station entered with an IP address and port.
		Assert.Equal(new object[] { "Loop", "127.0.0.1", "5151", 0 }, new object[] { info.StationName, info.IpAddress, info.PortNumber, info.TransferType });
	}

	[Fact]
	public void SendToRefusingAddress_ShowsCannotConnect()
	{
		int port = FreePort();
		ArrayList shown = new ArrayList();
		using (FileTransferDlg dlg = new FileTransferDlg(new ArrayList { Job("page1.ras") }))
		{
			dlg.Show();
			((RadioButton)Field(dlg, "rbtnIpAddress")).Checked = true;
			((TextBox)Field(dlg, "txtTargetAddress")).Text = "127.0.0.1";
			((TextBox)Field(dlg, "txtTargetPort")).Text = port.ToString();
			using (MessageBoxes(shown))
			{
				Click(dlg, "btnStart");
				PumpUntil(() => shown.Count > 0 && ((Button)Field(dlg, "btnStart")).Enabled);
			}
		}
		// exactly one box, with the address and port in its text.
		Assert.Equal(new object[] { "Cannot connect to 127.0.0.1:" + port }, shown.ToArray());
	}

	[Fact]
	public void CancelTransferFile_StopsTheTransfer()
	{
		TcpListener station = new TcpListener(IPAddress.Loopback, 0);	// takes the connection, never acknowledges
		station.Start();
		GCSpoolerTransfer transfer = new GCSpoolerTransfer(null);
		bool called = false;
		transfer.OnFinishTransfer += delegate { called = true; };
		transfer.OnNetworkError += delegate { called = true; };
		transfer.AddTargetAddress("127.0.0.1", (ushort)((IPEndPoint)station.LocalEndpoint).Port);
		// the start succeeds before the listener has accepted the connection; the accept below
		// then completes it.
		Assert.True(transfer.StartTransferFile(Job("page1.ras").FileFullPath));
		using (TcpClient c = station.AcceptTcpClient())
		{
			byte[] buf = new byte[100];
			// without a timeout a missing send would block Read forever.
			c.ReceiveTimeout = 10000;
			Assert.Equal(5, c.GetStream().Read(buf, 0, buf.Length));	// "\x02RPS\n": receive a job
			Assert.Equal(SpoolerStatus.InOutput, transfer.GetStatus());

			bool cancelled = false;
			// cancel runs on its own thread with a 10 second join, so a cancel that blocks fails
			// the test instead of hanging it.
			System.Threading.Thread cancel = new System.Threading.Thread(() => cancelled = transfer.CancelTransferFile());
			cancel.Start();
			Assert.True(cancel.Join(10000) && cancelled);

			// Read returning 0 means the remote side closed the connection.
			Assert.Equal(0, c.GetStream().Read(buf, 0, buf.Length));	// the sender hung up
			Assert.Equal(SpoolerStatus.InIdle, transfer.GetStatus());
			// a cancelled transfer raises neither the finish event nor the network error event.
			Assert.False(called);
		}
		station.Stop();
	}
}
