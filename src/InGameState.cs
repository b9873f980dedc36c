using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The match state on the main camera: scores, dunks, the clock and the challenge result.
/// </summary>
public class InGameState : MonoBehaviour {

	[System.Serializable]
	public class ScorerTime {
		public int minutes;
		public int seconds;
	}

	public int score_local;
	public int score_visiting;
	public int totalPlayerDunks = 5;
	public int roundCount;
	public GameObject lastTouched;
	public bool shouldPlayerAccuracyFactorAdded;
	public GameObject blockButton;
	public ScorerTime scorerTime = new ScorerTime();
	private float matchTime;
	private Dictionary<GameObject, Vector3> startPositions = new Dictionary<GameObject, Vector3>();

	void Start () {
		foreach (GameObject player in GameObject.FindGameObjectsWithTag("PlayerTeam")) {
			startPositions[player] = player.transform.position;
		}
	}

	/// <summary>
	/// The clock runs on game time, so it stops while time is paused.
	/// </summary>
	void Update () {
		matchTime += Time.deltaTime;
		scorerTime.minutes = (int)matchTime / 60;
		scorerTime.seconds = (int)matchTime % 60;
	}

	/// <summary>
	/// Puts the player team back where it stood when the match started.
	/// </summary>
	public void resetMyPlayerPositions() {
		foreach (KeyValuePair<GameObject, Vector3> start in startPositions) {
			if (start.Key) {
				start.Key.transform.position = start.Value;
			}
		}
	}

	/// <summary>
	/// Ends a training challenge: stops play and opens the result menu, won for 1 and lost for 0.
	/// </summary>
	public void notifyChallange(int result) {
		Time.timeScale = 0;
		if (result == 1) {
			Instantiate(Resources.Load("SubMenus/ChallangeWonMenu"));
		} else {
			Instantiate(Resources.Load("SubMenus/ChallangeLostMenu"));
		}
	}
}
