/*
 * Each late frame writes the score to this label. Match modes show "local - visiting", while
 * TRAINING, Level1, Level2 and Level4 show only the local score, taken from the first InGameState
 * found.
 */
using UnityEngine;
public class ScoreHUD : MonoBehaviour {

	InGameState inGame;

	void Start () {
		 inGame = FindObjectOfType(typeof(InGameState)) as InGameState;
	}

	void LateUpdate () {
		if(GameModeManager.mode != GameModeManager.GameMode.TRAINING && GameModeManager.mode != GameModeManager.GameMode.Level4 && GameModeManager.mode != GameModeManager.GameMode.Level2 && GameModeManager.mode != GameModeManager.GameMode.Level1)
		{
			gameObject.GetComponent<UILabel>().text = inGame.score_local +" - "+inGame.score_visiting;
		}
		else
		{
			gameObject.GetComponent<UILabel>().text = inGame.score_local +string.Empty;
		}
	}
}
