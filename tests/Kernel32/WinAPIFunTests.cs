/*
 * Checks the file-backed job ID counters of RpsFileTransferMgr (called through reflection), the
 * saved output port of PrintDriverObj, and WinAPIFun's disk free space against DriveInfo.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;
using Zalnoro.Rps2;

public class WinAPIFunTests
{
	static readonly ApplicationConfig AppCfg = new ApplicationConfig();

	static WinAPIFunTests() { AppCfg.CreateAppDefaultFolder(); }

	/// <summary>
	/// Each call uses a new manager, so the numbers carry over only through the files.
	/// </summary>
	static object NewId(string method)
	{
		return typeof(RpsFileTransferMgr).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new RpsFileTransferMgr(), null);
	}

	[Fact]
	public void JobIdCountersGoOnFromTheIniFiles()
	{
		// injobid.ini as an earlier run left it, with another section holding the same key
		File.WriteAllText(AppCfg.GetAppConfigFolder() + "\\injobid.ini", "[Other]\r\nJobID=7\r\n\r\n[InputJob]\r\nJobID=41\r\n");
		// Only the [InputJob] key counts: 41 gives 42, and the 42 written back gives 43.
		Assert.Equal(42, NewId("GetNewInputJobID"));
		Assert.Equal(43, NewId("GetNewInputJobID"));
		Assert.Contains("[Other]\r\nJobID=7\r\n", File.ReadAllText(AppCfg.GetAppConfigFolder() + "\\injobid.ini"));

		// the internal job number starts at 1 without ConfigJobMgr.ixf and wraps after 50000
		File.Delete(AppCfg.GetApplicationFolder() + "\\ConfigJobMgr.ixf");
		Assert.EndsWith("00001", (string)NewId("GetNewInternalJobID"));
		Assert.EndsWith("00002", (string)NewId("GetNewInternalJobID"));
		File.WriteAllText(AppCfg.GetApplicationFolder() + "\\ConfigJobMgr.ixf", "[JobOp]\r\nJobID=50000\r\n");
		// A stored 50000 is handed out as is, and the next number starts over at 00001.
		Assert.EndsWith("50000", (string)NewId("GetNewInternalJobID"));
		Assert.EndsWith("00001", (string)NewId("GetNewInternalJobID"));
	}

	[Fact]
	public void SelectedOutputPortReadsBackWhatWasWritten()
	{
		PrintDriverObj.WriteSelectedOutputPort("FlowQueue1");
		PrintDriverObj.WriteSelectedOutputPort("FlowQueue2");
		Assert.Equal("FlowQueue2", PrintDriverObj.ReadSelectedOutputPort());
	}

	[Fact]
	public void DiskSpaceIsTheFreeSpaceOfTheHeldFolderDrive()
	{
		// as RefreshDisplayDiskSpace asks for it
		string root = Path.GetPathRoot(AppCfg.GetAppHeldFolder());
		double free = new DriveInfo(root).AvailableFreeSpace;
		// Free space can change between the two reads, so 64 MB either way is allowed. A missing
		// folder throws a plain Exception.
		Assert.InRange(WinAPIFun.GetDiskFreeSpace(root), free - 64e6, free + 64e6);
		Assert.Throws<Exception>(() => WinAPIFun.GetDiskFreeSpace(root + "no such folder"));
	}
}
