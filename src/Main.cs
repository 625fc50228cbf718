/*
 * Runs a frozen-and-released first-person sequence from a single component on the player. Update
 * steps through frozen phases picked by flags (opening narration, black fade, first Q/E choice,
 * second Q/E choice, ending turn, credits delay), all sharing one countdown in lFreeze_Seconds.
 * OnTriggerEnter and OnTriggerExit react to tagged volumes: they set those flags, swap clips on
 * the camera's AudioSource, send the player back to the last checkpoint, or sink one-shot triggers
 * 10 units so they cannot fire again. Coloured planes are shown and hidden by rewriting their
 * material alpha each frame. OnGUI draws inventory icons and choice prompts from the same flags.
 */
using UnityEngine;

public class Main : MonoBehaviour 
{

	//WORLD VARIBALES
	public GameObject		pFemale_plane;
	public GameObject 		pMale_plane;

	/// <summary>
	/// The black plane goes fully opaque to cover the view during the fade after the first choice.
	/// </summary>
	public GameObject 		pBlack_plane;
	
	//ENEMIES
	public GameObject		pFirstEnemyWalking;
	public GameObject		pFirstEnemyLaying;
	
	//TRIGGERS
	public GameObject 		pTrigger_Infinite;
	public GameObject 		pTrigger_Guard;
	
	//CAMERA
	public Camera 			pMainCamera;
	
	//ITEMS
	public GameObject 		pDoor;
	/// <summary>
	/// pDoor opens by being dropped to y = -10. pCellDoor slides 4 units along x each time
	/// Alpha_Black_In runs.
	/// </summary>
	public GameObject 		pCellDoor;

	/// <summary>
	/// Both rooms are lowered when the FREEZE_WINDOW volume is entered: the main room by 20 and the
	/// end room by 10.54.
	/// </summary>
	public GameObject 		pMainRoom;
	public GameObject 		pEndRoom;
	//AUDIO

	public AudioClip[] 		Clips;
	
	/// <summary>
	/// Background[0] plays once at start; Background[1] then loops.
	/// </summary>
	public AudioClip[] 		Background;
	
	
	//TEXTURES
	public Texture2D 		pText_Key;
	public Texture2D 		pText_Paper;
	public Texture2D 		pText_Q;
	public Texture2D 		pText_E;
	public Texture2D 		pText_Attack;
	public Texture2D 		pText_Steal;
	public Texture2D 		pText_Duck;
	public Texture2D 		pText_Inventory;

	
	//TARGET CHANGE BOOLEANS
	private bool 			lMale_triggerd;
	private bool 			lFemale_triggerd;
	private bool			lCorridorInifite;
	
	//GLOBAL VARIABLES
	private Transform 		lCheckpoint;
	/// <summary>
	/// lKey and lPaper show inventory icons. lPaper also gates the door, guard, mug and guardroom
	/// triggers.
	/// </summary>
	private bool 			lKey = false;
	private bool 			lPaper = false;
	/// <summary>
	/// Starts true so the opening phase runs at once; lFreeze_Seconds is the countdown that every
	/// frozen phase reloads.
	/// </summary>
	private bool 			lFrozen = true;
	private float 			lFreeze_Seconds;
	private bool 			lFadeFreeze;
	private bool 			lNormalFreeze;
	//COMPONENTS
	private CharacterController lCharController;
	private MouseLook 			lMouseLook, lMouseLookCamera;
	//AUDIO
	private AudioSource 		lAudioSource;
	private AudioSource 		lBackgroundSound;
	/// <summary>
	/// True only during the opening narration phase.
	/// </summary>
	private bool 				lStart_Audio = true;
	//CHOICES
	private bool 				lChoice_One;
	private bool 				lChoice_Two;
	private bool				lEnding = false;
	/// <summary>
	/// Degrees still to turn in the ending: at 0.25 per frame, 180 takes 720 frames.
	/// </summary>
	private float 				lRotationLeft = 180.0f;
	//MUG CHOICE
	private bool 				lGuardtriggerVisible = true;
	private bool 				lMugTriggerVisible = true;
	//AUDIO MANAGER
	private int 				lTargetAudio;
	
	/// <summary>
	/// Counts down only while lTV_Triggered is set; entering the TV volume reloads it to 15.
	/// </summary>
	private bool 				lTV_Triggered = false;
	private float 				lTV_Seconds = 5.0f;
	
	private bool 				lExtraTime;
	// Use this for initialization
	void Start () 
	{

	
		Color lFemale = pFemale_plane.renderer.material.color;
		Color lMale = pMale_plane.renderer.material.color;
		Color lBlack = pBlack_plane.renderer.material.color;
		
		// Keeps rgb and sets alpha 0, so the planes start invisible even though they are activated
		// below.
		lFemale = new Color(lFemale.r,pFemale_plane.renderer.material.color.g,pFemale_plane.renderer.material.color.b, 0.0f);
		
		lMale = new Color(lMale.r,pMale_plane.renderer.material.color.g,pMale_plane.renderer.material.color.b, 0.0f);
		
		lBlack = new Color(lBlack.r,pBlack_plane.renderer.material.color.g,pBlack_plane.renderer.material.color.b, 0.0f);
		
		
		pFemale_plane.renderer.material.color = lFemale;
		pFemale_plane.SetActive(true);
		pMale_plane.renderer.material.color = lMale;
		pMale_plane.SetActive(true);
		pBlack_plane.renderer.material.color = lBlack;
		pBlack_plane.SetActive(true);
		
		lCharController = GetComponent<CharacterController>();
		lMouseLook = GetComponent<MouseLook>();
		lMouseLookCamera = pMainCamera.GetComponent<MouseLook>();
		lAudioSource = pMainCamera.GetComponent<AudioSource>();
		lBackgroundSound = this.GetComponent<AudioSource>();
		// Movement and looking stay off until a frozen phase ends and turns them back on.
		lCharController.enabled = false;
		lMouseLook.enabled = false;
		lMouseLookCamera.enabled = false;
		
		// The opening phase lasts 36 seconds of frame time, whatever the narration clips are
		// doing.
		lFreeze_Seconds = 36.0f;
		
		lTargetAudio = 0;
		
		//Initial Background Sound
		lBackgroundSound.clip = Background[0];
		lBackgroundSound.Play();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}

		// Once the non-looping intro finishes, isPlaying goes false and the looping track takes
		// over; this branch then never matches again.
		if( lBackgroundSound.clip == Background[0] && !lBackgroundSound.isPlaying)
		{
			lBackgroundSound.clip = Background[1];
			lBackgroundSound.loop = true;
			lBackgroundSound.Play();
		}
		
		// Alpha is rewritten every frame, so leaving a volume hides its plane on the next Update.
		if(lMale_triggerd)
			Alpha_Male_In();
		else
			Alpha_Male_Out();
		
		if(lFemale_triggerd)
			Alpha_Female_In();
		else
			Alpha_Female_Out();
			
		// Clamps x to the trigger's x. For example, with the trigger at x = 12, a move to 12.3 is
		// set back to 12, so the player cannot pass it while inside the volume.
		if(lCorridorInifite)
		{
			Vector3 lTriggerPos	= pTrigger_Infinite.transform.position;
			Vector3 lPlayerPos	= transform.position;
			if (lPlayerPos.x > lTriggerPos.x)
			{
				lPlayerPos.x = lTriggerPos.x;
				transform.position = lPlayerPos;
			}
		}
		
		// The branches are checked in order, so only the first set flag advances in a frame.
		if(lFrozen)
		{
			if(lStart_Audio)
			{
				// Chains Clips 0 → 1 → 2 → 3, starting the next clip when the previous one stops.
				// A null clip starts the chain, and after Clips[3] nothing follows.
				if(lAudioSource.clip != null)
				{
					if(!lAudioSource.isPlaying)
					{
						if(lAudioSource.clip == Clips[0])
						{
							lAudioSource.clip = Clips[1];
							lAudioSource.Play();
						}
						else if(lAudioSource.clip == Clips[1])
						{
							lAudioSource.clip = Clips[2];
							lAudioSource.Play();
						}
						else if(lAudioSource.clip == Clips[2])
						{
							lAudioSource.clip = Clips[3];
							lAudioSource.Play();
						}
					}
				}
				else
				{
					lAudioSource.clip = Clips[0];
					lAudioSource.Play();
				}
				
				lFreeze_Seconds -= Time.deltaTime;
				// lFrozen stays true; the phase switches to the first choice and its prompts.
				if(lFreeze_Seconds < 0.0f)
				{
					lFreeze_Seconds = 0.0f;
					
					lStart_Audio = false;
					
					lChoice_One = true;
					
				}
			}
			else if(lFadeFreeze)//END OF FREEZE
			{
				lFreeze_Seconds -= Time.deltaTime;
				if(lFreeze_Seconds < 0.0f)
				{
					lFrozen = false;
					lFadeFreeze = false;
					lFreeze_Seconds = 0.0f;
					Alpha_Black_Out();
					lMouseLook.enabled = true;
					lMouseLookCamera.enabled = true;
					lCharController.enabled = true;
					lKey = true;
				}
			} //CHOICE 1 FORESTE TA AVALSTA HANDLINGSMATERIAL/GÖR IDIOTISKT SAKER
			else if(lChoice_One)
			{
				// GetKeyUp fires on the release frame. Q shows the lying enemy and plays Clips[5];
				// E only hides the walking enemy and plays Clips[4]. Both start the same 2-second
				// fade.
				if(Input.GetKeyUp("q"))
				{
					lChoice_One = false;
					lFadeFreeze = true;
					lFreeze_Seconds = 2.0f;
					Alpha_Black_In();
					pFirstEnemyLaying.SetActive(true);
					pFirstEnemyWalking.SetActive(false);
					
					if(lAudioSource.isPlaying)
					{
						lAudioSource.Stop();
					}
					lAudioSource.clip = Clips[5];
					lAudioSource.Play();
					lKey = true;
				}
				else if(Input.GetKeyUp("e"))
				{
					lChoice_One = false;
					lFadeFreeze = true;
					lFreeze_Seconds = 2.0f;
					Alpha_Black_In();
					pFirstEnemyWalking.SetActive(false);
					if(lAudioSource.isPlaying)
					{
						lAudioSource.Stop();
					}
					lAudioSource.clip = Clips[4];
					lAudioSource.Play();
					lKey = true;
				}
			}//CHOISE 2 MUG/LETS PASS
			else if(lChoice_Two)
			{
				// Waits out the 7 seconds set by TRIGGER_MUG before reading input, matching when
				// OnGUI starts drawing the prompts.
				lFreeze_Seconds -= Time.deltaTime;
				if(lFreeze_Seconds <= 0.0f)
				{
					lFreeze_Seconds = 0.0f;
					if(Input.GetKeyUp("q"))
					{
						// Q re-arms the guard trigger and sends the player back to the checkpoint
						// with Clips[13].
						lGuardtriggerVisible = true;
						lFrozen = false;
						lMouseLook.enabled = true;
						lMouseLookCamera.enabled = true;
						lCharController.enabled = true;
						lChoice_Two = false;
						transform.position = lCheckpoint.position;
						if(lAudioSource.isPlaying)
						{
							lAudioSource.Stop();
						}
						lAudioSource.clip = Clips[13];
						lAudioSource.Play();
					}
					else if(Input.GetKeyUp("e"))
					{
						lFrozen = false;
						lMouseLook.enabled = true;
						lMouseLookCamera.enabled = true;
						lCharController.enabled = true;
						lChoice_Two = false;
						// E opens the door the same way the paper does, without using up lPaper.
						Vector3 pos = pDoor.transform.position;
						pos.y = -10;
						pDoor.transform.position = pos;
					}
				}
			}
			else if(lEnding)
			{
				// After 6 seconds, once Clips[23] ends, Clips[24] starts and the timer is reloaded
				// to 4. Once Clips[24] has also ended, the player turns 0.25 degrees per frame
				// until 180 degrees are used up, then 3 more seconds lead to the credits.
				lFreeze_Seconds -= Time.deltaTime;
				if(lFreeze_Seconds <= 0.0f)
				{
					lFreeze_Seconds = 0.0f;
					if(!lAudioSource.isPlaying && lAudioSource.clip == Clips[23])
					{
						lFreeze_Seconds = 4.0f;
						
						lAudioSource.clip = Clips[24];
						lAudioSource.Play();
					}
					else if(!lAudioSource.isPlaying && lAudioSource.clip == Clips[24])
					{
						if(lRotationLeft > 0.0f)
						{
							transform.eulerAngles = new Vector3(transform.eulerAngles.x, 
								transform.eulerAngles.y + 0.25f, transform.eulerAngles.z);
							lRotationLeft -= 0.25f;
						}
						else
						{
							lFreeze_Seconds = 3.0f;
							lExtraTime = true;
							lEnding		= false;
						}
					}

				}
			}//CRÉDITS
			else if(lExtraTime)
			{
				// LoadLevel keeps being called every frame after the timer reaches zero, until the
				// scene changes.
				lFreeze_Seconds -= Time.deltaTime;
				if(lFreeze_Seconds <= 0.0f)
				{
					Application.LoadLevel("Credits");
				}
			}
		} //END OF FROZEN
		
		// Runs even when not frozen. Staying in the TV volume for 15 seconds plays Clips[27] and
		// sends the player to the checkpoint; leaving the volume first clears the flag and cancels
		// this.
		if(lTV_Triggered)
		{
			lTV_Seconds -= Time.deltaTime;
			if(lTV_Seconds < 0.0f)
			{
				Debug.Log("Hoi");
				if(lAudioSource.clip != Clips[27])
				{
					lAudioSource.clip = Clips[27];
					lAudioSource.Play();
				}
					
				lTV_Seconds = 0.0f;
				lTV_Triggered = false;
				transform.position = lCheckpoint.position;
			}
		}
		
	}
	
	/// <summary>
	/// Only the first branch whose tag matches runs.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Corridor_Infinite")
		{
			lCorridorInifite = true;
			// Doesn't restart the corridor clip if it is already loaded, so re-entering the volume
			// keeps it going.
			if(lAudioSource.clip != Clips[10])
			{
				if(lAudioSource.isPlaying)
				{
					lAudioSource.Stop();
				}
				lAudioSource.clip = Clips[10];
				lAudioSource.Play();
			}

		}
		else if(other.tag == "Guard_Detection")
		{
			// Being seen sends the player back to the checkpoint and re-arms both the guard and
			// mug triggers.
			transform.position = lCheckpoint.position;
			if(lAudioSource.isPlaying)
			{
				lAudioSource.Stop();
			}
			lAudioSource.clip = Clips[13];
			lAudioSource.Play();
			lMugTriggerVisible = true;
			lGuardtriggerVisible = true;
		}
		else if(other.tag == "Checkpoint")
		{
			lCheckpoint = other.transform;
		}
		else if(other.tag == "KEY")
		{
			// This pickup sets lPaper, not lKey, and disarms the guard and mug triggers.
			other.gameObject.SetActive(false);
			lPaper = true;
			lGuardtriggerVisible = false;
			lMugTriggerVisible = false;
			if(lAudioSource.isPlaying)
			{
				lAudioSource.Stop();
			}
			lAudioSource.clip = Clips[8];
			lAudioSource.Play();
			other.GetComponent<AudioSource>().Play();
		}
		else if(other.tag == "DOOR")
		{
			// The door opens only with the paper, and opening it uses the paper up.
			if(lPaper)
			{
				Vector3 pos = pDoor.transform.position;
				pos.y = -10;
				pDoor.transform.position = pos;
				lPaper = false;
				pDoor.GetComponent<AudioSource>().Play();
				if(lAudioSource.isPlaying)
				{
					lAudioSource.Stop();
				}
				other.GetComponent<AudioSource>().Play();
			}
			
		}
		else if(other.tag == "FREEZE_GUARD")
		{
			// Plays the guard line once per arming, then arms the mug trigger.
			if(lGuardtriggerVisible && !lPaper)
			{
				lGuardtriggerVisible = false;
				if(lAudioSource.isPlaying)
				{
					lAudioSource.Stop();
				}
				lAudioSource.clip = Clips[11];
				lAudioSource.Play();
				lGuardtriggerVisible = false;
				lMugTriggerVisible = true;
			}

		}
		else if(other.tag == "TRIGGER_MUG")
		{
			if(lMugTriggerVisible && !lPaper)
			{
				// Freezes the player and starts the second choice, whose prompts appear after 7
				// seconds.
				lFreeze_Seconds = 7.0f;
				lFrozen = true;
				lCharController.enabled = false;
				lMouseLook.enabled = false;
				lMouseLookCamera.enabled = false;
				lMugTriggerVisible = false;
				if(lAudioSource.isPlaying)
				{
					lAudioSource.Stop();
				}
				lAudioSource.clip = Clips[12];
				lAudioSource.Play();
				lChoice_Two = true;
				lMugTriggerVisible = false;
				other.GetComponent<AudioSource>().Play();
			}

		}
		else if(other.tag == "AUDIO_LAUNDRY")
		{
			// Each AUDIO_ volume plays its clip and then sinks itself by 10 units, so it can fire
			// only once.
			if(lAudioSource.isPlaying)
			{
				lAudioSource.Stop();
			}
			lAudioSource.clip = Clips[7];
			lAudioSource.Play();
			Vector3 pos = other.transform.position;
			pos.y = -10.0f;
			other.transform.position = pos;
		}
		else if(other.tag == "AUDIO_CORRIDOR")
		{
			if(lAudioSource.isPlaying)
			{
				lAudioSource.Stop();
			}
			lAudioSource.clip = Clips[6];
			lAudioSource.Play();
			Vector3 pos = other.transform.position;
			pos.y = -10.0f;
			other.transform.position = pos;
		}
		else if(other.tag == "AUDIO_MAIN")
		{
			if(lAudioSource.isPlaying)
			{
				lAudioSource.Stop();
			}
			lAudioSource.clip = Clips[14];
			lAudioSource.Play();
			Vector3 pos = other.transform.position;
			pos.y = -10.0f;
			other.transform.position = pos;
		}
		else if(other.tag == "FIREALARM_AUDIO")
		{
			if(lAudioSource.isPlaying)
			{
				lAudioSource.Stop();
			}
			lAudioSource.clip = Clips[17];
			lAudioSource.Play();
		}
		else if(other.tag == "FIREALARM_TRIGGER")
		{
			if(lAudioSource.isPlaying)
			{
				lAudioSource.Stop();
			}
			lAudioSource.clip = Clips[22];
			lAudioSource.Play();
			// Plays the alarm clip and sends the player back to the checkpoint; this volume is not
			// sunk, so it fires on every entry.
			transform.position = lCheckpoint.position;
		}
		
		else if(other.tag == "FREEZE_WINDOW")
		{
			// Starts the ending phase with a 6-second wait and swaps the scenery by lowering both
			// rooms.
			lFreeze_Seconds = 6.0f;
			lFrozen = true;
			lCharController.enabled = false;
			lMouseLook.enabled = false;
			lMouseLookCamera.enabled = false;
			lEnding = true;
			
			Vector3 lMainRoomPos = pMainRoom.transform.position;
			Vector3 lEndRoomPos = pEndRoom.transform.position;
			lMainRoomPos.y -= 20.0f;
			lEndRoomPos.y -= 10.54f;
			pMainRoom.transform.position = lMainRoomPos;
			pEndRoom.transform.position = lEndRoomPos;
			if(lAudioSource.isPlaying)
			{
				lAudioSource.Stop();
			}
			lAudioSource.clip = Clips[23];
			lAudioSource.Play();
			other.GetComponent<AudioSource>().Play();
		}
		else if(other.tag == "HIGHLIGHT_TRIGGER")
		{
			Debug.Log("Hello");
			// The outline is a sibling child named "Outline" under the trigger's parent; exiting
			// the volume hides it again.
			Transform lOutline = other.transform.parent.FindChild("Outline");
			lOutline.gameObject.SetActive(true);
		}
		else if(other.tag == "TV_TRIGGER")
		{
			if(lAudioSource.isPlaying)
			{
				lAudioSource.Stop();
			}
			lAudioSource.clip = Clips[16];
			lAudioSource.Play();
			lTV_Triggered = true;
			lTV_Seconds = 15.0f;
		}
		else if(other.tag == "AUDIO_GUARDROOM")
		{
			// Without the paper the trigger is left in place, so it can fire later once the paper
			// is held.
			if(lPaper)
			{
				if(lAudioSource.isPlaying)
				{
					lAudioSource.Stop();
				}
				lAudioSource.clip = Clips[9];
				lAudioSource.Play();
				Vector3 pos = other.transform.position;
				pos.y = -10.0f;
				other.transform.position = pos;
			}
		}
		else if(other.tag == "AUDIO_LIB_PATROLS")
		{
			if(lAudioSource.isPlaying)
			{
				lAudioSource.Stop();
			}
			lAudioSource.clip = Clips[20];
			lAudioSource.Play();
			Vector3 pos = other.transform.position;
			pos.y = -10.0f;
			other.transform.position = pos;

		}
		else if(other.tag == "AUDIO_LIB_MIDDLE")
		{
			if(lAudioSource.isPlaying)
			{
				lAudioSource.Stop();
			}
			lAudioSource.clip = Clips[21];
			lAudioSource.Play();
			Vector3 pos = other.transform.position;
			pos.y = -10.0f;
			other.transform.position = pos;

		}
		else if(other.tag == "AUDIO_MAZE_START")
		{
			if(lAudioSource.isPlaying)
			{
				lAudioSource.Stop();
			}
			lAudioSource.clip = Clips[18];
			lAudioSource.Play();
			Vector3 pos = other.transform.position;
			pos.y = -10.0f;
			other.transform.position = pos;

		}
		else if(other.tag == "AUDIO_MAZE_MIDDLE")
		{
			if(lAudioSource.isPlaying)
			{
				lAudioSource.Stop();
			}
			lAudioSource.clip = Clips[19];
			lAudioSource.Play();
			Vector3 pos = other.transform.position;
			pos.y = -10.0f;
			other.transform.position = pos;

		}
		else if(other.tag == "RED")
		{
			lMale_triggerd = true;
		}
		else if(other.tag == "BLUE")
		{
			lFemale_triggerd = true;
		}
	}
	
	/// <summary>
	/// Clears the flags set on entry for volumes that act while the player stays inside.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		if(other.tag == "RED")
		{
			lMale_triggerd = false;
		}
		else if(other.tag == "BLUE")
		{ 
			lFemale_triggerd = false;
		}
		else if(other.tag == "Corridor_Infinite")
		{
			lCorridorInifite = false;
		}
		else if(other.tag == "HIGHLIGHT_TRIGGER")
		{
			Transform lOutline = other.transform.parent.FindChild("Outline");
			lOutline.gameObject.SetActive(false);
		}
		else if(other.tag == "TV_TRIGGER")
		{
			// Stops playback only if the TV clip is still loaded, so a clip that has replaced it
			// keeps playing.
			if(lAudioSource.isPlaying && lAudioSource.clip == Clips[16])
			{
				lAudioSource.Stop();
			}
			lTV_Triggered = false;
		}
	}
	
	void Audio_Clips()
	{
		
	}
	
	/// <summary>
	/// Keeps rgb and sets alpha to 0.35; called every frame while the flag holds.
	/// </summary>
	void Alpha_Male_In()
	{
		Color lMale = pMale_plane.renderer.material.color;
		
		lMale = new Color(lMale.r,pMale_plane.renderer.material.color.g,pMale_plane.renderer.material.color.b, 0.35f);
		
		pMale_plane.renderer.material.color = lMale;
	}
	
	void Alpha_Male_Out()
	{
		Color lMale = pMale_plane.renderer.material.color;
		
		lMale = new Color(lMale.r,pMale_plane.renderer.material.color.g,pMale_plane.renderer.material.color.b, 0.0f);
		
		pMale_plane.renderer.material.color = lMale;
	}
	
	void Alpha_Female_In()
	{
		Color lFemale = pFemale_plane.renderer.material.color;
		
		lFemale = new Color(lFemale.r,pFemale_plane.renderer.material.color.g,pFemale_plane.renderer.material.color.b, 0.35f);

		pFemale_plane.renderer.material.color = lFemale;
	}
	void Alpha_Female_Out()
	{
		Color lFemale = pFemale_plane.renderer.material.color;
		
		lFemale = new Color(lFemale.r,pFemale_plane.renderer.material.color.g,pFemale_plane.renderer.material.color.b, 0.0f);

		pFemale_plane.renderer.material.color = lFemale;
	}
	
	/// <summary>
	/// Makes the black plane opaque and slides the cell door 4 units along x. It runs once per
	/// first-choice answer, and that choice clears itself.
	/// </summary>
	void Alpha_Black_In()
	{
		Color lBlack = pBlack_plane.renderer.material.color;
		
		lBlack = new Color(lBlack.r,pBlack_plane.renderer.material.color.g,pBlack_plane.renderer.material.color.b, 1.0f);

		pBlack_plane.renderer.material.color = lBlack;
		
		Vector3 lPos = pCellDoor.transform.position;
		lPos.x += 4.0f;
		
		pCellDoor.transform.position = lPos;
	}
	
	void Alpha_Black_Out()
	{
		Color lBlack = pBlack_plane.renderer.material.color;
		
		lBlack = new Color(lBlack.r,pBlack_plane.renderer.material.color.g,pBlack_plane.renderer.material.color.b, 0.0f);

		pBlack_plane.renderer.material.color = lBlack;
	}
	
	/// <summary>
	/// Nothing is drawn during the ending. Icons are drawn at half size along the bottom edge: with
	/// a 1920-wide screen and a 256-wide inventory texture, the key slot starts at x = 832 and the
	/// paper slot at x = 1088, each 128 wide.
	/// </summary>
	void OnGUI()
	{
		if(!lEnding)
		{
			if(lKey)
			{
				GUI.DrawTexture(new Rect(Screen.width/2 - pText_Inventory.width/2, Screen.height - pText_Inventory.height/2,pText_Inventory.width/2,pText_Inventory.height/2), pText_Inventory);
				GUI.DrawTexture(new Rect(Screen.width/2- pText_Key.width/2, Screen.height - pText_Key.height/2,pText_Key.width/2,pText_Key.height/2), pText_Key);
			}
			if(lPaper)
			{
				GUI.DrawTexture(new Rect(Screen.width/2 + pText_Inventory.width/2, Screen.height - pText_Inventory.height/2,pText_Inventory.width/2,pText_Inventory.height/2), pText_Inventory);
				GUI.DrawTexture(new Rect(Screen.width/2 + pText_Paper.width/2, Screen.height - pText_Paper.height/2,pText_Paper.width/2,pText_Paper.height/2), pText_Paper);
			}
			
			if(lFrozen)
			{
				// Choice prompts are drawn at quarter size, placed with fixed offsets from the
				// screen centre.
				if(lChoice_One)
				{
					GUI.DrawTexture(new Rect(Screen.width/2 - 75, Screen.height/2 - 250,pText_Q.width/4,pText_Q.height/4), pText_Q);
					GUI.DrawTexture(new Rect(Screen.width/2 - 150, Screen.height/2 - 200,pText_Attack.width/4,pText_Attack.height/4), pText_Attack);
					GUI.DrawTexture(new Rect(Screen.width/2 + 130, Screen.height/2 - 250,pText_E.width/4,pText_E.height/4), pText_E);
					GUI.DrawTexture(new Rect(Screen.width/2 + 100 , Screen.height/2 - 200,pText_Steal.width/4,pText_Steal.height/4), pText_Steal);
				}
				else if(lChoice_Two)
				{
					// Matches the wait in Update, so the prompts appear only when Q and E are
					// read.
					if(lFreeze_Seconds <= 0.0f)
					{
						GUI.DrawTexture(new Rect(Screen.width/2 - 80 , Screen.height/2 - 250,pText_Q.width/4,pText_Q.height/4), pText_Q);
						GUI.DrawTexture(new Rect(Screen.width/2 - 150, Screen.height/2 - 200,pText_Attack.width/4,pText_Attack.height/4), pText_Attack);
						GUI.DrawTexture(new Rect(Screen.width/2 + 125, Screen.height/2 - 250,pText_E.width/4,pText_E.height/4), pText_E);
						GUI.DrawTexture(new Rect(Screen.width/2 + 100, Screen.height/2 - 200,pText_Duck.width/4,pText_Duck.height/4), pText_Duck);
					}
				}
			}
		}
	}

	
		
}
