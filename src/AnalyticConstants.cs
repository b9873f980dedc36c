/*
 * Stores the highest map level reached in PlayerPrefs and reports new highs as a Unity Analytics
 * "LevelNumber" custom event. InitalCalls loads both stored counters into the static fields that
 * UpdateAnalytics compares against, so it must run first or comparisons start from 0. Levels above
 * 5 use one counter and the "levelHigh" parameter; lower levels use the other counter and "level".
 */
using UnityEngine;
using System.Collections.Generic;

public class AnalyticConstants : MonoBehaviour {

	public static int MaximumLevelPlayed =0;
	public static int initialMaximumLevelPlayed =0;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public static void InitalCalls()
	{
		MaximumLevelPlayed = getMaximumLevelPlayed ();
		initialMaximumLevelPlayed = getinitialMaximumLevelPlayed ();

	}

	public static void saveMaximumLevelPlayed(int num )
	{
		PlayerPrefs.SetInt ("MaximumLevelPlayed", num);
	}
	
	public static int getMaximumLevelPlayed()
	{
		return PlayerPrefs.GetInt ("MaximumLevelPlayed", 0);
	}

	public static void saveinitialMaximumLevelPlayed(int num )
	{
		// The save and get methods for this counter share the same key string, trailing space
		// included, so both must change together.
		PlayerPrefs.SetInt ("initialMaximumLevelPlayed ", num);
	}

	
	public static int getinitialMaximumLevelPlayed()
	{
		return PlayerPrefs.GetInt ("initialMaximumLevelPlayed ", 0);
	}



	/// <summary>
	/// Raises the counters and stores each one it raises in PlayerPrefs.
	/// </summary>
	public  static void UpdateAnalytics()
	{

		Debug.Log ("Sending Analytics: "+GameConstants.MapLevelNo);
	
		// Above level 5 it saves and sends on every call; otherwise only a new high is sent.
		// Example: MapLevelNo 3 with stored 2 saves 3 and sends level=3, and a second call with 3
		// sends nothing.
		if (GameConstants.MapLevelNo > 5) 
		{
			MaximumLevelPlayed++;
			MaximumLevelPlayed = GameConstants.MapLevelNo;
			saveMaximumLevelPlayed (MaximumLevelPlayed);
			
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			
			parameters.Add("levelHigh",GameConstants.MapLevelNo);
			
			UnityEngine.Analytics.Analytics.CustomEvent("LevelNumber",parameters);
		}
		else
		if (GameConstants.MapLevelNo > initialMaximumLevelPlayed ) 
		{
			initialMaximumLevelPlayed++;
			initialMaximumLevelPlayed = GameConstants.MapLevelNo;
			saveinitialMaximumLevelPlayed (initialMaximumLevelPlayed);
			
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			
			parameters.Add("level",GameConstants.MapLevelNo);
			
			UnityEngine.Analytics.Analytics.CustomEvent("LevelNumber",parameters);

		}
	}

	}
