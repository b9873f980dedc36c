/*
 * Drives the opening menus without scenes. It builds each menu's objects by hand, attaches the
 * script as the prefab would, calls the menu's handlers in order and prints what changed. The
 * region menu comes first, where tapping a continent and then a country picks the home team. Then
 * the selection menu opens the tournament twice: first with the coins already held, then after
 * setting the balance to 600. Each step reads what the previous one left in PlayerPrefs and the
 * static game classes.
 */
using System;
using System.IO;
using UnityEngine;

// Does the engine's part for the opening menus, as their prefabs would lay them out: a new player
// picks a home team, then opens the tournament with too few coins and with enough.
static class Program
{
	/// <summary>
	/// A null parent leaves the object at the root, and a null tag skips tagging.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		return go;
	}

	// Adds the prefab's script with its fields set before it wakes.
	static T Attach<T>(GameObject go, Action<T> set) where T : MonoBehaviour, new()
	{
		// The new script does not wake while its object is inactive, so set can fill the fields
		// that Awake and Start read; reactivating then wakes it.
		go.SetActive(false);
		T script = go.AddComponent<T>();
		set(script);
		go.SetActive(true);
		return script;
	}

	static UILabel Label(string name, GameObject parent)
	{
		return Obj(name, parent).AddComponent<UILabel>();
	}

	static void Print(string what)
	{
		Console.WriteLine("> " + what);
	}

	static void Main()
	{
		// Set before anything reads PlayerPrefs, because saved values load from this folder on
		// first use.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "basketball-example");
		EngineHost.Reset();

		// Tagged HeaderMenu so that code finding the header by tag, as AdController does, reaches
		// this bar.
		GameObject header = Obj("HeaderBar", null, "HeaderMenu");
		HeaderBarListener headerBar = Attach<HeaderBarListener>(header, h => { h.coinsLabel = Label("Coins", header); h.teamLabel = Label("Team", header); });

		GameObject regionMenu = Obj("RegionTeamSelectionMenu");
		GameObject continents = Obj("Continents", regionMenu);
		GameObject countries = Obj("Countries", regionMenu);
		GameObject[] slots = new GameObject[5];
		for (int i = 0; i < slots.Length; i++)
		{
			// The slots are named 1 to 5, and each holds a Name label that Teams reads.
			slots[i] = Obj("" + (i + 1), countries);
			slots[i].AddComponent<UISprite>();
			slots[i].AddComponent<UIButton>();
			Label("Name", slots[i]);
		}
		RegionTeamSelectionMenuListener region = Attach<RegionTeamSelectionMenuListener>(regionMenu, r => {
			r.continentParent = continents;
			r.countryList = countries;
			r.current = Obj("Current", regionMenu);
			r.currentContinentIndicator = Obj("ContinentIndicator", regionMenu);
			r.regions = slots;
		});
		EngineHost.Run(0.1f);
		Print("Region menu, saved region " + ControllerScript.myRegion + ": " + Teams(slots));

		region.SelectContinent(Obj("Europe", continents));
		Print("Tapped Europe: " + Teams(slots));
		region.SelectCountry(slots[1]);
		EngineHost.Run(1);
		Print("Tapped country 2: home team " + GameConstants.mySelectedTeam + ", header shows " + headerBar.teamLabel.text + " and " + headerBar.coinsLabel.text + " coins");
		// A destroyed object converts to false, so this shows whether the menu closed itself.
		Print("Opened: " + (GameObject.Find("MainMenu(Clone)") ? "MainMenu" : "nothing") + ", region menu " + (regionMenu ? "still open" : "closed"));

		GameObject selectionMenu = Obj("SelectionMenu");
		SelectionMenuListener selection = Attach<SelectionMenuListener>(selectionMenu, s => {
			s.menuItemsWidget = Obj("MenuItems", selectionMenu);
			s.lockIconTournamentGameObject = Obj("TournamentLock", selectionMenu);
			s.lockIconWorldcupGameObject = Obj("WorldcupLock", selectionMenu);
		});
		EngineHost.Frame();

		Print("Tournament with " + GameConstants.getCoins() + " coins (entry fee " + GameConstants.coinsToUnlockTournament + ")");
		selection.Opentournament();
		// Resources.Load yields a blank placeholder, so the alert's script and labels are attached
		// here, as its prefab would carry them.
		GameObject alertBox = GameObject.Find("CoinsAlertDialog(Clone)");
		CoinsAlertMenuListener coinsAlert = Attach<CoinsAlertMenuListener>(alertBox, a => {
			a.itemNameLabel = Label("ItemName", alertBox);
			a.itemCostLabel = Label("ItemCost", alertBox);
			a.descriptionLabel = Label("Description", alertBox);
			a.alertBoxBody = Obj("Body", alertBox);
		});
		Print("Coins alert: " + coinsAlert.itemNameLabel.text + ", cost " + coinsAlert.itemCostLabel.text + ", " + coinsAlert.descriptionLabel.text.Split('\n')[0]);
		coinsAlert.CancelButtonClicked();
		EngineHost.Frame();

		// 600 clears the 500 entry fee, so this opening is expected to reach the entry-fee dialog
		// rather than the coins alert.
		GameConstants.updateCoins(600);
		Print("Tournament with " + GameConstants.getCoins() + " coins");
		selection.Opentournament();
		GameObject dialogBox = GameObject.Find("AlertDialog(Clone)");
		AlertDialogManager dialog = Attach<AlertDialogManager>(dialogBox, d => {
			d.descriptionLabel = Label("Description", dialogBox);
			d.prizeLabel = Label("Prize", dialogBox);
			d.closeButton = Obj("Close", dialogBox);
		});
		// One frame lets the dialog's Start copy descriptionText and prizeValue into its labels
		// before they are printed.
		EngineHost.Frame();
		Print("Entry-fee dialog: " + dialog.descriptionLabel.text.Replace("\n", "") + ", prize " + dialog.prizeLabel.text);
		// Confirm runs the opener's listeners first, then Close clears them and destroys the
		// dialog's root.
		dialog.ConfirmButtonClicked();
		EngineHost.Frame();
		Print("Confirmed: " + GameConstants.getCoins() + " coins left, tournament unlocked " + GameConstants.isTournamentUnlock() + ", header shows " + headerBar.coinsLabel.text);
		Print("Opened: " + (GameObject.Find("TournamentLevelsMenu(Clone)") ? "TournamentLevelsMenu" : "nothing") + ", mode " + GameModeManager.mode + ", selection menu " + (selectionMenu ? "still open" : "closed"));
		EngineHost.Reset();
	}

	/// <summary>
	/// Joins the Name text of active slots with spaces and skips hidden slots; with no slot active
	/// the result is empty.
	/// </summary>
	static string Teams(GameObject[] slots)
	{
		string shown = "";
		foreach (GameObject slot in slots)
			if (slot.activeSelf) shown += slot.GetComponentInChildren<UILabel>().text + " ";
		return shown.Trim();
	}
}
