using UnityEngine;

/// <summary>
/// The mode being played, read by the menus and the match HUD.
/// </summary>
public class GameModeManager : MonoBehaviour {

	public enum GameMode {
		TRAINING,
		QUICK_MATCH,
		KNOCKOUT,
		TOURNAMENT,
		WORLDMAP,
		WORLDCUP,
		QUARTERFINAL,
		STORY,
		Level1,
		Level2,
		Level3,
		Level4
	}

	public static GameMode mode;
}
