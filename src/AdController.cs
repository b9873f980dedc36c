using UnityEngine;

/// <summary>
/// On the object tagged UI: shows the ad that goes with AdConstants.currentState and hands out the
/// rewarded video's reward.
/// </summary>
public class AdController : MonoBehaviour {

	// Coins a watched video gives from the coins alert.
	public static int rewardedVideoCoins = 50;

	/// <summary>
	/// A banner on the main menu and an interstitial on pause and on the half-time summary, none of
	/// them once ads are turned off; a rewarded video on request.
	/// </summary>
	public void ChangeState() {
		bool adsRemoved = PlayerPrefs.GetInt(AndroidNativeConstants.REMOVE_ADS_KEY, 0) == 1;
		switch (AdConstants.currentState) {
		case AdConstants.States.OnMainMenu:
			if (!adsRemoved) {
				AdNetwork.ShowBanner();
			}
			break;
		case AdConstants.States.OnPause:
		case AdConstants.States.OnHalfSummaryMenu:
			if (!adsRemoved) {
				AdNetwork.ShowInterstitial();
			}
			break;
		case AdConstants.States.OnRewarded:
			AdNetwork.ShowRewardedVideo(rewardedVideoWatched);
			break;
		}
	}

	/// <summary>
	/// A map level reward unlocks the next opponent and shows that continent's teams again; from
	/// the coins alert it adds coins and refreshes the header bar.
	/// </summary>
	void rewardedVideoWatched() {
		if (GameConstants.rewardCurrentState == GameConstants.AdRewardStates.MapLevel) {
			Debug.Log("Reward callback");
			WorldMapMenuListener.share.unlockCountry();
			WorldMapMenuListener.share.SelectContinentAgain(GameConstants.selectedContinent);
		} else {
			GameConstants.updateCoins(GameConstants.getCoins() + rewardedVideoCoins);
			GameObject header = GameObject.FindGameObjectWithTag("HeaderMenu");
			if (header != null) {
				header.GetComponent<HeaderBarListener>().updateTeam();
			}
		}
	}
}
