// Stands in for the Chartboost ad network, which is not rebuilt here: it prints the ad it would show.
using UnityEngine;

namespace ChartboostSDK {
	public static class Chartboost {
		static bool started;

		public static void Start() => started = true;

		public static void ShowInterstitial() {
			if (started)
				Debug.Log("ad: Chartboost interstitial");
		}

		public static void ShowMoreApps() {
			if (started)
				Debug.Log("ad: Chartboost more apps");
		}
	}
}
