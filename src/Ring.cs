/*
 * Holds the hoop's accuracy flag and hides its replay button on request.
 */
using UnityEngine;

/// <summary>
/// The hoop.
/// </summary>
public class Ring : MonoBehaviour {

	public bool isAccuracyFactorAdded;
	public GameObject replayButton;

	public void hideReplayButton() {
		replayButton.SetActive(false);
	}
}
