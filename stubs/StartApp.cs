// Stand-in for the StartApp ad SDK (see AdStandIn).

namespace StartApp {

	public static class StartAppWrapper {

		static readonly AdStandIn ad = new AdStandIn ("StartApp");

		public static void init () {
		}

		public static void loadAd () {
			ad.available = true;
		}

		public static void showAd () {
			ad.Show ();
		}

		/// <summary>Takes the back press when it has an ad to show.</summary>
		public static bool onBackPressed (string gameObjectName) {
			return ad.Show ();
		}
	}
}
