/*
 * Checks the level selection scene: which sprite and label each level button shows from saved
 * prefs, how page taps move the grid and light one of four page sprites, and which taps load a
 * scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectionTests : Play {

		[Fact]
		public void ButtonsShowStarsOrALockAndTheFirstLevelIsAlwaysOpen () {
				PlayerPrefs.SetInt ("Level1", 0);
				PlayerPrefs.SetInt ("StarLevel1", 2);
				PlayerPrefs.SetInt ("Level2", 1);
				PlayerPrefs.SetInt ("StarLevel2", 3);
				PlayerPrefs.SetInt ("StarLevel3", 1);
				Load (1);
				// The grid is expected to hold 33 level buttons.
				Assert.Equal (33, GameObject.Find ("UIGrid").transform.Cast<Transform> ().Count ());
				// Buttons are named "0" to "3" here; child 0 carries the star or lock sprite and
				// child 1 the label. Button "0" shows two_stars even though Level1 is 0, and
				// button "2" stays locked despite StarLevel3 because Level3 is never set.
				string[] shown = Enumerable.Range (0, 4).Select (i => GameObject.Find (i.ToString ()).transform.Cast<Transform> ().ToArray ())
						.Select (b => b [0].GetComponent<UISprite> ().spriteName + " " + b [1].GetComponent<UILabel> ().text).ToArray ();
				Assert.Equal (new[] { "two_stars 1", "three_stars 2", "lock ", "lock " }, shown);
		}

		[Fact]
		public void PagesMoveTheSpritesAndTheGridWithinFourPages () {
				Load (1);
				Engine.Frame (1);
				float[] grid = new float[6];
				bool[][] pages = new bool[6][];
				string[] taps = { "OnPrevious", "OnNext", "OnNext", "OnNext", "OnNext", "OnPrevious" };
				for (int i = 0; i < taps.Length; i++) {
						Tap ("LevelSelection", taps [i]);
						grid [i] = GameObject.Find ("UIGrid").transform.position.x;
						pages [i] = Enumerable.Range (1, 4).Select (p => Get<UISprite> ("Page " + p).enabled).ToArray ();
				}
				// Expected grid x after each tap: OnPrevious on the first page leaves 133, three
				// OnNext reach -1471, a fourth OnNext stays at -1471, and OnPrevious goes back to
				// -975.
				Assert.Equal (new[] { 133f, -478f, -975f, -1471f, -1471f, -975f }, grid);
				Assert.Equal (new[] { true, false, false, false }, pages [0]);
				Assert.Equal (new[] { false, false, false, true }, pages [4]);
				Assert.Equal (new[] { false, false, true, false }, pages [5]);
		}

		[Fact]
		public void AnOpenLevelLoadsItsSceneALockedOneDoesNothingAndHomeLoadsTheMenu () {
				PlayerPrefs.SetInt ("Level5", 1);
				Load (1);
				// Button "i" stands for level i + 1, so with only Level5 open, button "5" (level
				// 6) changes nothing and button "4" loads scene 6.
				Tap ("LevelSelection", "SelectLevel", GameObject.Find ("5"));
				Assert.Equal (1, Application.loadedLevel);
				Tap ("LevelSelection", "SelectLevel", GameObject.Find ("4"));
				Assert.Equal (6, Application.loadedLevel);
				Load (1);
				Tap ("LevelSelection", "OnHome");
				Assert.Equal (0, Application.loadedLevel);
		}
}
