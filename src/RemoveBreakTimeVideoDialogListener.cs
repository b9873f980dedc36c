/*
 * Runs the purchase dialog shown at the break. It scales in, pauses the game once the animation
 * ends, and tells the ad controller it is on the half summary menu. It buys the in-app item that
 * matches the parent dialog's prefab name. Destroying it, whether by closing or after a purchase,
 * sets the time scale back to 1.
 */
using UnityEngine;

public class RemoveBreakTimeVideoDialogListener : MonoBehaviour {
    public GameObject alertBoxBody;
    void Awake()
    {
        iTween.ScaleFrom(alertBoxBody, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true));
		// The pause is delayed by the 0.6 seconds of the scale-in, so the animation starts before
		// time stops.
		Invoke("pauseGame",0.6f);
        GameObject ui = GameObject.FindGameObjectWithTag("UI");
        if (ui != null)
        {
            AdConstants.currentState = AdConstants.States.OnHalfSummaryMenu;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
    }
    void Start()
    {

    }

	void pauseGame(){
		Time.timeScale = 0;
	}
  
    public void closeDialogButtonClicked()
    {
        // Closing destroys only the parent dialog, but this component still goes with it, so
        // OnDestroy still restores time.
        Destroy(gameObject.transform.parent.gameObject);
    }

    public void confirmPurchaseButtonClicked()
    {
        // Unity adds "(Clone)" to instantiated objects' names, so the product is chosen from the
        // prefab that spawned the dialog. Any other name starts no purchase.
        if (gameObject.transform.parent.gameObject.name == "UnlimitedEnergyDialog(Clone)")
        {
            Billing.Purchase("basketball2016.unlimitedenergy", InappPurchaseSuccessfull);
        }
        else if (gameObject.transform.parent.gameObject.name == "RemoveAdsDialog(Clone)")
        {
            Billing.Purchase("basketball2016.removeads", InappPurchaseSuccessfull);
        }
    }

    /// <summary>
    /// This is the success callback passed to Billing.Purchase. It unlocks whichever item key it
    /// receives and then removes the whole dialog hierarchy.
    /// </summary>
    public void InappPurchaseSuccessfull(string itemKey)
    {
        Debug.Log("InAppSuccessfull KEY " + itemKey);
        if (itemKey.Equals("basketball2016.unlimitedenergy"))
        {
            StoreItemsManagerScript.unlockUnlimitedEnergy();
        }
        if (itemKey.Equals("basketball2016.removeads"))
        {
            StoreItemsManagerScript.turnOffAds();
        }
        Destroy(gameObject.transform.root.gameObject);
    }
	void OnDestroy(){
		Time.timeScale = 1;
	}


}
