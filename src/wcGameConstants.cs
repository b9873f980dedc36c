using UnityEngine;

/// <summary>
/// World-cup prize and progress.
/// </summary>
public class wcGameConstants {

	public static int coinsToWinCup = 3000;
	// The round reached in the world cup.
	public static int wcRound;

	public static void wcSavetournamentStaticVariablesValue() {
		PlayerPrefs.SetInt("wcRound", wcRound);
		PlayerPrefs.SetString("wcWinningTeam", ControllerScript.winningTeam);
	}
}
