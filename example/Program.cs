/*
 * Reads text commands and plays them into the game: Run installs Scenes.Build as the scene
 * builder, loads scene 0, runs one frame, then passes each line to Command until the input ends.
 * Touch, mouse and key commands, and any tap that reaches an object, are followed by one frame, so
 * scripts see the input before Input.EndFrame clears the one-frame presses. tick only runs frames,
 * while show, prefs and net only read or set state. An exception from a command, or from a script
 * it sets off, is printed and reading goes on.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part: it builds each scene the game loads, runs frames, and turns typed lines
/// into the player's taps and input.
/// </summary>
public static class Program {

		const float FrameTime = 1 / 32f;

		static void Main () {
				Run (Console.In);
		}

		public static void Run (TextReader input) {
				// Set before LoadLevel, because Engine.Load calls the builder to create the
				// scene's objects.
				Engine.SceneBuilder = Scenes.Build;
				Application.LoadLevel (0);
				Engine.Frame (FrameTime);
				string line;
				while ((line = input.ReadLine ()) != null) {
						try {
								Command (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
						} catch (Exception e) {
								// A missing argument (rest[0] out of range), a bad number or key
								// name, or a script's exception ends up here, and the next line is
								// still read.
								Console.WriteLine ("error: " + e.Message);
						}
				}
		}

		static void Command (string[] words) {
				if (words.Length == 0)
						return;
				string[] rest = words.Skip (1).ToArray ();
				switch (words [0]) {
				case "tick":
						// tick 1 runs Math.Round(1 / 0.03125) = 32 frames, and tick 0.01 rounds
						// 0.32 down to 0 and runs none.
						for (int i = 0; i < Math.Round (Number (rest [0]) / FrameTime); i++)
								Engine.Frame (FrameTime);
						return;
				case "touch":
						// Every four numbers make one touch: x and y, then the move since the last
						// frame. Leftover numbers are dropped, so touch 1 2 3 sets no touches.
						Input.touches = Enumerable.Range (0, rest.Length / 4).Select (t => new Touch {
								position = new Vector2 (Number (rest [t * 4]), Number (rest [t * 4 + 1])),
								deltaPosition = new Vector2 (Number (rest [t * 4 + 2]), Number (rest [t * 4 + 3])),
								phase = TouchPhase.Moved
						}).ToArray ();
						break;
				case "mouse":
						if (rest [0] == "up") {
								Input.ReleaseMouse ();
								break;
						}
						Vector3 at = new Vector3 (Number (rest [1]), Number (rest [2]), 0);
						// While the button is held this only moves the pointer, as in a drag;
						// otherwise the button is pressed, and GetMouseButtonDown is true for the
						// next frame alone.
						if (Input.GetMouseButton (int.Parse (rest [0])))
								Input.mousePosition = at;
						else
								Input.PressMouse (int.Parse (rest [0]), at);
						break;
				case "key":
						Input.keyDown = (KeyCode)Enum.Parse (typeof(KeyCode), rest [0]);
						break;
				case "show":
						Show (string.Join (" ", rest));
						return;
				case "prefs":
						foreach (var pref in PlayerPrefs.Values)
								Console.WriteLine (pref.Key + " = " + pref.Value);
						return;
				case "net":
						Application.internetReachability = rest [0] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
						return;
				default:
						if (!Tap (words))
								return;
						break;
				}
				Engine.Frame (FrameTime);
		}

		/// <summary>
		/// A tap on a button: its message goes to the object, with the object named by the value,
		/// or else the text itself, as the value. Object names may hold spaces.
		/// </summary>
		static bool Tap (string[] words) {
				// Tries the longest object name first, always leaving at least one word for the
				// name and one for the method. For Settings Panel Close, n = 2 finds an object
				// named Settings Panel with method Close and no value, before n = 1 could try
				// Settings with method Panel.
				for (int n = words.Length - 1; n > 0; n--) {
						GameObject target = GameObject.Find (string.Join (" ", words.Take (n)));
						if (target == null)
								continue;
						string value = string.Join (" ", words.Skip (n + 1));
						GameObject named = GameObject.Find (value);
						// When no words follow the method, the value is null; otherwise it is the
						// active object with that name if one exists, and the text if not. Every
						// MonoBehaviour on the target receives the message.
						target.SendMessage (words [n], value == string.Empty ? null : named != null ? (object)named : value);
						return true;
				}
				Console.WriteLine ("unknown object or command: " + string.Join (" ", words));
				return false;
		}

		static void Show (string name) {
				if (name == string.Empty) {
						Console.WriteLine (string.Join (", ", Engine.Objects.Where (o => o.activeInHierarchy).Select (o => o.name)));
						return;
				}
				// Unlike a tap, this also finds inactive objects, taking the first one made with
				// that name.
				GameObject shown = Engine.Objects.FirstOrDefault (o => o.name == name);
				if (shown == null) {
						Console.WriteLine ("unknown object: " + name);
						return;
				}
				Console.WriteLine (name + (shown.activeInHierarchy ? " active" : " inactive") + ", at " + shown.transform.position + ", turned " + shown.transform.eulerAngles);
				Describe (shown, "  ");
				if (GUI.lastLabel != null)
						Console.WriteLine ("GUI label: " + GUI.lastLabel);
		}

		static void Describe (GameObject shown, string indent) {
				foreach (Component c in shown.Components) {
						string line = c is UISprite ? "sprite " + ((UISprite)c).spriteName + (((UISprite)c).enabled ? string.Empty : " (disabled)")
								: c is UILabel ? "label \"" + ((UILabel)c).text + "\""
								: c is Collider ? "collider " + (((Collider)c).enabled ? "enabled" : "disabled")
								: c is AudioSource ? "audio " + (((AudioSource)c).isPlaying ? "playing" : "stopped")
								: c is Animation ? "animation " + ((Animation)c).clip
								: c is Rigidbody ? "rigidbody force " + ((Rigidbody)c).force + ", torque " + ((Rigidbody)c).torque
								: c is ChangeTexture ? "ChangeTexture textures " + string.Join (", ", ChangeTexture.SteeringTextures.Select (t => t.name)) + ", control " + ((ChangeTexture)c).control
								: c is Behaviour ? c.GetType ().Name + (((Behaviour)c).enabled ? string.Empty : " (disabled)")
								: null;
						if (line != null)
								Console.WriteLine (indent + line);
				}
				foreach (Transform child in shown.transform) {
						Console.WriteLine (indent + child.name + (child.gameObject.activeSelf ? string.Empty : " (inactive)"));
						Describe (child.gameObject, indent + "  ");
				}
		}

		static float Number (string text) {
				return float.Parse (text, CultureInfo.InvariantCulture);
		}
}
