/*
 * Checks what happens when a level ends, pauses or asks for a quick repair: the score text, the
 * time scale, which objects stay, saved stars and unlocks, the scenes that buttons load, and how
 * often an interstitial is logged.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play {

		[Fact]
		public void TheFinishStopsTheLevelAndTheResultsShowTheTimeAndStars () {
				// Scene 2 finished in 4 seconds gives "00.04", which is within that scene's
				// three-star limit of "00.05".
				LevelCompleteManager results = Finish (2, 4);
				Assert.Equal ("00.04", LoadNextLevel.recentScore);
				Assert.Null (GameObject.Find ("Controls"));
				Assert.False (Get<HealthScript> ("Player").enabled);
				Assert.Equal (0, Time.timeScale);
				Assert.True (results.gameObject.activeSelf);
				Assert.Equal ("00.04", results.Timer.text);
				Assert.Equal (3, Stars (results));
				// The finished flag is expected to be cleared again once the results show.
				Assert.False (LoadNextLevel.isLevelFinished);
		}

		[Fact]
		public void ResultsKeepTheBestStarsUnlockTheNextLevelAndLoadScenes () {
				PlayerPrefs.SetInt ("StarLevel1", 3);
				// Ten seconds in scene 2 is "00.10", within the one-star limit "00.11", yet the
				// stored StarLevel1 stays at its earlier 3.
				LevelCompleteManager results = Finish (2, 10);
				Assert.Equal (1, Stars (results));
				Assert.Equal (3, PlayerPrefs.GetInt ("StarLevel1"));
				Assert.Equal (1, PlayerPrefs.GetInt ("Level2"));
				Assert.True (results.NextButton.activeSelf);
				Tap ("Results", "NextLevel");
				Assert.Equal (3, Application.loadedLevel);
				// Scene 34 shows no next button.
				Assert.False (Finish (34, 10).NextButton.activeSelf);
				Finish (5, 10);
				Tap ("Results", "Restart");
				Assert.Equal (5, Application.loadedLevel);
				Assert.Equal (1, Time.timeScale);
				Finish (5, 10);
				Tap ("Results", "MainMenu");
				// MainMenu from the results loads scene 1, the level selection, and the time scale
				// must be back at 1.
				Assert.Equal (1, Application.loadedLevel);
				Assert.Equal (1, Time.timeScale);
		}

		[Fact]
		public void ResultsShowAnInterstitialEverySecondTimeOnlineWithAds () {
				bool[] shown = new bool[4];
				for (int i = 0; i < 4; i++) {
						int before = Count ("interstitial shown");
						Finish (2, 4);
						shown [i] = Count ("interstitial shown") > before;
				}
				// Only alternation is checked, so whether the first or the second finish shows the
				// ad is left open.
				Assert.Equal (new[] { shown [0], !shown [0], shown [0], !shown [0] }, shown);
				Application.internetReachability = NetworkReachability.NotReachable;
				Finish (2, 4);
				Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
				PlayerPrefs.SetInt ("RemoveAds", 1);
				Finish (2, 4);
				Finish (2, 4);
				// Of the six later finishes, neither the offline one nor the two with RemoveAds
				// set adds an ad, leaving the two from the loop.
				Assert.Equal (2, Count ("interstitial shown"));
		}

		[Fact]
		public void PauseFreezesTheLevelAndShowsAnAdAtEachOpening () {
				Load (3);
				Tap ("UI Root (2D)", "OnPause");
				Assert.Equal (0, Time.timeScale);
				Assert.Null (GameObject.Find ("Controls"));
				Tap ("Pause", "Resume");
				Assert.Equal (1, Time.timeScale);
				Assert.NotNull (GameObject.Find ("Controls"));
				Assert.Null (GameObject.Find ("Pause"));
				Tap ("UI Root (2D)", "OnPause");
				// Each of the two pause openings logs one interstitial.
				Assert.Equal (2, Count ("interstitial shown"));
				Tap ("Pause", "Restart");
				Assert.Equal (3, Application.loadedLevel);
				Assert.Equal (1, Time.timeScale);
				Engine.Frame (1);
				Tap ("UI Root (2D)", "OnPause");
				Tap ("Pause", "MainMenu");
				Assert.Equal (1, Application.loadedLevel);
				Assert.Equal (1, Time.timeScale);
		}

		[Fact]
		public void QuickRepairUsesOneUpOrBuysWhenNoneAreLeft () {
				Load (2);
				Tap ("UI Root (2D)", "OnQuickRepair");
				// One tap uses a repair and leaves 4 in the pref.
				Assert.Equal (4, PlayerPrefs.GetInt ("QuickRepair"));
				PlayerPrefs.SetInt ("QuickRepair", 0);
				Tap ("UI Root (2D)", "OnQuickRepair");
				// With none left the tap starts a purchase and keeps the count at 0, the repair
				// flag false and time running.
				Assert.Contains ("GoogleIAB.purchaseProduct com.beachparking.qickrepair", log.ToString ());
				Assert.Equal (0, PlayerPrefs.GetInt ("QuickRepair"));
				Assert.False (InGame.InGameRepir);
				Assert.Equal (1, Time.timeScale);
		}
}
