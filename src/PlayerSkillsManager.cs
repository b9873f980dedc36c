/*
 * Shows one bench player's stats in the skill panel and handles the actions there: swapping them
 * with the chosen starter, buying the player, and buying stat upgrades. The player index comes
 * from SubstitutePlayersList.subPlayerClicked and the starter from
 * PlayerLineUpManager.playerToSubstitute. Stats are read from PlayerLineUpManager's tournament1,
 * and changes are written into GameConstants.teamPlayerList and saved. SetupValues must run before
 * substitutePlayer, because it sets the logo that the swap animation scales. After each change,
 * coroutines refresh both lists.
 */
using UnityEngine;
using System.Collections;

public class PlayerSkillsManager : MonoBehaviour {

	public GameObject subPlayers;
	public UISlider agression;
	public	UISlider dribling;
	public	UISlider physical;
	public UISlider ballControl;
	
	public GameObject lockButton;
	public GameObject buyButton;
	public GameObject upgradeButton;
	public GameObject pointer;
	public UILabel price;
	
	GameObject logo;
	/// <summary>
	/// Temporary holder used by SwapPlayers.
	/// </summary>
	ArrayList swapBuffer = new ArrayList();
	
	public void SetupValues(){ 
		
		// An unlocked player shows the buy button; a locked one shows the lock button and its
		// price.
		if( GameConstants.isItemUnlocked("Players"+SubstitutePlayersList.subPlayerClicked) ) { 
			lockButton.SetActive(false);
			buyButton.SetActive(true);
			
		}
		else {
			buyButton.SetActive(false);
			lockButton.SetActive(true);
			
			// The same index selects the price, the unlock key and the roster entry.
			price.text= ""+GameConstants.PlayerPrice[SubstitutePlayersList.subPlayerClicked];
		}
		
		GameConstants.loadMySelectedTeam ();
		TeamManagement tm = (TeamManagement )(this.GetComponent<PlayerLineUpManager >().tournament1.listPlayers[SubstitutePlayersList.subPlayerClicked]);
		UILabel[] uiLabels = subPlayers.GetComponentsInChildren<UILabel>();
		
		
		subPlayers.GetComponentInChildren<UISprite>().transform.
				GetChild(0).GetComponent<UISprite>().spriteName = GameConstants.mySelectedTeam;
		logo = (subPlayers.GetComponentInChildren<UISprite>().transform.GetChild(0).GetComponent<UISprite>().gameObject);
				

		// The fill is the mean stat over 100, so 50, 60, 70 and 80 give 0.65 and a label of 65%.
		subPlayers.transform.GetChild(7).GetComponent<UISprite>().fillAmount =(tm.Aggression + tm.BallControl+tm.Dribling+tm.Physical)/4f/100f; 
		
		uiLabels[0].text = tm.ShirtNumber.ToString();
		uiLabels[1].text = tm.PlayerName.ToString();
		uiLabels[2].text =((tm.Aggression + tm.BallControl+tm.Dribling+tm.Physical)/4f).ToString("f0")+"%";
		uiLabels[3].text = GameConstants.mySelectedTeam;
		
		// The upgrade button hides only when all four stats are above 90, as the upgrade pack
		// then has nothing to raise.
		if(tm.Aggression >90 && tm.Dribling >90 && tm.Physical >90 && tm.BallControl >90 )
			upgradeButton.SetActive(false);
		else
			upgradeButton.SetActive(true);
		
		agression.value = tm.Aggression/100f;
		dribling.value = tm.Dribling/100f;
		physical.value = tm.Physical/100f;
		ballControl.value = tm.BallControl/100f;
		
		// The pointer appears when the mean stat is below 60.
		if(((agression.value+dribling.value+physical.value + ballControl.value)/4f) <.6f)
		{
			pointer.SetActive (true);
			
		}
		
		else
		{
			
			pointer.SetActive (false);
		}
		
		
	}
	
	public void substitutePlayer()
	{
		SwapPlayers (GameConstants.teamPlayerList ,PlayerLineUpManager.playerToSubstitute,SubstitutePlayersList.subPlayerClicked);
		PlayerListStorage.plistSave(GameConstants.teamPlayerList );
		// The logo tween lasts 0.5 s, and callMainLineUp waits 0.7 s before switching panels.
		iTween.ScaleFrom(logo.gameObject,iTween.Hash("x",0,"y",0,"z",0,"Time",0.5f,"easetype","easeinoutbounce","ignoretimescale",true));
		StartCoroutine(callMainLineUp());
	}
	/// <summary>
	/// After the refreshes, the skill panel closes, the line-up panel opens, and the advice panel
	/// reports the substitution.
	/// </summary>
	IEnumerator callMainLineUp(){
		
		yield return new WaitForSeconds(0.7f);
		this.GetComponent<PlayerLineUpManager >().OnGameRefresh();
		yield return new WaitForSeconds(0.1f);
		this.GetComponent<SubstitutePlayersList>().OnGameRefresh();
		this.GetComponent<PlayerLineUpManager >().PlayerSkillManager.SetActive (false);
		this.GetComponent<PlayerLineUpManager >().lineUpManager.SetActive (true);
		yield return new WaitForSeconds(0.1f);
		showAlertBox() ;
	}
	
	/// <summary>
	/// swapBuffer is cleared after each swap so that index 0 always holds the current item.
	/// </summary>
	private ArrayList SwapPlayers(ArrayList players, int i,int j)
    {
        // With i = 2 and j = 7, roster entries 2 and 7 trade places in the list passed in, which
        // is also the list returned.
        swapBuffer.Add(players[i]);
        players[i] = players[j];
        players[j] = swapBuffer[0];
		swapBuffer.Clear();
        return players;
    }
	
	/// <summary>
	/// Coins are checked before unlocking. If they fall short, the coins alert gets the price and
	/// shows the shortfall, for example a price of 150 with 100 coins shows 50 more needed.
	/// </summary>
	public void unlockPlayerNow()
	{
		
		// On success the item is unlocked, the price is deducted, and the buttons are flipped to
		// match the unlocked case in SetupValues.
		if(GameConstants.getCoins() >=GameConstants.PlayerPrice[SubstitutePlayersList.subPlayerClicked] ){
			GameConstants.unlockItem("Players"+SubstitutePlayersList.subPlayerClicked);
			GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.PlayerPrice[SubstitutePlayersList.subPlayerClicked] );
			GameObject coin = Instantiate(Resources.Load("Effects/CashExplode")) as GameObject;
			coin.transform.position = new Vector3(0, -0.89f, -0.55f);

			
			lockButton.SetActive(false );
			buyButton.SetActive(true);
		
		} else{
			
			CoinsAlertMenuListener.itemName = "Player Skills";
			GameConstants.neededCoins =GameConstants.PlayerPrice[SubstitutePlayersList.subPlayerClicked]  - GameConstants.getCoins();
			CoinsAlertMenuListener.itemCost =GameConstants.PlayerPrice[SubstitutePlayersList.subPlayerClicked];
			Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
	
		}
	}
	
	private void showAlertBox(){
		// The message also serves as the UILocalize key, and TeamManager shows it until
		// ResponseToTeamManager hides it.
		this.GetComponent<PlayerLineUpManager>().managerAdvice.text = "substitution successfull";
		this.GetComponent<PlayerLineUpManager>().managerAdvice.GetComponent<UILocalize>().key = this.GetComponent<PlayerLineUpManager>().managerAdvice.text;
		Localization.LoadAndSelect( Localization.language);
		this.GetComponent<PlayerLineUpManager >().TeamManager.SetActive(true);
	} 
	
	IEnumerator upgradedPlayerValues(){
		
		yield return new WaitForSeconds(0.1f);
		this.GetComponent<PlayerLineUpManager >().OnGameRefresh();
		yield return new WaitForSeconds(0.1f);
		this.GetComponent<SubstitutePlayersList>().OnGameRefresh();
		yield return new WaitForSeconds(0.1f);
		SetupValues();
	
	}
	
	public void upgradePack()
	{
	// An upgrade costs 20 coins and adds 10 to each stat at 90 or less, so no stat is raised past
	// 100: 85 becomes 95, while 91 stays 91.
	float agr = 0.0f, dr = 0.0f,ph =0.0f,bc = 0.0f,valueToUpgrade= 10.0f ; 
		
		TeamManagement tm = (TeamManagement )(this.GetComponent<PlayerLineUpManager >().tournament1.listPlayers[SubstitutePlayersList.subPlayerClicked]); 
		
		if(GameConstants.getCoins() >=20){
			
			// If every stat is above 90, nothing happens and no coins are taken.
			if(tm.Aggression <=90 || tm.Dribling <=90 || tm.Physical <= 90 || tm.BallControl <= 90 ){
			
				GameConstants.updateCoins(GameConstants.getCoins() - 20); 
				
				if(GameObject.FindGameObjectWithTag("HeaderMenu") != null)
					GameObject.FindGameObjectWithTag("HeaderMenu").GetComponent<HeaderBarListener>().updateTeam();
				if(tm.Aggression <=90 ) { agr = tm.Aggression+valueToUpgrade;}
				else { agr = tm.Aggression;}
				if(tm.Dribling <=90 ) { dr = tm.Dribling+valueToUpgrade;}
				else { dr = tm.Dribling;}
				if(tm.Physical <=90 ) { ph = tm.Physical+valueToUpgrade;}
				else { ph = tm.Physical;}
				if(tm.BallControl <=90 ) { bc = tm.BallControl+valueToUpgrade;}
				else { bc = tm.BallControl;}

				tm = new TeamManagement(tm.ShirtNumber,tm.PlayerName,agr,dr,ph,bc);
				
				agr = 0.0f; 
				dr = 0.0f; 
				bc = 0.0f; 
				ph = 0.0f; 
			
				GameConstants.teamPlayerList.RemoveAt(SubstitutePlayersList.subPlayerClicked);
				GameConstants.teamPlayerList.Insert(SubstitutePlayersList.subPlayerClicked, tm );
				PlayerListStorage.plistSave(GameConstants.teamPlayerList );
				
				StartCoroutine(upgradedPlayerValues());
				// SetupValues runs now, and runs again at the end of the coroutine after both
				// lists have been refreshed.
				SetupValues();
				GameObject coin = Instantiate(Resources.Load("Effects/CashExplode")) as GameObject;
				coin.transform.position = new Vector3(0, -0.89f, -0.55f);
			
			}
	
		
		} else{
		 
				// With 12 coins, for example, the alert reports 8 needed.
				GameConstants.neededCoins = 20- GameConstants.getCoins();
				CoinsAlertMenuListener.itemCost = 20; CoinsAlertMenuListener.itemName = "Player Skills";
				Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
	
			}
		
	}

	}
