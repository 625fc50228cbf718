// The host's scenes, wired in code as the inspector would wire them, with blank placeholder art:
// clips are only a name and a length, textures only a name and a size.
using UnityEngine;

public static partial class Host {
	/// <summary>
	/// pLevel is cleared first, or Frame would load the same level again at the end of every frame.
	/// An unknown name leaves an empty scene.
	/// </summary>
	private static void Load (string level) {
		Application.pLevel = null;
		lScene.Clear();
		lStarted.Clear();
		if (level == "Intro") Add("Intro", 0, 0, 0).AddComponent<Intro>();
		else if (level == "Credits") Add("Credits", 0, 0, 0).AddComponent<Credits>();
		else if (level == "Main") MainScene();
	}

	/// <summary>
	/// Only objects made here go into lScene. GameObjects created directly, such as the guards'
	/// waypoints, never take part in frames and never appear in look.
	/// </summary>
	private static GameObject Add (string name, float x, float y, float z) {
		GameObject lObject = new GameObject(name);
		lObject.transform.position = new Vector3(x, y, z);
		lScene.Add(lObject);
		return lObject;
	}

	/// <summary>
	/// Zones sit at height 1. The host passes a zone's collider to OnTriggerEnter and
	/// OnTriggerExit, and Collider.tag reads through to the tag set here. The enter and exit
	/// commands find a zone by its name instead.
	/// </summary>
	private static GameObject Zone (string name, string tag, float x, float z) {
		GameObject lZone = Add(name, x, 1, z);
		lZone.tag = tag;
		lZone.AddComponent<Collider>();
		return lZone;
	}

	private static AudioClip Clip (string name, float length) {
		// The length is in seconds of game time. AudioSource.isPlaying compares it with Time.time
		// minus the start time.
		AudioClip lClip = new AudioClip();
		lClip.name = name;
		lClip.length = length;
		return lClip;
	}

	// An AudioSource with a clip of the object's own.
	private static GameObject Sound (GameObject item) {
		// Each sound lasts 2 seconds and is named after its object. The tests look for lines such
		// as "KEY plays KEY sound".
		item.AddComponent<AudioSource>().clip = Clip(item.name + " sound", 2);
		return item;
	}

	private static Texture2D Texture (string name) {
		Texture2D lTexture = new Texture2D(256, 256);
		lTexture.name = name;
		return lTexture;
	}

	private static GameObject Plane (string name, float r, float g, float b) {
		// All three planes start at (0, 2, 0.5) with alpha 1. The tests expect 0.00 once the
		// opening has played.
		GameObject lPlane = Add(name, 0, 2, 0.5f);
		lPlane.AddComponent<Renderer>().material.color = new Color(r, g, b, 1);
		return lPlane;
	}

	/// <summary>
	/// With no points given, pPositions is an empty array.
	/// </summary>
	private static Enemy Guard (string name, float x, float z, params Vector3[] points) {
		GameObject lGuard = Add(name, x, 1, z);
		lGuard.AddComponent<Collider>();
		Enemy lEnemy = lGuard.AddComponent<Enemy>();
		lEnemy.pPositions = new Transform[points.Length];
		for (int i = 0; i < points.Length; i++) {
			// Waypoints are bare transforms named, for example, "Patrol point 1". They are left
			// out of lScene, so look never lists them.
			lEnemy.pPositions[i] = new GameObject(name + " point " + (i + 1)).transform;
			lEnemy.pPositions[i].position = points[i];
		}
		return lEnemy;
	}

	private static void MainScene () {
		// The Player is created first, so its Main script gets Start and Update ahead of every
		// other script in each frame.
		GameObject lPlayer = Add("Player", 0, 1, 0);
		lPlayer.tag = "Player";
		Main lMain = lPlayer.AddComponent<Main>();
		lPlayer.AddComponent<CharacterController>();
		lPlayer.AddComponent<MouseLook>();
		lPlayer.AddComponent<AudioSource>();
		GameObject lCamera = Add("Main Camera", 0, 2, 0);
		// The tests follow the narration through this object's AudioSource, in lines beginning
		// "Main Camera plays".
		lMain.pMainCamera = lCamera.AddComponent<Camera>();
		lCamera.AddComponent<MouseLook>();
		lCamera.AddComponent<AudioSource>();

		lMain.pFemale_plane = Plane("Female plane", 0, 0, 1);
		lMain.pMale_plane = Plane("Male plane", 1, 0, 0);
		lMain.pBlack_plane = Plane("Black plane", 0, 0, 0);
		lMain.pDoor = Sound(Add("Door", 45, 1, 10));
		lMain.pCellDoor = Add("Cell door", 2, 1, 0);
		lMain.pMainRoom = Add("Main room", 0, 0, 0);
		lMain.pEndRoom = Add("End room", 0, 20, 100);

		// There are 28 narration clips, "Clip 0" to "Clip 27", each 3 seconds long.
		lMain.Clips = new AudioClip[28];
		for (int i = 0; i < lMain.Clips.Length; i++) lMain.Clips[i] = Clip("Clip " + i, 3);
		lMain.Background = new AudioClip[] { Clip("Background 0", 5), Clip("Background 1", 5) };
		lMain.pText_Key = Texture("Key");
		lMain.pText_Paper = Texture("Paper");
		lMain.pText_Q = Texture("Q");
		lMain.pText_E = Texture("E");
		lMain.pText_Attack = Texture("Attack");
		lMain.pText_Steal = Texture("Steal");
		lMain.pText_Duck = Texture("Duck");
		lMain.pText_Inventory = Texture("Inventory");

		Zone("Checkpoint", "Checkpoint", 10, 0);
		Zone("Checkpoint 2", "Checkpoint", 20, 0);
		lMain.pTrigger_Infinite = Zone("Corridor_Infinite", "Corridor_Infinite", 30, 0);
		lMain.pTrigger_Guard = Zone("FREEZE_GUARD", "FREEZE_GUARD", 40, 0);
		Sound(Zone("TRIGGER_MUG", "TRIGGER_MUG", 45, 0));
		Sound(Zone("KEY", "KEY", 40, 10));
		Sound(Zone("DOOR", "DOOR", 45, 9));
		Sound(Zone("FREEZE_WINDOW", "FREEZE_WINDOW", 0, 95));
		string[] lTags = { "Guard_Detection", "AUDIO_GUARDROOM", "AUDIO_CORRIDOR", "AUDIO_LAUNDRY",
			"AUDIO_MAIN", "AUDIO_MAZE_START", "AUDIO_MAZE_MIDDLE", "AUDIO_LIB_PATROLS", "AUDIO_LIB_MIDDLE",
			"FIREALARM_AUDIO", "FIREALARM_TRIGGER", "TV_TRIGGER", "RED", "BLUE" };
		// The 14 zones lie along z = 30 at x = 50 + 5i. For example, AUDIO_GUARDROOM (i = 1) sits
		// at x = 55, matching the tests' "(55.00, ..., 30.00)".
		for (int i = 0; i < lTags.Length; i++) Zone(lTags[i], lTags[i], 50 + 5 * i, 30);
		GameObject lPainting = Add("Painting", 60, 2, 40);
		// The highlight zone and the Outline are both children of the Painting, which gives
		// FindChild on the painting's transform a path to each of them. The Outline starts hidden.
		Zone("HIGHLIGHT_TRIGGER", "HIGHLIGHT_TRIGGER", 60, 39).transform.parent = lPainting.transform;
		GameObject lOutline = Add("Outline", 60, 2, 40);
		lOutline.transform.parent = lPainting.transform;
		lOutline.SetActive(false);

		Enemy lFirst = Guard("First enemy walking", 4, 0, new Vector3(4, 1, 6));
		lFirst.pFirstEnemy = true;
		lMain.pFirstEnemyWalking = lFirst.gameObject;
		// The laying guard has no waypoints and starts inactive. The tests expect it to become
		// active after choice one's q.
		lMain.pFirstEnemyLaying = Guard("First enemy laying", 4, 2).gameObject;
		lMain.pFirstEnemyLaying.SetActive(false);
		// The patrol walks a 4-by-4 square, starting at its corner (50, 1, 50).
		Guard("Patrol", 50, 50, new Vector3(54, 1, 50), new Vector3(54, 1, 54), new Vector3(50, 1, 54), new Vector3(50, 1, 50));
		Guard("Guard", 60, 50, new Vector3(64, 1, 50), new Vector3(60, 1, 50));
		Enemy lGuardRoom = Guard("Guard room", 70, 50);
		lGuardRoom.pGuardRoom = true;
		// A yaw of -90 is stored as a rotation, and Describe prints it as 270.00.
		lGuardRoom.transform.eulerAngles = new Vector3(0, -90, 0);
		Enemy lLeft = Guard("Left guard", 80, 50);
		lLeft.pStationary = true;
		lLeft.pStandingLeft = true;
		Guard("Right guard", 90, 50).pStationary = true;
		Enemy lOrderly = Guard("Orderly", 100, 50);
		lOrderly.pTrigger = true;
		// The patient starts at (100, 1, 52). The tests expect it at z = 50 after the orderly is
		// entered.
		lOrderly.pPatient = Add("Patient", 100, 1, 52);
		Sound(lOrderly.gameObject);
	}
}
