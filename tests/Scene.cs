using System;
using System.Collections;
using System.IO;
using Assets.Plugins.SmartLevelsMap.Scripts;
using UnityEngine;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on an empty scene with fresh time, preferences and game state, and lays out
/// objects as the scene or prefab would.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected SceneTest()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "basketball-tests-" + Guid.NewGuid().ToString("N"));
		EngineHost.Reset();
		GameModeManager.mode = GameModeManager.GameMode.QUICK_MATCH;
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		GameConstants.teamPlayerList = new ArrayList();
		GameConstants.selectedContinent = "America";
		GameConstants.isEveryPlayVideoSupported = false;
		GameConstants.rewardCurrentState = GameConstants.AdRewardStates.Insufficient;
		GameConstants.MapLevelNo = 0;
		ControllerScript.shootNo = 0;
		ControllerScript.isTeamTired = false;
		ControllerScript.matchDraw = false;
		ControllerScript.winningTeam = null;
		ControllerScript.team2Name = "";
		ControllerScript.recordedFirstTimeThisRun = false;
		AnalyticConstants.InitalCalls();
		LevelsMap.stars.Clear();
	}

	public void Dispose()
	{
		EngineHost.Reset();
		Directory.Delete(Application.persistentDataPath, true);
	}

	protected static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		return go;
	}

	protected static T Add<T>(string name, GameObject parent = null, string tag = null) where T : Component, new()
	{
		return Obj(name, parent, tag).AddComponent<T>();
	}

	/// <summary>
	/// Adds a script with its fields set before it wakes, as a scene or prefab sets them.
	/// </summary>
	protected static T Attach<T>(GameObject go, Action<T> set) where T : MonoBehaviour, new()
	{
		bool active = go.activeSelf;
		go.SetActive(false);
		T script = go.AddComponent<T>();
		set(script);
		go.SetActive(active);
		return script;
	}

	/// <summary>
	/// A player card: labels for the shirt number, name, skill and team; a badge sprite whose
	/// children are the team logo (0), the battery (1) and the tired marker (6); a skill slider; the
	/// skill ring at child 7.
	/// </summary>
	protected static GameObject PlayerCard(string name, GameObject parent)
	{
		GameObject card = Obj(name, parent);
		GameObject badge = Add<UISprite>("Badge", card).gameObject;
		for (int i = 0; i < 7; i++) Add<UISprite>("Badge" + i, badge);
		badge.transform.GetChild(6).gameObject.SetActive(false);
		foreach (string label in new[] { "Number", "Name", "Skill", "Team" }) Add<UILabel>(label, card);
		Add<UISlider>("Slider", card);
		Obj("Spare", card);
		Add<UISprite>("Ring", card);
		return card;
	}

	/// <summary>
	/// Team slots as the menus lay them: a sprite button with a label under it, named by number
	/// from 0, and a lock for each under its own parent.
	/// </summary>
	protected static GameObject[] TeamSlots(GameObject parent, int count, GameObject[] locks = null)
	{
		GameObject[] slots = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			slots[i] = Add<UISprite>("" + i, parent).gameObject;
			slots[i].AddComponent<UIButton>();
			Add<UILabel>("Label", slots[i]);
			slots[i].SetActive(false);
			if (locks != null) locks[i] = Obj("Lock" + i, Obj("LockParent" + i, parent));
		}
		return slots;
	}
}
