/*
 * Resets the game's static state before each test, sends console output into a buffer and offers
 * helpers to load scenes, message named objects and count printed text; parallel runs are off
 * because that state is shared.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh install, plays the example's scenes and reads what the
/// stand-ins printed.
/// </summary>
public abstract class Play : IDisposable {

		/// <summary>
		/// Kept so Dispose can restore the console; otherwise later output would land in this
		/// test's buffer.
		/// </summary>
		readonly TextWriter console = Console.Out;
		protected readonly StringWriter log = new StringWriter ();

		protected Play () {
				Console.SetOut (log);
				PlayerPrefs.Values.Clear ();
				Input.ReleaseMouse ();
				Time.timeScale = 1;
				Time.time = 0;
				Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
				GUIManager.FirstTimeRun = false;
				LoadNextLevel.isLevelFinished = false;
				InGame.InGameRepir = false;
				Engine.SceneBuilder = Scenes.Build;
		}

		public void Dispose () {
				Console.SetOut (console);
		}

		protected static void Load (int scene) {
				Application.LoadLevel (scene);
				Engine.Frame (1 / 32f);
		}

		protected static void Tap (string target, string message, object value = null) {
				GameObject.Find (target).SendMessage (message, value);
		}

		protected static T Get<T> (string name) where T : Component {
				return GameObject.Find (name).GetComponent<T> ();
		}

		protected int Count (string text) {
				// Split yields one piece more than matches: "aXbX" split on "X" gives three
				// pieces, so 2.
				return log.ToString ().Split (text).Length - 1;
		}

		/// <summary>
		/// Plays the level for that long, reaches the finish and opens the results.
		/// </summary>
		protected static LevelCompleteManager Finish (int scene, float seconds) {
				Load (scene);
				Engine.Frame (seconds);
				// The message goes straight to the finish object, then one more frame lets Update
				// react.
				Tap ("Finish", "OnCollisionEnter");
				Engine.Frame (1 / 32f);
				return Get<LevelCompleteManager> ("Results");
		}

		protected static int Stars (LevelCompleteManager results) {
				// Index i checks sprite (i+3)%4, so sprite 0 enabled gives 1 and sprite 3 gives 0;
				// Single throws unless exactly one is enabled.
				return Enumerable.Range (0, 4).Single (i => results.StarSprite [(i + 3) % 4].enabled);
		}
}
