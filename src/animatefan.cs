using UnityEngine;

public class animatefan : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Needs a legacy Animation component with a clip named Take 001.
		animation.Play ("Take 001");
	}
	
	// Update is called once per frame
	void Update () {
	}
}
