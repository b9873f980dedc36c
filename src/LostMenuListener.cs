using UnityEngine;

public class LostMenuListener : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
        
	}

	// Update is called once per frame
	void Update ()
	{
        
	}

	public void QuitTournament ()
	{
		// Set the state first so the menu scene opens on the main menu.
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		GameConstants.tournamentQuitAndResetStaticVariables ();
		ControllerScript.LoadMenuScene ();
	}
}
