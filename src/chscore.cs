/*
 * Shows the challenge number and a shot counter in challenge modes, and hides itself in any other
 * mode.
 */
using UnityEngine;

public class chscore : MonoBehaviour {

	public UILabel challange,me;
	public GameObject opflag;
	
	// Use this for initialization
	void Start () {
	// In training and levels 1, 2 and 4 the opponent flag is hidden; in any other mode this object
	// is deactivated, which also stops Update.
	if(GameModeManager.mode == GameModeManager.GameMode.TRAINING ||
	   GameModeManager.mode == GameModeManager.GameMode.Level4 || 
	   GameModeManager.mode == GameModeManager.GameMode.Level2 || 
	   GameModeManager.mode == GameModeManager.GameMode.Level1)
		{
			opflag.SetActive(false);
			challange.text = "Challange No "+koGameConstants.ChallangeNumber;
			
		}	
	else
		this.gameObject.SetActive(false);
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Each frame writes the shots taken over the challenge limit, so challenge 4 with 3 shots
		// shows 3/7. Challenges 3, 5 and 8 blank the label, and other numbers leave it unchanged.
		if(koGameConstants.ChallangeNumber==1)
			me.text = ""+ControllerScript.shootNo +"/"+5;
		if(koGameConstants.ChallangeNumber==2)
			me.text = ""+ControllerScript.shootNo +"/"+5;
		if(koGameConstants.ChallangeNumber==4)
			me.text = ""+ControllerScript.shootNo +"/"+7;
		if(koGameConstants.ChallangeNumber==6)
			me.text = ""+ControllerScript.shootNo +"/"+7;
		if(koGameConstants.ChallangeNumber==7)
			me.text = ""+ControllerScript.shootNo +"/"+10;
		if(koGameConstants.ChallangeNumber==3 || koGameConstants.ChallangeNumber==5|| koGameConstants.ChallangeNumber==8 )
			me.text = "";
	}
}
