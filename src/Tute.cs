using UnityEngine;

public class Tute : MonoBehaviour {

	public float yCenter;
    public int hight = 10;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		 // PingPong gives 0 to hight, so with hight 10 the object moves between yCenter -5 and +5.
		 transform.localPosition = new Vector3(transform.localPosition.x, yCenter  + Mathf.PingPong(Time.time * 20, hight) - hight/2f, transform.localPosition.z);
	}
}
