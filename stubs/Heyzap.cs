// Stand-in for the Heyzap ad SDK (see AdStandIn).

public static class HeyzapAds {

	public const int FLAG_NO_OPTIONS = 0;

	public static void start (string publisherId, int flags) {
		HZInterstitialAd.ad.available = true;
	}
}

public static class HZInterstitialAd {

	internal static readonly AdStandIn ad = new AdStandIn ("Heyzap interstitial");

	public static bool isAvailable (string tag) {
		return ad.available;
	}

	public static void show (string tag) {
		ad.Show ();
	}
}

public static class HZVideoAd {

	static readonly AdStandIn ad = new AdStandIn ("Heyzap video");

	/// <summary>
	/// The video is available at once here; the real SDK loads it over the network first.
	/// </summary>
	public static void fetch (string tag) {
		ad.available = true;
	}

	public static bool isAvailable (string tag) {
		return ad.available;
	}

	public static void show (string tag) {
		ad.Show ();
	}
}
