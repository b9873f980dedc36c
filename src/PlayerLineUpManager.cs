/*
 * Drives the line-up screen for a ten-player roster, showing entries 0 to 4 as starters here and
 * leaving entries 5 to 9 to SubstitutePlayersList. OnGameRefresh loads the roster from the save,
 * or generates random stats when it is short. It then initializes tournament1 from that roster,
 * paints each starter's card, skill bar and alert icons, and saves the roster again.
 * PlayerSkillsManager and SubstitutePlayersList on the same object read tournament1 and call back
 * into OnGameRefresh, so it must have run before them. The line-up, swap and skill panels are
 * switched by activating one and hiding the others, and the back button steps back through them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


public class PlayerLineUpManager : MonoBehaviour {

	public GameObject lineUpManager;
	public GameObject PlayerSwapManager;
	public GameObject PlayerSkillManager;

	public UISlider AverageTeamSkills;
	/// <summary>
	/// Sum of one tenth of each starter's skill-bar value, built up in OnGameRefresh and reset to
	/// zero at its end.
	/// </summary>
	private float skillAverage;
	/// <summary>
	/// Counts cards whose skill value is under 0.5; only the first three of them show child 6. It
	/// is reset at the end of each refresh.
	/// </summary>
	private int avalaibleSubs;
	float[] agg;
	float[] bc;
	float[] db;
	float[] phy;
	public GameObject TeamManager;

	GameObject teamPrefab;
	public  UILabel managerAdvice;
	/// <summary>
	/// Names and shirt numbers copied by teamLineUp; loadPlayerList reads them when it has to
	/// generate players.
	/// </summary>
	private string[] playerListTeamArray = new string[10];
	private string[] playerListTeamNumArray = new string[10];
	/// <summary>
	/// Roster index of the starter chosen for replacement, parsed from the clicked card's name; it
	/// is static so PlayerSkillsManager can read it.
	/// </summary>
	public  static int playerToSubstitute;
	public GameObject[] players;
	public wcTournament tournament1;

	// Use this for initialization
	void Awake () {

		// Awake runs before any Start on this object, so tournament1 exists by the time
		// SubstitutePlayersList.Start reads it.
		OnGameRefresh();
		managerAdvice.text = GameConstants.managerAdvice;
		managerAdvice.GetComponent<UILocalize>().key = managerAdvice.text ; 
		Localization.LoadAndSelect( Localization.language);
		// The teams object stays hidden while this screen is up; BackButtonClicked shows it again.
		teamPrefab = GameObject.FindGameObjectWithTag("Teams");
		
		if(teamPrefab)
			teamPrefab.SetActive(false);
	}
	
	public void OnGameRefresh()
	{
		// The order matters: teamLineUp fills the arrays that loadPlayerList uses for new players,
		// and the roster must be loaded before tournament1 is initialized from it.
		teamLineUp();
		loadPlayerList();
		tournament1 = new wcTournament () ;
		tournament1.initialized (GameConstants.teamPlayerList,0,9) ;
		
		GameConstants.loadMySelectedTeam ();
		
		for(int i =0;i<players.Length;i++){ 
			TeamManagement tm = (TeamManagement )(tournament1.listPlayers[i]);
			UILabel[] uiLabels = players[i].GetComponentsInChildren<UILabel>();
			

			players[i].GetComponentInChildren<UISprite>().transform.
					GetChild(0).GetComponent<UISprite>().spriteName = GameConstants.mySelectedTeam;

			// The skill bar is the mean of the four stats scaled to 0..1, so 40, 50, 60 and 70
			// give 55 and a value of 0.55.
			players[i].GetComponentInChildren<UISlider>().value =  (tm.Aggression + tm.BallControl+tm.Dribling+tm.Physical)/4f/100f;

			
			// Only the first five cards count toward the team average.
			if(i<5) skillAverage +=  players[i].GetComponentInChildren<UISlider>().value/10f ; 
			
			// Below 0.5 a card gets the alert sprite. The first three such cards in order also
			// show child 6, and later ones hide it.
			if((players[i].GetComponentInChildren<UISlider>().value )< .5f){
				players[i].GetComponentInChildren<UISprite>().transform.
					GetChild(1).GetComponent<UISprite>().spriteName = "alert";
				avalaibleSubs++;
				if(avalaibleSubs<= 3) 
					players[i].GetComponentInChildren<UISprite>().transform.GetChild(6).gameObject.SetActive(true);
				else 
					players[i].GetComponentInChildren<UISprite>().transform.GetChild(6).gameObject.SetActive(false);
			}
			else{ 
				players[i].GetComponentInChildren<UISprite>().transform.GetChild(6).gameObject.SetActive(false);
				players[i].GetComponentInChildren<UISprite>().transform.
					GetChild(1).GetComponent<UISprite>().spriteName = "battery";
			}
			
			
			uiLabels[0].text = tm.ShirtNumber.ToString();
			uiLabels[1].text = tm.PlayerName.ToString();
		
		}
		// Five starters at 0.6 each add 0.06, so skillAverage is 0.3, the bar gets 0.3 / 5 * 10 =
		// 0.6, and the label shows 0.3 / 5 * 1000 = 60%.
		AverageTeamSkills.value = skillAverage/5f*10f ;
		GameConstants.PLAYER_PERFORMANCE_VALUE = skillAverage/5f*10f;
		GameConstants.setPerformance();
		
		AverageTeamSkills.GetComponentInChildren<UILabel>().text =(skillAverage/5*1000).ToString( "f0")+"%";
		skillAverage =0;
		avalaibleSubs=0;
		PlayerListStorage.plistSave(GameConstants.teamPlayerList );
		GameConstants.unlockPlayers ();
		// The flag is cleared right after the downgrade, so the refresh that DowngradeTiredPack
		// schedules does not downgrade again.
		if(ControllerScript.isTeamTired){
		DowngradeTiredPack(); 
		 ControllerScript.isTeamTired = false;}

	}
	
	void Update () {
		
	}





	
	public void teamLineUp(){
		
		string[] playerNames = new string[ControllerScript.getArrayOfPlayers.Length];
		string[] playerNumbers = new string[ControllerScript.getNumberOfPlayers.Length];
		Array.Copy(ControllerScript.getArrayOfPlayers,playerNames,ControllerScript.getArrayOfPlayers.Length );
		Array.Copy(ControllerScript.getNumberOfPlayers,playerNumbers,ControllerScript.getNumberOfPlayers.Length );
		
		// Both source arrays need at least ten items, or this loop throws
		// IndexOutOfRangeException.
		for( int i =0;i<10 ;i++){
			playerListTeamArray[i] = playerNames[i];
			playerListTeamNumArray[i] = playerNumbers[i];
		}

		
		
	}

	/// <summary>
	/// Loads the save. Ten freshly randomized players are added only while the roster holds fewer
	/// than ten, so a saved roster is kept as it is.
	/// </summary>
	public void loadPlayerList(){ 

		PlayerListStorage.plistLoad( );
		if(GameConstants.teamPlayerList.Count >= 10)
			return;
		TeamManagement tmObject; 
		// Starters get weaker stats than the bench. With int arguments, Random.Range excludes the
		// upper bound, so aggression is 30 to 49 and the other three stats are 40 to 59.
		for(int i=0;i<5;i++){ 
		tmObject = new TeamManagement(playerListTeamNumArray[i],playerListTeamArray[i],UnityEngine.Random.Range(30,50), 
									UnityEngine.Random.Range(40,60),UnityEngine.Random.Range(40,60),UnityEngine.Random.Range(40,60));
		GameConstants.teamPlayerList.Add(tmObject);
		}
		
		// Bench entries 5 to 9 get aggression 50 to 59, dribbling 50 to 59, physical 60 to 69 and
		// ball control 55 to 69.
		for(int j =5; j<10;j++){
			
		tmObject = new TeamManagement(playerListTeamNumArray[j],playerListTeamArray[j],UnityEngine.Random.Range(50,60),
										UnityEngine.Random.Range(50,60),UnityEngine.Random.Range(60,70),UnityEngine.Random.Range(55,70));
		GameConstants.teamPlayerList.Add(tmObject);
		}
	}

	public void selectedSubPlayer(GameObject playerName){ 

		// The card's GameObject name must be a plain integer, or int.Parse throws FormatException.
		playerToSubstitute = int.Parse(playerName.name);
		lineUpManager.SetActive(false);
		PlayerSwapManager.SetActive(true);
		PlayerSkillManager.SetActive(false);
		
	}
	
	public void BackButtonClicked()
	{
		if(teamPrefab)
		teamPrefab.SetActive(true);
		
		this.GetComponent<PlayerLineUpManager >().OnGameRefresh();
		this.GetComponent<SubstitutePlayersList>().OnGameRefresh();
		
		
		// With the line-up panel showing, back leaves the screen; otherwise it steps from swap to
		// line-up, or from skill to swap.
		if(lineUpManager.activeInHierarchy){
		// In the match scene the end menu for the current mode is created; a mode not listed here
		// creates none, but the screen is still destroyed.
		if(Application.loadedLevelName.Equals("Basket_Match")){
			if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH ||
			    GameModeManager.mode == GameModeManager.GameMode.Level3 ||
			    GameModeManager.mode == GameModeManager.GameMode.Level4 ||
			    GameModeManager.mode == GameModeManager.GameMode.STORY){

				Instantiate(Resources.Load("SubMenus/MatchEndMenu_Quick"));

			} else if (GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT){

				Instantiate(Resources.Load("SubMenus/MatchEndMenu_Knockout"));

			} else if (GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT){
				Instantiate(Resources.Load("SubMenus/MatchEndMenu_Tournament"));
			
			}
				
			else if (GameModeManager.mode == GameModeManager.GameMode.WORLDMAP){

				Instantiate(Resources.Load("SubMenus/MatchEndMenu_Quick"));

			
			}
			
			GameObject headerObject = GameObject.FindGameObjectWithTag("HeaderMenu");
			if(headerObject){
				Destroy(headerObject.gameObject);
			}
			
			
			Destroy(this.gameObject.transform.root.gameObject);
		}else {
			
			Instantiate(Resources.Load("Menus/VersusMenu"));
			Destroy(this.transform.root.gameObject);
		}
		}
		else if(PlayerSwapManager.activeInHierarchy){
			lineUpManager.SetActive(true);
			PlayerSwapManager.SetActive(false);
		}
		
		else if(PlayerSkillManager.activeInHierarchy){
			PlayerSkillManager.SetActive(false);
			PlayerSwapManager.SetActive(true);
		}
		
	}

public void ResponseToTeamManager(){ 
		TeamManager.SetActive(false);

	}
	
	/// <summary>
	/// Tiredness costs each starter 5 points on every stat that is at least 40, so 42 becomes 37
	/// while 38 stays 38.
	/// </summary>
	public void DowngradeTiredPack(){ 

		

		
		float agr = 0,dr= 0,ph=0,bc = 0,valueToDowngrade =5; 

		for(int index =0;index<5;index++){ 

			TeamManagement tm = (TeamManagement )(this.GetComponent<PlayerLineUpManager>().tournament1.listPlayers[index]); 

			if(tm.Aggression >=40 ) { agr = tm.Aggression - valueToDowngrade;}
			else { agr = tm.Aggression;}
			if(tm.Dribling >=40 ) { dr = tm.Dribling - valueToDowngrade;}
			else { dr = tm.Dribling;}
			if(tm.Physical >=40 ) { ph = tm.Physical - valueToDowngrade;}
			else { ph = tm.Physical;}
			if(tm.BallControl >=40 ) { bc = tm.BallControl - valueToDowngrade;}
			else { bc = tm.BallControl;}
				

			// The new entry keeps the shirt number and name and replaces the old one at the same
			// roster index.
			tm = new TeamManagement(tm.ShirtNumber,tm.PlayerName,agr,dr,ph,bc);
			
			agr = 0.0f; 
			dr = 0.0f; 
			bc = 0.0f; 
			ph = 0.0f; 
		
			GameConstants.teamPlayerList.RemoveAt(index);
			GameConstants.teamPlayerList.Insert(index, tm);
	
		}
		// The roster is saved before the delayed refresh, because that refresh reloads the file
		// through loadPlayerList.
		PlayerListStorage.plistSave(GameConstants.teamPlayerList );
		
		StartCoroutine(upgradedPlayerValues());
	}
	
	IEnumerator upgradedPlayerValues(){
	
		// The line-up refresh runs before the bench refresh, and each waits until a later frame.
		yield return new WaitForSeconds(0.001f);
		this.GetComponent<PlayerLineUpManager >().OnGameRefresh();
		yield return new WaitForSeconds(0.021f);
		this.GetComponent<SubstitutePlayersList>().OnGameRefresh();
	}

}
