using UnityEngine;
using Xunit;
using CS = Camera_Game.CameraState;
using M = GameModeManager.GameMode;
using TS = TrainingPopUps.TutorialState;

public class MatchTests : SceneTest
{
	InGameState game;
	Ring ring;
	Sphere ball;
	GameObject owner;

	/// <summary>
	/// Views sit at x = 1, 2 and 3, so the camera's x tells which one is active.
	/// </summary>
	static Transform View(float x)
	{
		Transform t = Obj("View" + x).transform;
		t.position = new Vector3(x, 0, 0);
		return t;
	}

	/// <summary>
	/// The camera is tagged MainCamera, and blockButton is set before InGameState wakes.
	/// </summary>
	InGameState Game()
	{
		GameObject cam = Obj("Camera", null, "MainCamera");
		cam.AddComponent<Camera>();
		return game = Attach<InGameState>(cam, g => g.blockButton = Obj("Block"));
	}

	void Field(M mode)
	{
		GameModeManager.mode = mode;
		// The mode is set before the camera and ring scripts wake.
		Attach<Camera_Game>(Game().gameObject, c => { c.normalView = View(1); c.lowView = View(2); c.behindView = View(3); });
		ring = Attach<Ring>(Obj("Ring", null, "PlayerRing"), r => r.replayButton = Obj("Replay"));
		ball = Add<Sphere>("Ball");
	}

	HudmanagerScript Hud(M mode, float distance, string tag = "PlayerTeam")
	{
		Field(mode);
		owner = Add<Player>("Owner", null, tag).gameObject;
		// The ring is at the origin, so x is the distance to the hoop: 5 gives
		// goalDistanceFromPlayer 5.
		owner.transform.position = new Vector3(distance, 0, 0);
		ball.owner = owner;
		return Attach<HudmanagerScript>(Obj("Hud"), h => { h.sphere = ball.gameObject; h.cameraName = Add<UILabel>("CamNo"); h.dunkNo = Add<UILabel>("DunkNo"); h.playerDunkTexture = new[] { Obj("Hint0"), Obj("Hint1") }; h.dunkAvailabilty = Obj("Avail"); h.dunkButton = Obj("Dunk"); h.passButton = Obj("Pass"); });
	}

	TrainingPopUps Tutorial()
	{
		return Attach<TrainingPopUps>(Obj("PopUps"), t => { t.sphere = ball.gameObject; t.passBtn = Obj("TPass"); t.shootBtn = Add<UISprite>("TShoot").gameObject; t.dunkBtn = Add<UISprite>("TDunk").gameObject; t.dunkArea = Obj("Area"); t.cameraBtn = Obj("TCam"); t.message = Add<UILabel>("Msg"); t.bg = Obj("Bg"); });
	}

	static UILabel Label(string name)
	{
		UILabel label = Add<UILabel>(name);
		label.gameObject.AddComponent<HudScript>();
		return label;
	}

	UILabel Score()
	{
		UILabel score = Add<UILabel>("Score");
		score.gameObject.AddComponent<ScoreHUD>();
		// Distinct scores, so "12 - 8" shows the local side first.
		game.score_local = 12;
		game.score_visiting = 8;
		return score;
	}

	static chscore Panel(M mode, int challenge)
	{
		GameModeManager.mode = mode;
		koGameConstants.ChallangeNumber = challenge;
		return Attach<chscore>(Obj("Panel"), c => { c.challange = Add<UILabel>("Ch"); c.me = Add<UILabel>("Me"); c.opflag = Obj("Flag"); });
	}

	SoundDetection Net()
	{
		Field(M.QUICK_MATCH);
		SoundDetection net = Add<AudioSource>("Net").gameObject.AddComponent<SoundDetection>();
		net.hitSoundClip = new AudioClip();
		EngineHost.Frame();
		return net;
	}

	static void Hit(SoundDetection net, string tag)
	{
		// Collisions are delivered by SendMessage, with a tagged hitter as the other object.
		net.gameObject.SendMessage("OnCollisionEnter", new Collision(Obj("Hitter", null, tag)));
	}

	static void Step(float seconds, TS state)
	{
		// The state must not have changed 0.1 s before the given time and must have changed 0.05 s
		// after it: Step(3, ...) checks at 2.9 s and 3.05 s.
		EngineHost.Run(seconds - 0.1f);
		Assert.NotEqual(state, TrainingPopUps.state);
		EngineHost.Run(0.15f);
		Assert.Equal(state, TrainingPopUps.state);
	}

	[Fact]
	public void TeamLabelsShowThreeLetterCodesAndPauseOpensTheMenuWhileTimeRuns()
	{
		GameConstants.mySelectedTeam = "Brazil";
		ControllerScript.team2Name = "Canada";
		UILabel team1 = Label("Team1Name"), team2 = Label("Team2Name");
		GameObject pause = Add<HudScript>("PauseButton").gameObject;
		EngineHost.Frame();
		Assert.Equal("BRA", team1.text);
		Assert.Equal("CAN", team2.text);
		// With time stopped the pause button opens nothing.
		Time.timeScale = 0;
		pause.SendMessage("OnClick");
		Assert.Null(GameObject.Find("PauseMenu(Clone)"));
		Time.timeScale = 1;
		pause.SendMessage("OnClick");
		Assert.NotNull(GameObject.Find("PauseMenu(Clone)"));
	}

	[Fact]
	public void ScoreShowsLocalAndVisitingInAMatch()
	{
		Game();
		UILabel score = Score();
		EngineHost.Frame();
		Assert.Equal("12 - 8", score.text);
	}

	[Fact]
	public void TrainingHudShowsOnlyTheLocalSide()
	{
		GameModeManager.mode = M.TRAINING;
		GameConstants.mySelectedTeam = "Brazil";
		ControllerScript.team2Name = "Canada";
		UILabel team2 = Label("Team2Name");
		Game();
		UILabel score = Score();
		EngineHost.Frame();
		Assert.Equal("", team2.text);
		Assert.Equal("12", score.text);
	}

	[Fact]
	public void ChallengePanelShowsTheChallengeAndShotsOfItsTarget()
	{
		ControllerScript.shootNo = 2;
		chscore panel = Panel(M.TRAINING, 1);
		EngineHost.Frame();
		// Challenge 1 has a target of 5 shots, so 2 shots read "2/5".
		Assert.Equal("Challange No 1", panel.challange.text);
		Assert.Equal("2/5", panel.me.text);
		Assert.False(panel.opflag.activeSelf);
	}

	[Fact]
	public void ChallengePanelCountsPerChallengeAndHidesOutsideChallenges()
	{
		chscore panel = Panel(M.Level1, 7);
		EngineHost.Frame();
		// Challenge 7 has a target of 10 shots; challenge 3 shows no count.
		Assert.Equal("0/10", panel.me.text);
		koGameConstants.ChallangeNumber = 3;
		EngineHost.Frame();
		Assert.Equal("", panel.me.text);
		chscore other = Panel(M.QUICK_MATCH, 1);
		EngineHost.Frame();
		Assert.False(other.gameObject.activeSelf);
	}

	[Fact]
	public void OwnedBallNearTheHoopShowsPassDunkAndTheDunkHint()
	{
		HudmanagerScript hud = Hud(M.QUICK_MATCH, 5);
		EngineHost.Frame();
		Assert.Equal(5f, ball.goalDistanceFromPlayer);
		Assert.True(hud.passButton.activeSelf && hud.dunkButton.activeSelf && hud.dunkAvailabilty.activeSelf);
		Assert.False(hud.playerDunkTexture[0].activeSelf);
		hud.dunkButtonClicked();
		EngineHost.Frame();
		Assert.True(hud.playerDunkTexture[0].activeSelf);
		Assert.False(hud.playerDunkTexture[1].activeSelf);
	}

	[Fact]
	public void ButtonsSetTheBallFlagsAndShootClearsThemASecondLater()
	{
		HudmanagerScript hud = Hud(M.QUICK_MATCH, 5);
		EngineHost.Frame();
		hud.passButtonClicked();
		Assert.True(ball.passButtonEnded);
		hud.passButtonReleased();
		Assert.False(ball.passButtonEnded);
		hud.dunkButtonClicked();
		Assert.True(ball.dunkButtonEnded);
		// Dunk sets the speed factor to 3; shoot clears the dunk flag and the factor.
		Assert.Equal(3f, Player.playerSpeedFactor);
		hud.shootButtonClicked();
		Assert.True(ball.shootButtonEnded);
		Assert.False(ball.dunkButtonEnded);
		Assert.Equal(0f, Player.playerSpeedFactor);
		// The shoot flag lasts one second: still set at 0.9 s and cleared by 1.05 s.
		EngineHost.Run(0.9f);
		Assert.True(ball.shootButtonEnded);
		EngineHost.Run(0.15f);
		Assert.False(ball.shootButtonEnded);
	}

	[Fact]
	public void CameraButtonCyclesTheLabelStateAndView()
	{
		HudmanagerScript hud = Hud(M.KNOCKOUT, 5);
		EngineHost.Frame();
		Assert.Equal("1", hud.cameraName.text);
		Assert.Equal(CS.NORMAL, Camera_Game.state);
		Assert.Equal(1f, game.transform.position.x);
		// Each press moves 1, 2, 3 and back to 1, and the camera jumps to that view's x.
		foreach (var (label, state, x) in new[] { ("2", CS.LOW_CAMERA, 2f), ("3", CS.BEHIND, 3f), ("1", CS.NORMAL, 1f) })
		{
			hud.changeCameraAngle();
			Assert.Equal(label, hud.cameraName.text);
			Assert.Equal(state, Camera_Game.state);
			Assert.Equal(x, game.transform.position.x);
		}
	}

	[Fact]
	public void ReplayButtonHidesTheRingsReplayButton()
	{
		HudmanagerScript hud = Hud(M.QUICK_MATCH, 5);
		EngineHost.Frame();
		hud.replayButtonClicked();
		Assert.False(ring.replayButton.activeSelf);
	}

	[Fact]
	public void DunkButtonNeedsNineUnitsAPlayerOwnerOutOfThrowInAndDunksLeft()
	{
		// At 10 units the dunk button stays hidden but the click still shows the hint; at 8 units
		// it shows only out of throw-in and with dunks left.
		HudmanagerScript hud = Hud(M.QUICK_MATCH, 10);
		Player player = owner.GetComponent<Player>();
		EngineHost.Frame();
		hud.dunkButtonClicked();
		EngineHost.Frame();
		Assert.True(hud.playerDunkTexture[0].activeSelf);
		Assert.False(hud.dunkButton.activeSelf);
		owner.transform.position = new Vector3(8, 0, 0);
		player.state = Player.Player_State.THROW_IN;
		EngineHost.Frame();
		Assert.False(hud.dunkButton.activeSelf);
		player.state = Player.Player_State.CONTROLLING;
		game.totalPlayerDunks = 0;
		EngineHost.Frame();
		Assert.False(hud.dunkAvailabilty.activeSelf || hud.dunkButton.activeSelf);
		game.totalPlayerDunks = 2;
		EngineHost.Frame();
		Assert.True(hud.dunkButton.activeSelf);
		Assert.Equal("2", hud.dunkNo.text);
	}

	[Fact]
	public void OpponentBallHidesPassAndDunkAndClearsThePassFlag()
	{
		HudmanagerScript hud = Hud(M.QUICK_MATCH, 5, "OponentTeam");
		EngineHost.Frame();
		// The factor is zeroed first, so the check shows an opponent's ball gets no dunk speed-up.
		Player.playerSpeedFactor = 0;
		ball.passButtonEnded = true;
		hud.dunkButtonClicked();
		EngineHost.Frame();
		Assert.False(hud.passButton.activeSelf || hud.dunkButton.activeSelf || ball.passButtonEnded || ball.dunkButtonEnded);
		Assert.Equal(0f, Player.playerSpeedFactor);
	}

	[Fact]
	public void DunkHintFollowsTheRoundAndHidesWhileTimeIsScaled()
	{
		HudmanagerScript hud = Hud(M.QUICK_MATCH, 5);
		// Round 1 picks the second hint; any time scale other than 1 hides it.
		game.roundCount = 1;
		EngineHost.Frame();
		hud.dunkButtonClicked();
		EngineHost.Frame();
		Assert.True(hud.playerDunkTexture[1].activeSelf);
		Assert.False(hud.playerDunkTexture[0].activeSelf);
		Time.timeScale = 0.5f;
		EngineHost.Frame();
		Assert.False(hud.playerDunkTexture[1].activeSelf);
	}

	[Fact]
	public void TutorialStepsThroughPassShootDunkAndCameraToTheMenu()
	{
		HudmanagerScript hud = Hud(M.TRAINING, 20);
		// No owner at first, so the tutorial must wait in NO_OWNER.
		ball.owner = null;
		TrainingPopUps tutorial = Tutorial();
		EngineHost.Frame();
		Assert.Equal(TS.NO_OWNER, TrainingPopUps.state);
		Assert.False(tutorial.passBtn.activeSelf);
		ball.owner = owner;
		EngineHost.Frame();
		Assert.Equal(TS.PASS, TrainingPopUps.state);
		Assert.True(tutorial.passBtn.activeSelf);
		Assert.NotNull(tutorial.passBtn.GetComponent<iTween>());
		tutorial.passPerformed();
		Step(3, TS.SHOOT);
		tutorial.shootPerformed();
		Step(2, TS.DUNK);
		tutorial.dunkPerformed();
		Step(3, TS.CAMERA);
		// Four camera changes finish the camera step.
		for (int i = 0; i < 4; i++) hud.changeCameraAngle();
		EngineHost.Frame();
		Assert.Equal(TS.FINISHED, TrainingPopUps.state);
		// The menu loads about eight seconds after finishing: not at 7.9 s, done by 8.05 s.
		EngineHost.Run(7.9f);
		Assert.Null(Application.loadedLevelName);
		EngineHost.Run(0.15f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(GameConstants.isItemUnlocked("HowToPlay"));
	}

	[Fact]
	public void ShootingChallengeIsWonAfterTheRequiredShots()
	{
		Field(M.Level1);
		TrainingPopUps tutorial = Tutorial();
		EngineHost.Frame();
		// One shot short of challangeRate, with a second for the shot flag to clear, is not yet a
		// win.
		for (int i = 1; i < ControllerScript.challangeRate; i++) tutorial.shootPerformed();
		EngineHost.Run(1.1f);
		Assert.Null(GameObject.Find("ChallangeWonMenu(Clone)"));
		tutorial.shootPerformed();
		EngineHost.Run(1.1f);
		Assert.NotNull(GameObject.Find("ChallangeWonMenu(Clone)"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ShootingChallengeIsLostWhenTheClockReads25_59()
	{
		Field(M.Level1);
		Tutorial();
		EngineHost.Frame();
		// 1500 s is 25:00, no loss yet; adding 59.5 s reaches 25:59.5, which loses.
		EngineHost.Frame(1500f);
		Assert.Null(GameObject.Find("ChallangeLostMenu(Clone)"));
		EngineHost.Frame(59.5f);
		Assert.NotNull(GameObject.Find("ChallangeLostMenu(Clone)"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TutorialKeepsOneInstanceAndHidesOutsideTrainingModes()
	{
		Field(M.QUICK_MATCH);
		// The second copy destroys itself in the first frame; outside training the first one
		// hides.
		TrainingPopUps first = Tutorial(), second = Tutorial();
		EngineHost.Frame();
		Assert.False(second.gameObject);
		Assert.Same(first, TrainingPopUps.instance);
		Assert.False(first.gameObject.activeSelf);
	}

	[Fact]
	public void BallHittingTheRingPlaysTheHitSound()
	{
		SoundDetection net = Net();
		Hit(net, "Ball");
		Assert.Same(net.hitSoundClip, Assert.Single(net.GetComponent<AudioSource>().playedOneShots));
	}

	[Fact]
	public void RingSoundNeedsTheBallAndSoundOnAndOnlyOpponentShotsKeepAccuracy()
	{
		SoundDetection net = Net();
		game.shouldPlayerAccuracyFactorAdded = true;
		ring.isAccuracyFactorAdded = true;
		game.lastTouched = Obj("Opponent", null, "OponentTeam");
		// A hitter that is not the ball changes nothing.
		Hit(net, "Untagged");
		Assert.True(game.shouldPlayerAccuracyFactorAdded);
		ring.isAccuracyFactorAdded = false;
		// With sound off the ball still updates the accuracy flag but plays nothing.
		ControllerScript.toggleSoundOnOff(false);
		Hit(net, "Ball");
		Assert.False(game.shouldPlayerAccuracyFactorAdded);
		Assert.Empty(net.GetComponent<AudioSource>().playedOneShots);
	}

	[Fact]
	public void ShieldShowsTheSavedTeamsSprite()
	{
		PlayerPrefs.SetString("LocalTeam", "Brazil");
		SpriteRenderer shield = Add<SpriteRenderer>("Shield");
		shield.gameObject.AddComponent<SetShield>().localOrVisiting = "LocalTeam";
		EngineHost.Frame();
		// The sprite path is "Textures/Shield_" plus the saved team.
		Assert.Equal("Textures/Shield_Brazil", shield.sprite.name);
	}

	[Fact]
	public void SpriteSheetShowsTheFrameForTheLevelTime()
	{
		Renderer fx = Add<Renderer>("Fx");
		SpriteSheet sheet = fx.gameObject.AddComponent<SpriteSheet>();
		sheet._uvTieX = 4;
		sheet._uvTieY = 2;
		// A 4 by 2 sheet gives a tile scale of 0.25 by 0.5; at 1.35 s of level time the offset is
		// one tile across, (0.25, 0).
		EngineHost.Frame(1.35f);
		Assert.Equal(new Vector2(0.25f, 0), fx.material.GetTextureOffset("_MainTex"));
		Assert.Equal(new Vector2(0.25f, 0.5f), fx.material.GetTextureScale("_MainTex"));
	}

	[Fact]
	public void SpriteSheetWithoutARendererDisablesItself()
	{
		SpriteSheet sheet = Add<SpriteSheet>("Fx");
		EngineHost.Frame();
		Assert.False(sheet.enabled);
	}

	[Fact]
	public void SkipButtonHidesItself()
	{
		GameObject skip = Add<SkipMenuListener>("btnSkip").gameObject;
		skip.SendMessage("OnClick");
		Assert.False(skip.activeSelf);
	}
}
