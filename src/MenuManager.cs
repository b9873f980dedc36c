using UnityEngine;

/// <summary>
/// The menu on screen and the one it was opened from.
/// </summary>
public class MenuManager : MonoBehaviour {

	public enum MenuState {
		MAIN_MENU,
		SELECTION_MENU,
		STADIUM_SELECTION_MENU,
		KNOCKOUT_MENU,
		TOURNAMENT_MENU,
		STORE_MENU,
		INSUFFICIENT_COINS_MENU
	}

	public static MenuState state;
	public static MenuState previousState;

	/// <summary>
	/// Pops the widget in from zero scale; ignoretimescale keeps it playing while paused.
	/// </summary>
	public static void setVisibleAnimated(GameObject widget) {
		iTween.ScaleFrom(widget, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.5f, "ignoretimescale", true));
	}
}
