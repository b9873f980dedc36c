/// <summary>
/// Where the player is, for the ads that go with it.
/// </summary>
public class AdConstants {

	public enum States {
		OnMainMenu,
		OnPause,
		OnHalfSummaryMenu,
		OnRewarded
	}

	public static States currentState;
}
