/*
 * Keeps the camera facing target while it slides right at 5 units per second, circling it; music
 * follows the SOUND preference.
 */
using UnityEngine;

public class CameraRotate : MonoBehaviour {

		public Transform target;

		void Start () {
		
		}
	
		void Update () {
				transform.LookAt (target);
				transform.Translate (Vector3.right * Time.deltaTime * 5);
				if (PlayerPrefs.GetInt ("SOUND") == 1) {
						if (!(audio.isPlaying)) {
								audio.Play ();
						}
				} else if (PlayerPrefs.GetInt ("SOUND") == 0) {
						audio.Stop ();
				}
		}
}
