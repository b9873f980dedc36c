using UnityEngine;

public class AndroidNativeConstants : MonoBehaviour
{

	/// <summary>
	/// The local notification constants
	/// </summary>
	// for how many seconds to send notification
	public static int comeBackMessageAfterSeconds = 86400; // 0 for not to send comeBackMessages
	public static int comeBackMessagesArraySize = 0;
	public static string comeBackTitle = "Street Basketball";
	public static string comeBackMessage = "Lets Play Street Basketball Again";

	
	public const string PlusUrl = "https://play.google.com/store/apps/details?id=com.examplegames.app.real.beach.basketball.game";


	/// <summary>
	/// The twitter constants.
	/// </summary>
	public const string twitterConsumerKey = "YOUR_TWITTER_CONSUMER_KEY";
	public const string twitterConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET";

	
	public const string leaderBoardKey =  "leaderboard_score";
	/// <summary>
	/// The base64 encoded public key.
	/// Please paste your 64 Bit Key which you can get here:https://play.google.com/apps/publish/Main.
	/// </summary>
	public const string base64EncodedPublicKey = "YOUR_BASE64_ENCODED_PUBLIC_KEY";


	public const string facebookIDNumber = "";
	public const string facebookUsername = "";

	/// <summary>
	/// In app constants
	/// </summary>

	public const string INAPPKEY_PILE_OF_COINS = "com.examplegames.app.pileofcoins";
	public const string INAPPKEY_BAG_OF_COINS = "com.examplegames.app.bagofcoins";
	public const string INAPPKEY_SACK_OF_COINS = "com.examplegames.app.sackofcoins";
	public const string INAPPKEY_PITCHER_OF_COINS = "com.examplegames.app.pitcherofcoins";
	public const string INAPPKEY_TRUNK_OF_COINS = "com.examplegames.app.trunkofcoins";
	public static string INAPPKEY_REMOVEADS = "com.examplegames.app.disableads";
	public static string INAPPKEY_GERMANY_STADIUM = "ExampleGames.PlayFootballMatch.GermanyStadium";
	public static string INAPPKEY_BRAZIL_STADIUM="ExampleGames.PlayFootballMatch.BrazilStadium";
	

	/// <summary>
	/// The Google Analytics Key.
	/// Please paste your Google Analytics Key after you installed GA for your project.
	/// If you didn't made anything, just leave it blank.
	/// </summary>
	public static string GoogleAnalyticsKey = string.Empty;

	// rate pop up constants
	public static int ratepopubRateMeAfter = 3;
	public static string ratepopubTitle = "Rate Me";
	public static string ratepopubMessage = "Please rate my app. I read all comments.";
	/// <summary>
	/// Built once, when the class is first used, from the running app's identifier.
	/// </summary>
	public static string ratepopubUrl = "https://play.google.com/store/apps/details?id="+Application.identifier;
	public static string ratepopubMoreGamesUrl = "https://play.google.com/store/apps/developer?id=Example+Games";


	

	public static int signupGooglePlayServices = 0;
	public static int getEmail = 0;

	public static string REMOVE_ADS_KEY = "REMOVE_ADS_KEY";

	
	// the text used in the share dialog on the different networks. You could have added the variables as app keys, but to make it simpler they're stored in the constants file
	public static string shareFacebook = string.Empty;
	public static string shareTwitter = string.Empty;
	public static string shareGooglePlus = string.Empty;
	public static string shareWebsite = string.Empty;


	public static void SaveScoreinLeaderboard(int score)
	{
		
	}






	/// <summary>
	/// Users the has rated app.
	/// </summary>
	public static void userHasRatedApp(){
		// save the info in device
		
		PlayerPrefs.SetInt("isAppRate", 1);
		// Save writes to disk right away, so the flag survives a crash straight after rating.
		PlayerPrefs.Save();
	}
	
	
	
	/// <summary>
	/// Only a stored value of exactly 1 counts as rated. A missing key reads as 0.
	/// </summary>
	public static bool hasUserRatedApp(){
		// load info
		
		return PlayerPrefs.GetInt("isAppRate", 0) == 1;
	}




	/// <summary>
	/// Checks the package app is present.
	/// </summary>
	/// <returns><c>true</c>, if package app is present was checked, <c>false</c> otherwise.</returns>
	/// <param name="package">Package.</param>
	private static bool  CheckPackageAppIsPresent(string package) {
		
		
		// Goes through JNI to the current activity's PackageManager, so this works only on an
		// Android device.
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject  ca = up.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject  pm = ca.Call<AndroidJavaObject> ("getPackageManager");
		
		// Lists every installed package and compares names one by one. The cost grows with the
		// number of installed apps.
		AndroidJavaObject  packs = pm.Call<AndroidJavaObject>("getInstalledPackages", 0);
		int count = packs.Call<int> ("size");
		for (int i = 0; i < count; i++) {
			AndroidJavaObject  apinfo = packs.Call<AndroidJavaObject> ("get", i);
			string packageName = apinfo.Get<string> ("packageName");
			// The match is on the exact package name.
			if(packageName.CompareTo(package) == 0) {
				return true;
			}
		}
		
		return false;
	}
	
	
	/// <summary>
	/// Opens the facebook page.
	/// </summary>
	public static void OpenFacebookPage() {
		
		
		
		// Opens the installed app through its URI scheme. Otherwise it falls back to the website.
		if(CheckPackageAppIsPresent("com.facebook.katana")){
			Application.OpenURL("fb://profile/");
		} else {
			Application.OpenURL("http://facebook.com/");
		}	
		
		
		
		
	}

}
