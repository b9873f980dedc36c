/*
 * Handles the game-mode selection menu. Each mode opener sets GameModeManager.mode and the
 * MenuManager state, creates the next menu prefab from Resources, and destroys this menu's root.
 * Tournament and world cup cost coins until unlocked. With enough coins, the listener records
 * which mode is pending, subscribes to the static confirm event and shows a confirmation dialog.
 * Confirming deducts the fee, unlocks the mode and starts it. Without enough coins, a coins alert
 * is shown instead. OnDestroy removes the subscription.
 */
using UnityEngine;
using Assets.Plugins.SmartLevelsMap.Scripts;

public class SelectionMenuListener : MainMenuListener
{
	public static string centerObject;

	public GameObject menuItemsWidget;
	/// <summary>
	/// These flags tell AlertDialogConfirmButtonClicked which purchase was confirmed. When neither
	/// is true, the handler takes its knockout branch.
	/// </summary>
	private bool isTournmaentGoingToUnlock;
	private bool isWorldcupGoingToUnlock;

	public GameObject lockIconKnockoutGameObject;
	public GameObject lockIconTournamentGameObject;
	public GameObject lockIconWorldcupGameObject;

	/// <summary>
	/// Awake runs as soon as the prefab is created, before Start, so the menu animation begins
	/// immediately.
	/// </summary>
	void Awake() {
		MenuManager.setVisibleAnimated (menuItemsWidget);
	}
		
	// Use this for initialization
	void Start ()
	{
		// Lock icons are removed only for modes already unlocked; locked modes keep them.
		if (GameConstants.isTournamentUnlock()) {
			Destroy(lockIconTournamentGameObject);
		}	
		if(GameConstants.isWorldcupUnlocked()){
             Destroy(lockIconWorldcupGameObject);
		}
	}

	/**
	 * Opens the stadium selection menu
	 */
	public void OpenQucikGame ()
	{
		GameModeManager.mode = GameModeManager.GameMode.QUICK_MATCH;
		
		MenuManager.previousState = MenuManager.MenuState.SELECTION_MENU;
		MenuManager.state = MenuManager.MenuState.STADIUM_SELECTION_MENU;
		
		Instantiate(Resources.Load("Menus/StadiumSelectMenu"));
		Destroy(transform.root.gameObject);
	}

	/**
	 * Opens the knockout mode
	 */
	public void OpenKnockout ()
	{
		startKnockout ();
	}

	public void OpenWorldCup(){
		if (GameConstants.isWorldcupUnlocked ()) {
			startWorldCup();
		} else if(GameConstants.coinsToUnlockWorldCup <= GameConstants.getCoins()) {
			isWorldcupGoingToUnlock =true;
			// The tournament flag is cleared because the confirm handler tests it first and would
			// otherwise start the tournament.
			isTournmaentGoingToUnlock = false;
					AlertDialogManager.AlertDialogConfirmButtonClicked+= AlertDialogConfirmButtonClicked;
					AlertDialogManager.descriptionText = "ENTRY FEE FOR WORLDCUP: \n" + GameConstants.coinsToUnlockWorldCup+" coins";
					AlertDialogManager.prizeValue = wcGameConstants.coinsToWinCup;
					AlertDialogManager.enableCloseButton = true;
					Instantiate(Resources.Load("SubMenus/AlertDialog"));
		}else{
			CoinsAlertMenuListener.itemCost = GameConstants.coinsToUnlockWorldCup;
			CoinsAlertMenuListener.itemName = "WorldCup Mode";
			Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));			
		}

	}

	private void startKnockout()
	{
		GameModeManager.mode = GameModeManager.GameMode.KNOCKOUT;

		MenuManager.state = MenuManager.MenuState.KNOCKOUT_MENU;
		
		// Any existing object tagged "Region" is removed before the knockout menu is created.
		GameObject wcRegion =  GameObject.FindGameObjectWithTag ("Region");
		if (wcRegion) {
			Destroy(wcRegion);
		}
		Instantiate (Resources.Load ("Menus/ChallangeMode"));
		Destroy (transform.root.gameObject);

	}


	private void startTournament()
	{
		GameModeManager.mode = GameModeManager.GameMode.TOURNAMENT;
		
		MenuManager.state = MenuManager.MenuState.TOURNAMENT_MENU;
		
		Instantiate(Resources.Load("Menus/TournamentLevelsMenu"));
		Destroy(transform.root.gameObject);
	}

	public void startWorldCup(){ 
		GameModeManager.mode = GameModeManager.GameMode.WORLDMAP;
		Instantiate (Resources.Load ("Menus/WorldMapMenu"));
		
		Destroy(transform.root.gameObject);
	
	}




	public void Opentournament ()
	{

		if(GameConstants.isTournamentUnlock())
		{
			startTournament(); 
		}

		
		else if(GameConstants.coinsToUnlockTournament <= GameConstants.getCoins())
		{
			 // The world cup flag is left as it is; that is harmless because the handler checks
			 // the tournament flag before it.
			 isTournmaentGoingToUnlock=true;
			AlertDialogManager.AlertDialogConfirmButtonClicked+=AlertDialogConfirmButtonClicked;
			AlertDialogManager.descriptionText = "ENTRY FEE FOR TOURNAMENT: \n" +GameConstants.coinsToUnlockTournament +" coins";
			AlertDialogManager.prizeValue = GameConstants.coinsEarntournamentWin;
			AlertDialogManager.enableCloseButton = true;
			Instantiate (Resources.Load ("SubMenus/AlertDialog"));

		}
		else
		{
			CoinsAlertMenuListener.itemCost=GameConstants.coinsToUnlockTournament;
			CoinsAlertMenuListener.itemName="Tournament Mode";
			Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
		}


		
	}
	
	
	/**
	 * Starts the training match
	 */
	public void OpenTraningMatch ()
	{
		GameModeManager.mode = GameModeManager.GameMode.TRAINING;
		ControllerScript.LoadGamePlayScene();
	}

	
	public void OpenRemoveAdsDialog ()
	{
		Instantiate (Resources.Load ("SubMenus/RemoveAdsDialog"));
	}
	public void OpenRateUsDialog ()
	{
		Debug.Log (" open rate us dialog. ");
		RateUsButtonClicked ();
		
	}
	
	
	/**
	 * Opens the main menu
	 */
	public void BackButtonClicked ()
	{
		// The ad controller switches to its main-menu state only when an object tagged UI exists.
		GameObject ui = GameObject.FindGameObjectWithTag("UI");
		if(ui!= null){
			AdConstants.currentState = AdConstants.States.OnMainMenu;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
		}

		MenuManager.previousState = MenuManager.MenuState.SELECTION_MENU;
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		
		Instantiate(Resources.Load("Menus/MainMenu"));
		Destroy(transform.root.gameObject);
	}

	/**
	 * Opens the store menu
	 */
	public void openStoreMenu (){
		Instantiate (Resources.Load ("Menus/StoreMenu"));
		MenuManager.previousState = MenuManager.MenuState.SELECTION_MENU;
		MenuManager.state = MenuManager.MenuState.STORE_MENU;
		
		Destroy (transform.root.gameObject);
	}
	
	
	void AlertDialogConfirmButtonClicked ()
	{
		if(isTournmaentGoingToUnlock){    
			Debug.Log("isTournmaentGoingToUnlock");
			// The fee is subtracted from the current balance and written back. The dialog was only
			// offered after checking that the balance covers the cost.
			GameConstants.updateCoins(GameConstants.getCoins()-GameConstants.coinsToUnlockTournament);				
			if (!AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.UNLOCKKNOCKOUT)) {
		
			}	
			GameAnalyticsManager.SendCustomEvent("Unlock:tournament");
			GameConstants.unLockTournament();	
			startTournament();
		}
		else if(isWorldcupGoingToUnlock){
			Debug.Log("isWorldcupGoingToUnlock");
			GameConstants.updateCoins(GameConstants.getCoins()-GameConstants.coinsToUnlockWorldCup);				
			GameConstants.unlockWorldCup();	
			startWorldCup();
		}
		else{
			Debug.Log("KnockOutIs Going to be unlocked");
			GameConstants.updateCoins(GameConstants.getCoins()-GameConstants.coinsToUnlockKnockOut);			
			if (!AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.UNLOCKKNOCKOUT)) {
			}		
			GameAnalyticsManager.SendCustomEvent("Unlock:knockout");
			GameConstants.unlockKnockout();
			startKnockout();

		}
		// After whichever branch ran, the header bar's updateTeam is called on the object tagged
		// HeaderMenu.
		GameObject.FindGameObjectWithTag ("HeaderMenu").GetComponent<HeaderBarListener> ().updateTeam ();


	}

	void OnDestroy() {
		// A static event keeps a reference to each handler, so without this line the destroyed
		// menu would still receive later confirm clicks.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
	}
}
