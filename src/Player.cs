using UnityEngine;

public class Player : MonoBehaviour {

	public enum Player_State {
		RESTING,
		CONTROLLING,
		PASSING,
		SHOOTING,
		THROW_IN
	}

	public Player_State state;
	// 0 is normal speed; the HUD sets 3 for a dunk run.
	public static float playerSpeedFactor = 0.0f;
}
