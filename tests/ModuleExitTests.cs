/*
 * Runs the built example program as a child process and checks that its two exit handlers print in
 * reverse order, with handler 2 before handler 1. RunExample finds the example's dll relative to
 * the test's own output folder and fails on a nonzero exit code.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class ModuleExitTests
{
	/// <summary>
	/// Runs the built example (tests/bin/C/tfm beside example/bin/C/tfm, or, with an artifacts path,
	/// bin/GeometryInterop.Tests/c beside bin/GeometryInterop.Example/c) and returns what it printed.
	/// </summary>
	internal static string RunExample()
	{
		const string name = "GeometryInterop.Example.dll";
		DirectoryInfo tfm = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
		// From a base directory of root/tests/bin/Debug/T, tfm is T and four parents up is root,
		// which gives root/example/bin/Debug/T/GeometryInterop.Example.dll.
		string dll = Path.Combine(tfm.Parent.Parent.Parent.Parent.FullName, "example", "bin", tfm.Parent.Name, tfm.Name, name);
		if (!File.Exists(dll))
		{
			dll = Path.Combine(tfm.Parent.Parent.FullName, "GeometryInterop.Example", tfm.Name, name);
		}
		ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + dll + "\"") { RedirectStandardOutput = true, UseShellExecute = false };
		using Process process = Process.Start(info);
		// Reading all output before WaitForExit keeps a full output pipe from stalling the child.
		string output = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		Assert.True(process.ExitCode == 0, output);
		return output;
	}

	[Fact]
	public void ExitHandlersRunNewestFirstAtProcessExit()
	{
		string output = RunExample();
		int first = output.IndexOf("exit handler 1", StringComparison.Ordinal);
		int second = output.IndexOf("exit handler 2", StringComparison.Ordinal);
		Assert.True(first > 0 && second > 0, output);
		Assert.True(second < first, output);
	}
}
