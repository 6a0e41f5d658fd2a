/*
 * Checks the spool folder poller on a fresh temp folder watched for *.ras additions and removals.
 * Each event is recorded as its type and file name, and Seen polls that record for up to 10
 * seconds because reports arrive asynchronously. Dispose stops polling before deleting the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Xunit;
using Zalnoro.Utility.GalriLin;

public class TalvilixSpoolFolderTests : IDisposable
{
	readonly string folder = Path.Combine(Path.GetTempPath(), "SpoolTest" + Guid.NewGuid().ToString("N"));
	readonly TalvilixSpoolFolder spool = new TalvilixSpoolFolder();
	readonly List<string> events = new List<string>();

	public TalvilixSpoolFolderTests()
	{
		Directory.CreateDirectory(folder);
		// The lock is shared with Seen and the assertions, which read the list while events may
		// still be added.
		spool.SpoolFolderEvent += (name, e) => { lock (events) events.Add(e + " " + name); };
		spool.StartPollingEx(folder, new[] { "*.ras" }, false, SpoolingEvent.FileAdded | SpoolingEvent.FileRemoved, null);
	}

	public void Dispose()
	{
		spool.StopPolling();
		Directory.Delete(folder, true);
	}

	bool Seen(string ev)
	{
		for (DateTime end = DateTime.Now.AddSeconds(10); DateTime.Now < end; Thread.Sleep(50))
			lock (events) if (events.Contains(ev)) return true;
		return false;
	}

	[Fact]
	public void RasterFileIsReportedOnceComplete()
	{
		using (FileStream fs = new FileStream(Path.Combine(folder, "job1.ras"), FileMode.Create, FileAccess.Write, FileShare.None))
		{
			fs.Write(new byte[4096], 0, 4096);
			Thread.Sleep(1500); // still being written: not yet reported
			lock (events) Assert.Empty(events);
		}
		Assert.True(Seen("FileAdded job1.ras"));
	}

	[Fact]
	public void OnlyFilesOfTheFilteredExtensionAreReported()
	{
		File.WriteAllText(Path.Combine(folder, "notes.txt"), "x");
		File.WriteAllText(Path.Combine(folder, "JOB2.RAS"), "x");
		Assert.True(Seen("FileAdded JOB2.RAS"));
		// Gives a report for notes.txt time to arrive before the exact list is compared; JOB2.RAS
		// being reported shows the *.ras filter ignores case.
		Thread.Sleep(1000);
		lock (events) Assert.Equal(new[] { "FileAdded JOB2.RAS" }, events);
	}

	[Fact]
	public void RemovalIsReported()
	{
		string file = Path.Combine(folder, "job3.ras");
		File.WriteAllText(file, "x");
		Assert.True(Seen("FileAdded job3.ras"));
		File.Delete(file);
		Assert.True(Seen("FileRemoved job3.ras"));
	}
}
