/*
 * Checks the scene motion and input: menu and selection cameras circling with music that follows
 * the SOUND pref, touch and mouse camera controls, the tutorial bob and fan clip, control
 * textures, and sharing off iOS.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests : Play {

		/// <summary>
		/// Compares to two decimal places, which absorbs float rounding in positions and angles.
		/// </summary>
		static void Near (float expected, float actual) {
				Assert.Equal (expected, actual, 2);
		}

		[Fact]
		public void MenuAndSelectionCamerasCircleTheCarWithMusicFollowingSound () {
				Load (0);
				Transform camera = GameObject.Find ("Main Camera").transform;
				// After 9 − 1/32 seconds the menu camera is expected at x 10, z 0, facing mostly
				// along −x with the rest of its forward vector pointing up or down.
				Engine.Frame (9 - 1 / 32f);
				Near (10, camera.position.x);
				Near (0, camera.position.z);
				Near (-0.958f, camera.forward.x);
				Near (0, camera.forward.z);
				Assert.True (camera.audio.isPlaying);
				Tap ("Menu", "OnSoundPress");
				Engine.Frame (1);
				// Turning sound off stops the camera music by the next frame.
				Assert.False (camera.audio.isPlaying);
				Load (1);
				camera = GameObject.Find ("Main Camera").transform;
				Vector3 from = camera.position;
				Engine.Frame (1);
				Vector3 step = camera.position - from;
				// In one second the selection camera moves 5 units, and the step is at right
				// angles to its position from the origin, as for motion around a circle.
				Near (5, (float)System.Math.Sqrt (step.x * step.x + step.y * step.y + step.z * step.z));
				Near (0, step.x * from.x + step.y * from.y + step.z * from.z);
				Assert.False (camera.audio.isPlaying);
				PlayerPrefs.SetInt ("SOUND", 1);
				Engine.Frame (1);
				// Setting the pref directly, with no tap, starts the music on the next frame.
				Assert.True (camera.audio.isPlaying);
				Assert.True (GameObject.Find ("LevelSelection").audio.isPlaying);
		}

		[Fact]
		public void CameraMoveTurnsWithOneTouchZoomsWithTwoWithinLimitsAndQuitsOnEscape () {
				Load (2);
				Transform camera = GameObject.Find ("Main Camera").transform;
				// A one-finger drag of 10 pixels is expected to turn the camera to a yaw of 20
				// degrees.
				Input.touches = new[] { new Touch { deltaPosition = new Vector2 (10, 0), phase = TouchPhase.Moved } };
				Engine.Frame (1);
				Near (20, camera.eulerAngles.y);
				Near (-0.513f, camera.position.x);
				string[] labels = new string[3];
				for (int i = 0; i < 3; i++) {
						// Two fingers at x 100 and 200, then 100 and 150, then 100 and 200 again;
						// the GUI label is expected to read 1.5, 0.5, 1.5.
						Input.touches = new[] { Finger (100, -50), Finger (i == 1 ? 150 : 200, 50) };
						Engine.Frame (1);
						labels [i] = GUI.lastLabel;
				}
				Assert.Equal (new[] { "1.5", "0.5", "1.5" }, labels);
				Input.keyDown = KeyCode.Escape;
				Engine.Frame (1);
				Assert.Contains ("Application.Quit", log.ToString ());
		}

		static Touch Finger (float x, float dx) {
				// A touch at height 100 that moves only sideways by dx.
				return new Touch { position = new Vector2 (x, 100), deltaPosition = new Vector2 (dx, 0), phase = TouchPhase.Moved };
		}

		[Fact]
		public void MoveCameraTurnsAndPansWhileMouseButtonsAreHeld () {
				Load (2);
				Rigidbody body = GameObject.Find ("Main Camera").rigidbody;
				Assert.False (body.useGravity);
				Input.PressMouse (0, new Vector3 (500, 400, 0));
				Engine.Frame (1);
				Input.mousePosition = new Vector3 (602.4f, 400, 0);
				Engine.Frame (1);
				// Dragging 102.4 pixels with the left button gives a torque of 3.5 about y and an
				// angular drag of 5.
				Near (3.5f, body.torque.y);
				Assert.Equal (5, body.angularDrag);
				Input.ReleaseMouse ();
				Input.PressMouse (1, new Vector3 (500, 400, 0));
				Engine.Frame (1);
				Input.mousePosition = new Vector3 (602.4f, 400, 0);
				Engine.Frame (1);
				// The same drag with the right button pushes with a force of 36 along x.
				Near (36, body.force.x);
				Input.ReleaseMouse ();
				Engine.Frame (1);
				Vector3 force = body.force;
				Engine.Frame (1);
				// After release the force stays the same from frame to frame.
				Assert.Equal (force, body.force);
		}

		[Fact]
		public void TuteBobsTheFanSpinsAndChangeTextureLoadsTheGuiTextures () {
				Load (0);
				Assert.Equal ("Take 001", GameObject.Find ("Fan").animation.clip);
				Tap ("Menu", "OnSettings");
				Engine.Frame (0.25f);
				// The tutorial sprite is at y 0.625 after 0.25 seconds and at −0.625 after a
				// further 0.5 seconds.
				Near (0.625f, GameObject.Find ("Tute").transform.localPosition.y);
				Engine.Frame (0.5f);
				Near (-0.625f, GameObject.Find ("Tute").transform.localPosition.y);
				PlayerPrefs.SetInt ("Controls", 1);
				Load (2);
				Assert.Equal (new[] { "steering", "tilt" }, ChangeTexture.SteeringTextures.Select (t => t.name));
				// With Controls set to 1, scene 2 loads both control textures and the Controls
				// object reports control 1.
				Assert.Equal (1, Get<ChangeTexture> ("Controls").control);
		}

		[Fact]
		public void SharingReturnsEarlyOffIos () {
				Finish (2, 4);
				Tap ("Results", "ShareOnFacebook");
				Sharing.SaveScreenshotToPhotoAlbum ();
				Assert.False (Sharing.SocialNetworksEnabled (Sharing.SocialNetwork.Facebook));
				// Off iOS, sharing and saving a screenshot log nothing, and Facebook counts as
				// disabled.
				Assert.DoesNotContain ("Screenshot", log.ToString ());
		}
}
