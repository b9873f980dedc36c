/*
 * Handles the rate-us popup. Rate Now opens the store URL, records that the user has rated the app
 * and closes the popup, while Later only closes it.
 */
using UnityEngine;

public class RateUsMenuListener : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	public void RateNowButtonClicked() {
		Application.OpenURL(AndroidNativeConstants.ratepopubUrl);

		// The rated flag is recorded after opening the URL, whether or not the user actually
		// submits a rating.
		AndroidNativeConstants.userHasRatedApp();
		Destroy(transform.root.gameObject);
	}

	public void LaterButtonClicked() {
		
		Destroy(transform.root.gameObject);
	}
}
