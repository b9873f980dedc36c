/*
 * Paints the bench cards from roster entries 5 onward and opens the skill panel for the card
 * tapped. Its refresh reloads the roster and reads PlayerLineUpManager.tournament1, which that
 * component's Awake has already built.
 */
using UnityEngine;

public class SubstitutePlayersList : MonoBehaviour {


	public	GameObject[]	subPlayers;
	public	static int subPlayerClicked;
	// Use this for initialization
	void Start () {
		OnGameRefresh();
	}
	public void OnGameRefresh(){
		
		this.GetComponent<PlayerLineUpManager >().teamLineUp();
		this.GetComponent<PlayerLineUpManager >().loadPlayerList();
		GameConstants.loadMySelectedTeam ();
		for(int i =0;i<subPlayers.Length;i++){
			// Card i shows roster entry i + 5.
			TeamManagement tm = (TeamManagement )(this.GetComponent<PlayerLineUpManager >().tournament1.listPlayers[i+5]);
		
		UILabel[] uiLabels = subPlayers[i].GetComponentsInChildren<UILabel>();
		subPlayers[i].GetComponentInChildren<UISprite>().transform.
				GetChild(0).GetComponent<UISprite>().spriteName = GameConstants.mySelectedTeam;
		subPlayers[i].transform.GetChild(7).GetComponent<UISprite>().fillAmount =
			(tm.Aggression + tm.BallControl+tm.Dribling+tm.Physical)/4f/100f; 
		
		uiLabels[0].text = tm.ShirtNumber.ToString();
		uiLabels[1].text = tm.PlayerName.ToString();
		uiLabels[2].text =((tm.Aggression + tm.BallControl+tm.Dribling+tm.Physical)/4f).ToString("f0")+"%";
		uiLabels[3].text = GameConstants.mySelectedTeam;
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
	

	public void selectedSubPlayer(GameObject playerName){ 
		// The card name is parsed as the roster index and kept static, so SetupValues, called
		// last, reads it.
		subPlayerClicked = int.Parse(playerName.name );
		this.GetComponent<PlayerLineUpManager >().lineUpManager.SetActive(false);
		this.GetComponent<PlayerLineUpManager >().PlayerSwapManager.SetActive(false);
		this.GetComponent<PlayerLineUpManager >().PlayerSkillManager.SetActive(true);
		this.GetComponent<PlayerSkillsManager >().SetupValues();
		
	}
}
