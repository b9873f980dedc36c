using UnityEngine;

/// <summary>
/// The main menu's script.
/// </summary>
public class MainMenuListener : MonoBehaviour {

	public void RateUsButtonClicked() {
		Instantiate(Resources.Load("SubMenus/RateUsMenu"));
	}
}
