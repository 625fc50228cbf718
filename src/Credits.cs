using UnityEngine;


public class Credits : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame while held, so quitting happens on the first frame Escape is down.
		if (Input.GetKey (KeyCode.Escape)) {
			Application.Quit();		
		}	
	}
}
