/*
 * Builds the objects of each scene when Engine loads it: Build picks the main menu for 0, the
 * level selection for 1 and the level layout for any other index. Each builder makes named
 * GameObjects with Make, adds the game's components, then fills their public fields with objects
 * it has just made. Awake runs inside AddComponent, and so does OnEnable on an active object, both
 * before any field is set. Start runs only in the next frame, by which time the wiring is done.
 */
using System.Linq;
using UnityEngine;
using Prime31;

/// <summary>
/// What each scene would hold, built from the game's classes and wired through their public
/// fields as the scene would wire them: 0 the main menu, 1 the level selection, 2 to 34 a level.
/// Panels whose scripts act on being enabled are built inactive and wired first.
/// </summary>
public static class Scenes {

		public static void Build (int level) {
				if (level == 0)
						MainMenu ();
				else if (level == 1)
						LevelSelect ();
				else
						Level ();
				// Made for every scene, since Engine.Load destroys all objects of the last scene,
				// this one included.
				Make<EtceteraAndroidManager> ("EtceteraAndroidManager", null);
		}

		static void MainMenu () {
				GameObject menu = Make ("Menu", null);
				GUIManager gui = menu.AddComponent<GUIManager> ();
				// Each button's object name is the word that a tap line for it starts with.
				gui.Buttons = new[] { "Play", "Settings", "StoreButton", "Review", "Like" }.Select (n => Button (n, menu)).ToArray ();
				gui.SettingObject = Make ("Settings Panel", menu);
				gui.SoundSprite = Sprites (gui.SettingObject, "Sound") [0];
				gui.ControlSprites = Sprites (gui.SettingObject, "Steering", "Tilt", "Steering Check", "Tilt Check");
				Make<Tute> ("Tute", gui.SettingObject);
				gui.StoreObject = Store (menu);
				MusicCamera (new Vector3 (0, 3, -10)).AddComponent<CameraClass> ().target = Make ("Car", null);
				GameObject fan = Make ("Fan", null);
				fan.AddComponent<Animation> ();
				fan.AddComponent<animatefan> ();
		}

		static void LevelSelect () {
				MusicCamera (new Vector3 (0, 2, -10)).AddComponent<CameraRotate> ().target = Make ("Car", null).transform;
				GameObject root = Make ("LevelSelection", null);
				root.AddComponent<AudioSource> ();
				LevelSelection selection = root.AddComponent<LevelSelection> ();
				selection.ScreenSprites = Sprites (root, "Page 1", "Page 2", "Page 3", "Page 4");
				selection.Grid = Make ("UIGrid", root);
				selection.stars = Sprites (root, "No Stars", "One Star", "Two Stars", "Three Stars");
				selection.LockSprite = Sprites (root, "Lock") [0];
				GameObject prefabs = Make ("Prefabs", null);
				// Only Prefabs is inactive, so Find cannot see the Level Button template and Frame
				// never updates it. A copy made by Instantiate takes the template's own active
				// flag and has no parent, so it comes out active.
				prefabs.SetActive (false);
				selection.button = Make ("Level Button", prefabs);
				GameObject inner = Make ("Button", selection.button);
				inner.AddComponent<Collider> ().bounds.size = new Vector3 (0.6f, 0.4f, 0);
				Make<UISprite> ("Background", inner);
				Make<UILabel> ("Label", inner);
		}

		static void Level () {
				GameObject player = Make ("Player", null);
				player.AddComponent<AudioSource> ().Play ();
				player.AddComponent<HealthScript> ();
				// InGame.Start finds this object by the name Controls.
				Make<ChangeTexture> ("Controls", null);
				InGame inGame = Make<InGame> ("UI Root (2D)", null);
				LoadNextLevel finish = Make<LoadNextLevel> ("Finish", null);
				finish.gameObject.AddComponent<AudioSource> ();
				finish.score = finish.gameObject.AddComponent<ScoreCounter> ();
				finish.vehicle = player;
				inGame.ResultsPanel = Make ("Results", inGame.gameObject);
				// Stays hidden until InGame.Update sees LoadNextLevel.isLevelFinished and
				// activates it.
				inGame.ResultsPanel.SetActive (false);
				LevelCompleteManager results = inGame.ResultsPanel.AddComponent<LevelCompleteManager> ();
				results.Timer = Make<UILabel> ("Timer", inGame.ResultsPanel);
				// This is not the order LevelSelection's stars use; each script indexes its own
				// array.
				results.StarSprite = Sprites (inGame.ResultsPanel, "One Star", "Two Stars", "Three Stars", "No Stars");
				results.NextButton = Make ("Next", inGame.ResultsPanel);
				results.PopUpDialog = Make ("PopUp", inGame.ResultsPanel);
				inGame.PausePanel = Make ("Pause", inGame.gameObject);
				inGame.PausePanel.SetActive (false);
				inGame.PausePanel.AddComponent<PauseManager> ();
				// Store leaves the panel inactive while wiring it, so activating it now sends
				// SoreMenuController its OnEnable with ButtonsTitle already set.
				Store (inGame.gameObject).SetActive (true);
				GameObject camera = Make ("Main Camera", null);
				CameraMove orbit = camera.AddComponent<CameraMove> ();
				orbit.gameCamera = camera.AddComponent<Camera> ();
				orbit.xSpeed = orbit.ySpeed = 100;
				orbit.pinchSpeed = 1;
				camera.AddComponent<MoveCamera> ();
				Make<ShareOption> ("ShareOptions", null);
		}

		/// <summary>
		/// The camera of the menu and the level selection, with the music; its script circles the car.
		/// </summary>
		static GameObject MusicCamera (Vector3 at) {
				GameObject camera = Make ("Main Camera", null);
				camera.transform.position = at;
				camera.AddComponent<Camera> ();
				camera.AddComponent<AudioSource> ();
				return camera;
		}

		static GameObject Store (GameObject parent) {
				GameObject store = Make ("Store", parent);
				store.SetActive (false);
				SoreMenuController controller = store.AddComponent<SoreMenuController> ();
				controller.ButtonsTitle = new[] { "Controls 1", "Controls 2", "Controls 3", "Controls 4", "Controls 5", "Hearts", "Weather" }.Select (n => Make<UILabel> (n, store)).ToArray ();
				return store;
		}

		static UIButton Button (string name, GameObject parent) {
				UIButton button = Make<UIButton> (name, parent);
				button.gameObject.AddComponent<Collider> ();
				return button;
		}

		static UISprite[] Sprites (GameObject parent, params string[] names) {
				// spriteName is made from the object's name, so Two Stars becomes two_stars.
				return names.Select (n => Make<UISprite> (n, parent)).Select (s => { s.spriteName = s.name.ToLower ().Replace (' ', '_'); return s; }).ToArray ();
		}

		static GameObject Make (string name, GameObject parent) {
				GameObject made = new GameObject (name);
				// A null parent makes a root object, which Engine.Load deactivates before it
				// destroys everything.
				if (parent != null)
						made.transform.parent = parent.transform;
				return made;
		}

		static T Make<T> (string name, GameObject parent) where T : Component, new() {
				return Make (name, parent).AddComponent<T> ();
		}
}
