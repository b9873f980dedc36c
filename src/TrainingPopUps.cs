/*
 * Runs the training tutorial, the Level1 shoot challenge and the Level2 dunk challenge as a
 * single-instance step machine held in the static state. Steps advance through the public methods
 * ending in Performed, which schedule the next setup method with Invoke a few seconds later. Each
 * setup method shows and pulses a button and sets the prompt. FixedUpdate times how long the ball
 * has been loose and, per step, shows a reminder, then reruns the setup once the ball is held
 * again. In any other mode, Start switches the object off.
 */
using UnityEngine;
using System.Collections;

public class TrainingPopUps : MonoBehaviour 
{

	public enum TutorialState
	{
		NO_OWNER,
		PASS,
		SHOOT,
		SHOOT_PERFORMED,
		DUNK,
		CAMERA,
		REPLAYS,
		FINISHED
	}


	/// <summary>
	/// Reset to NO_OWNER in Start. HudmanagerScript gates dunk controls in TRAINING and Level1 on
	/// this reaching FINISHED.
	/// </summary>
	public static TutorialState state;
	private static TrainingPopUps tInstance = null;
	public TutorialState mstate;
	/// <summary>
	/// Seconds the ball has been unowned, added up in FixedUpdate and zeroed whenever anyone holds
	/// it.
	/// </summary>
	private float ballTimeWithoutPlayer;

	public GameObject sphere;
	private Sphere ballComponent;

	public GameObject passBtn,shootBtn,dunkBtn,dunkArea,cameraBtn;
	/// <summary>
	/// callMethod marks that a reminder was shown, so the step's setup runs once when the ball is
	/// held again.
	/// </summary>
	private bool isballOwned,callMethod;
	public int cameraBtnCount;
	public UILabel message,errors;
	public GameObject bg;

	public bool check = true;
	public static TrainingPopUps instance
	{
		get
		{
			return tInstance;
		}
	}

	public void Awake()
	{
		// The first instance becomes the one returned by instance, and any later copy destroys its
		// own game object.
		if(tInstance == null)
		{
			tInstance = this;
		}
		else
		{
			Debug.Log("DESTROY");
			Destroy(gameObject);
		}
	}

	void Start () 
	{
		if(GameModeManager.mode == GameModeManager.GameMode.Level1)
		{
			// A fully transparent colour hides the dunk button in Level1 and the shoot button in
			// Level2 while they stay active.
			dunkBtn.GetComponent<UISprite>().color = new Color(0.0f,0.0f,0.0f,0.0f);
		}
		else if(GameModeManager.mode == GameModeManager.GameMode.Level2)
		{
			shootBtn.GetComponent<UISprite>().color = new Color(0.0f,0.0f,0.0f,0.0f);
		}
		else
		{ 
			dunkBtn.GetComponent<UISprite>().color = new Color(1.0f,1.0f,1.0f,1.0f);
			shootBtn.GetComponent<UISprite>().color = new Color(1.0f,1.0f,1.0f,1.0f);
		}
		state = TutorialState.NO_OWNER;
		ballComponent = sphere.GetComponent<Sphere> () ;

		if(GameModeManager.mode == GameModeManager.GameMode.TRAINING || GameModeManager.mode == GameModeManager.GameMode.Level1 || GameModeManager.mode == GameModeManager.GameMode.Level2)
		{
			passBtn.SetActive(false);
			shootBtn.SetActive(false);
			dunkBtn.SetActive(false);
			cameraBtn.SetActive(false);
			ControllerScript.AutoReplayOnOff(0);
			message.text = "Go get the ball";
		}
		else
		{
			this.gameObject.SetActive(false);
		}
	} 

	public void callPassMethod()
	{
		Invoke("passTutorial",3);
	}

	void passTutorial()
	{
		state = TutorialState.PASS;
		passBtn.SetActive(true);
		// Pulses between normal and 1.2 scale every 0.6 seconds, ignoring timeScale, until the
		// iTween component is destroyed.
		iTween.ScaleTo(passBtn, iTween.Hash("x", 1.2f, "y", 1.2f, "z", 1.2f, "Time", 0.6f, "ignoretimescale", true, "EaseType", "easeOutBounce", "looptype", "pingpong"));
		message.text = "Press the Pass button to pass nearest player";
	}

	public void passPerformed()
	{
		Debug.Log("yessssssssss");
		passBtn.SetActive(false);
		message.text = "Great Pass ";
		Destroy(passBtn.GetComponent<iTween>());
		Invoke("shotTutorial",3);
	}

	void shotTutorial()
	{
		state = TutorialState.SHOOT;
		shootBtn.SetActive(true);
		iTween.ScaleTo(shootBtn, iTween.Hash("x", 1.2f, "y", 1.2f, "z", 1.2f, "Time", 0.6f, "ignoretimescale", true, "EaseType", "easeOutBounce", "looptype", "pingpong"));
		if(GameModeManager.mode == GameModeManager.GameMode.Level1)
		{
			message.text = string.Empty;
		}
		else
		{ 
			message.text = "Move towards the left pole & press the Shoot button to bucket";
		}
	}

	public void shootPerformed()
	{
		if(GameModeManager.mode!= GameModeManager.GameMode.Level2)
		{
			Camera.main.gameObject.GetComponent<InGameState>().resetMyPlayerPositions();
		}
		state = TutorialState.SHOOT_PERFORMED;
		shootBtn.SetActive(false);
		Destroy(shootBtn.GetComponent<iTween>());
		message.text = "Great Shoot";
		if(GameModeManager.mode == GameModeManager.GameMode.Level1)
		{
			// Level1 counts shots against challangeRate. With a rate of 5, the fifth shot resets
			// the count to 0 and calls winner a second later, while earlier shots rerun the shoot
			// step after 2 seconds.
			ControllerScript.shootNo++;
			Debug.Log("no"+ControllerScript.shootNo);
			if(ControllerScript.shootNo >= ControllerScript.challangeRate)
			{
				ControllerScript.shootNo = 0;
				Debug.Log("wno");
				Invoke("winner",1);
			}
			else
			{
				Invoke("shotTutorial",2);
			}
		}
		else if(GameConstants.isEveryPlayVideoSupported)
		{
			// Both remaining branches move on to the dunk step after 2 seconds.
			Invoke("dunkTutorial",2);
		}
		else
		{ 
			Invoke("dunkTutorial",2);
		}
	}

	public void winner()
	{
		// Hides the prompt backing and reports 1 to notifyChallange, while the clock timeout in
		// Update reports 0.
		bg.SetActive(false);
		Camera.main.gameObject.GetComponent<InGameState>().notifyChallange(1);
	}

	void replayTutorial()
	{
		state = TutorialState.REPLAYS;
		message.text = "Watch your replays. \n you can also share replays on Facebook, Twitter and youtube.";
	}
	
	public void replayTutorialPerformed()
	{
		Invoke("dunkTutorial",2);
	}

	void dunkTutorial()
	{
		state = TutorialState.DUNK;
		// The dunk button is not switched on here; Update shows it during DUNK once a player-team
		// owner is within 9 units of goal.
		shootBtn.SetActive(false);
		
		iTween.ScaleTo(dunkBtn, iTween.Hash("x", 1.2f, "y", 1.2f, "z", 1.2f, "Time", 0.6f, "ignoretimescale", true, "EaseType", "easeOutBounce", "looptype", "pingpong"));

		dunkArea.SetActive(true);
		if(GameModeManager.mode == GameModeManager.GameMode.Level2)
		{
			bg.SetActive(false);
			message.text = string.Empty;
		}
		else
		{ 
			message.text = "Move inside dunk line with a ball";
		}
	}
	
	public void dunkPerformed()
	{
		Debug.Log("yaha se aa");
		passBtn.SetActive(true);
		shootBtn.SetActive(true);
		dunkBtn.SetActive(true);
		dunkArea.SetActive(false);
		message.text = "Great Dunk";
		Destroy(dunkBtn.GetComponent<iTween>());
		if(GameModeManager.mode == GameModeManager.GameMode.Level2)
		{
			bg.SetActive(false);
			// Level2 counts dunks the same way Level1 counts shots, but calls winner after 0.1
			// seconds.
			ControllerScript.shootNo++;
			Debug.Log("no"+ControllerScript.shootNo);
			if(ControllerScript.shootNo >= ControllerScript.challangeRate)
			{
				ControllerScript.shootNo = 0;
				Debug.Log("wno");
				Invoke("winner",0.1f);
			}
			else
			{ 
				Invoke("dunkTutorial",2);
			}
		}
		else
		{
			Invoke ("cameraTutorial", 3);
		}
	}
	
	void cameraTutorial()
	{
		state = TutorialState.CAMERA;
		cameraBtn.SetActive(true);
		iTween.ScaleTo(cameraBtn, iTween.Hash("x", 1.2f, "y", 1.2f, "z", 1.2f, "Time", 0.6f, "ignoretimescale", true, "EaseType", "easeOutBounce", "looptype", "pingpong"));
		message.text = "Press Camera button to view 2 other camera angles.";
	}
	
	public void cameraTutorialPerformed()
	{
		message.text = "Great Job.";
		Destroy(cameraBtn.GetComponent<iTween>());
		state = TutorialState.FINISHED;
		Invoke("finishedTutorial",3);
		StartCoroutine(finishedTutorial());
	}

	/// <summary>
	/// Runs a closing sequence of about 8 seconds of game time. After 2 seconds it shows the
	/// completion message and, outside Level2, resets positions. After 3 more it adds a
	/// TypewriterEffect and shows a new line. After a final 3 it switches the object off, loads the
	/// menu and unlocks HowToPlay.
	/// </summary>
	IEnumerator finishedTutorial()
	{
		yield return new WaitForSeconds(2f);
		message.text = "Good Job.\n your training has been completed.";
		//set last position
		if(GameModeManager.mode!= GameModeManager.GameMode.Level2)
		{
			Camera.main.gameObject.GetComponent<InGameState>().resetMyPlayerPositions ();
		}
		yield return new WaitForSeconds(3f);
		message.gameObject.AddComponent<TypewriterEffect>();
		message.text = " play the training mode again to get more out of it.";

		yield return new WaitForSeconds(3f);
		disablePopUpMenu();
		GameConstants.unlockTutorial("HowToPlay");
		ControllerScript.AutoReplayOnOff(0);
	}

	void disablePopUpMenu() {
		gameObject.SetActive(false);
		ControllerScript.LoadMenuScene();
	}
	
	void Update()
	{
		// Level1 and Level2 end the challenge with notifyChallange(0) when the match clock reads
		// 25:59 while time runs; Level1 also hides the backing.
		if(GameModeManager.mode == GameModeManager.GameMode.Level1 && Camera.main.gameObject.GetComponent<InGameState>().scorerTime.minutes == 25 && Camera.main.gameObject.GetComponent<InGameState>().scorerTime.seconds == 59 && Time.timeScale!= 0)
		{
			bg.SetActive(false);
			Camera.main.gameObject.GetComponent<InGameState>().notifyChallange(0);
		}
		if(GameModeManager.mode == GameModeManager.GameMode.Level2 && Camera.main.gameObject.GetComponent<InGameState>().scorerTime.minutes == 25 && Camera.main.gameObject.GetComponent<InGameState>().scorerTime.seconds == 59 && Time.timeScale!= 0)
		{
			Camera.main.gameObject.GetComponent<InGameState>().notifyChallange(0);
		}


		if((GameModeManager.mode == GameModeManager.GameMode.Level1 || GameModeManager.mode == GameModeManager.GameMode.Level2) )
		{
			// In both challenge levels the backing follows the message and is hidden when it is
			// empty, and the dunk button and area are forced off every frame.
			if(message.text == string.Empty)
			{
				bg.SetActive(false);
			}
			else
			{ 
				bg.SetActive(true);
			}
			dunkBtn.SetActive(false);
			dunkArea.SetActive(false);
		
		}
			
		mstate = state;

		if(state == TutorialState.DUNK)
		{
			// This uses the same 9-unit, player-team, not-THROW_IN test as the HUD's dunk
			// controls, and Level2 never takes this branch.
			if(ballComponent.goalDistanceFromPlayer < 9.0f && ballComponent.owner != null && ballComponent.owner.tag.Equals("PlayerTeam") && ballComponent.owner.GetComponent<Player>().state != Player.Player_State.THROW_IN && GameModeManager.mode != GameModeManager.GameMode.Level2)
			{ 
				dunkBtn.SetActive(true);
				dunkArea.SetActive(false);
				message.text = "press & hold dunk button to dunk";
			}
			else if(ballComponent.owner!=null)
			{
				// Any other holder, whether an opponent or a player out of range, gets the dunk
				// line shown again.
				dunkBtn.SetActive(false);
				dunkArea.SetActive(true);
				if(GameModeManager.mode == GameModeManager.GameMode.Level2)
				{
					bg.SetActive(false);
				}
				else
				{  
					message.text = "move inside dunk line with a ball";
				}
			}
			else if(GameModeManager.mode == GameModeManager.GameMode.Level1)
			{
				dunkBtn.SetActive(false);
			}
		}
	}

	public void try2()
	{
	}

	void FixedUpdate()
	{
		if(ballComponent.owner!=null)
		{
			Debug.Log("*************************");
			ballTimeWithoutPlayer = 0.0f;
		} 
		else
		{
			if(check)
			{
				check = false;
			}
			ballTimeWithoutPlayer += Time.deltaTime;

		}
		// Each step has its own idle limit: NO_OWNER reacts to any loose step, PASS after 1
		// second, SHOOT after 3, and DUNK and CAMERA after 2. Past the limit a reminder shows;
		// after a pickup the timer is 0 and the setup reruns once. SHOOT_PERFORMED, REPLAYS and
		// FINISHED have no case.
		switch(state)
		{
		case TutorialState.NO_OWNER:
		{
			if(ballTimeWithoutPlayer > 0.0f)
			{ 
				if(GameModeManager.mode == GameModeManager.GameMode.Level1)
				{
					// The remaining count is challangeRate minus shootNo, so a rate of 5 with 2
					// done reads "Do 3 Shoots".
					message.text = "Do " +(ControllerScript.challangeRate-ControllerScript.shootNo)+" Shoots in the Given Time";
				}
				else if(GameModeManager.mode == GameModeManager.GameMode.Level2)
				{
					message.text = "Do " +(ControllerScript.challangeRate-ControllerScript.shootNo)+ " Dunks in the Given Time";
				}
				else
				{
					message.text = "Pick the ball to perform passing";
				}
				callMethod = true;
			}
			else if(callMethod)
			{
				if(GameModeManager.mode == GameModeManager.GameMode.Level1)
				{
					shotTutorial();
				}
				else	if(GameModeManager.mode == GameModeManager.GameMode.Level2)
				{
					dunkTutorial();
				}
				else
				{ 
					passTutorial();
				}
				callMethod =false;
			}
			break;
		}
		case TutorialState.PASS:
		{
			if(ballTimeWithoutPlayer > 1.0f)
			{
				message.text = "Pick the ball first";
				callMethod = true;
			}
			else if(callMethod)
			{
				passTutorial();
				callMethod =false;
			}
			break;
		}
		case TutorialState.SHOOT:
		{
			if(ballTimeWithoutPlayer > 3.0f)
			{
				if(GameModeManager.mode == GameModeManager.GameMode.Level1)
				{
					message.text = string.Empty;
				}
				else
				{
					message.text = "Pick the ball first and shoot again.";
				}
				callMethod = true;
			}
			else if(callMethod)
			{
				shotTutorial();
				callMethod =false;
			}
			break;
		}
		case TutorialState.DUNK:
		{
			if(ballTimeWithoutPlayer > 2.0f)
			{
				if(GameModeManager.mode == GameModeManager.GameMode.Level2)
				{
					message.text = string.Empty;
				}
				else
				{
					message.text = "Pick the ball to perform dunk";
				}
				callMethod = true;
			}
			else if(callMethod)
			{
				dunkTutorial();
				callMethod =false;
			}
			break;
		}
		case TutorialState.CAMERA:
		{
			if(ballTimeWithoutPlayer > 2.0f)
			{
				message.text = "Pick the ball & take a look on different camera angles";
				cameraBtn.SetActive(false);
				callMethod = true;
			}
			else if(callMethod)
			{
				cameraTutorial();
				callMethod =false;
			}
			break;
		}
		}
		// cameraBtnCount is raised by HudmanagerScript.changeCameraAngle, and zeroing it right
		// after keeps the completion from running again on the next step.
		if(cameraBtnCount>2)
		{
			cameraTutorialPerformed();
			cameraBtnCount = 0;
		}
	}
}
