using UnityEngine;

/// <summary>
/// Counts the level's play time. It stops while Time.timeScale is 0 and starts from 0 with each
/// level.
/// </summary>
public class ScoreCounter : MonoBehaviour {

		public static int minutes, seconds;
		static float playTime;

		void Start () {
				resetTime ();
		}

		void Update () {
				playTime += Time.deltaTime;
		}

		public static void saveScore () {
				minutes = (int)playTime / 60;
				seconds = (int)playTime % 60;
		}

		public static void resetTime () {
				playTime = 0;
		}
}
