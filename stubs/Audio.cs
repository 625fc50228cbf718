// Stand-in for the Unity engine API (UnityEngine, 4.x): clips and audio sources. Nothing is heard:
// Play and Stop print what plays and stops, and a source counts as playing for its clip's length in game time.
using System;

namespace UnityEngine {

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		private bool lPlaying;
		private float lStartTime;

		public bool isPlaying {
			get { return lPlaying && clip != null && (loop || Time.time - lStartTime < clip.length); }
		}

		public void Play () {
			if (clip == null) return;
			lPlaying = true;
			lStartTime = Time.time;
			Console.WriteLine(name + " plays " + clip.name);
		}

		public void Stop () {
			if (isPlaying) Console.WriteLine(name + " stops " + clip.name);
			lPlaying = false;
		}
	}
}
