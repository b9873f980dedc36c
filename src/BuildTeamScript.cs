/*
 * Runs an introductory dialog in which a team manager speaks, then fills a progress bar that
 * "builds" the team before the main menu opens. Start hides the header and build button, pops the
 * dialog in and sets check to 1. Each hidemanager call then moves the sequence on: first the
 * second advice, then the background is hidden and the build button shown. buildTeamButtonCLicked
 * starts loadingProgress, which fills the bar step by step and calls onSuccessfulTeamBuild once it
 * is full. After that, hidemanager opens the main menu, restores the header and destroys this
 * whole hierarchy.
 */
using UnityEngine;
using System.Collections;
using Jacovone;
using Assets.Plugins.SmartLevelsMap.Scripts;



public class BuildTeamScript : MonoBehaviour {

	
	public UISlider buildProgressBar;
	int check=0;
	public GameObject TeamManager;
	public GameObject buildButton;
	public GameObject header;
	public GameObject bg;
	public GameObject dialogBox;
	public UILabel status;
	public UILabel advice;
	
	// Use this for initialization
	void Start () {
		LevelsMap.CompleteLevel (1, 1);

		buildButton.SetActive (false);

		if (GameObject.FindGameObjectWithTag("Header") != null)
		{
			// Keeps the root of the tagged header so hidemanager can show it again later.
			header= GameObject.FindGameObjectWithTag ("Header").transform.root.gameObject;
			header.SetActive(false);
		}
		
		buildProgressBar.gameObject.SetActive (false);
		status.text = "hiring team manager";
		check++;
	
		// The first tween collapses the dialog almost at once, and the second grows it back after
		// 0.3 seconds, which gives a bouncing pop-in.
		iTween.ScaleTo(dialogBox, iTween.Hash("x", 0f, "y", 0, "z", 0, "Time", 0.01f, "isLocal", true, "EaseType", "easeOutBounce","ignoretimescale", true));
		iTween.ScaleTo(dialogBox, iTween.Hash("x", 1f, "y", 1, "z", 1, "Delay", 0.3f, "Time", 0.5f,"isLocal", true, "EaseType", "easeOutBounce","ignoretimescale", true));
		advice.text = "Hi, Welcome to Pro BasketBall League. I am your new team Manager and I hope a good time with our team.";
		// UILocalize uses the English text itself as its key, so the key is set and localization
		// reloaded each time the text changes.
		advice.GetComponent<UILocalize> ().key = advice.text;
		Localization.LoadAndSelect(Localization.language);
	}

	void managerAdvices(){

		iTween.ScaleFrom(dialogBox, iTween.Hash("x", 0f, "y", 0, "z", 0,"Delay", 0.2f, "Time", 0.5f,"isLocal", true, "EaseType", "easeOutBounce","ignoretimescale", true));
		advice.text = "Lets build our team";
		advice.GetComponent<UILocalize> ().key = advice.text;
		Localization.LoadAndSelect(Localization.language);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void buildTeamButtonCLicked(){
		
		
		buildProgressBar.gameObject.SetActive (true);
		buildButton.SetActive (false);
		TeamManager.SetActive (false);
		StartCoroutine (loadingProgress ());
	}

	IEnumerator loadingProgress(){
		// A fresh step is drawn on each pass. Steps average about 0.02, so the bar fills in
		// roughly 50 passes of 0.2 seconds each, or about ten seconds.
		float randomIncrement = Random.Range (0.001f, 0.04f);
		
		yield return new WaitForSeconds(0.2f);
		
		if (buildProgressBar.value >= 1) {

		

			onSuccessfulTeamBuild ();
			
		
		} else {

			
			if (buildProgressBar.value >= 0 && buildProgressBar.value < 0.4) {
			
				status.text = "hiring team manager";
				status.GetComponent<UILocalize> ().key = status.text;
				
				Localization.LoadAndSelect(Localization.language);
			

			} else if (buildProgressBar.value >= 0.4 && buildProgressBar.value <= 0.75) {
			
				status.text = "building a team";
				status.GetComponent<UILocalize> ().key = status.text;
				
				Localization.LoadAndSelect(Localization.language);
				

			} else {
			
				status.text = "finalizing team";
				status.GetComponent<UILocalize> ().key = status.text;
				
				Localization.LoadAndSelect(Localization.language);
				
				
			}
			
			buildProgressBar.value += randomIncrement;
			
			// Each pass starts the next coroutine and then ends, instead of looping; this repeats
			// until the value check above routes to onSuccessfulTeamBuild.
			StartCoroutine (loadingProgress ());
			
			
		}
		
		
		
	}

	void onSuccessfulTeamBuild(){
		
		iTween.ScaleFrom(dialogBox, iTween.Hash("x", 0f, "y", 0, "z", 0,"Delay", 0.2f, "Time", 0.5f,"isLocal", true, "EaseType", "easeOutBounce","ignoretimescale", true));
		advice.text = "Congratulations,we have build team successfully. Lets start basketball journey";
		advice.GetComponent<UILocalize> ().key = advice.text;
		Localization.LoadAndSelect(Localization.language);
		
		TeamManager.SetActive (true);
		bg.SetActive (true);
		buildProgressBar.gameObject.SetActive (false);

	}
	

	public void hidemanager()
	{
		// A full bar takes priority over the check counter, so once the team is built any call
		// leaves this menu.
		if (buildProgressBar.value >= 1) {
			Debug.Log ("destroy");
			Instantiate (Resources.Load ("Menus/MainMenu"));
			
			if(header){
			header.SetActive (true);
			}
			Destroy (transform.root.gameObject);

	
		} 
		else if (check == 1) {
			
			managerAdvices();
			check++;
			
		}
		else if(check>1){
			bg.SetActive (false);
			buildButton.SetActive (true);

		}




		
		
	}
	
}
