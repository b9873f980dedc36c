using UnityEngine;

/// <summary>
/// The header bar, tagged HeaderMenu: the current coins and the selected team.
/// </summary>
public class HeaderBarListener : MonoBehaviour {

	public UILabel coinsLabel;
	public UILabel teamLabel;

	void Start () {
		Starter();
	}

	public void Starter() {
		coinsLabel.text = string.Empty + GameConstants.getCoins();
		GameConstants.loadMySelectedTeam();
		teamLabel.text = GameConstants.mySelectedTeam;
	}

	public void updateTeam() {
		Starter();
	}
}
