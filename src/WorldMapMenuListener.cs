/*
 * Runs the world-map level picker: continents show as unlocked or locked from saved unlock keys, a
 * chosen continent fills a pool of team slots with per-team locks, and an unlocked team starts a
 * match through the versus menu. Starter paints the map state, SelectContinent and
 * SelectContinentAgain build the team list, and SelectCountry launches or refuses a team. Unlock
 * keys are either the continent name alone or the name plus an underscore and a zero-based team
 * index, as in Africa_2. watchVideoButton asks the ad controller for a rewarded video, and
 * unlockCountry unlocks the team slot recorded in the static currentUnlockCountry and redraws the
 * map.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class WorldMapMenuListener : MonoBehaviour {
    /// <summary>
    /// Holds the continent buttons. backButtonClicked uses its active state to tell the map view
    /// from the team list.
    /// </summary>
    public GameObject continentParent;

    /// <summary>
    /// Marker that Starter moves to the last unlocked continent it checks.
    /// </summary>
    public GameObject pointer;

    /// <summary>
    /// Marker re-parented beside the highest-indexed unlocked team lock.
    /// </summary>
    public GameObject teamPointer;
    /// <summary>
    /// Rewarded-video button. It is placed over the lock of the team after the highest unlocked
    /// one, or hidden when that team is the last in the list.
    /// </summary>
    public GameObject watchVideoButtonSprite;

    public GameObject countryList;

    /// <summary>
    /// Lock overlays, one per continent, in the order America, Africa, Oceania, Asia, Europe.
    /// Starter indexes 0 to 4, so five entries are required, and each lock's parent carries the
    /// TweenColor and UISprite switched there.
    /// </summary>
    public GameObject[] continentLocks;
    /// <summary>
    /// Team slot pool filled per continent; it needs at least as many entries as the longest team
    /// list.
    /// </summary>
    public GameObject[] regionTeams;
    /// <summary>
    /// Lock overlay for each team slot, indexed like regionTeams.
    /// </summary>
    public GameObject[] teamLocks;
    /// <summary>
    /// Static handle to the instance, set in Start; a later Start overwrites it.
    /// </summary>
    public static WorldMapMenuListener share;

    int index = 0;
	/// <summary>
	/// Index of the next team to unlock in the continent last opened. It is static, so it outlives
	/// this menu object, and unlockCountry reads it.
	/// </summary>
	static int currentUnlockCountry = 0;

    /// <summary>
    /// Length of the team list last written into the slots; the lock loop runs up to it.
    /// </summary>
    int limit = 0;

    // Use this for initialization
    
    void Start ()
    {
        share = this;
        Starter();
        
        //Analytics
        AnalyticConstants.InitalCalls();
        //Analytics
    }

    /// <summary>
    /// Repaints the map and returns to the continent view with the team list hidden; unlockCountry
    /// runs it again.
    /// </summary>
    void Starter()
    {
		// America and its first team are unlocked on every call, before the checks below read the
		// unlock state.
		GameConstants.unlockItem ("America");
		GameConstants.unlockItem ("America_0");

        continentParent.SetActive(true);
        countryList.SetActive(false);

        // The five checks run in a fixed order. Each unlocked branch turns off the TweenColor on
        // the other four parents, turns on its own and moves the pointer, so the last unlocked
        // continent in the order America, Africa, Oceania, Asia, Europe keeps the tween and the
        // pointer. For example, with only America and Asia unlocked, the Asia branch runs last and
        // leaves the pointer at (662, 189).
        if (GameConstants.isItemUnlocked("America"))
        {
            continentLocks[0].SetActive(false);
            continentLocks[4].transform.parent.GetComponent<TweenColor>().enabled = false;
            continentLocks[1].transform.parent.GetComponent<TweenColor>().enabled = false;
            continentLocks[2].transform.parent.GetComponent<TweenColor>().enabled = false;
            continentLocks[3].transform.parent.GetComponent<TweenColor>().enabled = false;
            continentLocks[0].transform.parent.GetComponent<TweenColor>().enabled = true;
            pointer.transform.localPosition = new Vector3(-76, 283, 0);
        }
        else
        {
            // A locked continent keeps its lock overlay active and has the UISprite on the lock's
            // parent switched off.
            continentLocks[0].transform.parent.GetComponent<UISprite>().enabled = false;
        }

        if (GameConstants.isItemUnlocked("Africa"))
        {
            continentLocks[1].SetActive(false);
            continentLocks[0].transform.parent.GetComponent<TweenColor>().enabled = false;
            continentLocks[4].transform.parent.GetComponent<TweenColor>().enabled = false;
            continentLocks[2].transform.parent.GetComponent<TweenColor>().enabled = false;
            continentLocks[3].transform.parent.GetComponent<TweenColor>().enabled = false;
            continentLocks[1].transform.parent.GetComponent<TweenColor>().enabled = true;
            pointer.transform.localPosition = new Vector3(62, 20, 0);
        }
        else
        {
            continentLocks[1].transform.parent.GetComponent<UISprite>().enabled = false;
        }

        if (GameConstants.isItemUnlocked("Oceania"))
        {
            continentLocks[2].SetActive(false);
            continentLocks[0].transform.parent.GetComponent<TweenColor>().enabled = false;
            continentLocks[1].transform.parent.GetComponent<TweenColor>().enabled = false;
            continentLocks[4].transform.parent.GetComponent<TweenColor>().enabled = false;
            continentLocks[3].transform.parent.GetComponent<TweenColor>().enabled = false;
            continentLocks[2].transform.parent.GetComponent<TweenColor>().enabled = true;
            pointer.transform.localPosition = new Vector3(423, -74, 0);
        }
        else
        {
            continentLocks[2].transform.parent.GetComponent<UISprite>().enabled = false;
        }

        if (GameConstants.isItemUnlocked("Asia"))
        {
            continentLocks[3].SetActive(false);
            continentLocks[0].transform.parent.GetComponent<TweenColor>().enabled = false;
            continentLocks[1].transform.parent.GetComponent<TweenColor>().enabled = false;
            continentLocks[2].transform.parent.GetComponent<TweenColor>().enabled = false;
            continentLocks[4].transform.parent.GetComponent<TweenColor>().enabled = false;
            continentLocks[3].transform.parent.GetComponent<TweenColor>().enabled = true;
            pointer.transform.localPosition = new Vector3(662, 189, 0);
        }
        else
        {
            continentLocks[3].transform.parent.GetComponent<UISprite>().enabled = false;
        }

        if (GameConstants.isItemUnlocked("Europe"))
        {
            continentLocks[4].SetActive(false);
            continentLocks[0].transform.parent.GetComponent<TweenColor>().enabled = false;
            continentLocks[1].transform.parent.GetComponent<TweenColor>().enabled = false;
            continentLocks[2].transform.parent.GetComponent<TweenColor>().enabled = false;
            continentLocks[3].transform.parent.GetComponent<TweenColor>().enabled = false;
            continentLocks[4].transform.parent.GetComponent<TweenColor>().enabled = true;
            pointer.transform.localPosition = new Vector3(380, 335, 0);
        }
        else
        {
            continentLocks[4].transform.parent.GetComponent<UISprite>().enabled = false;
        }
    }

    // Update is called once per frame
    void Update () {
	
	}

    /// <summary>
    /// Opens the team list for the clicked continent, whose GameObject name is the continent key.
    /// The video button is switched on first and may be hidden again by the lock loop.
    /// </summary>
    public void SelectContinent(GameObject continent)
    {        
        watchVideoButtonSprite.SetActive(true);
        string selectedItem = continent.name;
        // A locked continent only shows the alert dialog, and the map stays in view.
        if (GameConstants.isItemUnlocked(selectedItem))
        {
            continentParent.SetActive(false);
            GameConstants.selectedContinent = selectedItem;

            countryList.SetActive(true);

            if (GameConstants.selectedContinent.Equals("America"))
            {
                limit = ControllerScript.AmericanTeams.Length;
                for (int i = 0; i < limit; i++)
                {
                    regionTeams[i].SetActive(true);
                    regionTeams[i].GetComponent<UISprite>().spriteName = ControllerScript.AmericanTeams[i];
                    regionTeams[i].GetComponent<UIButton>().disabledSprite = regionTeams[i].GetComponent<UISprite>().spriteName;
                    regionTeams[i].GetComponent<UIButton>().normalSprite = regionTeams[i].GetComponent<UISprite>().spriteName;
                    regionTeams[i].GetComponentInChildren<UILabel>().text = ControllerScript.AmericanTeams[i];                    
                }
            }
            else if (GameConstants.selectedContinent.Equals("Africa"))
            {
                limit = ControllerScript.AfricanTeams.Length;
                for (int i = 0; i < limit; i++)
                {
                    regionTeams[i].SetActive(true);
                    regionTeams[i].GetComponent<UISprite>().spriteName = ControllerScript.AfricanTeams[i];
                    regionTeams[i].GetComponent<UIButton>().disabledSprite = regionTeams[i].GetComponent<UISprite>().spriteName;
                    regionTeams[i].GetComponent<UIButton>().normalSprite = regionTeams[i].GetComponent<UISprite>().spriteName;
                    regionTeams[i].GetComponentInChildren<UILabel>().text = ControllerScript.AfricanTeams[i];
                }
            }
            else if (GameConstants.selectedContinent.Equals("Asia"))
            {
                limit = ControllerScript.AsianTeams.Length;
                for (int i = 0; i < limit; i++)
                {
                    regionTeams[i].SetActive(true);
                    regionTeams[i].GetComponent<UISprite>().spriteName = ControllerScript.AsianTeams[i];
                    regionTeams[i].GetComponent<UIButton>().disabledSprite = regionTeams[i].GetComponent<UISprite>().spriteName;
                    regionTeams[i].GetComponent<UIButton>().normalSprite = regionTeams[i].GetComponent<UISprite>().spriteName;
                    regionTeams[i].GetComponentInChildren<UILabel>().text = ControllerScript.AsianTeams[i];
                }
            }
            else if (GameConstants.selectedContinent.Equals("Oceania"))
            {
                limit = ControllerScript.OceanicTeams.Length;
                for (int i = 0; i < limit; i++)
                {
                    regionTeams[i].SetActive(true);
                    regionTeams[i].GetComponent<UISprite>().spriteName = ControllerScript.OceanicTeams[i];
                    regionTeams[i].GetComponent<UIButton>().disabledSprite = regionTeams[i].GetComponent<UISprite>().spriteName;
                    regionTeams[i].GetComponent<UIButton>().normalSprite = regionTeams[i].GetComponent<UISprite>().spriteName;
                    regionTeams[i].GetComponentInChildren<UILabel>().text = ControllerScript.OceanicTeams[i];
                }
            }
            else if (GameConstants.selectedContinent.Equals("Europe"))
            {
                limit = ControllerScript.EuropianTeams.Length;
                for (int i = 0; i < limit; i++)
                {
                    regionTeams[i].SetActive(true);
                    regionTeams[i].GetComponent<UISprite>().spriteName = ControllerScript.EuropianTeams[i];
                    regionTeams[i].GetComponent<UIButton>().disabledSprite = regionTeams[i].GetComponent<UISprite>().spriteName;
                    regionTeams[i].GetComponent<UIButton>().normalSprite = regionTeams[i].GetComponent<UISprite>().spriteName;
                    regionTeams[i].GetComponentInChildren<UILabel>().text = ControllerScript.EuropianTeams[i];
                }
            }
            
            // The loop walks team indexes upward, so the highest unlocked index sets
            // lastCountryUnlocked, the pointer and the video button last. For example, with limit
            // 5 and only America_0 and America_1 unlocked, the pointer ends beside lock 1,
            // currentUnlockCountry becomes 2 and the video button sits on lock 2. If America_4 is
            // unlocked, the inner else hides the button.
            for (int i = 0; i < limit; i++)
            {
                if (GameConstants.isItemUnlocked(selectedItem + "_" + i))
                {
					GameConstants.lastCountryUnlocked = i;
                    teamLocks[i].SetActive(false);
                    teamPointer.transform.parent = teamLocks[i].transform.parent.transform;
                    // The pointer sits 70 units to the left of the lock, in the lock's parent's
                    // local space.
                    teamPointer.transform.localPosition = new Vector3(teamLocks[i].transform.localPosition.x - 70, teamLocks[i].transform.localPosition.y, teamLocks[i].transform.localPosition.z);

                    if (i + 1 < limit)
                    {
                        currentUnlockCountry = i + 1;
                        // The video button is re-parented under the next lock's parent and given
                        // that lock's exact local position, so it covers the lock.
                        watchVideoButtonSprite.transform.parent = teamLocks[i + 1].transform.parent.transform;
                        watchVideoButtonSprite.transform.localPosition = new Vector3(teamLocks[i + 1].transform.localPosition.x, teamLocks[i + 1].transform.localPosition.y, teamLocks[i + 1].transform.localPosition.z);
                    }
                    else
                    {
                        watchVideoButtonSprite.SetActive(false);
                    }                    
                }
                else
                {
                    // Locked teams have their lock shown again, so a lock hidden while another
                    // continent was open does not carry over in the reused slots.
                    teamLocks[i].SetActive(true);
                }
            }
        }
        else
        {            
            // The dialog text and close flag are static fields, written before the AlertDialog
            // prefab is loaded and instantiated.
            AlertDialogManager.descriptionText = "win against all the team of current region to unlock me.";
            AlertDialogManager.enableCloseButton = true;
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
    }

    /// <summary>
    /// The slot name is parsed as the zero-based team index and used directly in the unlock key, so
    /// a slot named 2 on Africa checks Africa_2. A non-numeric name makes int.Parse throw.
    /// </summary>
    public void SelectCountry(GameObject country)
    {
        string selectedItem = country.name;
        int i = int.Parse(selectedItem);

        if (GameConstants.isItemUnlocked(GameConstants.selectedContinent + "_" + i))
        {
            //Analytics
            string eventName = "Continent";
            // Three separate analytics events record the continent, the team index and the
            // combined key.
            Dictionary<string, object> eventParameters = new Dictionary<string, object>();
            eventParameters.Add("Continent_", GameConstants.selectedContinent);
            Analytics.CustomEvent(eventName, eventParameters);


            eventName = "LevelNumber";
            eventParameters = new Dictionary<string, object>();
            eventParameters.Add("level", i);
            Analytics.CustomEvent(eventName, eventParameters);

            eventName = "Country";
            eventParameters = new Dictionary<string, object>();
            eventParameters.Add("Country", GameConstants.selectedContinent + "_" + i);
            Analytics.CustomEvent(eventName, eventParameters);
            //Analytics


            ControllerScript.team2 = i;
            // team2 keeps the zero-based index while selectedCountry is stored one higher, so slot
            // 2 gives team2 2 and selectedCountry 3. The versus menu is created before this menu's
            // root is destroyed.
            GameConstants.selectedCountry = ControllerScript.team2 + 1;
            ControllerScript.team2Name = ControllerScript.getTeamNameInt(ControllerScript.team2);
            Instantiate(Resources.Load("Menus/VersusMenu"));
            Destroy(transform.root.gameObject);
        }
        else
        {
            // A locked team stores its raw index, without the +1 used above, together with a coin
            // cost of 50. No menu change happens here.
            GameConstants.selectedCountry = i;
            GameConstants.neededCoins = 50;
        }
    }

    /// <summary>
    /// From the map, back goes to the main menu. From a team list, it hides every slot and the list
    /// and shows the map again without leaving this menu.
    /// </summary>
    public void backButtonClicked()
    {
        if (continentParent.activeInHierarchy)
        {
            Instantiate(Resources.Load("Menus/MainMenu"));
            Destroy(transform.root.gameObject);
        }
        else
        {
            for (int i = 0; i < regionTeams.Length; i++)
            {
                regionTeams[i].SetActive(false);
            }

            countryList.SetActive(false);
            continentParent.SetActive(true);           
        }
    }

    public void watchVideoButton()
    {
		// The reward state is set before the ad request; unlockCountry sets it to Insufficient
		// afterwards.
		GameConstants.rewardCurrentState = GameConstants.AdRewardStates.MapLevel;
        GameObject ui = GameObject.FindGameObjectWithTag("UI");
        // With no object tagged UI, nothing is requested and only the reward state has changed.
        if (ui != null)
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
    }

    /// <summary>
    /// Does the same as SelectContinent but takes the continent key as a string, so it can be
    /// called without a button object; the list filling, lock loop and placements match.
    /// </summary>
    public void SelectContinentAgain(string continent)
    {
        watchVideoButtonSprite.SetActive(true);
        string selectedItem = continent;
        if (GameConstants.isItemUnlocked(selectedItem))
        {
            continentParent.SetActive(false);
            GameConstants.selectedContinent = selectedItem;

            countryList.SetActive(true);

            if (GameConstants.selectedContinent.Equals("America"))
            {
                limit = ControllerScript.AmericanTeams.Length;
                for (int i = 0; i < limit;i++ )
                {
                    regionTeams[i].SetActive(true);
                    regionTeams[i].GetComponent<UISprite>().spriteName = ControllerScript.AmericanTeams[i];
                    regionTeams[i].GetComponent<UIButton>().disabledSprite = regionTeams[i].GetComponent<UISprite>().spriteName;
                    regionTeams[i].GetComponent<UIButton>().normalSprite = regionTeams[i].GetComponent<UISprite>().spriteName;
                    regionTeams[i].GetComponentInChildren<UILabel>().text = ControllerScript.AmericanTeams[i];                    
                }
            }
            else if (GameConstants.selectedContinent.Equals("Africa"))
            {
                limit = ControllerScript.AfricanTeams.Length;
                for (int i = 0; i < limit; i++)
                {
                    regionTeams[i].SetActive(true);
                    regionTeams[i].GetComponent<UISprite>().spriteName = ControllerScript.AfricanTeams[i];
                    regionTeams[i].GetComponent<UIButton>().disabledSprite = regionTeams[i].GetComponent<UISprite>().spriteName;
                    regionTeams[i].GetComponent<UIButton>().normalSprite = regionTeams[i].GetComponent<UISprite>().spriteName;
                    regionTeams[i].GetComponentInChildren<UILabel>().text = ControllerScript.AfricanTeams[i];
                }
            }
            else if (GameConstants.selectedContinent.Equals("Asia"))
            {
                limit = ControllerScript.AsianTeams.Length;
                for (int i = 0; i < limit; i++)
                {
                    regionTeams[i].SetActive(true);
                    regionTeams[i].GetComponent<UISprite>().spriteName = ControllerScript.AsianTeams[i];
                    regionTeams[i].GetComponent<UIButton>().disabledSprite = regionTeams[i].GetComponent<UISprite>().spriteName;
                    regionTeams[i].GetComponent<UIButton>().normalSprite = regionTeams[i].GetComponent<UISprite>().spriteName;
                    regionTeams[i].GetComponentInChildren<UILabel>().text = ControllerScript.AsianTeams[i];
                }
            }
            else if (GameConstants.selectedContinent.Equals("Oceania"))
            {
                limit = ControllerScript.OceanicTeams.Length;
                for (int i = 0; i < limit; i++)
                {
                    regionTeams[i].SetActive(true);
                    regionTeams[i].GetComponent<UISprite>().spriteName = ControllerScript.OceanicTeams[i];
                    regionTeams[i].GetComponent<UIButton>().disabledSprite = regionTeams[i].GetComponent<UISprite>().spriteName;
                    regionTeams[i].GetComponent<UIButton>().normalSprite = regionTeams[i].GetComponent<UISprite>().spriteName;
                    regionTeams[i].GetComponentInChildren<UILabel>().text = ControllerScript.OceanicTeams[i];
                }
            }
            else if (GameConstants.selectedContinent.Equals("Europe"))
            {
                limit = ControllerScript.EuropianTeams.Length;
                for (int i = 0; i < limit; i++)
                {
                    regionTeams[i].SetActive(true);
                    regionTeams[i].GetComponent<UISprite>().spriteName = ControllerScript.EuropianTeams[i];
                    regionTeams[i].GetComponent<UIButton>().disabledSprite = regionTeams[i].GetComponent<UISprite>().spriteName;
                    regionTeams[i].GetComponent<UIButton>().normalSprite = regionTeams[i].GetComponent<UISprite>().spriteName;
                    regionTeams[i].GetComponentInChildren<UILabel>().text = ControllerScript.EuropianTeams[i];
                }
            }
            
            // Team keys are zero-based, "Continent_0" onward, as in SelectContinent.
            for (int i = 0; i < limit; i++)
            {
                if (GameConstants.isItemUnlocked(selectedItem + "_" + i))
                {
					GameConstants.lastCountryUnlocked = i;
                    teamLocks[i].SetActive(false);
                    teamPointer.transform.parent = teamLocks[i].transform.parent.transform;
                    teamPointer.transform.localPosition = new Vector3(teamLocks[i].transform.localPosition.x - 70, teamLocks[i].transform.localPosition.y, teamLocks[i].transform.localPosition.z);

                    // The next lock is teamLocks[i + 1], the slot just after this team.
                    if (i + 1 < limit)
                    {
                        currentUnlockCountry = i + 1;
                        watchVideoButtonSprite.transform.parent = teamLocks[i + 1].transform.parent.transform;
                        watchVideoButtonSprite.transform.localPosition = new Vector3(teamLocks[i + 1].transform.localPosition.x, teamLocks[i + 1].transform.localPosition.y, teamLocks[i + 1].transform.localPosition.z);
                    }
                    else
                    {
                        watchVideoButtonSprite.SetActive(false);
                    }                    
                }
                else
                {
                    teamLocks[i].SetActive(true);
                }
            }
        }
        else
        {            
            AlertDialogManager.descriptionText = "win against all the team of current region to unlock me.";
            AlertDialogManager.enableCloseButton = true;
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
    }

	/// <summary>
	/// Unlocks the team index in currentUnlockCountry for the continent in
	/// GameConstants.selectedContinent, so a SelectContinent or SelectContinentAgain pass must have
	/// set both first. Starter then redraws the map and hides the team list, so the list has to be
	/// opened again to show the new unlock.
	/// </summary>
	public void unlockCountry(){
		GameConstants.unlockItem (GameConstants.selectedContinent +"_" +currentUnlockCountry);
		GameConstants.rewardCurrentState = GameConstants.AdRewardStates.Insufficient;
		Starter ();
	}
}
