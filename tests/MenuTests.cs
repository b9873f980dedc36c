/*
 * Tests for the menu listeners: region team choice, the mode selection buttons, the coins alert,
 * the header, the fee dialog, the world map and the time menu. Each builder lays out the objects a
 * menu prefab would have, stores them in the shared fields, and attaches the listener through
 * Attach so its fields are set before it wakes. Tests then advance the engine with
 * EngineHost.Frame or Run. They check which named clones exist, whether `root` was destroyed, and
 * what GameConstants saved. Each builder call overwrites the fields, so a check always concerns
 * the menu built most recently.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// Each builder reassigns `root`. Assert.False(root) passes once that object is destroyed,
	/// because a destroyed UnityEngine.Object converts to false.
	/// </summary>
	GameObject root, current, ind, countries, conts, pointer, teamPointer, video;
	/// <summary>
	/// One array slot per continent or team. Map fills both arrays, so only tests that call Map
	/// read them.
	/// </summary>
	GameObject[] slots, locks = new GameObject[5], cLocks = new GameObject[5];

	/// <summary>
	/// The slots start hidden (TeamSlots deactivates them), and no frame is run here. The tests run
	/// one or two frames before checking what the listener shows.
	/// </summary>
	RegionTeamSelectionMenuListener Region()
	{
		root = Obj("RegionMenu");
		current = Obj("Current", root);
		ind = Obj("Indicator", root);
		countries = Obj("Countries", root);
		slots = TeamSlots(countries, 5);
		return Attach<RegionTeamSelectionMenuListener>(Obj("Buttons", root), s => { s.continentParent = Obj("Continents", root); s.current = current; s.currentContinentIndicator = ind; s.countryList = countries; s.regions = slots; });
	}

	SelectionMenuListener Selection()
	{
		root = Obj("SelectionMenu");
		return Attach<SelectionMenuListener>(Obj("Buttons", root), s => { s.menuItemsWidget = Obj("Items", root); s.lockIconTournamentGameObject = Obj("TLock", root); s.lockIconWorldcupGameObject = Obj("WLock", root); });
	}

	CoinsAlertMenuListener CoinsAlert()
	{
		// The root carries the clone name a spawned dialog would have. Once the alert closes
		// itself, `root` reads as destroyed.
		root = Obj("CoinsAlertDialog(Clone)");
		return Attach<CoinsAlertMenuListener>(Obj("Buttons", root), c => { c.itemNameLabel = Add<UILabel>("Name", root); c.itemCostLabel = Add<UILabel>("Cost", root); c.descriptionLabel = Add<UILabel>("Text", root); c.alertBoxBody = Obj("Body", root); });
	}

	WorldMapMenuListener Map()
	{
		root = Obj("WorldMapMenu");
		conts = Obj("Continents", root);
		// The array order is the continent index used by cLocks and Cont(i). In the unlock test,
		// index 0 and the unlocked "Asia" at index 3 are the open ones.
		string[] names = { "America", "Africa", "Oceania", "Asia", "Europe" };
		for (int i = 0; i < 5; i++)
		{
			GameObject c = Add<UISprite>(names[i], conts).gameObject;
			c.AddComponent<TweenColor>();
			cLocks[i] = Obj("Lock", c);
		}
		countries = Obj("Countries", root);
		// Each lock goes under its own LockParent object, not under the slot. TeamLocks compares
		// against that parent.
		slots = TeamSlots(countries, 5, locks);
		pointer = Obj("Pointer", root);
		teamPointer = Obj("TeamPointer", root);
		video = Obj("Video", root);
		WorldMapMenuListener map = Attach<WorldMapMenuListener>(Obj("Buttons", root), w => { w.continentParent = conts; w.pointer = pointer; w.teamPointer = teamPointer; w.watchVideoButtonSprite = video; w.countryList = countries; w.continentLocks = cLocks; w.regionTeams = slots; w.teamLocks = locks; });
		// Unlike the other builders, this one runs a frame before returning, so locks, sprites and
		// the pointer are already set when the test reads them.
		EngineHost.Frame();
		return map;
	}

	GameObject Cont(int i)
	{
		// Each continent lock was created as a child of its continent sprite, so its parent is the
		// continent itself.
		return cLocks[i].transform.parent.gameObject;
	}

	/// <summary>
	/// Checks that the first five slots are visible and that each one's sprite, button normal
	/// sprite and label all carry the team at the same index. `teams` needs at least five entries.
	/// </summary>
	void Shows(string[] teams)
	{
		for (int i = 0; i < 5; i++)
		{
			Assert.True(slots[i].activeSelf);
			Assert.Equal(teams[i], slots[i].GetComponent<UISprite>().spriteName);
			Assert.Equal(teams[i], slots[i].GetComponent<UIButton>().normalSprite);
			Assert.Equal(teams[i], slots[i].GetComponentInChildren<UILabel>().text);
		}
	}

	/// <summary>
	/// `unlocked` is the index of the last open team. Locks after it are shown, the rest hidden:
	/// with 1, locks 0–1 are hidden and 2–4 shown. A null videoSlot means the video button must be
	/// hidden; otherwise the button must sit under that object.
	/// </summary>
	void TeamLocks(int unlocked, GameObject videoSlot)
	{
		for (int i = 0; i < 5; i++) Assert.Equal(i > unlocked, locks[i].activeSelf);
		Assert.Same(locks[unlocked].transform.parent, teamPointer.transform.parent);
		Assert.Equal(new Vector3(-70, 0, 0), teamPointer.transform.localPosition);
		if (videoSlot != null) Assert.Same(videoSlot.transform, video.transform.parent);
		Assert.Equal(videoSlot != null, video.activeSelf);
	}

	void Opened(string name)
	{
		// The frame lets pending instantiation and destruction finish. Only then can the new clone
		// be found and the old root read as destroyed.
		EngineHost.Frame();
		Assert.NotNull(GameObject.Find(name));
		Assert.False(root);
	}

	[Fact]
	public void RegionMenuShowsTeamsAndATappedCountryBecomesTheHomeTeam()
	{
		// Saves Asia with index 3 as the region. The first shown list must then be the Asian
		// teams, with the "Current" marker visible.
		GameConstants.saveMySelectedTeam("Asia", 3);
		RegionTeamSelectionMenuListener menu = Region();
		EngineHost.Frame();
		EngineHost.Frame();
		Shows(ControllerScript.AsianTeams);
		Assert.True(current.activeSelf);
		GameObject europe = Obj("Europe", root);
		menu.SelectContinent(europe);
		Shows(ControllerScript.EuropianTeams);
		Assert.Same(europe.transform, ind.transform.parent);
		Assert.True(ind.activeSelf && countries.activeSelf && !current.activeSelf);
		// The tapped object is named "2", like the slot names. With Europe chosen it must save
		// France.
		menu.SelectCountry(Obj("2"));
		// Clearing the in-memory team first proves that the value read back comes from saved
		// preferences.
		GameConstants.mySelectedTeam = null;
		GameConstants.loadMySelectedTeam();
		Assert.Equal("France", GameConstants.mySelectedTeam);
		// One second lets the listener's delayed switch to the main menu take place.
		EngineHost.Run(1);
		Assert.NotNull(GameObject.Find("MainMenu(Clone)"));
		Assert.False(root);
	}

	[Fact]
	public void CountryWithoutAContinentTapIsSavedUnderTheSavedRegionAndAnUnknownContinentHidesAllSlots()
	{
		// No continent is tapped here, so the country tap is saved under the region stored
		// beforehand. Oceania with object "3" reads back as Fiji.
		GameConstants.saveMySelectedTeam("Oceania", 0);
		RegionTeamSelectionMenuListener menu = Region();
		EngineHost.Frame();
		menu.SelectCountry(Obj("3"));
		GameConstants.loadMySelectedTeam();
		Assert.Equal("Fiji", GameConstants.mySelectedTeam);
		// A continent name outside the known five leaves all five slots hidden.
		menu.SelectContinent(Obj("Atlantis"));
		Assert.All(slots, s => Assert.False(s.activeSelf));
	}

	[Fact]
	public void ModeButtonsOpenTheirMenus()
	{
		// Training loads the match level directly rather than opening a submenu.
		Selection().OpenTraningMatch();
		Assert.Equal(GameModeManager.GameMode.TRAINING, GameModeManager.mode);
		Assert.Equal("Basket_Match", Application.loadedLevelName);
		// A new Selection() is needed for each button because every opened menu destroys the
		// previous root.
		Selection().OpenQucikGame();
		Opened("StadiumSelectMenu(Clone)");
		Assert.Equal(GameModeManager.GameMode.QUICK_MATCH, GameModeManager.mode);
		Assert.Equal(MenuManager.MenuState.STADIUM_SELECTION_MENU, MenuManager.state);
		Assert.Equal(MenuManager.MenuState.SELECTION_MENU, MenuManager.previousState);
		// A tagged Region object stands in the scene. Knockout is expected to destroy it.
		GameObject wcRegion = Obj("Region", null, "Region");
		Selection().OpenKnockout();
		Opened("ChallangeMode(Clone)");
		Assert.False(wcRegion);
		Assert.Equal(GameModeManager.GameMode.KNOCKOUT, GameModeManager.mode);
		Assert.Equal(MenuManager.MenuState.KNOCKOUT_MENU, MenuManager.state);
		Selection().openStoreMenu();
		Opened("StoreMenu(Clone)");
		Assert.Equal(MenuManager.MenuState.STORE_MENU, MenuManager.state);
		// The ad controller has to exist, tagged UI, before Back so that the banner request is
		// recorded. Exactly one "banner" entry must result.
		Add<AdController>("Ads", null, "UI");
		Selection().BackButtonClicked();
		Opened("MainMenu(Clone)");
		Assert.Equal(MenuManager.MenuState.MAIN_MENU, MenuManager.state);
		Assert.Equal("banner", Assert.Single(AdNetwork.shown));
	}

	static HeaderBarListener Header()
	{
		return Attach<HeaderBarListener>(Obj("Header", null, "HeaderMenu"), h => { h.coinsLabel = Add<UILabel>("Coins"); h.teamLabel = Add<UILabel>("Team"); });
	}

	static AlertDialogManager Alert()
	{
		// The frame lets the dialog clone spawned by the opener appear. The manager is then
		// attached to that clone with its labels, and a second frame lets it wake before it is
		// returned.
		EngineHost.Frame();
		GameObject dialog = GameObject.Find("AlertDialog(Clone)");
		AlertDialogManager alert = Attach<AlertDialogManager>(dialog, a => { a.descriptionLabel = Add<UILabel>("Text", dialog); a.prizeLabel = Add<UILabel>("Prize", dialog); a.closeButton = Obj("Close", dialog); });
		EngineHost.Frame();
		return alert;
	}

	// Too few coins (price - 1) gives the coins alert; the exact price opens the fee dialog, whose
	// confirm takes the fee, unlocks and starts; once unlocked the mode starts at once.
	void PaidMode(Action<SelectionMenuListener> open, int price, string key, string menuName, GameModeManager.GameMode mode, Func<SelectionMenuListener, GameObject> lockIcon)
	{
		// The header's coin label is kept to check later that it shows the balance left after the
		// fee.
		UILabel coins = Header().coinsLabel;
		GameConstants.updateCoins(price - 1);
		SelectionMenuListener menu = Selection();
		EngineHost.Frame();
		open(menu);
		EngineHost.Frame();
		Assert.NotNull(GameObject.Find("CoinsAlertDialog(Clone)"));
		Assert.Null(GameObject.Find("AlertDialog(Clone)"));
		Assert.Equal(price, CoinsAlertMenuListener.itemCost);
		// The selection menu stays alive under the coins alert.
		Assert.True(root);
		GameConstants.updateCoins(price);
		open(menu);
		// The fee text is a static set by the opener, so it can be read before the dialog object
		// is found.
		Assert.Contains(price + " coins", AlertDialogManager.descriptionText);
		AlertDialogManager alert = Alert();
		Assert.Equal(AlertDialogManager.descriptionText, alert.descriptionLabel.text);
		Assert.True(root);
		alert.ConfirmButtonClicked();
		Opened(menuName);
		Assert.False(alert);
		// The balance equals the price, so it falls exactly to zero.
		Assert.Equal(0, GameConstants.getCoins());
		Assert.Equal("0", coins.text);
		Assert.True(GameConstants.isItemUnlocked(key));
		Assert.Equal(mode, GameModeManager.mode);
		// Renaming the first menu keeps Opened's Find from matching it on the second run.
		GameObject.Find(menuName).name = "Old";
		// Resetting the mode proves that the second open sets it again.
		GameModeManager.mode = GameModeManager.GameMode.QUICK_MATCH;
		menu = Selection();
		// The icon is captured before the frame in which the menu hides unlocked modes. After that
		// frame it must be destroyed.
		GameObject icon = lockIcon(menu);
		EngineHost.Frame();
		Assert.False(icon);
		open(menu);
		Opened(menuName);
		Assert.Equal(mode, GameModeManager.mode);
		// Opening an unlocked mode charges nothing more.
		Assert.Equal(0, GameConstants.getCoins());
	}

	[Fact]
	public void TournamentAsksForCoinsThenChargesTheFeeThenStarts()
	{
		PaidMode(m => m.Opentournament(), GameConstants.coinsToUnlockTournament, "Tournament", "TournamentLevelsMenu(Clone)", GameModeManager.GameMode.TOURNAMENT, m => m.lockIconTournamentGameObject);
		Assert.Equal(MenuManager.MenuState.TOURNAMENT_MENU, MenuManager.state);
	}

	[Fact]
	public void WorldCupAsksForCoinsThenChargesTheFeeThenStarts()
	{
		PaidMode(m => m.OpenWorldCup(), GameConstants.coinsToUnlockWorldCup, "WorldCup", "WorldMapMenu(Clone)", GameModeManager.GameMode.WORLDMAP, m => m.lockIconWorldcupGameObject);
	}

	[Fact]
	public void FeeDialogAnswersOnlyItsOpenerOnceAndForgetsItsPrize()
	{
		UILabel coins = Header().coinsLabel;
		// The world cup fee takes 1500 down to "500", and the tournament fee then takes 500 down
		// to 0.
		GameConstants.updateCoins(1500);
		SelectionMenuListener menu = Selection();
		menu.Opentournament();
		AlertDialogManager fee = Alert();
		Assert.True(fee.prizeLabel.gameObject.activeSelf);
		// Cancelling the tournament fee must neither charge nor unlock. A later confirm then
		// unlocks only the world cup that opened the new dialog.
		fee.CancelButtonClicked();
		menu.OpenWorldCup();
		Alert().ConfirmButtonClicked();
		Opened("WorldMapMenu(Clone)");
		Assert.True(GameConstants.isWorldcupUnlocked());
		Assert.False(GameConstants.isTournamentUnlock());
		Assert.Equal("500", coins.text);
		menu = Selection();
		menu.Opentournament();
		Alert().CancelButtonClicked();
		menu.Opentournament();
		Alert().ConfirmButtonClicked();
		Opened("TournamentLevelsMenu(Clone)");
		Assert.Equal(0, GameConstants.getCoins());
		Assert.True(GameConstants.isTournamentUnlock());
		// The dialog is spawned with no opener. Its prize label must stay hidden, which shows that
		// the earlier prize is not carried over.
		UnityEngine.Object.Instantiate(Resources.Load("SubMenus/AlertDialog"));
		Assert.False(Alert().prizeLabel.gameObject.activeSelf);
	}

	[Fact]
	public void CoinsAlertShowsTheShortfallAndAVideoEarnsCoinsTheHeaderShowsWithTheSavedTeam()
	{
		// The fresh state holds 100 coins, as the reward check below shows, so the shortfall reads
		// 500 − 100 = 400.
		CoinsAlertMenuListener.itemCost = 500;
		CoinsAlertMenuListener.itemName = "Tournament Mode";
		Add<AdController>("Ads", null, "UI");
		GameConstants.saveMySelectedTeam("Asia", 1);
		// Clearing the team makes the header load it from the save: Asia with index 1 shows
		// "Japan".
		GameConstants.mySelectedTeam = null;
		HeaderBarListener header = Header();
		CoinsAlertMenuListener alert = CoinsAlert();
		Assert.Equal("500", alert.itemCostLabel.text);
		Assert.Equal("Tournament Mode", alert.itemNameLabel.text);
		Assert.StartsWith("400 More Needed", alert.descriptionLabel.text);
		alert.WatchVideoAdsClicked();
		Assert.Equal(100 + AdController.rewardedVideoCoins, GameConstants.getCoins());
		Assert.Equal(GameConstants.getCoins().ToString(), header.coinsLabel.text);
		Assert.Equal("Japan", header.teamLabel.text);
		// Right after the reward the description still shows 400. It is refreshed only after time
		// passes, to 400 minus the reward.
		Assert.StartsWith("400 ", alert.descriptionLabel.text);
		EngineHost.Run(2);
		Assert.StartsWith(400 - AdController.rewardedVideoCoins + " More Needed", alert.descriptionLabel.text);
		alert.OKButtonClicked();
		EngineHost.Frame();
		Assert.False(root);
		// Cancel on a fresh alert closes it just as OK did.
		CoinsAlert().CancelButtonClicked();
		EngineHost.Frame();
		Assert.False(root);
	}

	[Fact]
	public void WorldMapShowsUnlocksAndAnUnlockedTeamOpensTheVersusMenu()
	{
		GameConstants.unlockItem("Asia");
		WorldMapMenuListener map = Map();
		for (int i = 0; i < 5; i++)
		{
			// Only America (0) and the unlocked Asia (3) are open: their locks are hidden and
			// their sprites enabled. Only Asia's color tween runs.
			bool open = i == 0 || i == 3;
			Assert.Equal(!open, cLocks[i].activeSelf);
			Assert.Equal(open, Cont(i).GetComponent<UISprite>().enabled);
			Assert.Equal(i == 3, Cont(i).GetComponent<TweenColor>().enabled);
		}
		// The pointer lands elsewhere than in the default-unlock test, which expects (-76, 283,
		// 0).
		Assert.Equal(new Vector3(662, 189, 0), pointer.transform.localPosition);
		map.SelectContinent(Cont(0));
		Assert.False(conts.activeSelf);
		Assert.True(countries.activeSelf);
		Shows(ControllerScript.AmericanTeams);
		// With only team 0 open, the video button is offered on the lock parent of team 1.
		TeamLocks(0, locks[1].transform.parent.gameObject);
		map.SelectCountry(slots[0]);
		Opened("VersusMenu(Clone)");
		Assert.Equal("USA", ControllerScript.team2Name);
		Assert.Equal(1, GameConstants.selectedCountry);
	}

	[Fact]
	public void RewardedVideoUnlocksTheNextTeamAndShowsTheContinentsTeams()
	{
		Add<AdController>("Ads", null, "UI");
		WorldMapMenuListener map = Map();
		Assert.Equal(new Vector3(-76, 283, 0), pointer.transform.localPosition);
		map.SelectContinent(Cont(0));
		// The rewarded video unlocks America_1, sets the reward state back to Insufficient and
		// redraws the teams. The last open team becomes 1, and the video moves to team 2.
		map.watchVideoButton();
		Assert.True(GameConstants.isItemUnlocked("America_1"));
		Assert.Equal(GameConstants.AdRewardStates.Insufficient, GameConstants.rewardCurrentState);
		Assert.False(conts.activeSelf);
		Assert.True(countries.activeSelf);
		Shows(ControllerScript.AmericanTeams);
		TeamLocks(1, locks[2].transform.parent.gameObject);
	}

	[Fact]
	public void WorldMapBackGoesFromTeamsToContinentsThenToTheMainMenu()
	{
		WorldMapMenuListener map = Map();
		map.SelectContinent(Cont(0));
		// The first back returns from teams to continents and hides every slot. The second leaves
		// for the main menu.
		map.backButtonClicked();
		Assert.All(slots, s => Assert.False(s.activeSelf));
		Assert.True(conts.activeSelf);
		Assert.False(countries.activeSelf);
		map.backButtonClicked();
		Opened("MainMenu(Clone)");
	}

	[Fact]
	public void LockedContinentGivesAnAlertLockedTeamOnlyRecordsItsPriceAndTheLastTeamHidesTheVideo()
	{
		WorldMapMenuListener map = Map();
		// A locked continent raises an alert mentioning "unlock", and the map stays on the
		// continents.
		map.SelectContinent(Cont(1));
		Assert.NotNull(GameObject.Find("AlertDialog(Clone)"));
		Assert.Contains("unlock", AlertDialogManager.descriptionText);
		Assert.True(conts.activeSelf);
		Assert.False(countries.activeSelf);
		map.SelectContinent(Cont(0));
		// A locked team opens no versus menu. It only records its number and a needed price of 50.
		map.SelectCountry(slots[2]);
		EngineHost.Frame();
		Assert.Null(GameObject.Find("VersusMenu(Clone)"));
		Assert.True(root);
		Assert.Equal(2, GameConstants.selectedCountry);
		Assert.Equal(50, GameConstants.neededCoins);
		for (int i = 1; i < 5; i++) GameConstants.unlockItem("America_" + i);
		// With teams 1–4 unlocked, redrawing leaves no lock shown and hides the video button.
		map.SelectContinentAgain("America");
		TeamLocks(4, null);
	}

	[Fact]
	public void TimeOfDayIsSavedBeforeTheMatchLoadsAndBackOpensTheMainMenu()
	{
		GameObject versus = Obj("Versus", null, "VersusMenu");
		root = Obj("TimeMenu");
		TimeSelectionMenu menu = Add<TimeSelectionMenu>("Buttons", root);
		EngineHost.Frame();
		// Starting the time menu destroys the object tagged VersusMenu.
		Assert.False(versus);
		Action[] clicks = { menu.daytimeClicked, menu.nightTimeClicked, menu.stadiumClicked };
		for (int i = 0; i < 3; i++)
		{
			// Clearing the level name proves that each click does its own load.
			Application.loadedLevelName = null;
			clicks[i]();
			// Day, night and stadium save 1, 2 and 3 under "TimeSelected", and each then loads
			// "Cut".
			Assert.Equal(i + 1, PlayerPrefs.GetInt("TimeSelected"));
			Assert.Equal("Cut", Application.loadedLevelName);
		}
		menu.BackButtonClicked();
		Opened("MainMenu(Clone)");
	}
}
