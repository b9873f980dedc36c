using System.Linq;
using UnityEngine;
using Xunit;
using Events = UnityEngine.Analytics.Analytics;
using Mode = GameModeManager.GameMode;

public class DialogTests : SceneTest
{
	GameObject joystick, row, restart;
	AudioSource crowd;
	UISprite music, replay;

	static string[] Sent()
	{
		// Flattens each event into "Name:key=value,..." so whole sequences compare as strings, for
		// example "LevelNumber:level=3"; an event with no parameters ends in a bare colon.
		return Events.sent.Select(e => e.Key + ":" + string.Join(",", e.Value.Select(p => p.Key + "=" + p.Value))).ToArray();
	}

	static RemoveBreakTimeVideoDialogListener Dialog(string name)
	{
		// The listener sits on a "Buttons" child, so tests reach the dialog root through
		// transform.parent; the root is what a close destroys. Each test passes the root name of
		// the dialog it imitates.
		GameObject root = Obj(name), body = Obj("Body", root);
		return Attach<RemoveBreakTimeVideoDialogListener>(Obj("Buttons", root), d => d.alertBoxBody = body);
	}

	static UISprite Summary(string name)
	{
		UISprite sprite = Add<UISprite>(name);
		sprite.gameObject.AddComponent<MatchSummaryMenuListener>();
		return sprite;
	}

	/// <summary>
	/// The mode is set before the listener wakes. The crowd is already playing, so a test can see
	/// pausing stop it. The closing frame runs Start.
	/// </summary>
	PauseMenuListener Pause(Mode mode)
	{
		GameModeManager.mode = mode;
		crowd = Add<SoundEffectManager>("Sound").crowdSound = Obj("Crowd").AddComponent<AudioSource>();
		crowd.Play();
		joystick = Obj("Joystick", null, "MobileJoystick");
		GameObject menu = Obj("PauseMenu(Clone)");
		row = Obj("ReplayRow", menu);
		music = Add<UISprite>("Music", menu);
		replay = Add<UISprite>("Replay", row);
		restart = Obj("Restart", menu);
		PauseMenuListener pause = Attach<PauseMenuListener>(Obj("Buttons", menu), p => { p.musicStatus = music.gameObject; p.autoReplayStatus = replay.gameObject; p.restartButton = restart; });
		EngineHost.Frame();
		return pause;
	}

	[Fact]
	public void RateNowOpensTheStoreAndRecordsTheRatingWhileLaterOnlyCloses()
	{
		// Both dialogs share one name, so each button is checked against its own root.
		GameObject later = Obj("RateUsMenu(Clone)"), rate = Obj("RateUsMenu(Clone)");
		RateUsMenuListener laterScript = Add<RateUsMenuListener>("Buttons", later), rateScript = Add<RateUsMenuListener>("Buttons", rate);
		EngineHost.Frame();
		laterScript.LaterButtonClicked();
		EngineHost.Frame();
		Assert.False(later);
		Assert.Empty(Application.openedURLs);
		// Choosing Later must not record a rating.
		Assert.False(AndroidNativeConstants.hasUserRatedApp());
		rateScript.RateNowButtonClicked();
		EngineHost.Frame();
		Assert.Equal(AndroidNativeConstants.ratepopubUrl, Assert.Single(Application.openedURLs));
		Assert.EndsWith("id=" + Application.identifier, AndroidNativeConstants.ratepopubUrl);
		Assert.True(AndroidNativeConstants.hasUserRatedApp());
		Assert.False(rate);
	}

	[Fact]
	public void RatingIsRecordedAndFacebookOpensInTheAppOnlyWhenInstalled()
	{
		Assert.False(AndroidNativeConstants.hasUserRatedApp());
		AndroidNativeConstants.userHasRatedApp();
		Assert.True(AndroidNativeConstants.hasUserRatedApp());
		AndroidNativeConstants.OpenFacebookPage();
		// The first open ran before the app was installed and went to the website; this one goes
		// to the app.
		AndroidJavaObject.installedPackages.Add("com.facebook.katana");
		AndroidNativeConstants.OpenFacebookPage();
		Assert.Equal(new[] { "http://facebook.com/", "fb://profile/" }, Application.openedURLs);
	}

	[Fact]
	public void OnlyAStoredOneCountsAsRatedAndOtherFacebookAppsOpenTheWebsite()
	{
		// A stored 2 is not a rating; only 1 counts.
		PlayerPrefs.SetInt("isAppRate", 2);
		Assert.False(AndroidNativeConstants.hasUserRatedApp());
		AndroidJavaObject.installedPackages.AddRange(new[] { "com.facebook.orca", "com.facebook.lite" });
		AndroidNativeConstants.OpenFacebookPage();
		Assert.Equal("http://facebook.com/", Assert.Single(Application.openedURLs));
	}

	[Fact]
	public void NewMaximumLevelIsSentOnceAndStoredAndHighLevelsAreSentApart()
	{
		GameConstants.MapLevelNo = 3;
		AnalyticConstants.UpdateAnalytics();
		AnalyticConstants.UpdateAnalytics();
		GameConstants.MapLevelNo = 7;
		AnalyticConstants.UpdateAnalytics();
		Assert.Equal(new[] { "LevelNumber:level=3", "LevelNumber:levelHigh=7" }, Sent());
		Assert.Equal(3, AnalyticConstants.getinitialMaximumLevelPlayed());
		Assert.Equal(7, AnalyticConstants.getMaximumLevelPlayed());
		// The in-memory values are zeroed, so InitalCalls must reload 3 and 7 from storage.
		AnalyticConstants.MaximumLevelPlayed = AnalyticConstants.initialMaximumLevelPlayed = 0;
		AnalyticConstants.InitalCalls();
		Assert.Equal(3, AnalyticConstants.initialMaximumLevelPlayed);
		Assert.Equal(7, AnalyticConstants.MaximumLevelPlayed);
	}

	[Fact]
	public void LevelsUpToTheStoredMaximumSendNothingWhileHighLevelsSendEveryTime()
	{
		AnalyticConstants.saveinitialMaximumLevelPlayed(4);
		AnalyticConstants.InitalCalls();
		// With a stored maximum of 4, levels 0, 2 and 4 send nothing, 5 sends level=5 and becomes
		// the stored initial maximum, and each 6 sends levelHigh=6.
		foreach (int level in new[] { 0, 2, 4, 5, 6, 6 })
		{
			GameConstants.MapLevelNo = level;
			AnalyticConstants.UpdateAnalytics();
		}
		Assert.Equal(new[] { "LevelNumber:level=5", "LevelNumber:levelHigh=6", "LevelNumber:levelHigh=6" }, Sent());
		Assert.Equal(5, AnalyticConstants.getinitialMaximumLevelPlayed());
	}

	[Fact]
	public void BreakTimeDialogShowsAnAdPausesAfterItsPopInAndResumesWhenClosed()
	{
		AdConstants.currentState = AdConstants.States.OnMainMenu;
		Add<AdController>("Ads", null, "UI");
		RemoveBreakTimeVideoDialogListener dialog = Dialog("UnlimitedEnergyDialog(Clone)");
		GameObject root = dialog.transform.parent.gameObject;
		// Opening the dialog alone changes the ad state and shows one interstitial.
		Assert.Equal(AdConstants.States.OnHalfSummaryMenu, AdConstants.currentState);
		Assert.Equal("interstitial", Assert.Single(AdNetwork.shown));
		// Time still runs at 0.5 s and has stopped by 0.6 s, so the pop-in ends between the two.
		EngineHost.Run(0.5f);
		Assert.Equal(1, Time.timeScale);
		EngineHost.Run(0.1f);
		Assert.Equal(0, Time.timeScale);
		dialog.closeDialogButtonClicked();
		EngineHost.Frame();
		Assert.False(root);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void EnergyIsUnlockedOnlyOnceThePurchaseIsPaidWhichClosesTheDialog()
	{
		RemoveBreakTimeVideoDialogListener dialog = Dialog("UnlimitedEnergyDialog(Clone)");
		GameObject root = dialog.transform.parent.gameObject;
		// 0.6 s lets the pop-in finish and stop time before buying, so the close must bring the
		// time scale back to 1.
		EngineHost.Run(0.6f);
		dialog.confirmPurchaseButtonClicked();
		EngineHost.Frame();
		// The click only starts the purchase; nothing unlocks and the dialog stays until
		// Billing.Pay reports it.
		Assert.False(PlayerPrefs.HasKey("UNLIMITED_ENERGY"));
		Assert.True(root);
		Billing.Pay("basketball2016.unlimitedenergy");
		EngineHost.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("UNLIMITED_ENERGY"));
		Assert.False(PlayerPrefs.HasKey(AndroidNativeConstants.REMOVE_ADS_KEY));
		Assert.False(root);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PaidRemoveAdsTurnsAdsOffAndOtherPurchasesUnlockNothing()
	{
		RemoveBreakTimeVideoDialogListener dialog = Dialog("RemoveAdsDialog(Clone)");
		GameObject root = dialog.transform.parent.gameObject;
		dialog.confirmPurchaseButtonClicked();
		Billing.Pay("basketball2016.removeads");
		EngineHost.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt(AndroidNativeConstants.REMOVE_ADS_KEY));
		Assert.False(root);
		AdConstants.currentState = AdConstants.States.OnMainMenu;
		// With ads removed, a state change shows no ad, as the last assert checks.
		Add<AdController>("Ads", null, "UI").ChangeState();
		dialog = Dialog("CoinsDialog(Clone)");
		root = dialog.transform.parent.gameObject;
		dialog.confirmPurchaseButtonClicked();
		Billing.Pay("basketball2016.unlimitedenergy");
		Billing.Pay("basketball2016.removeads");
		// Payments for other products leave this dialog open; only its own product closes it.
		EngineHost.Frame();
		Assert.True(root);
		dialog.InappPurchaseSuccessfull("basketball2016.coins");
		EngineHost.Frame();
		Assert.False(root);
		Assert.False(PlayerPrefs.HasKey("UNLIMITED_ENERGY"));
		Assert.Empty(AdNetwork.shown);
	}

	[Fact]
	public void HalfTimePlayResumesAndQuittingTheTournamentResetsItAndOpensTheMenu()
	{
		GameObject menu = Obj("HalfTimeMenu(Clone)");
		HalfTimeMenuListener half = Add<HalfTimeMenuListener>("Play", menu);
		// Time is stopped as it is during half time; the play button must restore it.
		Time.timeScale = 0;
		EngineHost.Frame();
		half.startMatchButtonClicked();
		EngineHost.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.False(menu);
		GameConstants.tournamentRound = 3;
		PlayerPrefs.SetInt("TournamentRound", 3);
		MenuManager.state = MenuManager.MenuState.TOURNAMENT_MENU;
		Add<LostMenuListener>("Quit", Obj("LostMenu(Clone)")).QuitTournament();
		Assert.Equal(0, GameConstants.tournamentRound);
		// The default of 3 would come back if the key were deleted, so passing means 0 was stored.
		Assert.Equal(0, PlayerPrefs.GetInt("TournamentRound", 3));
		Assert.Equal(MenuManager.MenuState.MAIN_MENU, MenuManager.state);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void WonSummaryShowsTheWinnerStopsTimeAndItsButtonsOpenMenuOrRematch()
	{
		GameConstants.mySelectedTeam = ControllerScript.winningTeam = "Brazil";
		ControllerScript.team2Name = "Spain";
		UISprite won = Summary("WonLogo"), lost = Summary("LostLogo");
		GameObject banner = Summary("WonOrLost").gameObject, draw = Summary("MatchDraw").gameObject;
		EngineHost.Frame();
		Assert.Equal("Brazil", won.spriteName);
		Assert.Equal("Spain", lost.spriteName);
		Assert.True(banner);
		Assert.False(draw);
		Assert.Equal(0, Time.timeScale);
		// Delivered by SendMessage, as NGUI sends a click.
		Summary("MainMenuButton").gameObject.SendMessage("OnClick");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Summary("RematchButton").gameObject.SendMessage("OnClick");
		Assert.Equal("Basket_Match", Application.loadedLevelName);
	}

	[Fact]
	public void LostSummarySwapsTheLogosAndADrawShowsBothTeamsUnderTheDrawBanner()
	{
		GameConstants.mySelectedTeam = "Brazil";
		ControllerScript.team2Name = ControllerScript.winningTeam = "Spain";
		// These are read before any frame, so the logos are set when the script wakes.
		Assert.Equal("Spain", Summary("WonLogo").spriteName);
		Assert.Equal("Brazil", Summary("LostLogo").spriteName);
		// In a draw your own team stays on the won logo and the draw banner replaces the result
		// banner.
		ControllerScript.matchDraw = true;
		UISprite won = Summary("WonLogo"), lost = Summary("LostLogo");
		GameObject banner = Summary("WonOrLost").gameObject, draw = Summary("MatchDraw").gameObject;
		EngineHost.Frame();
		Assert.Equal("Brazil", won.spriteName);
		Assert.Equal("Spain", lost.spriteName);
		Assert.False(banner);
		Assert.True(draw);
	}

	[Fact]
	public void PauseMenuPausesShowsTheSettingsAndResumesPlay()
	{
		PauseMenuListener pause = Pause(Mode.QUICK_MATCH);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("ON", music.spriteName);
		Assert.Equal("OFF", replay.spriteName);
		Assert.True(restart.activeSelf);
		Assert.False(row);
		Assert.False(crowd.isPlaying);
		Assert.False(joystick.activeSelf);
		pause.ResumeButtonClicked();
		EngineHost.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.True(crowd.isPlaying);
		Assert.True(joystick.activeSelf);
		Assert.False(pause);
	}

	[Fact]
	public void TournamentPauseHidesRestartAndEveryPlayKeepsTheSavedToggles()
	{
		// The toggles are saved before the menu opens, so it must show them rather than defaults.
		GameConstants.isEveryPlayVideoSupported = true;
		ControllerScript.toggleSoundOnOff(false);
		ControllerScript.AutoReplayOnOff(1);
		PauseMenuListener pause = Pause(Mode.TOURNAMENT);
		Assert.False(restart.activeSelf);
		Assert.True(row);
		Assert.Equal("OFF", music.spriteName);
		Assert.Equal("ON", replay.spriteName);
		pause.AutoEveryPlayReplayStatus();
		Assert.False(ControllerScript.isAutoReplayEnabled());
		pause.MusicStatus();
		Assert.True(ControllerScript.isSoundOn());
		// A second toggle turns the music off again; resuming then keeps the crowd silent.
		pause.MusicStatus();
		Assert.Equal("OFF", music.spriteName);
		pause.ResumeButtonClicked();
		Assert.False(ControllerScript.isSoundOn());
		Assert.False(crowd.isPlaying);
	}

	void EndsMatch(Mode mode)
	{
		// Cleared so each call checks its own scene load.
		Application.loadedLevelName = null;
		Pause(mode).EndMatchButtonClicked();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void EndingAMatchCountsAsFirstTimeForTheWholeRunThatRecordsTheFlag()
	{
		PauseMenuListener pause = Pause(Mode.QUICK_MATCH);
		ControllerScript.playedFirstTime();
		pause.EndMatchButtonClicked();
		// Until this flag is cleared the whole run counts as the first time; after it the next end
		// counts as "others".
		ControllerScript.recordedFirstTimeThisRun = false;
		Pause(Mode.QUICK_MATCH).EndMatchButtonClicked();
		Assert.Equal(new[] { "ManuallyEndMatch:firstTime:", "ManuallyEndMatch:others:" }, Sent());
	}

	[Fact]
	public void EndMatchSavesEachModesProgressAndRestartReloadsTheMatch()
	{
		Pause(Mode.QUICK_MATCH).RestartButtonClicked();
		Assert.Equal("Basket_Match", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.True(joystick.activeSelf);
		EndsMatch(Mode.QUICK_MATCH);
		Assert.Equal(1, Time.timeScale);
		Assert.True(joystick.activeSelf);
		// Each mode saves its own round under its own key; the World Cup instead records the
		// opponent as the winner.
		GameConstants.knockoutRound = 3;
		EndsMatch(Mode.KNOCKOUT);
		Assert.Equal(3, PlayerPrefs.GetInt("KnockoutRound"));
		GameConstants.tournamentRound = 2;
		EndsMatch(Mode.TOURNAMENT);
		Assert.Equal(2, PlayerPrefs.GetInt("TournamentRound"));
		ControllerScript.team2Name = "Spain";
		EndsMatch(Mode.WORLDCUP);
		Assert.Equal("Spain", ControllerScript.winningTeam);
		Assert.Equal("Spain", PlayerPrefs.GetString("wcWinningTeam"));
	}
}
