/*
 * These tests play the game end to end by feeding typed commands to Host.Run from a string and
 * capturing everything it writes to the console. The helpers split that output into lines, keep
 * those that begin with a given prefix, and cut out fields such as clip names, alphas and yaws.
 * The assertions then check the order of narration clips, HUD draws, positions and active states.
 * Host.Run resets the static engine state at its start, but each test swaps the global
 * Console.Out, so the tests rely on running one at a time.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

// Each test types commands into the host in play/, as a player would, and reads what comes out.
public class JobTests {
	// Through the opening and choice one (e), with movement back.
	private const string Opened = "press e\nwait 37\npress e\nwait 3\n";

	/// <summary>
	/// The console is restored in finally, so a run that throws still leaves later tests writing to
	/// the real console.
	/// </summary>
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

	private static string[] Lines (string output, string start) {
		// The prefix must be followed by a space. For example, "Guard" would also match "Guard
		// room ..." lines, which is why the tests pass "Guard active".
		return Array.FindAll(output.Split('\n'), l => l.StartsWith(start + " "));
	}

	// The clips the narration (the Main Camera) plays, in order.
	private static string[] Plays (string output) {
		// The 18 characters cut off are "Main Camera plays ", which leaves just the clip name.
		return Array.ConvertAll(Lines(output, "Main Camera plays"), l => l.Substring(18));
	}

	private static string[] Alphas (string output, string name) {
		// This takes the last four characters, e.g. "0.35" from "... alpha 0.35". That is correct
		// only where alpha ends the line, as it does for the planes.
		return Array.ConvertAll(Lines(output, name), l => l.Substring(l.Length - 4));
	}

	private static string[] Yaws (string output, string name) {
		// This takes everything after " yaw ". It is just the angle only for objects without a
		// renderer and not tagged Player.
		return Array.ConvertAll(Lines(output, name), l => l.Substring(l.IndexOf(" yaw ") + 5));
	}

	[Fact]
	public void TitleLoadsMainOnRelease () {
		// Another key does nothing, q or e on the title loads Main, and e is expected to start the
		// background and the first clip right after the load.
		Assert.DoesNotContain("load", Play("press x\nwait 0.1"));
		Assert.EndsWith("load Main\n", Play("press q"));
		Assert.Contains("load Main\nPlayer plays Background 0\nMain Camera plays Clip 0\n", Play("press e\nwait 0.1"));
	}

	[Fact]
	public void OpeningPlaysItsClipsThenShowsChoiceOne () {
		string lOut = Play("press e\nwait 35.5\nlook\nwait 1\nlook");
		Assert.Equal(new[] { "Clip 0", "Clip 1", "Clip 2", "Clip 3" }, Plays(lOut));
		Assert.Equal(new[] { "Player plays Background 0", "Player plays Background 1" }, Lines(lOut, "Player plays"));
		Assert.Equal("0.00", Alphas(lOut, "Female plane")[0]);
		Assert.Equal("0.00", Alphas(lOut, "Male plane")[0]);
		Assert.Equal("0.00", Alphas(lOut, "Black plane")[0]);
		Assert.EndsWith("moves off looks off", Lines(lOut, "Player active")[1]);
		// This is the output from the second look onward. The rest must contain no HUD draw at
		// all.
		string lSecond = lOut.Substring(lOut.LastIndexOf("Player active"));
		Assert.DoesNotContain("hud", lOut.Replace(lSecond, ""));
		Assert.Contains("hud Q 437 134 64 64\nhud Attack 362 184 64 64\nhud E 642 134 64 64\nhud Steal 612 184 64 64\n", lSecond);
	}

	[Fact]
	public void ChoiceOneFadesAndGivesTheKey () {
		// q at 37 seconds, then looks before and after a fade of about two seconds.
		string lQ = Play("press e\nwait 37\npress q\nlook\nwait 2.1\nlook");
		Assert.Equal("Clip 5", Plays(lQ).Last());
		Assert.Contains("First enemy laying active", lQ);
		Assert.Contains("First enemy walking inactive", lQ);
		Assert.Equal(new[] { "1.00", "0.00" }, Alphas(lQ, "Black plane"));
		// The cell door is expected to have moved from x = 2 to x = 6.
		Assert.StartsWith("Cell door active (6.00, 1.00, 0.00)", Lines(lQ, "Cell door")[0]);
		Assert.Contains("hud Inventory 384 640 128 128\nhud Key 384 640 128 128\n", lQ);
		string[] lPlayer = Lines(lQ, "Player active");
		Assert.EndsWith("moves off looks off", lPlayer[0]);
		Assert.EndsWith("moves on looks on", lPlayer[1]);

		string lE = Play("press e\nwait 37\npress e\nlook");
		Assert.Equal("Clip 4", Plays(lE).Last());
		Assert.Contains("First enemy walking inactive", lE);
		Assert.Contains("First enemy laying inactive", lE);
		Assert.Equal(new[] { "1.00" }, Alphas(lE, "Black plane"));
		Assert.Contains("hud Key ", lE);
	}

	[Fact]
	public void GuardDetectionSendsBackToTheLastCheckpoint () {
		// Checkpoint 2 (x = 20) is entered before Checkpoint (x = 10), and the walk takes the
		// player to x = 5. The player is expected back at x = 10, the last checkpoint entered, not
		// the farthest one.
		string lOut = Play(Opened + "enter Checkpoint 2\nenter Checkpoint\nwalk 5 0 0\nenter Guard_Detection\nlook");
		Assert.Equal("Clip 13", Plays(lOut).Last());
		Assert.StartsWith("Player active (10.00, 1.00, 0.00)", Lines(lOut, "Player active")[0]);
	}

	[Fact]
	public void MugGivesChoiceTwoAfterSevenSeconds () {
		// FREEZE_GUARD is entered twice. Skip(4) drops the opening's Clip 0 to Clip 3 in this test
		// and in the ones below.
		string lQ = Play(Opened + "enter Checkpoint\nenter FREEZE_GUARD\nenter FREEZE_GUARD\nenter TRIGGER_MUG\nlook\nwait 7\nlook\nwalk 5 0 0\npress q\nlook");
		Assert.Equal(new[] { "Clip 4", "Clip 11", "Clip 12", "Clip 13" }, Plays(lQ).Skip(4));
		Assert.Contains("TRIGGER_MUG plays TRIGGER_MUG sound", lQ);
		Assert.Contains("hud Q 432 134 64 64\nhud Attack 362 184 64 64\nhud E 637 134 64 64\nhud Duck 612 184 64 64\n", lQ);
		Assert.Single(Lines(lQ, "hud Duck"));
		string[] lPlayer = Lines(lQ, "Player active");
		Assert.EndsWith("moves off looks off", lPlayer[0]);
		// The third look follows "walk 5 0 0" and q, and expects the player back at checkpoint x =
		// 10 with movement on.
		Assert.Equal("Player active (10.00, 1.00, 0.00) yaw 0.00 moves on looks on", lPlayer[2]);

		string lE = Play(Opened + "enter TRIGGER_MUG\nwait 7\npress e\nlook");
		// Choice two's e is expected to sink the door from y = 1 to y = -10.
		Assert.Contains("Door active (45.00, -10.00, 10.00)", lE);
		Assert.EndsWith("moves on looks on", Lines(lE, "Player active")[0]);
	}

	[Fact]
	public void PaperOpensTheDoor () {
		string lOut = Play(Opened + "enter KEY\nlook\nenter AUDIO_GUARDROOM\nenter DOOR\nlook");
		Assert.Equal(new[] { "Clip 4", "Clip 8", "Clip 9" }, Plays(lOut).Skip(4));
		Assert.Contains("KEY plays KEY sound", lOut);
		Assert.Contains("KEY inactive", lOut);
		Assert.Single(Lines(lOut, "hud Paper"));
		Assert.Contains("AUDIO_GUARDROOM active (55.00, -10.00, 30.00)", lOut);
		Assert.Contains("Door plays Door sound\nMain Camera stops Clip 9\nDOOR plays DOOR sound\n", lOut);
		Assert.Contains("Door active (45.00, -10.00, 10.00)", lOut);
	}

	[Fact]
	public void InfiniteCorridorHoldsThePlayerBack () {
		// While inside the corridor a 50-unit walk is expected to leave the player at x = 30.
		// After leaving, the same walk reaches x = 80.
		string lOut = Play(Opened + "enter Corridor_Infinite\nwalk 50 0 0\nenter Corridor_Infinite\nlook\nexit Corridor_Infinite\nwalk 50 0 0\nlook");
		Assert.Equal(new[] { "Clip 4", "Clip 10" }, Plays(lOut).Skip(4));
		string[] lPlayer = Lines(lOut, "Player active");
		Assert.StartsWith("Player active (30.00, 1.00, 0.00)", lPlayer[0]);
		Assert.StartsWith("Player active (80.00, 1.00, 0.00)", lPlayer[1]);
	}

	[Fact]
	public void NarrationZonesPlayOnceAndSink () {
		string[] lZones = { "AUDIO_CORRIDOR", "AUDIO_LAUNDRY", "AUDIO_MAIN", "AUDIO_MAZE_START", "AUDIO_MAZE_MIDDLE", "AUDIO_LIB_PATROLS", "AUDIO_LIB_MIDDLE" };
		string lOut = Play("press e\nwait 0.1\nenter " + string.Join("\nenter ", lZones) + "\nlook");
		Assert.Equal(new[] { "Clip 0", "Clip 6", "Clip 7", "Clip 14", "Clip 18", "Clip 19", "Clip 20", "Clip 21" }, Plays(lOut));
		// Every narration zone is expected to sink from y = 1 to y = -10 after it has played.
		foreach (string lZone in lZones) Assert.Contains(", -10.00, 30.00)", Lines(lOut, lZone)[0]);
	}

	[Fact]
	public void FireAlarmSendsBackToTheCheckpoint () {
		string lOut = Play(Opened + "enter Checkpoint\nwalk 5 0 0\nenter FIREALARM_AUDIO\nenter FIREALARM_TRIGGER\nlook");
		Assert.Equal(new[] { "Clip 4", "Clip 17", "Clip 22" }, Plays(lOut).Skip(4));
		Assert.StartsWith("Player active (10.00, 1.00, 0.00)", Lines(lOut, "Player active")[0]);
	}

	[Fact]
	public void StayingAtTheTvSendsBackToTheCheckpoint () {
		// The player waits 15.1 seconds in the TV zone, then leaves. Clip 27 must not be stopped
		// by that exit.
		string lOut = Play(Opened + "enter Checkpoint\nwalk 5 0 0\nenter TV_TRIGGER\nwait 15.1\nlook\nexit TV_TRIGGER");
		Assert.Equal(new[] { "Clip 4", "Clip 16", "Clip 27" }, Plays(lOut).Skip(4));
		Assert.DoesNotContain("Main Camera stops Clip 27", lOut);
		Assert.StartsWith("Player active (10.00, 1.00, 0.00)", Lines(lOut, "Player active")[0]);
	}

	[Fact]
	public void HighlightShowsTheOutlineWhileInside () {
		string lOut = Play("press e\nwait 0.1\nenter HIGHLIGHT_TRIGGER\nlook\nexit HIGHLIGHT_TRIGGER\nlook");
		string[] lOutline = Lines(lOut, "Outline");
		Assert.StartsWith("Outline active", lOutline[0]);
		Assert.StartsWith("Outline inactive", lOutline[1]);
	}

	[Fact]
	public void RedAndBlueTintWhileInside () {
		string lOut = Play("press e\nenter RED\nlook\nexit RED\nenter BLUE\nlook\nexit BLUE\nlook");
		// Each tint is expected at alpha 0.35 only while the player is inside its zone, and back
		// at 0.00 after leaving.
		Assert.Equal(new[] { "0.35", "0.00", "0.00" }, Alphas(lOut, "Male plane"));
		Assert.Equal(new[] { "0.00", "0.35", "0.00" }, Alphas(lOut, "Female plane"));
	}

	[Fact]
	public void WindowEndsTheGameWithTheCredits () {
		string lOut = Play(Opened + "enter FREEZE_WINDOW\nlook\nwait 23\nlook\nwait 3\npress escape");
		Assert.Equal(new[] { "Clip 23", "Clip 24" }, Plays(lOut).Skip(5));
		Assert.Contains("FREEZE_WINDOW plays FREEZE_WINDOW sound", lOut);
		Assert.Contains("Main room active (0.00, -20.00, 0.00)", lOut);
		// The end room is expected to have moved from y = 20 to y = 9.46 after 23 seconds, while
		// the player has turned from yaw 0 to 180.
		Assert.Contains("End room active (0.00, 9.46, 100.00)", lOut);
		string lEnding = lOut.Substring(lOut.IndexOf("Clip 23"));
		Assert.DoesNotContain("hud", lEnding.Substring(0, lEnding.IndexOf("Clip 24")));
		string[] lPlayer = Lines(lOut, "Player active");
		Assert.EndsWith("yaw 0.00 moves off looks off", lPlayer[0]);
		Assert.EndsWith("yaw 180.00 moves off looks off", lPlayer[1]);
		Assert.EndsWith("load Credits\nquit\n", lOut);
	}

	[Fact]
	public void EscapeQuits () {
		// Escape on the title prints only "quit". The look after it is never read, because Run
		// stops at quit.
		Assert.Equal("quit\n", Play("press escape\nlook"));
		Assert.EndsWith("Clip 0\nquit\n", Play("press e\nwait 0.1\npress escape\nlook"));
	}

	[Fact]
	public void PatrolsWalkTheirWaypoints () {
		string lOut = Play("press e\nwait 0.5\nlook\nwait 1\nlook\nwait 1\nlook\nwait 1\nlook\nwait 1\nlook");
		// At one-second intervals the patrol is expected to face its four sides in turn, and the
		// two-point guard to turn back and forth between 0 and 180.
		Assert.Equal(new[] { "0.00", "270.00", "180.00", "90.00", "0.00" }, Yaws(lOut, "Patrol"));
		Assert.Contains("(54.00, 1.00, 5", Lines(lOut, "Patrol")[1]);
		Assert.Contains(", 1.00, 54.00)", Lines(lOut, "Patrol")[2]);
		Assert.Contains("(50.00, 1.00, 5", Lines(lOut, "Patrol")[3]);
		Assert.Equal(new[] { "0.00", "180.00", "0.00", "180.00", "0.00" }, Yaws(lOut, "Guard active"));
		Assert.All(Lines(lOut, "First enemy walking").Skip(1), l => Assert.Contains("(4.00, 1.00, 6.00) yaw 0.00", l));
	}

	[Fact]
	public void SentriesSweepBetweenTheirLimits () {
		// 128 looks, each after 15 frames (0.25 s), sample 32 seconds of the sentries' sweep.
		string lOut = Play("press e" + string.Concat(Enumerable.Repeat("\nwait 0.25\nlook", 128)));
		float[] lRoom = Signed(Yaws(lOut, "Guard room"));
		Assert.InRange(lRoom.Max(), -58.6f, -55.9f);
		Assert.InRange(lRoom.Min(), -128.5f, -125.8f);
		float[] lLeft = Signed(Yaws(lOut, "Left guard"));
		Assert.InRange(lLeft.Max(), 149.4f, 152.1f);
		Assert.InRange(lLeft.Min(), -0.2f, 2.5f);
		float[] lRight = Signed(Yaws(lOut, "Right guard"));
		Assert.InRange(lRight.Min(), -152.1f, -149.4f);
		Assert.InRange(lRight.Max(), -2.5f, 0.2f);
	}

	private static float[] Signed (string[] yaws) {
		// This maps [0, 360) onto [-180, 180). For example, 270 gives 450 % 360 - 180 = -90, and
		// 10 stays 10.
		return Array.ConvertAll(yaws, y => (float.Parse(y) + 180) % 360 - 180);
	}

	[Fact]
	public void OrderlyMovesThePatientOnce () {
		// The orderly is entered twice but is expected to play its sound once. The patient is
		// expected to have moved from z = 52 to z = 50.
		string lOut = Play("press e\nwait 0.1\nenter Orderly\nwait 1\nlook\nenter Orderly\nwait 1");
		Assert.Single(Lines(lOut, "Orderly plays"));
		Assert.StartsWith("Patient active (100.00, 1.00, 50.00)", Lines(lOut, "Patient")[0]);
	}

	[Fact]
	public void ChoiceKeysBeforeTheirTimeDoNothing () {
		// Choice one's keys at 10 seconds are expected to do nothing, and the opening's clips
		// still play in full.
		string lOne = Play("press e\nwait 10\npress q\npress e\nwait 30\nlook");
		Assert.Equal(new[] { "Clip 0", "Clip 1", "Clip 2", "Clip 3" }, Plays(lOne));
		Assert.Contains("First enemy walking active", lOne);

		// Choice two's keys at 3 seconds into the mug are expected to leave the door shut and play
		// nothing new.
		string lTwo = Play(Opened + "enter TRIGGER_MUG\nwait 3\npress e\npress q\nlook");
		Assert.Equal(new[] { "Clip 4", "Clip 12" }, Plays(lTwo).Skip(4));
		Assert.Contains("Door active (45.00, 1.00, 10.00)", lTwo);
	}

	[Fact]
	public void PaperGatesItsZones () {
		string lWithout = Play(Opened + "enter DOOR\nenter AUDIO_GUARDROOM\nlook");
		Assert.Equal(new[] { "Clip 4" }, Plays(lWithout).Skip(4));
		Assert.DoesNotContain("DOOR plays", lWithout);
		Assert.Contains("Door active (45.00, 1.00, 10.00)", lWithout);
		Assert.Contains("AUDIO_GUARDROOM active (55.00, 1.00, 30.00)", lWithout);

		// Guard_Detection re-arms both zones, yet the paper still holds them back.
		string lHeld = Play(Opened + "enter Checkpoint\nenter KEY\nenter Guard_Detection\nenter FREEZE_GUARD\nenter TRIGGER_MUG\nlook");
		Assert.Equal(new[] { "Clip 4", "Clip 8", "Clip 13" }, Plays(lHeld).Skip(4));
		Assert.EndsWith("moves on looks on", Lines(lHeld, "Player active")[0]);
	}

	[Fact]
	public void GuardDetectionRearmsTheMug () {
		// After q, entering the mug again plays nothing. Guard_Detection is expected to make it
		// play Clip 12 again.
		string lOut = Play(Opened + "enter Checkpoint\nenter TRIGGER_MUG\nwait 7\npress q\nenter TRIGGER_MUG\nenter Guard_Detection\nenter TRIGGER_MUG");
		Assert.Equal(new[] { "Clip 4", "Clip 12", "Clip 13", "Clip 13", "Clip 12" }, Plays(lOut).Skip(4));
	}

	[Fact]
	public void LeavingTheTvCancelsTheReturn () {
		// Leaving after one second is expected to stop Clip 16 and keep the player at x = 5 even
		// after 15 more seconds.
		string lOut = Play(Opened + "enter Checkpoint\nwalk 5 0 0\nenter TV_TRIGGER\nwait 1\nexit TV_TRIGGER\nwait 15\nlook");
		Assert.Equal(new[] { "Clip 4", "Clip 16" }, Plays(lOut).Skip(4));
		Assert.Contains("Main Camera stops Clip 16", lOut);
		Assert.StartsWith("Player active (5.00, 1.00, 0.00)", Lines(lOut, "Player active")[0]);
	}
}
