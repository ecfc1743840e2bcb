/*
 * Ends a level when something collides with this object. It plays the finish sound, stops the
 * vehicle's audio, saves the score and formats the elapsed time into recentScore, then freezes the
 * game with Time.timeScale 0 and sets isLevelFinished.
 */
using UnityEngine;

public class LoadNextLevel : MonoBehaviour {

		public static bool isLevelFinished = false;
		public ScoreCounter score;
		public static float currentScore;
		public GameObject vehicle;
		public static string recentScore;

		void OnCollisionEnter (Collision collision) {
				if (PlayerPrefs.GetInt ("SOUND") == 1) {
						audio.Play ();
				}
				if ((vehicle != null) && PlayerPrefs.GetInt ("SOUND") == 1) {
						vehicle.audio.Stop ();
				}
				ScoreCounter.saveScore ();
				// Times are written as minutes.seconds with zero padding, so 1 min 5 s gives
				// "01.05" and 12 min 7 s gives "12.07".
				if (ScoreCounter.seconds < 10 && ScoreCounter.minutes == 0) {
						recentScore = "0" + ScoreCounter.minutes + ".0" + ScoreCounter.seconds;
				} else if (ScoreCounter.minutes < 10 && ScoreCounter.seconds < 10) {
						recentScore = "0" + ScoreCounter.minutes + ".0" + ScoreCounter.seconds;
				} else if (ScoreCounter.minutes < 10) {
						recentScore = "0" + ScoreCounter.minutes + "." + ScoreCounter.seconds;
				} else {
						recentScore = ScoreCounter.minutes + "." + ScoreCounter.seconds.ToString ("00");
				}
				ScoreCounter.minutes = 0;
				ScoreCounter.seconds = 0;
				GameObject.Find ("Controls").SetActive (false);
				GameObject.Find ("Player").GetComponent<HealthScript> ().enabled = false;
				Time.timeScale = 0;
				isLevelFinished = true;
				ScoreCounter.resetTime ();
		}
		
}
