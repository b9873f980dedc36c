/*
 * Drives a team-picking screen: it lists the teams of one region in a fixed pool of slot objects,
 * lets the player switch region and pick a team, saves that pick and returns to the main menu.
 * Start fills the slots from ControllerScript.myRegion, SelectContinent refills them for a clicked
 * region, and SelectCountry saves the choice. Every filling path writes the team name into the
 * slot's sprite, the button's normal and disabled sprites and the child label, so each name must
 * match a sprite in the atlas. The region string is shared through
 * GameConstants.selectedContinent, which SelectContinent overwrites and SelectCountry reads when
 * saving. Methods run by Invoke are found by their name string, so renaming them breaks the
 * delayed calls without a compile error.
 */
using UnityEngine;

public class RegionTeamSelectionMenuListener : MonoBehaviour {

    /// <summary>
    /// Root of the region buttons; in this class only Start touches it, switching it on.
    /// </summary>
    public GameObject continentParent;

    /// <summary>
    /// Marker for the saved team. It is hidden in Start and in SelectContinent and shown only by
    /// setCurrentTeamIndicator, so after a region switch it stays hidden until a team is picked.
    /// </summary>
    public GameObject current;
    /// <summary>
    /// Highlight for the chosen region; SelectContinent re-parents it under the clicked region
    /// button.
    /// </summary>
    public GameObject currentContinentIndicator;

    /// <summary>
    /// Container of the team slots; SelectContinent switches it on.
    /// </summary>
    public GameObject countryList;

    /// <summary>
    /// Pool of team slots reused for every region. It needs at least as many entries as the longest
    /// team list, because each loop indexes it up to that list's length.
    /// </summary>
    public GameObject[] regions;

    int index = 0;

    /// <summary>
    /// Length of the team list most recently written into the slots; it stays 0 if the region
    /// string matches none of the branches.
    /// </summary>
    int limit = 0;
    
    // Use this for initialization
    void Start () {
        // The saved team is loaded before the slots are built and loaded again in
        // setCurrentTeamIndicator.
        GameConstants.loadMySelectedTeam();

        current.SetActive(false);
        currentContinentIndicator.SetActive(false);

        continentParent.SetActive(true);
        // The region starts as the player's own, so SelectCountry can save a pick even if
        // SelectContinent was never called.
        GameConstants.selectedContinent = ControllerScript.myRegion;

        // Each branch compares the exact, case-sensitive region name; a value matching none leaves
        // limit at 0 and fills no slot. Slots past limit are not touched here, so they keep
        // whatever active state they had in the scene.
        if(ControllerScript.myRegion.Equals("America")){
            limit = ControllerScript.AmericanTeams.Length;
            for (var z = 0; z < limit; z++) {
                regions [z].SetActive (true);
                regions [z].GetComponent<UISprite> ().spriteName = ControllerScript.AmericanTeams[z];
                // The button's disabled and normal sprites are copied from the sprite just set, so
                // the slot shows the team image in either button state.
                regions [z].GetComponent<UIButton> ().disabledSprite = regions [z].GetComponent<UISprite> ().spriteName;
                regions [z].GetComponent<UIButton> ().normalSprite = regions [z].GetComponent<UISprite> ().spriteName;
                regions [z].GetComponentInChildren<UILabel> ().text = ControllerScript.AmericanTeams[z];
            }
        } else if (ControllerScript.myRegion.Equals("Africa")){
            limit = ControllerScript.AfricanTeams.Length;
            for (var o = 0; o < limit; o++) {
                regions [o].SetActive (true);
                regions [o].GetComponent<UISprite> ().spriteName = ControllerScript.AfricanTeams[o];
                regions [o].GetComponent<UIButton> ().disabledSprite = regions [o].GetComponent<UISprite> ().spriteName;
                regions [o].GetComponent<UIButton> ().normalSprite = regions [o].GetComponent<UISprite> ().spriteName;
                regions [o].GetComponentInChildren<UILabel> ().text = ControllerScript.AfricanTeams[o];
            }
        } else if (ControllerScript.myRegion.Equals("Asia")){
            limit = ControllerScript.AsianTeams.Length;
            for (var d = 0; d < limit; d++) {
                regions [d].SetActive (true);
                regions [d].GetComponent<UISprite> ().spriteName = ControllerScript.AsianTeams[d];
                regions [d].GetComponent<UIButton> ().disabledSprite = regions [d].GetComponent<UISprite> ().spriteName;
                regions [d].GetComponent<UIButton> ().normalSprite = regions [d].GetComponent<UISprite> ().spriteName;
                regions [d].GetComponentInChildren<UILabel> ().text = ControllerScript.AsianTeams[d];
            }
        } else if (ControllerScript.myRegion.Equals("Oceania")){
            limit = ControllerScript.OceanicTeams.Length;
            for (var i = 0; i < limit; i++) {
                regions [i].SetActive (true);
                regions [i].GetComponent<UISprite> ().spriteName = ControllerScript.OceanicTeams[i];
                regions [i].GetComponent<UIButton> ().disabledSprite = regions [i].GetComponent<UISprite> ().spriteName;
                regions [i].GetComponent<UIButton> ().normalSprite = regions [i].GetComponent<UISprite> ().spriteName;
                regions [i].GetComponentInChildren<UILabel> ().text = ControllerScript.OceanicTeams[i];
            }
        } else if (ControllerScript.myRegion.Equals("Europe")){
            limit = ControllerScript.EuropianTeams.Length;
            for (var e = 0; e < limit; e++) {
                regions [e].SetActive (true);
                regions [e].GetComponent<UISprite> ().spriteName = ControllerScript.EuropianTeams[e];
                regions [e].GetComponent<UIButton> ().disabledSprite = regions [e].GetComponent<UISprite> ().spriteName;
                regions [e].GetComponent<UIButton> ().normalSprite = regions [e].GetComponent<UISprite> ().spriteName;
                regions [e].GetComponentInChildren<UILabel> ().text = ControllerScript.EuropianTeams[e];
            }
        } else if (ControllerScript.myRegion.Equals("League")){
            limit = ControllerScript.LeagueTeams.Length;
            for (var e = 0; e < limit; e++) {
                regions [e].SetActive (true);
                regions [e].GetComponent<UISprite> ().spriteName = ControllerScript.LeagueTeams[e];
                regions [e].GetComponent<UIButton> ().disabledSprite = regions [e].GetComponent<UISprite> ().spriteName;
                regions [e].GetComponent<UIButton> ().normalSprite = regions [e].GetComponent<UISprite> ().spriteName;
                regions [e].GetComponentInChildren<UILabel> ().text = ControllerScript.LeagueTeams[e];
            }
        } else if (ControllerScript.myRegion.Equals("League2")){
            limit = ControllerScript.League2Teams.Length;
            for (var h = 0; h < limit; h++) {
                regions [h].SetActive (true);
                regions [h].GetComponent<UISprite> ().spriteName = ControllerScript.League2Teams[h];
                regions [h].GetComponent<UIButton> ().disabledSprite = regions [h].GetComponent<UISprite> ().spriteName;
                regions [h].GetComponent<UIButton> ().normalSprite = regions [h].GetComponent<UISprite> ().spriteName;
                regions [h].GetComponentInChildren<UILabel> ().text = ControllerScript.League2Teams[h];
            }
        }

        // The marker and header refresh run 0.01 seconds later through Invoke, not inside Start.
        Invoke ("setCurrentTeamIndicator", 0.01f);
	}
	
    public void starter()
    {
    }

    // Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Reloads the saved team and shows the team marker. When an object tagged HeaderMenu exists,
    /// it also calls Starter on that object's HeaderBarListener; with no such object, the header
    /// step is skipped.
    /// </summary>
    void setCurrentTeamIndicator()
    {
        GameConstants.loadMySelectedTeam();
        current.SetActive(true);
        if (GameObject.FindGameObjectWithTag("HeaderMenu")) {
            GameObject.FindGameObjectWithTag("HeaderMenu").GetComponent<HeaderBarListener>().Starter();
        }
    }

    /// <summary>
    /// Switches the slot pool to the clicked region. The button's GameObject name is used as the
    /// region key, so button names must match the strings compared below.
    /// </summary>
    public void SelectContinent(GameObject continent)
    {
        // Every slot is hidden first, so slots beyond a shorter new list stay hidden. For example,
        // a 6-team list followed by a 4-team one leaves slots 4 and 5 off.
        for (int i = 0; i < regions.Length; i++)
        {
            regions[i].SetActive(false);
        }

        current.SetActive(false);
        currentContinentIndicator.SetActive(true);

        string selectedItem = continent.name;
        GameConstants.selectedContinent = selectedItem;

        countryList.SetActive(true);

        // Assigning transform.parent keeps the world position, so localPosition is reset right
        // after to snap the highlight onto the button's origin.
        currentContinentIndicator.transform.parent = continent.transform;
        currentContinentIndicator.transform.localPosition = new Vector3(0,0,0);

        if (GameConstants.selectedContinent.Equals("America"))
        {
            limit = ControllerScript.AmericanTeams.Length;
            // Only America moves the highlight to an offset from the button's origin instead of
            // the origin itself.
            currentContinentIndicator.transform.parent = continent.transform;
            currentContinentIndicator.transform.localPosition = new Vector3(-1.69f, 32.6f, 0);
            for (int i = 0; i < limit; i++)
            {
                regions[i].SetActive(true);
                regions[i].GetComponent<UISprite>().spriteName = ControllerScript.AmericanTeams[i];
                regions[i].GetComponent<UIButton>().disabledSprite = regions[i].GetComponent<UISprite>().spriteName;
                regions[i].GetComponent<UIButton>().normalSprite = regions[i].GetComponent<UISprite>().spriteName;
                regions[i].GetComponentInChildren<UILabel>().text = ControllerScript.AmericanTeams[i];                
            }
        }
        else if (GameConstants.selectedContinent.Equals("Africa"))
        {
            limit = ControllerScript.AfricanTeams.Length;
            for (int i = 0; i < limit; i++)
            {
                regions[i].SetActive(true);
                regions[i].GetComponent<UISprite>().spriteName = ControllerScript.AfricanTeams[i];
                regions[i].GetComponent<UIButton>().disabledSprite = regions[i].GetComponent<UISprite>().spriteName;
                regions[i].GetComponent<UIButton>().normalSprite = regions[i].GetComponent<UISprite>().spriteName;
                regions[i].GetComponentInChildren<UILabel>().text = ControllerScript.AfricanTeams[i];
            }
        }
        else if (GameConstants.selectedContinent.Equals("Asia"))
        {
            limit = ControllerScript.AsianTeams.Length;            
            for (int i = 0; i < limit; i++)
            {
                regions[i].SetActive(true);
                regions[i].GetComponent<UISprite>().spriteName = ControllerScript.AsianTeams[i];
                regions[i].GetComponent<UIButton>().disabledSprite = regions[i].GetComponent<UISprite>().spriteName;
                regions[i].GetComponent<UIButton>().normalSprite = regions[i].GetComponent<UISprite>().spriteName;
                regions[i].GetComponentInChildren<UILabel>().text = ControllerScript.AsianTeams[i];
            }
        }
        else if (GameConstants.selectedContinent.Equals("Oceania"))
        {
            limit = ControllerScript.OceanicTeams.Length;
            for (int i = 0; i < limit; i++)
            {
                regions[i].SetActive(true);
                regions[i].GetComponent<UISprite>().spriteName = ControllerScript.OceanicTeams[i];
                regions[i].GetComponent<UIButton>().disabledSprite = regions[i].GetComponent<UISprite>().spriteName;
                regions[i].GetComponent<UIButton>().normalSprite = regions[i].GetComponent<UISprite>().spriteName;
                regions[i].GetComponentInChildren<UILabel>().text = ControllerScript.OceanicTeams[i];
            }
        }
        else if (GameConstants.selectedContinent.Equals("Europe"))
        {
            limit = ControllerScript.EuropianTeams.Length;
            for (int i = 0; i < limit; i++)
            {
                regions[i].SetActive(true);
                regions[i].GetComponent<UISprite>().spriteName = ControllerScript.EuropianTeams[i];
                regions[i].GetComponent<UIButton>().disabledSprite = regions[i].GetComponent<UISprite>().spriteName;
                regions[i].GetComponent<UIButton>().normalSprite = regions[i].GetComponent<UISprite>().spriteName;
                regions[i].GetComponentInChildren<UILabel>().text = ControllerScript.EuropianTeams[i];
            }
        }
        else if (GameConstants.selectedContinent.Equals("League"))
        {
            limit = ControllerScript.LeagueTeams.Length;
            for (int i = 0; i < limit; i++)
            {
                regions[i].SetActive(true);
                regions[i].GetComponent<UISprite>().spriteName = ControllerScript.LeagueTeams[i];
                regions[i].GetComponent<UIButton>().disabledSprite = regions[i].GetComponent<UISprite>().spriteName;
                regions[i].GetComponent<UIButton>().normalSprite = regions[i].GetComponent<UISprite>().spriteName;
                regions[i].GetComponentInChildren<UILabel>().text = ControllerScript.LeagueTeams[i];
            }
        }
        else if (GameConstants.selectedContinent.Equals("League2"))
        {
            limit = ControllerScript.League2Teams.Length;
            for (int i = 0; i < limit; i++)
            {
                regions[i].SetActive(true);
                regions[i].GetComponent<UISprite>().spriteName = ControllerScript.League2Teams[i];
                regions[i].GetComponent<UIButton>().disabledSprite = regions[i].GetComponent<UISprite>().spriteName;
                regions[i].GetComponent<UIButton>().normalSprite = regions[i].GetComponent<UISprite>().spriteName;
                regions[i].GetComponentInChildren<UILabel>().text = ControllerScript.League2Teams[i];
            }
        }
    }

    /// <summary>
    /// The clicked slot's name must be an integer string, since int.Parse throws otherwise. The
    /// saved index is one less than that number, so a slot named 3 saves team index 2 of the
    /// current region.
    /// </summary>
    public void SelectCountry(GameObject country)
    {
        string selectedItem = country.name;
        int i = int.Parse(selectedItem);
        GameConstants.selectedCountry = i;        
        
        GameConstants.saveMySelectedTeam(GameConstants.selectedContinent, GameConstants.selectedCountry - 1); 
        // The saved pick is read back at once, and the marker and header refresh 0.1 seconds
        // later.
        GameConstants.loadMySelectedTeam();

        Invoke("setCurrentTeamIndicator", 0.1f);

        // Half a second after the pick, the menu closes through backButtonClicked.
        Invoke("backButtonClicked", 0.5f);
    }

    /// <summary>
    /// Both paths load the MainMenu prefab and destroy this menu's whole root hierarchy;
    /// playedFirstTime is called only when isPlayingFirstTime returns false.
    /// </summary>
    public void backButtonClicked() {
        if (!ControllerScript.isPlayingFirstTime())
        {
            Instantiate(Resources.Load("Menus/MainMenu"));
            ControllerScript.playedFirstTime();
            Destroy(transform.root.gameObject);                    
        }
        else
        {            
            Instantiate(Resources.Load("Menus/MainMenu"));            
            Destroy(transform.root.gameObject);
        }
    }

    void OnDestroy() {
        
    }
}
