using UnityEngine;

public class SoundEffectManager : MonoBehaviour {

	public static SoundEffectManager instance;
	public AudioSource crowdSound;

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// The crowd plays only while sound is on.
	/// </summary>
	public void playCrowdSound() {
		if (ControllerScript.isSoundOn()) {
			crowdSound.Play();
		}
	}

	public void stopCrowdSound() {
		crowdSound.Stop();
	}
}
