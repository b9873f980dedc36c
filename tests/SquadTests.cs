#pragma warning disable SYSLIB0011
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Assets.Plugins.SmartLevelsMap.Scripts;
using UnityEngine;
using Xunit;

public class SquadTests : SceneTest
{
	GameObject root, lineUp, swap, skill, team, lk, buy, up, ptr;
	GameObject[] cards = new GameObject[10], subs = new GameObject[5];
	PlayerLineUpManager lm;
	SubstitutePlayersList sl;
	PlayerSkillsManager sk;
	UILabel advice;
	UISlider rating;

	/// <summary>
	/// CoinsAlertMenuListener.itemCost is static and other tests set it. Zeroing it means a later
	/// price check reflects only the current test.
	/// </summary>
	public SquadTests() { CoinsAlertMenuListener.itemCost = 0; }

	/// <summary>
	/// The stat order matches Aggression, Dribling, Physical and BallControl, as the upgrade test's
	/// assertion shows.
	/// </summary>
	static TeamManagement P(int i, float a, float d, float p, float b) { return new TeamManagement("" + i, "P" + i, a, d, p, b); }

	// Saves ten players "P0".."P9" with all four stats s(slot); x replaces its own slot.
	static void Save(Func<int, float> s, TeamManagement x = null)
	{
		ArrayList r = new ArrayList();
		for (int i = 0; i < 10; i++) r.Add(P(i, s(i), s(i), s(i), s(i)));
		// The shirt number chooses the slot x overwrites, so it must be 0–9.
		if (x != null) r[int.Parse(x.ShirtNumber)] = x;
		PlayerListStorage.plistSave(r);
	}

	static TeamManagement Slot(int i) { return (TeamManagement)GameConstants.teamPlayerList[i]; }
	/// <summary>
	/// Badge children are sprites, so the labels come out as 0 number, 1 name, 2 skill, 3 team.
	/// </summary>
	static string Text(GameObject card, int i) { return card.GetComponentsInChildren<UILabel>()[i].text; }
	/// <summary>
	/// Child 0 is the badge. Index 1 is its battery sprite and 6 its tired marker.
	/// </summary>
	static GameObject Marker(GameObject card, int i) { return card.transform.GetChild(0).GetChild(i).gameObject; }

	static UILabel Localized(string name, GameObject parent)
	{
		UILabel label = Add<UILabel>(name, parent);
		label.gameObject.AddComponent<UILocalize>();
		return label;
	}

	void Squad()
	{
		root = Obj("Squad");
		lineUp = Obj("LineUp", root);
		swap = Obj("Swap", root);
		skill = Obj("Skills", root);
		swap.SetActive(false);
		skill.SetActive(false);
		team = Obj("TeamManager", root);
		advice = Localized("Advice", root);
		rating = Add<UISlider>("Rating", root);
		Add<UILabel>("Percent", rating.gameObject);
		for (int i = 0; i < 10; i++) cards[i] = PlayerCard("" + i, root);
		// Substitute cards are named 5–9 after their roster slots. Picking subs[1] refers to slot
		// 6.
		for (int i = 0; i < 5; i++) subs[i] = PlayerCard("" + (i + 5), root);
		GameObject go = Obj("Manager", root);
		sl = go.AddComponent<SubstitutePlayersList>();
		sl.subPlayers = subs;
		sk = go.AddComponent<PlayerSkillsManager>();
		sk.subPlayers = PlayerCard("Panel", root);
		sk.agression = Add<UISlider>("Agr", root);
		sk.dribling = Add<UISlider>("Dri", root);
		sk.physical = Add<UISlider>("Phy", root);
		sk.ballControl = Add<UISlider>("Bal", root);
		sk.lockButton = lk = Obj("Lock", root);
		sk.buyButton = buy = Obj("Buy", root);
		sk.upgradeButton = up = Obj("Upgrade", root);
		sk.pointer = ptr = Obj("Pointer", root);
		sk.price = Add<UILabel>("Price", root);
		// The line-up manager is attached last, with its fields set before it wakes, so the two
		// panels already exist beside it.
		lm = Attach<PlayerLineUpManager>(go, m =>
		{
			m.lineUpManager = lineUp; m.PlayerSwapManager = swap; m.PlayerSkillManager = skill;
			m.AverageTeamSkills = rating; m.TeamManager = team; m.managerAdvice = advice; m.players = cards;
		});
		EngineHost.Frame();
	}

	[Fact]
	public void BuildTeamIntroAdvisesFillsTheBarAndOpensTheMainMenu()
	{
		GameObject root = Obj("BuildTeam"), box = Obj("Box", root), btn = Obj("Build", root), tm = Obj("Manager", root), bg = Obj("Bg", root);
		UISlider bar = Add<UISlider>("Bar", root);
		UILabel status = Localized("Status", root), adv = Localized("Advice", box);
		BuildTeamScript s = Attach<BuildTeamScript>(root, b =>
		{
			b.buildProgressBar = bar; b.TeamManager = tm; b.buildButton = btn; b.bg = bg; b.dialogBox = box; b.status = status; b.advice = adv;
		});
		EngineHost.Frame();
		// Startup records one star for map level 1.
		Assert.Equal(1, LevelsMap.stars[1]);
		Assert.StartsWith("Hi, Welcome", adv.text);
		Assert.False(btn.activeSelf || bar.gameObject.activeSelf);
		// The first call moves the advice to the next line. The second shows the build button and
		// hides the background.
		s.hidemanager();
		Assert.Equal("Lets build our team", adv.text);
		s.hidemanager();
		Assert.True(btn.activeSelf);
		Assert.False(bg.activeSelf);
		s.buildTeamButtonCLicked();
		Assert.True(bar.gameObject.activeSelf);
		Assert.False(btn.activeSelf || tm.activeSelf);
		// Thirty seconds let the bar reach full and the finishing text appear.
		EngineHost.Run(30);
		Assert.Equal(1f, bar.value);
		Assert.Equal("finalizing team", status.text);
		Assert.StartsWith("Congratulations", adv.text);
		Assert.True(tm.activeSelf && bg.activeSelf);
		Assert.False(bar.gameObject.activeSelf);
		s.hidemanager();
		EngineHost.Frame();
		Assert.True(GameObject.Find("MainMenu(Clone)"));
		Assert.False(root);
	}

	[Fact]
	public void SquadScreenShowsTheSavedRosterItsRatingAndUpToThreeTiredMarkers()
	{
		// Stats run 30, 35 … 75. Slot 3 shows 0.45, and the five starters average
		// (30+35+40+45+50)/5 = 40, so the rating reads 0.4 and "40%".
		Save(i => 30 + 5 * i);
		Squad();
		Assert.Equal("3", Text(cards[3], 0));
		Assert.Equal("P3", Text(cards[3], 1));
		Assert.Equal(0.45f, cards[3].GetComponentInChildren<UISlider>().value, 4);
		Assert.Equal(0.4f, rating.value, 4);
		Assert.Equal("40%", rating.GetComponentInChildren<UILabel>().text);
		Assert.Equal(GameConstants.managerAdvice, advice.text);
		for (int i = 0; i < 5; i++)
		{
			// The four starters below 50 show "alert" instead of "battery", yet only the first
			// three get the tired marker.
			Assert.Equal(i < 4 ? "alert" : "battery", Marker(cards[i], 1).GetComponent<UISprite>().spriteName);
			Assert.Equal(i < 3, Marker(cards[i], 6).activeSelf);
		}
	}

	[Fact]
	public void TiredTeamLosesFiveOnStatsFromFortyOnce()
	{
		// Stats are 39 + slot, so slot 0 sits at 39 and is unchanged. Starters at 40 or more lose
		// five: slot 1 goes 40 → 35 and slot 4 goes 43 → 38. Substitute slot 5 keeps 44. The flag
		// is cleared, so the loss happens once.
		Save(i => 39 + i);
		ControllerScript.isTeamTired = true;
		Squad();
		EngineHost.Run(0.5f);
		Assert.False(ControllerScript.isTeamTired);
		PlayerListStorage.plistLoad();
		Assert.Equal(39f, Slot(0).Dribling);
		Assert.Equal(35f, Slot(1).Aggression);
		Assert.Equal(38f, Slot(4).BallControl);
		Assert.Equal(44f, Slot(5).Physical);
		Assert.Equal(0.35f, cards[1].GetComponentInChildren<UISlider>().value, 4);
	}

	[Fact]
	public void PickingAStarterOpensTheSwapViewAndBackStepsUpToTheVersusMenu()
	{
		Save(i => 50);
		Application.loadedLevelName = "MainMenu";
		Squad();
		// Picking starter 2 stores it as the player to replace and shows only the swap view.
		lm.selectedSubPlayer(cards[2]);
		Assert.Equal(2, PlayerLineUpManager.playerToSubstitute);
		Assert.True(swap.activeSelf);
		Assert.False(lineUp.activeSelf || skill.activeSelf);
		sl.selectedSubPlayer(subs[1]);
		// Back steps from skills to swap, then to the line-up, and finally leaves the screen.
		lm.BackButtonClicked();
		Assert.True(swap.activeSelf);
		Assert.False(skill.activeSelf);
		lm.BackButtonClicked();
		Assert.True(lineUp.activeSelf);
		Assert.False(swap.activeSelf);
		lm.BackButtonClicked();
		EngineHost.Frame();
		Assert.True(GameObject.Find("VersusMenu(Clone)"));
		Assert.False(root);
	}

	[Fact]
	public void SubstituteCardsShowSlotsFiveToNineAndPickingOneOpensItsSkills()
	{
		Save(i => 30 + 5 * i);
		Squad();
		for (int i = 0; i < 5; i++)
		{
			Assert.Equal("P" + (i + 5), Text(subs[i], 1));
			// Substitute skill labels show each slot's stat: 55% for slot 5 up to 75% for slot 9.
			// The last card's ring fills to 0.75.
			Assert.Equal((55 + 5 * i) + "%", Text(subs[i], 2));
			Assert.Equal(GameConstants.mySelectedTeam, Text(subs[i], 3));
		}
		Assert.Equal(0.75f, subs[4].transform.GetChild(7).GetComponent<UISprite>().fillAmount, 4);
		sl.selectedSubPlayer(subs[1]);
		// The substitute index is stored as its roster slot, 6, and the panel shows that player's
		// stats.
		Assert.Equal(6, SubstitutePlayersList.subPlayerClicked);
		Assert.True(skill.activeSelf);
		Assert.False(lineUp.activeSelf || swap.activeSelf);
		Assert.Equal("P6", Text(sk.subPlayers, 1));
		Assert.Equal(0.6f, sk.physical.value, 4);
	}

	[Fact]
	public void SkillsPanelShowsBuyForUnlockedAndLockWithPriceForLocked()
	{
		// Slot 5 is unlocked and shows buy. Locked slot 6 shows lock, upgrade, pointer and its
		// price. Slot 7 also offers an upgrade.
		Save(i => i == 5 ? 91 : 59, P(7, 90, 95, 95, 95));
		GameConstants.unlockItem("Players5");
		Squad();
		sl.selectedSubPlayer(subs[0]);
		Assert.True(buy.activeSelf);
		Assert.False(lk.activeSelf || up.activeSelf || ptr.activeSelf);
		sl.selectedSubPlayer(subs[1]);
		Assert.True(lk.activeSelf && up.activeSelf && ptr.activeSelf);
		Assert.False(buy.activeSelf);
		Assert.Equal("" + GameConstants.PlayerPrice[6], sk.price.text);
		sl.selectedSubPlayer(subs[2]);
		Assert.True(up.activeSelf);
	}

	[Fact]
	public void SubstitutionSwapsTheRosterAndSavesIt()
	{
		Save(i => 50);
		Squad();
		lm.selectedSubPlayer(cards[2]);
		sl.selectedSubPlayer(subs[1]);
		// Substituting swaps slots 2 and 6. After one second the line-up returns with a success
		// message.
		sk.substitutePlayer();
		EngineHost.Run(1);
		Assert.True(lineUp.activeSelf);
		Assert.False(skill.activeSelf);
		Assert.Equal("substitution successfull", advice.text);
		Assert.Equal("P6", Text(cards[2], 1));
		// Clearing the list and reloading proves that the swap was written to storage.
		GameConstants.teamPlayerList = new ArrayList();
		PlayerListStorage.plistLoad();
		Assert.Equal("P6", Slot(2).PlayerName);
		Assert.Equal("P2", Slot(6).PlayerName);
	}

	[Fact]
	public void BuyingAPlayerNeedsItsPriceInCoins()
	{
		Save(i => 50);
		Squad();
		// The balance equals slot 5's price exactly. Buying leaves zero coins and shows the cash
		// effect; the second buy, with nothing left, only raises the coins alert at slot 6's
		// price.
		GameConstants.updateCoins(GameConstants.PlayerPrice[5]);
		sl.selectedSubPlayer(subs[0]);
		sk.unlockPlayerNow();
		Assert.True(GameConstants.isItemUnlocked("Players5"));
		Assert.Equal(0, GameConstants.getCoins());
		Assert.True(GameObject.Find("CashExplode(Clone)"));
		Assert.True(buy.activeSelf);
		Assert.False(lk.activeSelf);
		sl.selectedSubPlayer(subs[1]);
		sk.unlockPlayerNow();
		Assert.False(GameConstants.isItemUnlocked("Players6"));
		Assert.True(GameObject.Find("CoinsAlertDialog(Clone)"));
		Assert.Equal(GameConstants.PlayerPrice[6], CoinsAlertMenuListener.itemCost);
	}

	[Fact]
	public void UpgradeForTwentyCoinsAddsTenToStatsUpToNinety()
	{
		// Slot 6 has stats 90, 91, 90, 91 and exactly 20 coins. The upgrade turns 90s into 100 and
		// leaves 91s alone. A second upgrade without coins raises the alert and changes no stat.
		Save(i => 50, P(6, 90, 91, 90, 91));
		Squad();
		GameConstants.updateCoins(20);
		sl.selectedSubPlayer(subs[1]);
		sk.upgradePack();
		Assert.Equal(0, GameConstants.getCoins());
		Assert.True(GameObject.Find("CashExplode(Clone)"));
		EngineHost.Run(0.5f);
		TeamManagement tm = (TeamManagement)lm.tournament1.listPlayers[6];
		Assert.Equal(new[] { 100f, 91f, 100f, 91f }, new[] { tm.Aggression, tm.Dribling, tm.Physical, tm.BallControl });
		Assert.Equal(0.91f, sk.dribling.value, 4);
		sk.upgradePack();
		Assert.True(GameObject.Find("CoinsAlertDialog(Clone)"));
		Assert.Equal(20, CoinsAlertMenuListener.itemCost);
		Assert.Equal(100f, Slot(6).Aggression);
	}

	[Fact]
	public void NewRosterRollsStartersBelowSubstitutesAndARefreshKeepsItsTen()
	{
		// No roster is saved, so one is generated. Starters roll aggression 30–49 and physical
		// 40–59; substitutes roll 50–59 and 60–69.
		Squad();
		float[] first = new float[10];
		for (int i = 0; i < 10; i++)
		{
			TeamManagement tm = Slot(i);
			Assert.Equal(ControllerScript.getArrayOfPlayers[i], tm.PlayerName);
			Assert.InRange(tm.Aggression, i < 5 ? 30 : 50, i < 5 ? 49 : 59);
			Assert.InRange(tm.Physical, i < 5 ? 40 : 60, i < 5 ? 59 : 69);
			first[i] = tm.Aggression + tm.Dribling + tm.Physical + tm.BallControl;
		}
		// A refresh followed by a reload must keep ten players with the same per-slot stat totals.
		lm.OnGameRefresh();
		PlayerListStorage.plistLoad();
		Assert.Equal(10, GameConstants.teamPlayerList.Count);
		for (int i = 0; i < 10; i++) Assert.Equal(first[i], Slot(i).Aggression + Slot(i).Dribling + Slot(i).Physical + Slot(i).BallControl);
	}

	[Fact]
	public void SavedRosterLoadsBackAndAFileOfAnotherTypeIsRefused()
	{
		Save(i => 30 + i);
		PlayerListStorage.plistLoad();
		Assert.Equal(10, GameConstants.teamPlayerList.Count);
		Assert.Equal("P7", Slot(7).PlayerName);
		Assert.Equal(37f, Slot(7).BallControl);
		// Overwriting the roster file with a serialized string list makes plistLoad throw
		// SerializationException instead of loading it.
		using (FileStream f = File.Create(Application.persistentDataPath + "/PlayerListInfo.dat"))
			new BinaryFormatter().Serialize(f, new List<string> { "P0" });
		Assert.Throws<SerializationException>(() => PlayerListStorage.plistLoad());
	}
}
