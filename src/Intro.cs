using UnityEngine;

public class Intro : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey (KeyCode.Escape)) {
			Application.Quit();		
		}
		// Loads on key release so the held key is not carried into the level.
		if (Input.GetKeyUp ("e") || Input.GetKeyUp("q")) {
			Application.LoadLevel("Main");				
		}
	}
}
