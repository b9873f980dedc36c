/*
 * Only stores a team name string; Start and Update are empty.
 */
using UnityEngine;

public class ShieldMenu : MonoBehaviour {

	public string nameTeam;
	void Start () {
	
	}

	void Update () {
	
	}
}
