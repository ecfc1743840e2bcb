using UnityEngine;
using Prime31;

/// <summary>
/// The level's UI. It hands a finished level on to the results panel, opens the pause panel and
/// spends or buys quick repairs.
/// </summary>
public class InGame : MonoBehaviour {

		public static GameObject Controls;
		/// <summary>
		/// Set while a quick repair is being bought from the level; the store's purchase answers
		/// clear it and give time back.
		/// </summary>
		public static bool InGameRepir = false;
		public GameObject ResultsPanel;
		public GameObject PausePanel;

		void Start () {
				Controls = GameObject.Find ("Controls");
		}

		void Update () {
				if (LoadNextLevel.isLevelFinished) {
						LoadNextLevel.isLevelFinished = false;
						ResultsPanel.SetActive (true);
						ResultsPanel.GetComponent<LevelCompleteManager> ().CompletionTime ();
				}
		}

		void OnPause () {
				Time.timeScale = 0;
				Controls.SetActive (false);
				PausePanel.SetActive (true);
		}

		void OnQuickRepair () {
				if (PlayerPrefs.GetInt ("QuickRepair") > 0) {
						QuickRepair ();
				} else {
						InGameRepir = true;
						Time.timeScale = 0;
						GoogleIAB.purchaseProduct ("com.beachparking.qickrepair", "1");
				}
		}

		public void QuickRepair () {
				PlayerPrefs.SetInt ("QuickRepair", PlayerPrefs.GetInt ("QuickRepair") - 1);
		}
}
