// Stand-in for NGUI, the engine's UI kit: the widgets that the game's scripts set and the helper
// that adds a copy of a prefab under a parent.
using UnityEngine;

public class UIButton : MonoBehaviour
{
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public static class NGUITools
{
	public static GameObject AddChild (GameObject parent, GameObject prefab) {
			GameObject child = (GameObject)Object.Instantiate (prefab);
			child.transform.parent = parent.transform;
			child.transform.localPosition = Vector3.zero;
			return child;
	}
}
