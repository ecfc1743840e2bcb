// Stand-in for the Chartboost ad SDK: it prints what it would cache or show; no network.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ();

		public override string ToString () {
				return "Default";
		}
	}

	public static class Chartboost
	{
		public static void cacheInterstitial (CBLocation location) {
				Debug.Log ("Chartboost: interstitial cached at " + location);
		}

		public static void showInterstitial (CBLocation location) {
				Debug.Log ("Chartboost: interstitial shown at " + location);
		}
	}
}
