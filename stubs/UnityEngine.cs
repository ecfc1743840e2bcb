// Stand-in for the Unity engine (UnityEngine): objects, components, the frame loop, prefs and the
// engine's services, as plain as the game's scripts allow. Engine is the host's side of it: the
// host builds each scene through Engine.SceneBuilder and runs frames with Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		public static Action<int> SceneBuilder;
		public static readonly List<GameObject> Objects = new List<GameObject> ();
		static readonly string[] steps = { "FixedUpdate", "Update", "LateUpdate", "OnGUI" };

		/// <summary>
		/// One frame of that many seconds: Start once, then each step on active objects' enabled
		/// behaviours. A scene loaded during the frame runs from the next one.
		/// </summary>
		public static void Frame (float seconds) {
				Time.deltaTime = seconds * Time.timeScale;
				Time.time += Time.deltaTime;
				GUI.lastLabel = null;
				foreach (MonoBehaviour b in Behaviours ()) {
						if (!b.started && b.isActiveAndEnabled) {
								b.started = true;
								b.Call ("Start", null);
						}
				}
				foreach (string step in steps)
						foreach (MonoBehaviour b in Behaviours ())
								if (b.started && b.isActiveAndEnabled)
										b.Call (step, null);
				Input.EndFrame ();
		}

		static List<MonoBehaviour> Behaviours () {
				return Objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
		}

		internal static void Load (int level) {
				// The old scene's behaviours get OnDisable from this, but no OnDestroy, which
				// Unity sends to each object of a scene being unloaded.
				foreach (GameObject o in Objects.ToList ())
						if (o.transform.parent == null)
								o.SetActive (false);
				foreach (GameObject o in Objects)
						o.destroyed = true;
				Objects.Clear ();
				if (SceneBuilder != null)
						SceneBuilder (level);
		}
	}

	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Only a GameObject can be copied here, since any other Object throws
		/// InvalidCastException; Unity's Instantiate copies components and assets as well.
		/// </summary>
		public static Object Instantiate (Object original) {
				return ((GameObject)original).Copy (null);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool destroyed;
		public bool activeSelf = true;
		public readonly Transform transform;

		public GameObject (string name) {
				this.name = name;
				transform = AddComponent<Transform> ();
				Engine.Objects.Add (this);
		}

		public bool activeInHierarchy {
				get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find (string name) {
				return Engine.Objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public T AddComponent<T> () where T : Component, new() {
				T component = new T ();
				Attach (component);
				return component;
		}

		void Attach (Component component) {
				component.gameObject = this;
				components.Add (component);
				// Awake runs here even on an inactive object, while Unity puts it off until the
				// object first becomes active in the hierarchy.
				component.Call ("Awake", null);
				if (component is Behaviour && ((Behaviour)component).enabled && activeInHierarchy)
						component.Call ("OnEnable", null);
		}

		public T GetComponent<T> () where T : Component {
				return components.OfType<T> ().FirstOrDefault ();
		}

		public IEnumerable<Component> Components {
				get { return components; }
		}

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }

		/// <summary>
		/// OnEnable or OnDisable reach each behaviour of this object and its children whose active
		/// state in the hierarchy changes.
		/// </summary>
		public void SetActive (bool value) {
				List<GameObject> tree = Tree ();
				List<bool> was = tree.Select (o => o.activeInHierarchy).ToList ();
				activeSelf = value;
				for (int i = 0; i < tree.Count; i++)
						if (was [i] != tree [i].activeInHierarchy)
								foreach (Behaviour b in tree [i].components.OfType<Behaviour> ().ToList ())
										if (b.enabled)
												b.Call (value ? "OnEnable" : "OnDisable", null);
		}

		List<GameObject> Tree () {
				List<GameObject> tree = new List<GameObject> { this };
				foreach (Transform child in transform)
						tree.AddRange (child.gameObject.Tree ());
				return tree;
		}

		/// <summary>
		/// SendMessage calls the method, private ones too, on each behaviour, passing the value
		/// where the method takes one.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
				bool received = false;
				foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
						received |= b.Call (methodName, value) != Component.NoMethod;
				if (!received)
						Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		internal GameObject Copy (Transform parent) {
				GameObject copy = new GameObject (name);
				copy.activeSelf = activeSelf;
				copy.transform.parent = parent;
				copy.transform.localPosition = transform.localPosition;
				copy.transform.localRotation = transform.localRotation;
				foreach (Component c in components)
						if (!(c is Transform))
								copy.Attach (c.Clone ());
				foreach (Transform child in transform)
						child.gameObject.Copy (copy.transform);
				return copy;
		}
	}

	public class Component : Object
	{
		internal static readonly object NoMethod = new object ();
		public GameObject gameObject;

		public override string name {
				get { return gameObject.name; }
				set { gameObject.name = value; }
		}

		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Animation animation { get { return gameObject.animation; } }

		public T GetComponent<T> () where T : Component {
				return gameObject.GetComponent<T> ();
		}

		internal Component Clone () {
				return (Component)MemberwiseClone ();
		}

		internal object Call (string methodName, object value) {
				MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (method == null)
						return NoMethod;
				try {
						return method.Invoke (this, method.GetParameters ().Length == 1 ? new object[] { value } : null);
				} catch (TargetInvocationException e) {
						ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
						throw;
				}
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
				get { return isEnabled; }
				set {
						if (isEnabled == value)
								return;
						isEnabled = value;
						if (gameObject != null && gameObject.activeInHierarchy)
								Call (value ? "OnEnable" : "OnDisable", null);
				}
		}

		public bool isActiveAndEnabled {
				get { return isEnabled && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// The routine runs through all its yields at once.
		/// </summary>
		public void StartCoroutine (string methodName, object value = null) {
				IEnumerator routine = (IEnumerator)Call (methodName, value);
				while (routine.MoveNext ()) {
				}
		}

		/// <summary>
		/// Does nothing, while Unity stops the named routine; no routine here lasts past
		/// StartCoroutine.
		/// </summary>
		public void StopCoroutine (string methodName) {
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
				get { return parentTransform; }
				set {
						if (parentTransform != null)
								parentTransform.children.Remove (this);
						// The local position is kept, so the world position changes with the new
						// parent; Unity's parent setter keeps the world position and adjusts the
						// local one.
						parentTransform = value;
						if (value != null)
								value.children.Add (this);
				}
		}

		public Vector3 position {
				get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
				set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
				get { return parent == null ? localRotation : parent.rotation * localRotation; }
				set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void LookAt (Transform target) {
				LookAt (target.position);
		}

		public void LookAt (Vector3 worldPosition) {
				rotation = Quaternion.LookRotation (worldPosition - position, Vector3.up);
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
				Quaternion turn = Quaternion.AngleAxis (angle, axis);
				position = point + turn * (position - point);
				rotation = turn * rotation;
		}

		/// <summary>
		/// Moves along the transform's own axes.
		/// </summary>
		public void Translate (Vector3 translation) {
				position = position + rotation * translation;
		}

		public IEnumerator GetEnumerator () {
				return children.ToList ().GetEnumerator ();
		}
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public class Collider : Behaviour
	{
		public Bounds bounds;
	}

	public class Collision
	{
	}

	public class Camera : Behaviour
	{
		public static Camera main {
				// Returns the first active, enabled camera, whatever its tag; Unity returns the
				// first enabled camera tagged MainCamera.
				get { return Engine.Objects.SelectMany (o => o.components).OfType<Camera> ().FirstOrDefault (c => c.isActiveAndEnabled); }
		}

		public Vector3 ScreenToViewportPoint (Vector3 position) {
				return new Vector3 (position.x / Screen.width, position.y / Screen.height, position.z);
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play () {
				isPlaying = true;
		}

		public void Stop () {
				isPlaying = false;
		}
	}

	public class Animation : Behaviour
	{
		public string clip;

		public void Play (string animation) {
				clip = animation;
		}
	}

	public enum ForceMode { Force, Acceleration }

	/// <summary>
	/// No physics: it keeps what is set on it and adds up the forces and torques applied.
	/// </summary>
	public class Rigidbody : Component
	{
		public float drag, angularDrag;
		public bool useGravity = true;
		public Vector3 force, torque;

		public void AddForce (Vector3 force, ForceMode mode) {
				this.force = this.force + force;
		}

		public void AddTorque (Vector3 torque, ForceMode mode) {
				this.torque = this.torque + torque;
		}
	}

	public class Texture2D : Object
	{
	}

	public static class Resources
	{
		/// <summary>
		/// A Texture2D named after each file in Resources/path beside the program.
		/// </summary>
		public static Object[] LoadAll (string path, Type systemTypeInstance) {
				string folder = Path.Combine (AppContext.BaseDirectory, "Resources", path);
				if (!Directory.Exists (folder))
						return new Object[0];
				return Directory.GetFiles (folder).OrderBy (f => f).Select (f => new Texture2D { name = Path.GetFileNameWithoutExtension (f) }).ToArray ();
		}
	}

	public static class Time
	{
		public static float deltaTime, time;
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Held in memory only, so values are lost when the program ends; Unity stores them across
		/// runs.
		/// </summary>
		public static readonly SortedDictionary<string, int> Values = new SortedDictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) {
				int value;
				return Values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
				Values [key] = value;
		}

		public static bool HasKey (string key) {
				return Values.ContainsKey (key);
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, LinuxPlayer }

	public static class Application
	{
		public static int loadedLevel;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static RuntimePlatform platform {
				get { return OperatingSystem.IsWindows () ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS () ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
		}

		public static void LoadLevel (int index) {
				Debug.Log ("Loading level " + index);
				loadedLevel = index;
				// The old scene is torn down and the new one built within this call, Awake
				// included; Unity finishes the current frame before loading.
				Engine.Load (index);
		}

		public static void OpenURL (string url) {
				Debug.Log ("Opening URL " + url);
		}

		public static void Quit () {
				Debug.Log ("Application.Quit");
		}

		public static void CaptureScreenshot (string filename) {
				Debug.Log ("Screenshot " + filename);
		}
	}

	public enum TouchPhase { Began, Moved }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public enum KeyCode { None, Escape }

	/// <summary>
	/// What the player presses: the host sets it before a frame. Presses, keys and touches last
	/// that frame; a held mouse button stays held until it is let go.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static KeyCode keyDown;
		static bool[] held = new bool[3], pressed = new bool[3];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index) {
				return touches [index];
		}

		public static bool GetKeyDown (KeyCode key) {
				return keyDown == key;
		}

		public static bool GetMouseButton (int button) {
				return held [button];
		}

		public static bool GetMouseButtonDown (int button) {
				return pressed [button];
		}

		public static void PressMouse (int button, Vector3 position) {
				held [button] = pressed [button] = true;
				mousePosition = position;
		}

		public static void ReleaseMouse () {
				held = new bool[3];
		}

		internal static void EndFrame () {
				pressed = new bool[3];
				touches = new Touch[0];
				keyDown = KeyCode.None;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed size; Unity reports the actual screen or window.
		/// </summary>
		public static int width = 1024, height = 768;
	}

	public struct Rect
	{
		public Rect (float x, float y, float width, float height) {
		}
	}

	/// <summary>
	/// It keeps the last label drawn in the frame.
	/// </summary>
	public static class GUI
	{
		public static string lastLabel;

		public static void Label (Rect position, string text) {
				lastLabel = text;
		}
	}

	public class WaitForSeconds
	{
		public WaitForSeconds (float seconds) {
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public static class Debug
	{
		public static void Log (object message) {
				Console.WriteLine (message);
		}
	}
}
