// Stands in for the Unity Ads network, which is not rebuilt here: it prints the ad it would show.
namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool initialized;

		public static void Initialize() => initialized = true;

		public static void Show() {
			if (initialized)
				Debug.Log("ad: Unity Ads video");
		}
	}
}
