/*
 * Handles the pause panel's buttons and shows an interstitial ad each time the panel is enabled,
 * unless RemoveAds is 1 or the network is unreachable.
 */
using UnityEngine;
using ChartboostSDK;

public class PauseManager : MonoBehaviour {

		void Resume() {
				// timeScale keeps its value across scene loads, so each handler restores it to 1
				// first.
				Time.timeScale = 1;
				gameObject.SetActive (false);
				InGame.Controls.SetActive (true);
		}

		void Restart() {
				Time.timeScale = 1;
				gameObject.SetActive (false);
				Application.LoadLevel (Application.loadedLevel);
		}

		void MainMenu() {
				Time.timeScale = 1;
				gameObject.SetActive (false);
				Application.LoadLevel (1);
		}

		void Start() {
				if ((PlayerPrefs.GetInt ("RemoveAds") != 1) && Application.internetReachability != NetworkReachability.NotReachable) {
						Chartboost.cacheInterstitial (CBLocation.Default);
				}
		}
	
		void OnEnable() {
				if ((PlayerPrefs.GetInt ("RemoveAds") != 1) && Application.internetReachability != NetworkReachability.NotReachable) {
						Chartboost.showInterstitial (CBLocation.Default);
				}
		}

}
