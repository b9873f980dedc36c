/*
 * Resumes play by setting the time scale back to 1 and destroying the half-time menu's root
 * object.
 */
using UnityEngine;

public class HalfTimeMenuListener : MonoBehaviour {

	// Use this for initialization
	void Start (){
	}

	public void startMatchButtonClicked() {
		Time.timeScale = 1;
		Destroy(gameObject.transform.root.gameObject);
	}
}
