/*
 * Shows the not-enough-coins popup for the item named in the static fields, which must be set
 * before the prefab is created because Awake reads them at once. Awake plays a scale-in animation
 * and fills the labels through Starter. The buttons either close the popup or ask the ad
 * controller to show a rewarded video.
 */
using UnityEngine;

public class CoinsAlertMenuListener : MonoBehaviour {
	public static string itemName;
	public static int itemCost;
	public UILabel itemNameLabel;
	public UILabel itemCostLabel;
	public UILabel descriptionLabel;
	public GameObject alertBoxBody;
	// Use this for initialization
	void Awake () {
		// The animation ignores the time scale, so it still plays while the game is paused.
		iTween.ScaleFrom(alertBoxBody, iTween.Hash("x", 0, "y",0,"z",0, "Time",0.6f,"ignoretimescale",true));
		Starter();
	}

	void Starter () {
		// The shortfall is the cost minus the current balance. For example, cost 500 and balance
		// 320 give 180, shown as "180 More Needed." The value is not clamped.
		GameConstants.neededCoins= itemCost-GameConstants.getCoins();
		MenuManager.state = MenuManager.MenuState.INSUFFICIENT_COINS_MENU;
		itemNameLabel.text = itemName;
		itemCostLabel.text = string.Empty+itemCost;
		descriptionLabel.text = string.Empty+GameConstants.neededCoins+ " More Needed.\n  Watch  Video \n*OR*\n Play Quick Mode to earn coins.";
	}
	public void OKButtonClicked () {
		Debug.Log("CURRENT STATE "+MenuManager.state+"  "+MenuManager.MenuState.SELECTION_MENU);
        switch (MenuManager.state)
        {
            case MenuManager.MenuState.SELECTION_MENU:
                Debug.Log("destory selection menu ");
                break;
            case MenuManager.MenuState.STADIUM_SELECTION_MENU:
                break;
        }
		// The current state is stored as the previous state before the popup's whole hierarchy is
		// destroyed.
		MenuManager.previousState = MenuManager.state;
		Destroy(transform.root.gameObject);

	}
	public void WatchVideoAdsClicked() {
		Debug.Log("Watch Video Ad");
		GameConstants.rewardCurrentState = GameConstants.AdRewardStates.Insufficient;
		GameObject ui = GameObject.FindGameObjectWithTag("UI");
		if (ui != null) {
			AdConstants.currentState = AdConstants.States.OnRewarded;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
		}
		// Starter runs again after two seconds, so the shortfall and labels are refreshed once the
		// reward may have changed the balance.
		Invoke("Starter", 2.0f);
	}
	public void CancelButtonClicked () {
        
		Destroy(transform.root.gameObject);
	}
}
