// Stand-in for Unity Ads (see AdStandIn).

namespace UnityEngine.Advertisements {

	public static class Advertisement {

		static readonly AdStandIn ad = new AdStandIn ("Unity Ads video");

		public static void Initialize (string gameId) {
			ad.available = true;
		}

		public static void Show () {
			ad.Show ();
		}
	}
}
