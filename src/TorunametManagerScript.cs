/*
 * Each Awake overwrites instance, so it points at the latest awakened one.
 */
using UnityEngine;

public class TorunametManagerScript : MonoBehaviour {

	public static TorunametManagerScript instance;

	void Awake () {
		instance = this;
	}
}
