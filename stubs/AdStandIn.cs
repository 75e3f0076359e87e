// One ad of the ad SDKs' stand-ins: no network, no money. It is available once its SDK was
// started, loaded or fetched; showing it prints one line and uses it up.

class AdStandIn {

	readonly string name;

	public bool available;

	public AdStandIn (string name) {
		this.name = name;
	}

	public bool Show () {
		if (!available) {
			return false;
		}
		available = false;
		System.Console.WriteLine ("Ad: " + name + " shown");
		return true;
	}
}
