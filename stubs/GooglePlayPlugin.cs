// Stand-in for the Android plugin that shows AdMob interstitials, which AdmobInterstitial
// reaches through AndroidJavaObject by its Java class name (see AdStandIn).

namespace com.example.googleplayplugin {

	public class playads {

		readonly AdStandIn ad = new AdStandIn ("AdMob interstitial");

		public void playintads (string adUnitId) {
			ad.available = true;
		}

		public bool isInterstitialLoaded () {
			return ad.available;
		}

		public void displayInterstitial () {
			ad.Show ();
		}
	}
}
