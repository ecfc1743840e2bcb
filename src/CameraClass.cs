/*
 * Orbits the camera around the target's starting position about the vertical axis at 10 degrees
 * per second, and plays or stops its music as the SOUND preference says.
 */
using UnityEngine;

public class CameraClass : MonoBehaviour {


		public GameObject target;

		private Vector3 point;
		private float speedMod = 10.0f;

		void Start () {
				point = target.transform.position;
				transform.LookAt (point);
		}
	
		void Update () {
				transform.RotateAround (point, new Vector3 (0.0f, 0.01f, 0.0f), -(Time.deltaTime * speedMod));
				if (PlayerPrefs.GetInt ("SOUND") == 1) {
						if (!(audio.isPlaying)) {
								audio.Play ();
						}
				} else if (PlayerPrefs.GetInt ("SOUND") == 0) {
						audio.Stop ();
				}
		}

}
