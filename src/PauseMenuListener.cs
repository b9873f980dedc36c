/*
 * Pauses gameplay and drives the pause menu. Start tells the ad controller the game is paused,
 * stops the crowd sound, hides the on-screen joystick, sets the time scale to 0 and shows the
 * sound and auto-replay settings as ON or OFF sprites. The buttons then either resume play, toggle
 * settings, restart, or end the match. Ending the match saves or discards progress according to
 * the game mode before loading the menu scene. The joystick found in Start is kept in a field so
 * that later handlers can enable it again, so Start must run before any button handler.
 */
using UnityEngine;

public class PauseMenuListener : MonoBehaviour {
	private GameObject mobileJoystick;
	public GameObject musicStatus;
	public GameObject restartButton;
    public GameObject autoReplayStatus;
    public UIToggle option1;
    public UIToggle option2;
    public UIToggle option3;


    void Start()
    {
		GameObject ui = GameObject.FindGameObjectWithTag("UI");
		if (ui != null) {
			AdConstants.currentState = AdConstants.States.OnPause;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();

			Debug.Log("Pause add");
		}
        SoundEffectManager.instance.stopCrowdSound();
        // Restart is offered only for quick matches and levels 1 to 4. Multi-match modes hide it.
        if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH || GameModeManager.mode==GameModeManager.GameMode.Level4 || GameModeManager.mode == GameModeManager.GameMode.Level3 || GameModeManager.mode == GameModeManager.GameMode.Level2 || GameModeManager.mode == GameModeManager.GameMode.Level1)
        {
            restartButton.SetActive(true);
        }
        else
        {
            restartButton.SetActive(false);
        }

        mobileJoystick = GameObject.FindGameObjectWithTag("MobileJoystick");
        // This assumes an object tagged MobileJoystick exists. If it does not, the lookup returns
        // null and this call throws.
        mobileJoystick.SetActive(false);
        Time.timeScale = 0;
        if (ControllerScript.isSoundOn())
        {
            musicStatus.gameObject.GetComponent<UISprite>().spriteName = "ON";
        }
        else
        {
            musicStatus.gameObject.GetComponent<UISprite>().spriteName = "OFF";

        }

        if (ControllerScript.isAutoReplayEnabled())
        {
            autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "ON";
        }
        else
        {
            autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "OFF";

        }

        // When EveryPlay is off, the whole auto-replay row, which is the status sprite's parent,
        // is removed. Later toggles would then have nothing to act on.
        if (ControllerScript.isEveryPlayOn() == false) {
            Destroy(autoReplayStatus.transform.parent.gameObject);
        }
        
    }

	public void ResumeButtonClicked(){
		Time.timeScale = 1;
		SoundEffectManager.instance.playCrowdSound();
        
		Destroy(transform.root.gameObject);
		// Unity destroys the object at the end of the frame, so this line still runs after the
		// Destroy call.
		mobileJoystick.SetActive(true);
	}
	// Update is called once per frame
	void Update () {
		
	}

	public void MusicStatus(){
		// The sprite name serves as the current setting. Clicking flips both the sprite and the
		// stored sound preference.
		if (musicStatus.gameObject.GetComponent<UISprite>().spriteName == "ON") {
			musicStatus.gameObject.GetComponent<UISprite>().spriteName = "OFF";
            ControllerScript.toggleSoundOnOff(false);         
		}else{
			musicStatus.gameObject.GetComponent<UISprite>().spriteName = "ON";
          
            ControllerScript.toggleSoundOnOff(true);
		}
	}

    public void AutoEveryPlayReplayStatus()
    {
        if (autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName == "ON")
        {
            autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "OFF";
            // The auto-replay setting is passed as 0 for off and 1 for on.
            ControllerScript.AutoReplayOnOff(0);
        }
        else
        {
            autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "ON";
            ControllerScript.AutoReplayOnOff(1);
        }
    }
  

	public void EndMatchButtonClicked(){
        Debug.Log("mode: " + GameModeManager.mode);
        // An analytics event is sent first, split by whether this is the user's first play, before
        // any mode-specific handling.
        if (GameAnalyticsManager.isUserPlayingFirstTime())
        {
            GameAnalyticsManager.SendCustomEvent("ManuallyEndMatch:firstTime");
        }
        else
        {
            GameAnalyticsManager.SendCustomEvent("ManuallyEndMatch:others");
        }


        // Single-match modes simply restore time and the joystick and go to the main menu without
        // saving any progress.
        if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH ||
            GameModeManager.mode == GameModeManager.GameMode.Level4||
            GameModeManager.mode == GameModeManager.GameMode.Level3 ||
            GameModeManager.mode == GameModeManager.GameMode.TRAINING || 
            GameModeManager.mode == GameModeManager.GameMode.Level1 || 
            GameModeManager.mode == GameModeManager.GameMode.Level2
			||GameModeManager.mode == GameModeManager.GameMode.STORY || GameModeManager.mode == GameModeManager.GameMode.WORLDMAP) {

			Time.timeScale = 1;
			mobileJoystick.SetActive (true);

			MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			ControllerScript.LoadMenuScene ();
		
		}else if(GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT){
			// Knockout and tournament saves go through the private handlers below. These branches
			// do not reset the time scale or the joystick here.
			AlertDialogConfirmButtonClicked();
		}else if(GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT){
			AlertDialogtournamentConfirmButtonClicked ();
		}else if (GameModeManager.mode == GameModeManager.GameMode.WORLDCUP || GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL) {
			Time.timeScale = 1;
			mobileJoystick.SetActive (true);
			// Quitting a World Cup or quarter-final match records the opponent as the winner
			// before the tournament state is saved, so it counts as a loss.
			ControllerScript.winningTeam = ControllerScript.team2Name;
			wcGameConstants.wcSavetournamentStaticVariablesValue();
			MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			ControllerScript.LoadMenuScene ();
			Destroy(transform.root.gameObject);
		}
    
      
	}
	public void RestartButtonClicked(){
		Time.timeScale = 1;
		mobileJoystick.SetActive(true);
		Destroy(transform.root.gameObject);
		// The time scale is reset before the scene loads so that the reloaded gameplay does not
		// start frozen.
		ControllerScript.LoadGamePlayScene();
	}

	private void AlertDialogConfirmButtonClicked(){
		Debug.Log("onclick Event recieved in button listener");
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		// The knockout static progress is saved so the run can continue from the main menu.
		GameConstants.SaveKnockoutStaticVariablesValue();
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;

		ControllerScript.LoadMenuScene ();
	}
	
	private void AlertDialogCancelButtonClicked(){
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		// The knockout progress is reset instead of saved, which discards the run.
		GameConstants.KnockoutQuitAndResetStaticVariables();
		ControllerScript.LoadMenuScene ();
	}
    //---------------for tournament mode----------------------------------------

    	private void AlertDialogtournamentConfirmButtonClicked(){
		Debug.Log("onclick Event recieved in button listener");
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		GameConstants.SavetournamentStaticVariablesValue();
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		ControllerScript.LoadMenuScene ();
	}

	private void AlertDialogtournamentCancelButtonClicked(){
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		// The tournament progress is discarded, unlike the confirm handler above, which saves it.
		GameConstants.tournamentQuitAndResetStaticVariables();
		ControllerScript.LoadMenuScene ();
	}




	/// <summary>
	/// In C#, removing a handler that is not in an event's invocation list leaves the event
	/// unchanged, so these removals are harmless even if nothing was added.
	/// </summary>
	void OnDestroy(){
		Debug.Log("Removed From Listener");
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogCancelButtonClicked;	
		
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogtournamentConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogtournamentCancelButtonClicked;
	}


}
