/*
 * Runs the level-complete screen. Each time the screen is enabled it counts toward a Chartboost
 * interstitial ad. When CompletionTime is called it shows the finishing time from
 * LoadNextLevel.recentScore and turns that time into a 0–3 star rating using a threshold table for
 * each level. It then saves the best rating and a completion flag in PlayerPrefs and shows or
 * hides the next-level button. Everything in the rating keys off Application.loadedLevel minus one
 * as the level index, so scene build order must line up with the table. The navigation handlers
 * set Time.timeScale back to 1 before loading a scene, and all ad work is skipped when the
 * RemoveAds preference is 1 or the device is offline.
 */
using UnityEngine;
using Prime31;
using ChartboostSDK;

/// <summary>
/// Component on the level-complete panel. Timer, StarSprite and NextButton are used directly by
/// CompletionTime and GetStar, so they must be assigned in the inspector before CompletionTime
/// runs.
/// </summary>
public class LevelCompleteManager : MonoBehaviour {

	// Complete Level Manager Script
	public UILabel Timer;

	/// <summary>
	/// Star pictures, of which GetStar leaves exactly one enabled: element 2 for three stars, 1 for
	/// two stars, 0 for one star and 3 for zero stars. GetStar touches indices 0 to 3, so the array
	/// needs at least four entries or it throws IndexOutOfRangeException.
	/// </summary>
	public UISprite[] StarSprite;
	
	/// <summary>
	/// GetStar activates this for level indices up to 32 and deactivates it from 33 upward.
	/// </summary>
	public GameObject NextButton;
	
/// <summary>
/// Only DismissDialog touches this in this component, and it only deactivates it.
/// </summary>
public GameObject PopUpDialog;

private bool soundcheck;

/// <summary>
/// Static, so the tally is shared by every instance and survives scene loads, including Restart's
/// reload of the same scene. OnEnable moves it 0 → 1 → 2 and resets it to 0 the moment it reaches
/// 2, so outside that call it is always 0 or 1.
/// </summary>
private static int Count = 0;
	/// <summary>
	/// Passes a screenshot and a fixed caption to the Prime31 Sharing helper; nothing in this
	/// method looks at the result.
	/// </summary>
	void ShareOnFacebook()
	{

		Sharing.ShareScreenshotOnFacebook("Loving this game! Beach Parking Parking http://share.example/beach-parking");
	}
/// <summary>
/// Unity calls OnEnable before Start for an object that is active when the scene loads. So the very
/// first OnEnable runs before this cache request, but Count cannot reach 2 until a later enable.
/// </summary>
void Start(){
				// GetInt returns 0 for a missing key, so ads stay on unless RemoveAds has been set
				// to exactly 1.
				if (PlayerPrefs.GetInt ("RemoveAds") != 1) {
						// Offline devices skip the cache request entirely; a later online enable
						// in OnEnable can still ask for an ad that was never cached here.
						if (Application.internetReachability != NetworkReachability.NotReachable) {
								// Requests an ad for the same location that OnEnable shows, so the
								// later show can use what was fetched here.
								Chartboost.cacheInterstitial (CBLocation.Default);
						}

				}
		}

/// <summary>
/// Counts only enables that happen with ads on and a connection. Trace: the first such enable sets
/// Count to 1 and shows nothing; the second sets it to 2, shows the ad and resets it to 0. Ads
/// therefore appear on the 2nd, 4th, 6th… qualifying enable, counted across scenes. Enables while
/// offline or ad-free leave Count unchanged.
/// </summary>
void OnEnable()
	{
		if (PlayerPrefs.GetInt("RemoveAds") != 1) {
			if (Application.internetReachability != NetworkReachability.NotReachable) {
				Count +=1;
				// The test is for exactly 2, and the reset on the next lines keeps Count from ever
				// passing 2.
				if(Count == 2){
					Debug.Log ("chartboostttt");
				Chartboost.showInterstitial (CBLocation.Default);
					// Resetting here, inside the same branch that shows the ad, starts the next
					// two-enable cycle.
					Count =0;
				}
		}
		}
			
	
		}
	//complete level Time
	public void CompletionTime()
	{
		// recentScore is a string set elsewhere. It is shown as-is here and then parsed in
		// GetStar, so it must be text that float.Parse accepts under the current culture, or
		// GetStar throws FormatException after the label is already set.
		Timer.text = LoadNextLevel.recentScore;
		// Besides choosing the star sprite, GetStar writes PlayerPrefs and sets NextButton, so
		// calling CompletionTime is what records the level as finished.
		GetStar ();
	}
	//Main menu
	void MainMenu()
	{	
		
		// Time.timeScale is global and is not reset by loading a scene. Setting it to 1 first
		// keeps a paused or slowed state from carrying into the loaded scene.
		Time.timeScale= 1;
		// Fixed build index 1; moving scenes in the build settings changes which scene this opens.
		Application.LoadLevel(1); 
	}

	//restart
	void Restart()
	{
		// Same timeScale reset as MainMenu, for the same reason.
		Time.timeScale= 1;
		// Reloads the current scene by build index, which rebuilds its objects; static fields such
		// as Count keep their values.
		Application.LoadLevel(Application.loadedLevel);
	}

	//call next level
	void NextLevel()
	{
		// Same timeScale reset as MainMenu, for the same reason.
		Time.timeScale= 1;
		// Treats the next scene in build order as the next level. Whether the player can reach
		// this through NextButton depends on GetStar's index test.
		Application.LoadLevel(Application.loadedLevel+1);

	
		
	}

	void DismissDialog()
	{
		// Only deactivates; nothing in this component turns PopUpDialog back on.
		PopUpDialog.SetActive(false);
	}


	/// <summary>
	/// Rates the finishing time, where lower is better. The level index is Application.loadedLevel
	/// - 1, and each index or small group of indices has three rising bounds. A time above 0 and at
	/// or below the first bound gives 3 stars, at or below the second gives 2, at or below the
	/// third gives 1, and anything else gives 0. That includes zero, negative times and times past
	/// the third bound. Each band is open below and closed above, so a time exactly on a bound gets
	/// the better rating.
	/// </summary>
	void GetStar()
	{
		// Overwritten by every branch below, so the value written to PlayerPrefs always comes from
		// the table.
		int star=0;
		// Stores the parsed time in the static LoadNextLevel.currentScore, and every comparison
		// below reads that field.
		LoadNextLevel.currentScore=float.Parse (LoadNextLevel.recentScore);
		// for level 1/2/3
		if (Application.loadedLevel - 1 <= 2)
		{
			// Indices 0 to 2 (scenes 1 to 3) share the bounds 0.05, 0.08 and 0.11. Trace: 0.05
			// gives 3 stars, 0.07 gives 2, 0.10 gives 1, and 0.12 or 0 gives 0. The outer test
			// only has an upper limit, so scene 0 (index -1) also lands here.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=0.05f)
			{				
				star=3;
				// The three-star picture is element 2, not 3; element 3 is the zero-star picture
				// used in every final else.
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.05f && LoadNextLevel.currentScore<=0.08f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.08f && LoadNextLevel.currentScore<=0.11f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
			}
			else
			{
				// Also reached for a time of 0 or below, because every band requires a time above
				// 0.
				star=0;
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
				
				
			}
		}
		// for level 4/5				
		else if (Application.loadedLevel - 1 > 2 && Application.loadedLevel - 1 <= 4)
		{
			// Indices 3 and 4 share the bounds 0.1, 0.13 and 0.16. For example, 0.12 gives 2 stars
			// and 0.16 gives 1.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=0.1f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.1f && LoadNextLevel.currentScore<=0.13f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.13f && LoadNextLevel.currentScore<=0.16f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}	
		// For level6
		else if (Application.loadedLevel - 1 == 5)
		{
			// Index 5 uses 0.11, 0.15 and 0.19. A time of exactly 0.15 gives 2 stars, because
			// bands include their upper bound.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=0.11f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.11f && LoadNextLevel.currentScore<=0.15f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.15f && LoadNextLevel.currentScore<=0.19f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}
		// for level7
		else if (Application.loadedLevel - 1 == 6)
		{
			// Index 6 uses much wider bounds of 0.37, 0.42 and 0.5. For example, 0.40 gives 2
			// stars, and 0.51 falls through to 0.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=0.37f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.37f && LoadNextLevel.currentScore<=0.42f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.42f && LoadNextLevel.currentScore<=0.5f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}
		// for level 8
		else if (Application.loadedLevel - 1 == 7)
		{
			// Index 7 uses 0.24, 0.3 and 0.35. For example, 0.32 gives 1 star.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=0.24f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.24f && LoadNextLevel.currentScore<=0.3f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.3f && LoadNextLevel.currentScore<=0.35f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}
		//for level 9	
		else if (Application.loadedLevel - 1 == 8)
		{
			// Index 8 uses 0.2, 0.25 and 0.3.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=0.2f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.2f && LoadNextLevel.currentScore<=0.25f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.25f && LoadNextLevel.currentScore<=0.3f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}
		//for level 10
		else if (Application.loadedLevel - 1 == 9)
		{
			// Index 9 uses 0.18, 0.24 and 0.3; the 2-star band here is 0.06 wide, wider than its
			// neighbours.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=0.18f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.18f && LoadNextLevel.currentScore<=0.24f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.24f && LoadNextLevel.currentScore<=0.3f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}
		//for level 11
		else if (Application.loadedLevel - 1 == 10)
		{
			// Index 10 uses 0.33, 0.38 and 0.43.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=0.33f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.33f && LoadNextLevel.currentScore<=0.38f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.38f && LoadNextLevel.currentScore<=0.43f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}
		//for level 12
		else if (Application.loadedLevel - 1 == 11)
		{
			// Index 11 uses 0.45, 0.5 and 0.55, the same bounds as index 17.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=0.45f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.45f && LoadNextLevel.currentScore<=0.5f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.5f && LoadNextLevel.currentScore<=0.55f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}
		//for level 13
		else if (Application.loadedLevel - 1 == 12)
		{
			// Index 12 uses 0.53, 0.58 and 0.63.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=0.53f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.53f && LoadNextLevel.currentScore<=0.58f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.58f && LoadNextLevel.currentScore<=0.63f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}
		//for level 14
		else if (Application.loadedLevel - 1 == 13)
		{
			// Index 13 uses 0.29, 0.34 and 0.39.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=0.29f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.29f && LoadNextLevel.currentScore<=0.34f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.34f && LoadNextLevel.currentScore<=0.39f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}
		//for level 15
		else if (Application.loadedLevel - 1 == 14)
		{
			// Index 14 uses 0.12, 0.16 and 0.2.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=0.12f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.12f && LoadNextLevel.currentScore<=0.16f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.16f && LoadNextLevel.currentScore<=0.2f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}	
		//for level 16
		else if (Application.loadedLevel - 1 == 15)
		{
			// Index 15 uses 0.19, 0.24 and 0.28.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=0.19f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.19f && LoadNextLevel.currentScore<=0.24f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.24f && LoadNextLevel.currentScore<=0.28f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}	
		//for level 17
		else if (Application.loadedLevel - 1 == 16)
		{
			// Index 16 uses 0.5, 0.55 and 0.6, the same as indices 26 and 30.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=0.5f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.5f && LoadNextLevel.currentScore<=0.55f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.55f && LoadNextLevel.currentScore<=0.6f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}	
		//for level 18
		else if (Application.loadedLevel - 1== 17)
		{
			// Index 17 uses 0.45, 0.5 and 0.55.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=0.45f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.45f && LoadNextLevel.currentScore<=0.5f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.5f && LoadNextLevel.currentScore<=0.55f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}	
		//for level 19
		else if (Application.loadedLevel - 1 == 18)
		{
			// Index 18's bounds pass 1: 1.1, 1.2 and 1.3. For example, 1.15 gives 2 stars, and 1.3
			// exactly still gives 1.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=1.1f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>1.1f && LoadNextLevel.currentScore<=1.2f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>1.2f && LoadNextLevel.currentScore<=1.3f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}
		//for level 20
		else if (Application.loadedLevel - 1 == 19)
		{
			// Index 19 uses 0.45, 0.56 and 0.6, so its 2-star band (0.11 wide) is wider than its
			// 1-star band (0.04).
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=0.45f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.45f && LoadNextLevel.currentScore<=0.56f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.56f && LoadNextLevel.currentScore<=0.6f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}
		//for level 21
		else if (Application.loadedLevel - 1 == 20)
		{
			// Index 20 uses 0.2, 0.25 and 0.30, matching index 21 in the next branch.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=0.2f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.2f && LoadNextLevel.currentScore<=0.25f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.25f && LoadNextLevel.currentScore<=0.30f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}
		//for level 22
		else if (Application.loadedLevel - 1 == 21)
		{
			// Index 21 uses the same 0.2, 0.25 and 0.30 as index 20. Its own branch means either
			// can be changed without affecting the other.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=0.2f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.2f && LoadNextLevel.currentScore<=0.25f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.25f && LoadNextLevel.currentScore<=0.30f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}
		//for level23
		else if (Application.loadedLevel - 1 == 22)
		{
			// Index 22 uses 1.3, 1.4 and 1.5.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=1.3f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>1.3f && LoadNextLevel.currentScore<=1.4f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>1.4f && LoadNextLevel.currentScore<=1.5f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}
		//for level 24/25/26
		else if (Application.loadedLevel - 1 == 23 || Application.loadedLevel - 1 == 24 || Application.loadedLevel - 1 == 25)
		{
			// Indices 23, 24 and 25 share one table of 1.2, 1.3 and 1.4, so editing it changes all
			// three levels.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=1.2f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>1.2f && LoadNextLevel.currentScore<=1.3f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>1.3f && LoadNextLevel.currentScore<=1.4f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}
		//for level 27
		else if (Application.loadedLevel - 1 == 26)
		{
			// Index 26 uses 0.5, 0.55 and 0.6.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=0.5f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.5f && LoadNextLevel.currentScore<=0.55f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.55f && LoadNextLevel.currentScore<=0.6f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}
		//for level 28
		else if (Application.loadedLevel - 1 == 27)
		{
			// Index 27 uses 2, 2.1 and 2.2. For example, 2.05 gives 2 stars and 2.15 gives 1.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=2f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>2f && LoadNextLevel.currentScore<=2.1f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>2.1f && LoadNextLevel.currentScore<=2.2f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}
		//for level 29
		else if (Application.loadedLevel - 1 == 28)
		{
			// Index 28 has the largest bounds: 3, 3.15 and 3.3, with 0.15-wide bands.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=3f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>3f && LoadNextLevel.currentScore<=3.15f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>3.15f && LoadNextLevel.currentScore<=3.3f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}
		//for level 30
		else if (Application.loadedLevel - 1 == 29)
		{
			// Index 29 uses 1.2, 1.3 and 1.4, the same as the 23–25 group.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=1.2f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>1.2f && LoadNextLevel.currentScore<=1.3f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>1.3f && LoadNextLevel.currentScore<=1.4f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}					
		//for level 31
		else if (Application.loadedLevel - 1 == 30)
		{
			// Index 30 uses 0.5, 0.55 and 0.6.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=0.5f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.5f && LoadNextLevel.currentScore<=0.55f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>0.55f && LoadNextLevel.currentScore<=0.6f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}
		//for level 32
		else if (Application.loadedLevel - 1 == 31)
		{
			// Index 31 uses 2.2, 2.3 and 2.4, the last index with its own branch.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=2.2f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>2.2f && LoadNextLevel.currentScore<=2.3f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>2.3f && LoadNextLevel.currentScore<=2.4f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}
		else
		{
			// Fallback for index 32 and above, because every lower index is matched by an earlier
			// branch. It uses 1.1, 1.2 and 1.3, so a new level added to the build gets these
			// bounds until it has its own branch.
			if(LoadNextLevel.currentScore>0 && LoadNextLevel.currentScore<=1.1f)
			{				
				star=3;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = true;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>1.1f && LoadNextLevel.currentScore<=1.2f)
			{				
				star=2;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = true;
				StarSprite[0].enabled = false;
			}
			else if(LoadNextLevel.currentScore>1.2f && LoadNextLevel.currentScore<=1.3f)
			{				
				star=1;
				StarSprite[3].enabled = false;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = true;
				
			}
			else
			{
				// Zero stars still goes on to the PlayerPrefs writes below; only the stored rating
				// is left untouched.
				star=0;				
				StarSprite[3].enabled = true;
				StarSprite[2].enabled = false;
				StarSprite[1].enabled = false;
				StarSprite[0].enabled = false;				
				
			}
		}
		// Only ever raises the saved rating. With a saved 2 and a new 1 the key keeps 2, and a
		// missing key reads as 0, so any first positive rating is written while a first 0 writes
		// nothing. The key is "StarLevel" plus the level index; for example, scene 5 uses
		// "StarLevel4".
		if (PlayerPrefs.GetInt("StarLevel"+(Application.loadedLevel- 1),0)<star ) 
		{
			PlayerPrefs.SetInt("StarLevel"+(Application.loadedLevel- 1),star);
			
		}
	
		
		// Written on every call, whatever the rating, using the build index itself rather than
		// index minus one. So scene 5 sets "Level5", one above its "StarLevel4" key.
		PlayerPrefs.SetInt("Level"+Application.loadedLevel.ToString(),1);
		//if it is last level
		if (Application.loadedLevel- 1< 33) {
			// Level index below 33 means loadedLevel of 33 or less. From index 33 upward the
			// button is hidden, so NextLevel isn't offered there.
			NextButton.SetActive(true);
		}
		else
		{
			// Index 33 and above hides the button; nothing else in this component turns it back
			// on.
			NextButton.SetActive(false);
		}

	
	
	}

}
