/*
 * Drives the in-match touch controls. Start picks the opening camera and dunk allowance, and
 * LateUpdate shows or hides the pass, block and dunk controls from the ball's owner and distance
 * to goal. The button handlers raise or clear flags on the Sphere component and set
 * Player.playerSpeedFactor. Camera presses cycle a counter and the shared Camera_Game.state, and
 * in tutorial modes they feed TrainingPopUps.
 */
using UnityEngine;

public class HudmanagerScript : MonoBehaviour 
{
	public			GameObject		sphere ;
	private			Sphere			ballComponent ;
	public			GameObject		joystickDummyButton ; 
	public UILabel	cameraName ;
	public UILabel 	dunkNo ;
	public GameObject[]		playerDunkTexture ;
	public GameObject 		dunkAvailabilty;
	public 	GameObject 		dunkButton;
	public GameObject		passButton;
	private 	InGameState 	inGame;
	private int 			cameraCount = 1;

	void  Start()
	{
		if(GameModeManager.mode == GameModeManager.GameMode.TRAINING)
		{
			HideHudScoresInTrainingMode();
		}
		if(GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH || GameModeManager.mode == GameModeManager.GameMode.Level3 || GameModeManager.mode == GameModeManager.GameMode.Level4)
		{
			Camera_Game.state = Camera_Game.CameraState.LOW_CAMERA;
		}
		else
		{ 
			Camera_Game.state = Camera_Game.CameraState.NORMAL;
		}
		cameraName.text = string.Empty + cameraCount;
		
		ballComponent = sphere.GetComponent<Sphere> () ;
		inGame = Camera.main.GetComponent<InGameState>();
		if(GameModeManager.mode == GameModeManager.GameMode.Level2)
		{ 
			// Level2 starts with ten dunks, replacing whatever InGameState held.
			inGame.totalPlayerDunks = 10;
		}
		dunkNo.text = string.Empty + inGame.totalPlayerDunks;
	}

	void  Update() 
	{
	}
	
	void LateUpdate()
	{ 
		inGame.blockButton.SetActive (false);
		if(GameModeManager.mode != GameModeManager.GameMode.TRAINING && GameModeManager.mode != GameModeManager.GameMode.Level1 && GameModeManager.mode != GameModeManager.GameMode.Level2)
		{
			// Pass is offered only while a non-opponent holds the ball. Hiding it also clears any
			// pending pass press, and showing it clears a pending block press.
			if(ballComponent.owner == null || ballComponent.owner.tag.Equals("OponentTeam"))
			{
				passButton.SetActive (false);
				ballComponent.passButtonEnded=false;
			}
			else
			{ 
				passButton.SetActive (true);
				ballComponent.blockButtonEnded=false;
			} 
		}
		// The dunk texture needs goal distance under 12, the dunk flag set and time at normal
		// speed. Even rounds use texture 0 and odd ones texture 1, so round 3 lights texture 1.
		if(ballComponent.goalDistanceFromPlayer < 12.0f && ballComponent.dunkButtonEnded && Time.timeScale==1)
		{ 
			if (inGame.roundCount % 2 == 0)
				playerDunkTexture [0].SetActive (true);
			else
				playerDunkTexture [1].SetActive (true);
		}
		else
		{  
			playerDunkTexture [0].SetActive (false);
			playerDunkTexture [1].SetActive (false);
		} 
		// && binds tighter than ||, so this reads as: not TRAINING and not Level1, or the tutorial
		// is FINISHED. Level2 passes at once, while TRAINING passes only after the camera step.
		if ((GameModeManager.mode != GameModeManager.GameMode.TRAINING || GameModeManager.mode == GameModeManager.GameMode.Level2) && GameModeManager.mode!= GameModeManager.GameMode.Level1 || TrainingPopUps.state == TrainingPopUps.TutorialState.FINISHED){
			// Dunk controls need a 9-unit range, tighter than the 12 used for the texture, plus a
			// player-team owner outside THROW_IN and at least one dunk left.
			if(ballComponent.goalDistanceFromPlayer < 9.0f && ballComponent.owner != null && ballComponent.owner.tag.Equals("PlayerTeam") && ballComponent.owner.GetComponent<Player>().state != Player.Player_State.THROW_IN && inGame.totalPlayerDunks > 0)
			{ 
				dunkAvailabilty.SetActive (true);
				dunkButton.SetActive (true); 
				dunkNo.text = string.Empty + inGame.totalPlayerDunks;
			}
			else
			{ 
				dunkAvailabilty.SetActive (false); 
				dunkButton.SetActive (false); 
			} 
		}
	}

	public void blockButtonClicked()
	{
		ballComponent.blockButtonEnded = true ;
	}

	public void blockButtonReleased()
	{ 
		ballComponent.blockButtonEnded = false ;
	} 
	
	public void passButtonClicked()
	{
		ballComponent.passButtonEnded = true ;
	} 
	
	public void goo()
	{
		if(sphere.GetComponent<SphereCollider>().enabled ==false)
		{ 
			sphere.GetComponent<SphereCollider>().enabled = true ;
		} 
	}
	
	public void passButtonReleased()
	{ 
		ballComponent.passButtonEnded = false ;
	} 

	public void throwButtonClicked ()
	{
		sphere.GetComponent<Sphere>().shootButtonEnded = true ;
	}
	
	public void throwButtonReleased ()
	{
		ballComponent.shootButtonEnded = false ;
		ballComponent.dunkButtonEnded = false ;
		Player.playerSpeedFactor = 0.0f ;
	}
	
	public void dunkButtonClicked ()
	{

		if(ballComponent.owner != null && ballComponent.owner.tag.Equals("PlayerTeam"))
		{ 
			Player.playerSpeedFactor = 3.0f ;
			ballComponent.dunkButtonEnded = true ;
		}
	}
	
	public void dunkButtonReleased ()
	{ 
	}
	
	public void shootButtonClicked ()
	{ 
		ballComponent.shootButtonEnded = true ;
		ballComponent.dunkButtonEnded=false ;
		Player.playerSpeedFactor = 0.0f ;
		// The shoot flag lasts one second, after which throwButtonReleased clears it together with
		// the dunk flag.
		Invoke("throwButtonReleased",1f);
	}
	
	public void joystickDummyButtonClicked () 
	{
		joystickDummyButton.SetActive (false); 
	}

	public void replayButtonClicked()
	{
		GameObject.FindGameObjectWithTag("PlayerRing").GetComponent<Ring>().hideReplayButton();
	}

	void HideHudScoresInTrainingMode()
	{
		GameObject hudScores = GameObject.FindGameObjectWithTag("HudScores");
		if(hudScores != null)
		{
			hudScores.SetActive(false);
		}
	}

	/// <summary>
	/// The counter goes 1, 2, 3, 1 and the camera state goes NORMAL, LOW_CAMERA, BEHIND, NORMAL,
	/// each cycling on its own. In tutorial modes only the 1-to-2 and 2-to-3 steps count. Four
	/// presses from 1 give cameraBtnCount 1, 2, 2, 3, and the last one ends the camera step.
	/// </summary>
	public void changeCameraAngle()
	{
		if(cameraCount < 3)
		{
			cameraCount++;
			if(GameModeManager.mode == GameModeManager.GameMode.TRAINING || GameModeManager.mode == GameModeManager.GameMode.Level2 || GameModeManager.mode == GameModeManager.GameMode.Level1)
			{
				TrainingPopUps.instance.cameraBtnCount++;
			}
		}
		else
		{
			cameraCount = 1;
		}
		
		cameraName.text = string.Empty + cameraCount;
		if(Camera_Game.state == Camera_Game.CameraState.NORMAL)
		{ 
			Camera_Game.state = Camera_Game.CameraState.LOW_CAMERA;
		} 
		else if(Camera_Game.state == Camera_Game.CameraState.LOW_CAMERA)
		{
			Camera_Game.state = Camera_Game.CameraState.BEHIND;
		} 
		else 
		{
			Camera_Game.state = Camera_Game.CameraState.NORMAL;
		} 
		Camera.main.GetComponent<Camera_Game>().updateCameraStates();
	} 
}
