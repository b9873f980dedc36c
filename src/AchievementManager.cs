/*
 * Reads an achievement as unlocked when the int saved under its enum name is 1.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour {

	public enum AchievementNames {
		UNLOCKKNOCKOUT
	}

	public static bool IsAchievementUnlock(AchievementNames name) {
		return PlayerPrefs.GetInt(name.ToString(), 0) == 1;
	}
}
