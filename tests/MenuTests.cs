/*
 * Checks the main menu: the sound and control sprites drawn from prefs, the toggles that write
 * those prefs, panels that lock the other buttons while open, and the buttons that open pages or
 * load the level selection.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play {

		/// <summary>
		/// Loads scene 0 and returns the GUIManager found on the object named "Menu".
		/// </summary>
		GUIManager Menu () {
				Load (0);
				return Get<GUIManager> ("Menu");
		}

		/// <summary>
		/// Lists the sound sprite first, then the control sprites, each as its sprite name followed
		/// by "+" when enabled and "-" when not.
		/// </summary>
		string[] Sprites (GUIManager gui) {
				return new[] { gui.SoundSprite }.Concat (gui.ControlSprites).Select (s => s.spriteName + (s.enabled ? "+" : "-")).ToArray ();
		}

		[Fact]
		public void StartShowsThePrefsAndSavesSoundOnAFreshInstall () {
				// On a fresh install SOUND is expected to be saved as 1; the second call shows the
				// sprites after SOUND 0 and Controls 1 are set.
				Assert.Equal (new[] { "music_on+", "steering_off+", "tilt_on+", "steering_check-", "tilt_check+" }, Sprites (Menu ()));
				Assert.Equal (1, PlayerPrefs.GetInt ("SOUND"));
				PlayerPrefs.SetInt ("SOUND", 0);
				PlayerPrefs.SetInt ("Controls", 1);
				Assert.Equal (new[] { "music_off+", "sterring_on+", "tilt_off+", "steering_check+", "tilt_check-" }, Sprites (Menu ()));
		}

		[Fact]
		public void SoundToggleAndControlsSetPrefsAndSprites () {
				GUIManager gui = Menu ();
				Tap ("Menu", "OnSoundPress");
				Assert.Equal (0, PlayerPrefs.GetInt ("SOUND"));
				Assert.Equal ("music_off", gui.SoundSprite.spriteName);
				Tap ("Menu", "OnSoundPress");
				Assert.Equal (1, PlayerPrefs.GetInt ("SOUND"));
				Tap ("Menu", "OnSteering");
				Assert.Equal (1, PlayerPrefs.GetInt ("Controls"));
				Assert.Equal (new[] { "music_on+", "sterring_on+", "tilt_off+", "steering_check+", "tilt_check-" }, Sprites (gui));
				Tap ("Menu", "OnTilt");
				Assert.Equal (0, PlayerPrefs.GetInt ("Controls"));
				Assert.Equal (new[] { "music_on+", "steering_off+", "tilt_on+", "steering_check-", "tilt_check+" }, Sprites (gui));
		}

		[Theory]
		[InlineData ("OnSettings", "OnCross", "Settings")]
		[InlineData ("OnStore", "OnStoreCancle", "StoreButton")]
		public void PanelsDisableTheOtherButtonsWhileOpen (string open, string close, string button) {
				GUIManager gui = Menu ();
				// The Settings case checks the setting panel; the Store case checks the store
				// panel.
				GameObject panel = button == "Settings" ? gui.SettingObject : gui.StoreObject;
				Tap ("Menu", open);
				Assert.True (panel.activeSelf);
				// While a panel is open only the button that opened it keeps its collider enabled.
				Assert.All (gui.Buttons, b => Assert.Equal (b.name == button, b.collider.enabled));
				// Opening Settings sets ShowTute to 1, while the Store case expects 0.
				Assert.Equal (button == "Settings" ? 1 : 0, PlayerPrefs.GetInt ("ShowTute"));
				Tap ("Menu", close);
				Assert.False (panel.activeSelf);
				Assert.All (gui.Buttons, b => Assert.True (b.collider.enabled));
		}

		[Fact]
		public void PlayLoadsTheLevelSelectionAndReviewAndLikeOpenTheirPages () {
				// OnReview and OnLike are checked only through the URLs they log.
				Menu ();
				Tap ("Menu", "OnReview");
				Tap ("Menu", "OnLike");
				Assert.Contains ("Opening URL https://play.google.com/store/apps/details?id=com.example.parkinggame", log.ToString ());
				Assert.Contains ("Opening URL http://facebook.com/examplegamestudio", log.ToString ());
				Tap ("Menu", "OnPlay");
				Assert.Equal (1, Application.loadedLevel);
				Assert.NotNull (Get<LevelSelection> ("LevelSelection"));
		}
}
