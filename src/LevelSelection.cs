/*
 * Builds the level-select screen from PlayerPrefs, reading each of 33 levels' star count and
 * unlock flag. A coroutine then adds one button per level in a 3x3 grid per page, four pages in
 * all. Next and Previous move ScreenNumber between 0 and 3, swap the page indicator sprites and
 * shift Grid to that page. Pressing a button parses the level index from its renamed child and
 * loads the scene only if that level is unlocked.
 */
using ChartboostSDK;
using UnityEngine;
using System.Collections;

public class LevelSelection : MonoBehaviour {

		public UISprite[] ScreenSprites;
		private int ScreenNumber;
		public GameObject button;
		public GameObject Grid;
		public UISprite[] stars;
		public UISprite LockSprite;
		public string[] levelIcons;

		int[] levelStars;
		int[] levelLockFlag;

		void Start() {
				// Ads are skipped if RemoveAds is 1 or there is no network. The interstitial shows
				// only while GUIManager.FirstTimeRun is still false, which the menu's Start sets
				// true; the flag is then set so later visits skip it.
				if ((PlayerPrefs.GetInt("RemoveAds") != 1) && Application.internetReachability != NetworkReachability.NotReachable) {
						Chartboost.cacheInterstitial(CBLocation.Default);
						if (!GUIManager.FirstTimeRun) {
								Chartboost.showInterstitial(CBLocation.Default);
						}
						GUIManager.FirstTimeRun = true;
				}
				ScreenNumber = 0;
				ScreenSprites [1].enabled = false;
				ScreenSprites [2].enabled = false;
				ScreenSprites [3].enabled = false;

				// get stars from preferences
				levelStars = new int[33];
				levelIcons = new string[33];

				
				// Keys are one-based: index 0 reads StarLevel1, and labels run "1" to "33".
				for (int i = 0; i < levelStars.Length; i++) {
						levelStars [i] = PlayerPrefs.GetInt ("StarLevel" + (i +1).ToString (), 0);
						levelIcons [i] = (i + 1).ToString ();
				}
				levelLockFlag = new int[33];
				GetLevelDetails ();
		}

		public void GetLevelDetails() {
				for (int i = 0; i < levelLockFlag.Length; i++) {
						levelLockFlag [i] = PlayerPrefs.GetInt ("Level" + (i + 1).ToString (), 0);
				}
				// Level 1 is always unlocked, whatever is saved.
				levelLockFlag [0] = 1;
				StartCoroutine ("DrawLevelButtons");
		}

		IEnumerator DrawLevelButtons() {
				Vector3 pos = new Vector3 (-0.5687631f, 0.5f, 0);
				for (int i = 0; i < levelIcons.Length; i++) {
						GameObject parent = GameObject.Find("UIGrid");
						GameObject child = NGUITools.AddChild (parent, button);

						child.name = string.Format("item {0}", i);
						child.transform.localPosition = pos;
						if (levelLockFlag [i] == 0) {
								// this level is not unlocked
								foreach (Transform bg in child.transform) {
										// The child is renamed to the zero-based index i, which
										// SelectLevel parses, so level 1's button is named "0".
										bg.gameObject.name = string.Format("{0}", i);
										// Each button moves the next one right by its collider
										// width plus a 0.20 gap.
										pos.x += bg.gameObject.collider.bounds.size.x + .20f;
										foreach (Transform tr in bg) {
												if (tr.gameObject.name == "Background")
														tr.gameObject.GetComponent<UISprite> ().spriteName = LockSprite.spriteName;
												if (tr.gameObject.name == "Label")
														tr.gameObject.GetComponent<UILabel> ().text = string.Empty;
										}
								}
						} else {
								// this level is unlocked
								foreach (Transform bg in child.transform) {
										bg.gameObject.name = string.Format("{0}", i);
										pos.x += bg.gameObject.collider.bounds.size.x + .20f;
										foreach (Transform tr in bg) {
												if (tr.gameObject.name == "Background")
														tr.gameObject.GetComponent<UISprite> ().spriteName = stars [levelStars [i]].spriteName;
												if (tr.gameObject.name == "Label")
														tr.gameObject.GetComponent<UILabel> ().text = (i + 1).ToString ();
										}
								}
						}
						// logic for next buttons
						switch (i) {
						case 2:
								pos.x = -0.5687631f;
								pos.y = 0.05f;
								break;
						case 5:
								pos.x = -0.5687631f;
								pos.y = -0.3768913f;
								break;
						case 8:
								pos.x = 2.5f;
								pos.y = 0.5f;
								break;
						case 11:
								pos.x = 2.5f;
								pos.y = 0.05f;
								break;
						case 14:
								pos.x = 2.5f;
								pos.y = -0.3768913f;
								break;
						case 17:
								pos.x = 5f;
								pos.y = 0.5f;
								break;
						case 20:
								pos.x = 5f;
								pos.y = 0.05f;
								break;
						case 23:
								pos.x = 5f;
								pos.y = -0.3768913f;
								break; 
						case 26:
								pos.x = 7.5f;
								pos.y = 0.5f;								
								break;
						case 29:
								pos.x = 7.5f;
								pos.y = 0.05f;
								break;
						case 32:
								pos.x = 7.5f;
								pos.y = -0.3768913f;
								break;
						}

				}
				yield return new WaitForEndOfFrame();
				StopCoroutine ("DrawLevelButtons");
		}

		void SelectLevel(GameObject button) {
				int levelNumber = int.Parse (button.name);
				if (levelLockFlag [levelNumber] == 1) {
						// Scene indices are offset by 2, so the button named "0" (level 1) loads
						// scene 2.
						Application.LoadLevel (levelNumber + 2);
				}
		
		}

		void Like() {
				Application.OpenURL ("http://facebook.com/examplegamestudio");
		}

		void OnNext() {
				// ScreenNumber stops at 3, the last of the four pages, and each page shifts Grid
				// roughly 497 units further left.
				if (ScreenNumber < 3)
						ScreenNumber++;
				if (ScreenNumber == 1) {
						ScreenSprites [0].enabled = false;
						ScreenSprites [1].enabled = true;
						ScreenSprites [2].enabled = false;
						ScreenSprites [3].enabled = false;
						Grid.transform.localPosition = new Vector3 (-478f, -2.5f, 0);
				} else if (ScreenNumber == 2) {
						ScreenSprites [0].enabled = false;
						ScreenSprites [1].enabled = false;
						ScreenSprites [2].enabled = true;
						ScreenSprites [3].enabled = false;
						Grid.transform.localPosition = new Vector3 (-975f, -2.5f, 0);
				} else if (ScreenNumber == 3) {
						ScreenSprites [0].enabled = false;
						ScreenSprites [1].enabled = false;
						ScreenSprites [2].enabled = false;
						ScreenSprites [3].enabled = true;
						Grid.transform.localPosition = new Vector3 (-1471f, -2.5f, 0);
				}
		}

		void OnPrevious() {
				if (ScreenNumber > 0)
						ScreenNumber--;
				if (ScreenNumber == 0) {
						ScreenSprites [0].enabled = true;
						ScreenSprites [1].enabled = false;
						ScreenSprites [2].enabled = false;
						ScreenSprites [3].enabled = false;
						// Mathf.Lerp clamps its t to 0..1, so once Time.time passes one second the
						// grid goes straight to the second value, for example x=133 for page 0.
						Grid.transform.localPosition = new Vector3 (Mathf.Lerp (-478f, 133f, Time.time), -2.5f, 0);
				} else if (ScreenNumber == 1) {
						ScreenSprites [0].enabled = false;
						ScreenSprites [1].enabled = true;
						ScreenSprites [2].enabled = false;
						ScreenSprites [3].enabled = false;
						Grid.transform.localPosition = new Vector3 (Mathf.Lerp (-975f, -478f, Time.time), -2.5f, 0);
				} else if (ScreenNumber == 2) {
						ScreenSprites [0].enabled = false;
						ScreenSprites [1].enabled = false;
						ScreenSprites [2].enabled = true;
						ScreenSprites [3].enabled = false;
						Grid.transform.localPosition = new Vector3 (Mathf.Lerp (-1471f, -975f, Time.time), -2.5f, 0);
				}
		}



		void OnHome() {
				Application.LoadLevel (0);
		}

		void LateUpdate() {
				// SOUND 1 starts the music if it is stopped, 0 stops it, and any other value
				// leaves it as it is.
				if (PlayerPrefs.GetInt ("SOUND") == 1) {
						if (!(audio.isPlaying)) {
								audio.Play ();
						}
				} else if (PlayerPrefs.GetInt ("SOUND") == 0) {
						audio.Stop ();
				}
		}

		void NewLaunch() {
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.racinggame&hl=en");
		}
}
