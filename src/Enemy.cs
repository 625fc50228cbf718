/*
 * Drives an enemy every frame in one of several modes, picked by its patrol points and flags. With
 * patrol points it lerps between them over pDuration seconds. Without them it sways back and forth
 * by rotating. A trigger enemy instead slides a patient object two units once the Player enters
 * its collider. Start sets lStartPoint, lEndPoint and lStartTime for Update to read, and
 * OnTriggerEnter resets lStartTime so the slide's timing starts at contact.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	public Transform[] pPositions;
	public bool pStationary = false;
	public bool pGuardRoom = false;
	private bool lWalking;

	private Vector3 lStartPoint;
	private Vector3 lEndPoint;
	public float pDuration = 1.0f;
	private float lStartTime;

	private int lTargetPosition;

	private bool lTurnTowards;
	public bool pStandingLeft;

	public bool pFirstEnemy=false;

	//cutscene assets
	public bool pTrigger=false;
	public GameObject pPatient;
	public Vector3 lPatientNew;
	private bool lMovePatient;
	public bool pPatientRotate=false;
	public bool pPatientX=false;

	// Use this for initialization
	void Start () {
		lStartPoint = transform.position;
		lStartTime = Time.time;
		// With no patrol points the enemy never walks, and lTurnTowards starts true so the
		// rotating modes first turn in the positive direction.
		if (pPositions.Length <= 0) {
			lWalking = false;
			lTurnTowards = true;
		} else {
			lTargetPosition = 0;
			lEndPoint = pPositions[lTargetPosition].position;
			lWalking = true;
		}
		if (pTrigger && pPatient!=null) {
			lPatientNew= pPatient.transform.position;
			// The patient's target is two units from its current spot: +x or -x when pPatientX is
			// set, chosen by pPatientRotate, otherwise -z; e.g. a patient at (5,0,3) with
			// pPatientX and no rotate goes to (3,0,3).
			if (pPatientX) {
					if (pPatientRotate) {
						lPatientNew.x=lPatientNew.x+2f;
							} else {
						lPatientNew.x=lPatientNew.x-2f;
								}
				} else {
				lPatientNew.z=lPatientNew.z-2f;
					}
			lStartPoint= pPatient.transform.position;
			
		}
	}

	
	// Update is called once per frame
	void Update () {
		if (lWalking) {
			if (pFirstEnemy) {
				// Vector3.Lerp clamps t to 1, so after pDuration seconds this enemy stays at
				// lEndPoint.
				float t = (Time.time - lStartTime) / pDuration;
				transform.position = Vector3.Lerp (lStartPoint, lEndPoint, t);

			} else {
				float t = (Time.time - lStartTime) / pDuration;
				transform.position = Vector3.Lerp (lStartPoint, lEndPoint, t);
				if (t >= 1.0f) {
					lStartTime = Time.time;
					lTargetPosition++;
					// Wrapping loops the patrol; with three points the targets run 0, 1, 2, 0, and
					// so on.
					lTargetPosition %= pPositions.Length;
					lStartPoint = lEndPoint;
					lEndPoint = pPositions [lTargetPosition].position;
					// Four points get a quarter turn per leg; any other count turns the enemy
					// around by 180 degrees.
					if (pPositions.Length == 4) {
						transform.Rotate (Vector3.down, 90);
					} else {
						transform.Rotate (Vector3.up, 180);
					}
				}
			}
		} else {					//not walking
			if (pGuardRoom) {
				if (lTurnTowards) {
					// Turns at 10 degrees per second until the rotation quaternion's y component
					// enters a narrow band, then swings back the other way.
					transform.Rotate(Vector3.up*Time.deltaTime*10);
					if(transform.rotation.y<-0.45 && transform.rotation.y>-0.47) lTurnTowards=false;
				}
				else{
					transform.Rotate(-Vector3.up*Time.deltaTime*10);
					if(transform.rotation.y<-0.9 && transform.rotation.y>-0.92) lTurnTowards=true;
				}
			} else if (pStationary) {  
				if (lTurnTowards){
					if(pStandingLeft){
						transform.Rotate(Vector3.up*Time.deltaTime*10);
						if(transform.rotation.y>0.97 && transform.rotation.y<0.99) lTurnTowards=false;
					}
					else{
						transform.Rotate(Vector3.up*Time.deltaTime*10);
						if(transform.rotation.y>0 && transform.rotation.y<0.05) lTurnTowards=false;
					}
				}
				else{
					if(pStandingLeft){
						transform.Rotate(-Vector3.up*Time.deltaTime*10);
						if(transform.rotation.y>-0.05 && transform.rotation.y<0) lTurnTowards=true;
					}
					else{
						transform.Rotate(-Vector3.up*Time.deltaTime*10);
						if(transform.rotation.y<-0.97 && transform.rotation.y>-0.99) lTurnTowards=true;
					}
				}
			}

			else if(pTrigger && pPatient!=null && lMovePatient){//trigger enemy
				float t = (Time.time - lStartTime) / pDuration;
				// Lerping from the current position with a growing t eases the slide, and it
				// reaches lPatientNew once t hits 1.
				pPatient.transform.position = Vector3.Lerp(pPatient.transform.position, lPatientNew, t);
			
			}

		}
	}

	void OnTriggerEnter (Collider other){
		if (string.Compare (other.gameObject.tag, "Player") == 0) {

			lMovePatient=true;
			lStartTime = Time.time;
			// The sound plays only while the patient is away from its target, so re-entering after
			// the slide is silent.
			if(pPatient!=null && pPatient.transform.position!=lPatientNew){
				GetComponent<AudioSource>().Play();
			}
		}
	}
}
