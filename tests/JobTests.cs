using System;
using System.IO;
using Xunit;

// Each test types commands into the host in play/, as a player would, and reads what comes out.
public class JobTests {
	private static string Play (string commands) {
		TextWriter lConsole = Console.Out;
		StringWriter lOutput = new StringWriter();
		Console.SetOut(lOutput);
		try {
			Host.Run(new StringReader(commands));
		} finally {
			Console.SetOut(lConsole);
		}
		return lOutput.ToString();
	}

	[Fact]
	public void TitleLoadsMainOnRelease () {
		string lOut = Play("press e\nwait 0.1");
		Assert.Contains("load Main\n", lOut);
		Assert.Contains("Main Camera plays Clip 0\n", lOut);
	}

	[Fact]
	public void RedAndBlueTintWhileInside () {
		string lOut = Play("press e\nenter RED\nlook\nexit RED\nenter BLUE\nlook\nexit BLUE\nlook");
		Assert.Equal(new[] { "0.35", "0.00", "0.00" }, Alphas(lOut, "Male plane"));
		Assert.Equal(new[] { "0.00", "0.35", "0.00" }, Alphas(lOut, "Female plane"));
	}

	private static string[] Alphas (string output, string name) {
		return Array.ConvertAll(Lines(output, name), l => l.Substring(l.Length - 4));
	}

	private static string[] Lines (string output, string name) {
		return Array.FindAll(output.Split('\n'), l => l.StartsWith(name + " "));
	}
}
