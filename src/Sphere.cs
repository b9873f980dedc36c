using UnityEngine;

/// <summary>
/// The ball: who holds it, how far the holder is from the hoop, and the button flags the HUD sets.
/// </summary>
public class Sphere : MonoBehaviour {

	public GameObject owner;
	public float goalDistanceFromPlayer;
	public bool passButtonEnded;
	public bool blockButtonEnded;
	public bool shootButtonEnded;
	public bool dunkButtonEnded;

	void Update () {
		if (owner != null) {
			GameObject ring = GameObject.FindGameObjectWithTag("PlayerRing");
			goalDistanceFromPlayer = Vector3.Distance(owner.transform.position, ring.transform.position);
		}
	}
}
