/*
 * Plays a hit sound when the ball strikes this object, and on every collision updates the
 * shooting-accuracy flags held by Ring and InGameState, which are found by tag in Start.
 */
using UnityEngine;

public class SoundDetection : MonoBehaviour {

	public AudioClip hitSoundClip;
	private Ring ring;
	private InGameState ingame;
	// Use this for initialization
	void Start () {
		ring = GameObject.FindGameObjectWithTag ("PlayerRing").GetComponent<Ring> ();
		ingame = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<InGameState> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void playHitBGSound() {
		if(ControllerScript.isSoundOn()) {
			GetComponent<AudioSource>().PlayOneShot(hitSoundClip);
		}

	}

	void OnCollisionEnter(Collision col){

		if (col.gameObject.tag.Equals ("Ball")) {
			playHitBGSound();		
		}
		if (ring.isAccuracyFactorAdded && (ingame.lastTouched.tag == "OponentTeam")) {
			// The integer Range excludes 10 and returns 1 to 9, so four of the nine values (2, 4,
			// 6, 8) clear the flag.
			if(UnityEngine.Random.Range(1, 10) % 2==0)
			{
				ring.isAccuracyFactorAdded =false;
			}
			else{
				ring.isAccuracyFactorAdded =true;
			}
		}else {
			ingame.shouldPlayerAccuracyFactorAdded =false;		
		}
	}
}
