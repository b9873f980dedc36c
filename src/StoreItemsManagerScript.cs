/*
 * Saves store purchases as flags; the ads-off flag stops AdController's banners and interstitials.
 */
using UnityEngine;

public class StoreItemsManagerScript : MonoBehaviour {

	public static void unlockUnlimitedEnergy() {
		PlayerPrefs.SetInt("UNLIMITED_ENERGY", 1);
	}

	public static void turnOffAds() {
		PlayerPrefs.SetInt(AndroidNativeConstants.REMOVE_ADS_KEY, 1);
	}
}
