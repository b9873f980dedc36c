/*
 * Configures each element of the match summary by its GameObject name. The logos pick team sprites
 * from the match result, the result headings remove themselves so that only the matching one
 * stays, and buttons named for the main menu or a rematch load the matching scene when clicked.
 */
using UnityEngine;

public class MatchSummaryMenuListener : MonoBehaviour
{
	void Awake ()
	{
		// In a draw, the later check overrides the winner test, so WonLogo shows the player's team
		// and LostLogo shows the opponent.
		if (gameObject.name == "WonLogo") {
			if (ControllerScript.winningTeam == GameConstants.mySelectedTeam) {
				gameObject.GetComponent<UISprite> ().spriteName = GameConstants.mySelectedTeam;
			} else {
				gameObject.GetComponent<UISprite> ().spriteName = ControllerScript.team2Name;
			}
			if (ControllerScript.matchDraw) {
				gameObject.GetComponent<UISprite> ().spriteName = GameConstants.mySelectedTeam;
			}
		} else if (gameObject.name == "LostLogo") {
			if (ControllerScript.winningTeam == GameConstants.mySelectedTeam) {
				gameObject.GetComponent<UISprite> ().spriteName = ControllerScript.team2Name;
			} else {
				gameObject.GetComponent<UISprite> ().spriteName = GameConstants.mySelectedTeam;
			}
			if (ControllerScript.matchDraw) {
				gameObject.GetComponent<UISprite> ().spriteName = ControllerScript.team2Name;
			}
		} else if (gameObject.name == "WonOrLost") {
			// WonOrLost and MatchDraw use opposite conditions, so exactly one of the two headings
			// survives.
			if (ControllerScript.matchDraw) {
				Destroy (gameObject);
			}
		} else if (gameObject.name == "MatchDraw") {
			if (!ControllerScript.matchDraw) {
				Destroy (gameObject);
			}
		}
	}

	void ads ()
	{
	}

	// Use this for initialization
	void Start ()
	{ 
		if (gameObject.name == "TournamentSubTitle") {
			if (TorunametManagerScript.instance) {
				Debug.Log ("Exists");
			} else {
				Debug.Log ("Instance is null");
			}
			// The tournament subtitle is hidden by setting its alpha to 0 rather than by
			// destroying it.
			gameObject.GetComponent<UISprite> ().alpha = 0;
			if (gameObject.name == "WonLogo") {
			}
		}
		if (gameObject.name == "RematchLabel") {
            
		}
		if (gameObject.name == "MainMenuButtonLabel") {
            
		}
		if (gameObject.name == "LostLogo") {
			// Only the LostLogo object freezes time, so the freeze happens once per summary
			// screen.
			Time.timeScale = 0;
		}
        
	}

	// Update is called once per frame
	void Update ()
	{
        
	}

	/// <summary>
	/// NGUI sends this message when the object's collider is clicked.
	/// </summary>
	void OnClick(){
		if (gameObject.name.Equals ("MainMenuButton")) {
			ControllerScript.LoadMenuScene ();
		} else if (gameObject.name.Equals ("RematchButton")) {
			ControllerScript.LoadGamePlayScene ();
		}
	}
}
