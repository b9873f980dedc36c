using UnityEngine;

/// <summary>
/// Team lists, the match's teams and result, the challenge count, the saved settings and the
/// scene loads.
/// </summary>
public class ControllerScript : MonoBehaviour {

	// Each name is also the team's sprite name.
	public static string[] AmericanTeams = { "USA", "Canada", "Mexico", "Brazil", "Argentina" };
	public static string[] AfricanTeams = { "Nigeria", "Egypt", "Senegal", "Angola", "Tunisia" };
	public static string[] AsianTeams = { "China", "Japan", "Korea", "Iran", "Philippines" };
	public static string[] OceanicTeams = { "Australia", "NewZealand", "Fiji", "Samoa", "Tonga" };
	public static string[] EuropianTeams = { "Spain", "France", "Serbia", "Greece", "Lithuania" };
	public static string[] LeagueTeams = { "Boston", "Chicago", "Denver", "Houston", "Miami" };
	public static string[] League2Teams = { "Dallas", "Detroit", "Orlando", "Phoenix", "Seattle" };

	public static string myRegion = "America";
	public static int team2;
	public static string team2Name = "";
	public static string winningTeam;
	public static bool matchDraw;

	public static string[] getArrayOfPlayers = { "Carter", "Jordan", "Miller", "Brooks", "Hayes", "Reed", "Foster", "Bennett", "Price", "Wells" };
	public static string[] getNumberOfPlayers = { "4", "5", "7", "9", "10", "11", "12", "14", "15", "23" };

	// Shots or dunks done in a challenge, and how many it needs.
	public static int shootNo;
	public static int challangeRate = 5;
	public static bool isTeamTired;

	public static string[] getTeams(string continent) {
		switch (continent) {
		case "America": return AmericanTeams;
		case "Africa": return AfricanTeams;
		case "Asia": return AsianTeams;
		case "Oceania": return OceanicTeams;
		case "Europe": return EuropianTeams;
		case "League": return LeagueTeams;
		case "League2": return League2Teams;
		}
		return null;
	}

	/// <summary>
	/// The team at i in the selected continent's list.
	/// </summary>
	public static string getTeamNameInt(int i) {
		return getTeams(GameConstants.selectedContinent)[i];
	}

	public static bool isSoundOn() {
		return PlayerPrefs.GetInt("SoundOn", 1) == 1;
	}

	public static void toggleSoundOnOff(bool on) {
		PlayerPrefs.SetInt("SoundOn", on ? 1 : 0);
	}

	public static bool isAutoReplayEnabled() {
		return PlayerPrefs.GetInt("AutoReplay", 0) == 1;
	}

	/// <summary>
	/// 0 for off, 1 for on.
	/// </summary>
	public static void AutoReplayOnOff(int value) {
		PlayerPrefs.SetInt("AutoReplay", value);
	}

	/// <summary>
	/// Replays can be recorded only where EveryPlay video is supported.
	/// </summary>
	public static bool isEveryPlayOn() {
		return GameConstants.isEveryPlayVideoSupported;
	}

	// Set for the whole run in which the first-time flag gets recorded.
	public static bool recordedFirstTimeThisRun;

	public static void playedFirstTime() {
		PlayerPrefs.SetInt("PlayedFirstTime", 1);
		recordedFirstTimeThisRun = true;
	}

	/// <summary>
	/// True once playedFirstTime has been recorded.
	/// </summary>
	public static bool isPlayingFirstTime() {
		return PlayerPrefs.GetInt("PlayedFirstTime", 0) == 1;
	}

	/// <summary>
	/// Pause and summary menus stop time, so time runs again before either scene loads.
	/// </summary>
	public static void LoadMenuScene() {
		Time.timeScale = 1;
		Application.LoadLevel("MainMenu");
	}

	public static void LoadGamePlayScene() {
		Time.timeScale = 1;
		Application.LoadLevel("Basket_Match");
	}
}
