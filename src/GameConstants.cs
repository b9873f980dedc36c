using UnityEngine;
using System.Collections;

/// <summary>
/// Shared game state: coins, unlocks, prices, the player's team and roster, and the knockout and
/// tournament progress. What a player keeps between runs is saved in PlayerPrefs.
/// </summary>
public class GameConstants {

	public enum AdRewardStates {
		Insufficient,
		MapLevel
	}

	public static int initialCoins = 100;
	public static int neededCoins;

	public static int coinsToUnlockTournament = 500;
	public static int coinsToUnlockWorldCup = 1000;
	public static int coinsToUnlockKnockOut = 300;
	public static int coinsEarntournamentWin = 1500;
	// One price per roster slot; the starters, slots 0 to 4, come unlocked.
	public static int[] PlayerPrice = { 0, 0, 0, 0, 0, 150, 200, 250, 300, 350 };

	public static string mySelectedTeam;
	public static string selectedContinent = "America";
	public static int selectedCountry;
	public static int lastCountryUnlocked;

	public static ArrayList teamPlayerList = new ArrayList();
	public static float PLAYER_PERFORMANCE_VALUE;
	public static string managerAdvice = "Tired players play worse. Swap them for fresh substitutes.";

	public static int MapLevelNo;
	public static bool isHalfTimeAnimationRunning;
	public static bool isEveryPlayVideoSupported;
	public static AdRewardStates rewardCurrentState;

	// The round reached in knockout and in the tournament.
	public static int knockoutRound;
	public static int tournamentRound;

	public static int getCoins() {
		return PlayerPrefs.GetInt("Coins", initialCoins);
	}

	/// <summary>
	/// Callers pass the new balance, not the change.
	/// </summary>
	public static void updateCoins(int newBalance) {
		PlayerPrefs.SetInt("Coins", newBalance);
	}

	public static void unlockItem(string key) {
		PlayerPrefs.SetInt(key, 1);
	}

	public static bool isItemUnlocked(string key) {
		return PlayerPrefs.GetInt(key, 0) == 1;
	}

	public static bool isTournamentUnlock() {
		return isItemUnlocked("Tournament");
	}

	public static void unLockTournament() {
		unlockItem("Tournament");
	}

	public static bool isWorldcupUnlocked() {
		return isItemUnlocked("WorldCup");
	}

	public static void unlockWorldCup() {
		unlockItem("WorldCup");
	}

	public static void unlockKnockout() {
		unlockItem("Knockout");
	}

	public static void unlockTutorial(string name) {
		unlockItem(name);
	}

	/// <summary>
	/// Unlocks the five starters; the substitutes, slots 5 to 9, are bought.
	/// </summary>
	public static void unlockPlayers() {
		for (int i = 0; i < 5; i++) {
			unlockItem("Players" + i);
		}
	}

	public static void saveMySelectedTeam(string continent, int index) {
		PlayerPrefs.SetString("MyContinent", continent);
		PlayerPrefs.SetInt("MyTeam", index);
	}

	/// <summary>
	/// A new player has the first American team.
	/// </summary>
	public static void loadMySelectedTeam() {
		ControllerScript.myRegion = PlayerPrefs.GetString("MyContinent", "America");
		mySelectedTeam = ControllerScript.getTeams(ControllerScript.myRegion)[PlayerPrefs.GetInt("MyTeam", 0)];
	}

	public static void setPerformance() {
		PlayerPrefs.SetFloat("PlayerPerformance", PLAYER_PERFORMANCE_VALUE);
	}

	public static void setTimeSelected(int time) {
		PlayerPrefs.SetInt("TimeSelected", time);
	}

	public static void SaveKnockoutStaticVariablesValue() {
		PlayerPrefs.SetInt("KnockoutRound", knockoutRound);
	}

	public static void KnockoutQuitAndResetStaticVariables() {
		knockoutRound = 0;
		SaveKnockoutStaticVariablesValue();
	}

	public static void SavetournamentStaticVariablesValue() {
		PlayerPrefs.SetInt("TournamentRound", tournamentRound);
	}

	public static void tournamentQuitAndResetStaticVariables() {
		tournamentRound = 0;
		SavetournamentStaticVariablesValue();
	}
}
