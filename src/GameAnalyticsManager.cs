using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class GameAnalyticsManager : MonoBehaviour {

	public static void SendCustomEvent(string eventName) {
		Analytics.CustomEvent(eventName, new Dictionary<string, object>());
	}

	/// <summary>
	/// True until ControllerScript.playedFirstTime has been recorded, and for the rest of the run
	/// that records it.
	/// </summary>
	public static bool isUserPlayingFirstTime() {
		return ControllerScript.recordedFirstTimeThisRun || !ControllerScript.isPlayingFirstTime();
	}
}
