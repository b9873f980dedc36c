/*
 * Fills a team-name label chosen by the name of the object it sits on, and opens the pause menu
 * from the pause button. In match modes both labels get three upper-cased letters, while in
 * TRAINING and Level1, Level2 and Level4 the second label is blanked.
 */
using UnityEngine;
public class HudScript : MonoBehaviour {

	void Start () {

		if(GameModeManager.mode != GameModeManager.GameMode.TRAINING && GameModeManager.mode != GameModeManager.GameMode.Level4 && GameModeManager.mode != GameModeManager.GameMode.Level2 && GameModeManager.mode != GameModeManager.GameMode.Level1)
		{
			if(gameObject.name == "Team1Name")
			{
				// Substring(0,3) needs a team name of at least three characters, so "eagles" shows
				// as "EAG".
				gameObject.GetComponent<UILabel>().text = GameConstants.mySelectedTeam.Substring(0,3).ToUpper();
			}
			else if(gameObject.name == "Team2Name")
			{
				gameObject.GetComponent<UILabel>().text = ControllerScript.team2Name.Substring(0,3).ToUpper();
			}
		}
		else
		{
			if(gameObject.name == "Team1Name")
			{
				gameObject.GetComponent<UILabel>().text = GameConstants.mySelectedTeam.Substring(0,3).ToUpper();
			}
			if(gameObject.name == "Team2Name")
			{
				gameObject.GetComponent<UILabel>().text = string.Empty;
			}
		}
	}

	void Update () {
	
	}

	void OnClick()
	{
		if (gameObject.name.Equals ("PauseButton")) 
		{ //touch input
			if(Time.timeScale > 0)
				Object.Instantiate (Resources.Load ("SubMenus/PauseMenu"));
		} 
	}
}
