// Stand-ins for the ad services: they only say which ad was shown.
using System;

public class AdsManager {
	public static readonly AdsManager Instance = new AdsManager ();

	public void ShowUnityAdd () {
		Console.WriteLine ("ad shown: Unity");
	}

	public void ShowHeyzappadd () {
		Console.WriteLine ("ad shown: Heyzap");
	}
}

namespace StartApp {
	// loadAd loads one ad; onBackPressed shows a loaded ad and returns true, else returns false.
	public static class StartAppWrapper {
		static bool loaded;

		public static void loadAd () {
			loaded = true;
		}

		public static bool onBackPressed (string gameObjectName) {
			if (!loaded)
				return false;
			loaded = false;
			Console.WriteLine ("ad shown: StartApp");
			return true;
		}
	}
}
