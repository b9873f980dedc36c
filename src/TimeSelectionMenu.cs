/*
 * Drives the match-time selection screen. On start it destroys leftover menus, the HUD and the
 * joystick, found by tag. Each option stores its choice and loads the next scene behind a loading
 * menu, and back returns to the main menu.
 */
using UnityEngine;

public class TimeSelectionMenu : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	
		// Each tag is looked up once, so at most one object per tag is destroyed.
		GameObject UIObject = GameObject.FindGameObjectWithTag("VersusMenu");
		if(UIObject != null){
		
			Destroy(UIObject );
		}
		
		UIObject = GameObject.FindGameObjectWithTag("ChallangeMenu");
		if(UIObject != null){
		
			Destroy(UIObject );
		}
		
		
		UIObject = GameObject.FindGameObjectWithTag("MainMenu");
		if(UIObject != null){ 
			Destroy(UIObject );
		}
		
		
		
		UIObject = GameObject.FindGameObjectWithTag("HUD");
		
		if(UIObject != null){ 
			Destroy(UIObject );
		}
		
		UIObject = GameObject.FindGameObjectWithTag("MobileJoystick");
		if(UIObject != null){ 
			Destroy(UIObject );
		}
		UIObject = GameObject.FindGameObjectWithTag("End");
		if(UIObject != null){ 
			Destroy(UIObject );
		}
		
	}
	
	public void daytimeClicked()
	{
		// Choices are stored as 1 for day, 2 for night and 3 for stadium before the scene loads.
		GameConstants.setTimeSelected(1); 
		
		
		Instantiate(Resources.Load("SubMenus/LoadingMenu"));
		// The loading menu is created first, so it is on screen while the scene loads
		// asynchronously.
		Application.LoadLevelAsync("Cut"); 
	}
	
	public void nightTimeClicked()
	{
		GameConstants.setTimeSelected(2); 
		
		
		Instantiate(Resources.Load("SubMenus/LoadingMenu"));
		Application.LoadLevelAsync("Cut");

	}
	
	public void stadiumClicked()
	{
		GameConstants.setTimeSelected(3); 
		
		
	
		Instantiate(Resources.Load("SubMenus/LoadingMenu"));
		Application.LoadLevelAsync("Cut");
	}
	
	public void BackButtonClicked()
	{
		
		GameObject UIObject = GameObject.FindGameObjectWithTag ("UI");
		if (UIObject != null) {
			// The ad state changes only when an object tagged UI exists.
			AdConstants.currentState = AdConstants.States.OnMainMenu;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState(); 
		}
		
		MenuManager.previousState = MenuManager.MenuState.SELECTION_MENU;
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		Instantiate(Resources.Load("Menus/MainMenu"));
		// The main menu is created before this screen's root is destroyed.
		Destroy(this.transform.root.gameObject);
	}
	
	
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
