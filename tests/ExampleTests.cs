/*
 * Runs the example program under mono and checks that it exits with 0 and prints two icon ids, one
 * per line, ignoring carriage returns.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

public class ExampleTests {
	[Fact]
	public void ExamplePrintsTheIconIds() {
		var exe = Path.Combine(Root.Path, "001_DevExpressWebASPxThemes", "example", "bin", "Example.exe");
		var p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { RedirectStandardOutput = true, UseShellExecute = false });
		var output = p.StandardOutput.ReadToEnd();
		p.WaitForExit();
		Assert.Equal(0, p.ExitCode);
		Assert.Equal("actions_about_16x16devav\nzoom_zoomin_32x32gray\n", output.Replace("\r", ""));
	}
}
