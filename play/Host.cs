// The host: stands in for the Unity engine's player, which can't be had here. It loads the scenes
// Intro, Main and Credits, runs frames at 60 a second and takes typed commands from its input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

public static partial class Host {
	/// <summary>
	/// Objects of the loaded scene, in the order Add created them. Frame, Command and look all walk
	/// this list in that order, so the order also sets the order in which scripts run within a
	/// frame.
	/// </summary>
	private static List<GameObject> lScene = new List<GameObject>();
	/// <summary>
	/// Scripts that have already had Start called. A script on an inactive object is started on the
	/// first frame its object is active. Load clears this set.
	/// </summary>
	private static HashSet<MonoBehaviour> lStarted = new HashSet<MonoBehaviour>();
	/// <summary>
	/// Frames run since Run began. Time.time is worked out from this count rather than summed from
	/// deltaTime, so after 60 frames it is exactly 1.
	/// </summary>
	private static int lFrame;

	public static void Main () {
		Run(Console.In);
	}

	public static void Run (TextReader input) {
		// With the invariant culture, float.Parse and the F2 formats always use '.', so "wait 0.1"
		// and the printed positions do not depend on the machine's settings.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// All engine state is static, so it is reset here before each run, which lets one process
		// call Run again and again.
		lFrame = 0;
		Time.time = 0;
		Time.deltaTime = 1f / 60;
		Input.pHeld.Clear();
		Input.pReleased.Clear();
		Application.pQuit = false;
		Load("Intro");
		string lLine;
		while (!Application.pQuit && (lLine = input.ReadLine()) != null) {
			int lHash = lLine.IndexOf('#');
			// Anything after '#' is dropped, then the line is split once. For example, "walk 5 0 0
			// # go" gives the command "walk" and the argument "5 0 0".
			string[] lWords = (lHash < 0 ? lLine : lLine.Substring(0, lHash)).Trim().Split(' ', 2);
			if (lWords[0] != "") Command(lWords[0], lWords.Length > 1 ? lWords[1].Trim() : "");
		}
	}

	private static void Command (string command, string argument) {
		GameObject lPlayer = lScene.Find(o => o.tag == "Player");
		if (command == "wait") {
			// Seconds are turned into whole frames: "wait 0.1" gives Math.Round(6.0) = 6 frames,
			// and "wait 37" gives 2220.
			for (int i = (int)Math.Round(float.Parse(argument) * 60); i > 0; i--) Frame();
		} else if (command == "press") {
			// A press takes two frames. The key is held in the first, and it counts as released
			// only in the second, so a GetKeyUp check fires once.
			Input.pHeld.Add(argument);
			Frame();
			Input.pHeld.Remove(argument);
			Input.pReleased.Add(argument);
			Frame();
			Input.pReleased.Remove(argument);
		} else if (command == "enter" || command == "exit") {
			GameObject lOther = lScene.Find(o => o.name == argument);
			if (lPlayer == null || lOther == null || !lOther.activeSelf) {
				Console.WriteLine("no active object " + argument);
				return;
			}
			string lMethod = command == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
			// Both sides get the message, each with the other's collider, and the player's scripts
			// get it first.
			Send(lPlayer, lMethod, lOther.GetComponent<Collider>());
			Send(lOther, lMethod, lPlayer.GetComponent<Collider>());
			Frame();
		} else if (command == "walk") {
			if (lPlayer == null) return;
			string[] lBy = argument.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// While movement is switched off the offset is ignored, but a frame still runs.
			if (lPlayer.GetComponent<CharacterController>().enabled) {
				lPlayer.transform.position = lPlayer.transform.position + new Vector3(float.Parse(lBy[0]), float.Parse(lBy[1]), float.Parse(lBy[2]));
			}
			Frame();
		} else if (command == "look") {
			foreach (GameObject lObject in lScene) Console.WriteLine(Describe(lObject));
			// No frame passes during look, so Time.time does not change.
			foreach (GameObject lObject in lScene) Send(lObject, "OnGUI");
		} else {
			Console.WriteLine("unknown command " + command);
		}
	}

	private static void Frame () {
		if (Application.pQuit) return;
		lFrame++;
		Time.time = lFrame / 60f;
		// The script list is taken before any Start runs. Components added during this frame wait
		// until the next one.
		List<MonoBehaviour> lScripts = new List<MonoBehaviour>();
		foreach (GameObject lObject in lScene) lScripts.AddRange(lObject.GetComponents<MonoBehaviour>());
		foreach (MonoBehaviour lScript in lScripts) {
			// Every runnable script gets Start before any script gets Update in the same frame.
			// HashSet.Add returns false for scripts that were already started.
			if (Runs(lScript) && lStarted.Add(lScript)) Call(lScript, "Start");
		}
		foreach (MonoBehaviour lScript in lScripts) {
			if (Runs(lScript)) Call(lScript, "Update");
		}
		// A level asked for with LoadLevel replaces the scene only after all updates of this
		// frame.
		if (Application.pLevel != null) Load(Application.pLevel);
	}

	private static bool Runs (MonoBehaviour script) {
		return script.enabled && script.gameObject.activeSelf;
	}

	private static void Send (GameObject target, string method, params object[] arguments) {
		if (!target.activeSelf) return;
		foreach (MonoBehaviour lScript in target.GetComponents<MonoBehaviour>()) {
			if (lScript.enabled) Call(lScript, method, arguments);
		}
	}

	// Calls a script's own, often private, method by name, as the engine does.
	private static void Call (MonoBehaviour script, string method, params object[] arguments) {
		MethodInfo lMethod = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		// As with engine messages, a script without the method is skipped silently.
		if (lMethod == null) return;
		try {
			lMethod.Invoke(script, arguments.Length == 0 ? null : arguments);
		} catch (TargetInvocationException e) {
			// An exception from a script is printed, and the frame carries on with the next
			// script.
			Console.WriteLine("error " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
		}
	}

	private static string Describe (GameObject item) {
		Vector3 lPos = item.transform.position;
		string lLine = string.Format("{0} {1} ({2:F2}, {3:F2}, {4:F2}) yaw {5:F2}", item.name,
			item.activeSelf ? "active" : "inactive", lPos.x, lPos.y, lPos.z, Math.Round(item.transform.eulerAngles.y, 2) % 360);
		if (item.renderer != null) lLine += string.Format(" alpha {0:F2}", item.renderer.material.color.a);
		if (item.tag == "Player") {
			lLine += " moves " + (item.GetComponent<CharacterController>().enabled ? "on" : "off")
				+ " looks " + (item.GetComponent<MouseLook>().enabled ? "on" : "off");
		}
		return lLine;
	}
}
