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
}
