/*
 * Checks the single-instance guard across processes. A small program referencing the station and
 * the instance library is compiled and run under Mono as the first copy. While it runs, this
 * process must be refused, and the first copy must get a signal for that attempt. After it exits,
 * the instance must be free again; a second test checks the ColorExpress copy limit.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using Microsoft.CSharp;
using Xunit;
using Zalnoro.Rps2;

public class AppInstanceMgrTests
{
	// the first copy of the program, in its own process: takes the instance and reports a later copy's signal
	const string FirstCopy = @"class FirstCopy { static void Main() {
		Zalnoro.Utility.CslAppInstanceManager.ClsAppInstanceManager.InstanceSignal += delegate { System.Console.WriteLine(""signal""); };
		System.Console.WriteLine(Zalnoro.Rps2.AppInstanceMgr.CheckRpsInstance());
		System.Console.ReadLine(); } }";

	[Fact]
	public void SecondCopyIsRefusedWhileTheFirstRuns()
	{
		string dir = Path.GetDirectoryName(typeof(AppInstanceMgr).Assembly.Location);
		string exe = Path.Combine(dir, "FirstCopy.exe");
		var opts = new CompilerParameters(new[] { Path.Combine(dir, "RasterPrintStation.exe"), Path.Combine(dir, "CsAppInstanceManager.dll") }, exe);
		opts.GenerateExecutable = true;
		Assert.Empty(new CSharpCodeProvider().CompileAssemblyFromSource(opts, FirstCopy).Errors);

		var first = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
		try
		{
			// Blocks until the first copy has printed its own check, so the refusal below is only
			// tested once that copy holds the instance.
			Assert.Equal("True", first.StandardOutput.ReadLine());
			Assert.False(AppInstanceMgr.CheckRpsInstance());
			Assert.Equal("signal", first.StandardOutput.ReadLine());
			// Closing standard input ends the first copy's ReadLine so it exits on its own; the
			// finally kills it only if it did not exit within 20 s.
			first.StandardInput.Close();
			Assert.True(first.WaitForExit(20000));
		}
		finally
		{
			if (!first.HasExited) first.Kill();
		}
		Assert.True(AppInstanceMgr.CheckRpsInstance());
	}

	[Fact]
	public void ColorExpressAdmitsTheLicensedNumberOfCopies()
	{
		// With a limit of 2, two calls are admitted and the third is refused.
		Assert.True(AppInstanceMgr.CheckCeInstance(2));
		Assert.True(AppInstanceMgr.CheckCeInstance(2));
		Assert.False(AppInstanceMgr.CheckCeInstance(2));
	}
}
