/*
 * Drives the main menu. On start it shows the SOUND and Controls preferences on the toggle sprites
 * and hides the settings and store panels, and the button handlers write those preferences back.
 * Opening a panel disables the colliders on every other button in Buttons so only the panel takes
 * input, and the matching close handler re-enables them all. Other scenes read the saved
 * preferences and FirstTimeRun.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour {

		public UIButton[] Buttons;
		public GameObject SettingObject;
		public GameObject StoreObject;
		public UISprite SoundSprite;
		public UISprite[] ControlSprites;
		/// <summary>
		/// Set true whenever the menu starts; LevelSelection skips its interstitial while this is
		/// true.
		/// </summary>
		public static bool FirstTimeRun = false;

		void Start () {
				FirstTimeRun = true;

				SetData ();
				SettingObject.SetActive (false);
				StoreObject.SetActive (false);
		}

		void SetData () {
				// A first run gets sound on, so the sprite check below and every scene's music
				// check see 1.
				if (!PlayerPrefs.HasKey ("SOUND")) {
						PlayerPrefs.SetInt ("SOUND", 1);
				}
				if (PlayerPrefs.GetInt ("SOUND") == 1) {
						SoundSprite.spriteName = "music_on"; 
				} else {
						SoundSprite.spriteName = "music_off";
				}
				// Controls 0 selects tilt and 1 selects steering; a missing key reads as 0, so
				// tilt is the default. Sprites 2 and 3 are shown one at a time to mark the choice.
				if (PlayerPrefs.GetInt ("Controls") == 0) {
					ControlSprites [0].spriteName = "steering_off";
					ControlSprites [1].spriteName = "tilt_on";
					ControlSprites [2].enabled = false;
					ControlSprites [3].enabled = true;
				} else {
					ControlSprites [0].spriteName = "sterring_on";
					ControlSprites [1].spriteName = "tilt_off";
					ControlSprites [2].enabled = true;
					ControlSprites [3].enabled = false;
				}
		}

		void OnSoundPress () {
				if (PlayerPrefs.GetInt ("SOUND") == 1) {
						PlayerPrefs.SetInt ("SOUND", 0);
						SoundSprite.spriteName = "music_off";
				} else {
						PlayerPrefs.SetInt ("SOUND", 1);
						SoundSprite.spriteName = "music_on";
				}
		}

		void OnSteering () {
				PlayerPrefs.SetInt ("Controls", 1);
				ControlSprites [0].spriteName = "sterring_on";
				ControlSprites [1].spriteName = "tilt_off";
				ControlSprites [2].enabled = true;
				ControlSprites [3].enabled = false;
		}
		void OnTilt () {
				PlayerPrefs.SetInt ("Controls", 0);
				ControlSprites [0].spriteName = "steering_off";
				ControlSprites [1].spriteName = "tilt_on";
				ControlSprites [2].enabled = false;
				ControlSprites [3].enabled = true;
		}

		void OnCross () {
				foreach (UIButton button in Buttons)
						button.collider.enabled = true;
				SettingObject.SetActive (false);
		}

		void OnPlay () {
				Application.LoadLevel (1);
		}
		void OnReview () {
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.parkinggame");
		}
		void OnLike () {
				Application.OpenURL ("http://facebook.com/examplegamestudio");
		}

		void OnSettings () {
				foreach (UIButton button in Buttons)
						if (button.name != "Settings")
								button.collider.enabled = false;
				PlayerPrefs.SetInt ("ShowTute", 1);
				SettingObject.SetActive (true);
		}
		void OnStore () {
				foreach (UIButton button in Buttons)
						if (button.name != "StoreButton")
								button.collider.enabled = false;
				StoreObject.SetActive (true);
		}
		void OnStoreCancle () {
				foreach (UIButton button in Buttons)
						button.collider.enabled = true;
				StoreObject.SetActive (false);
		}
}
