// Stand-in for the Unity engine API (UnityEngine, 4.x): input, time, screen, GUI, application and
// log. The host in play/ sets the keys, the time and the screen size; what the engine would show or
// do is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode { Escape }

	public static class Input {
		// Key names held in this frame, and those released in it.
		public static HashSet<string> pHeld = new HashSet<string>();
		public static HashSet<string> pReleased = new HashSet<string>();

		public static bool GetKey (KeyCode key) {
			return pHeld.Contains(key.ToString().ToLowerInvariant());
		}

		public static bool GetKeyUp (string name) {
			return pReleased.Contains(name);
		}
	}

	public static class Time {
		public static float time;
		public static float deltaTime;
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	public class Texture2D : Object {
		public int width, height;

		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public static class GUI {
		public static void DrawTexture (Rect position, Texture2D image) {
			Console.WriteLine("hud " + image.name + " " + position.x + " " + position.y + " " + position.width + " " + position.height);
		}
	}

	public static class Application {
		// What the scripts asked for; the host acts on it at the end of the frame.
		public static string pLevel;
		public static bool pQuit;

		public static void LoadLevel (string name) {
			pLevel = name;
			Console.WriteLine("load " + name);
		}

		public static void Quit () {
			pQuit = true;
			Console.WriteLine("quit");
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine("log " + message);
		}
	}
}
