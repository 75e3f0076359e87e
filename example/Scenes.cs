// The scenes that the Unity editor would hold, built in code from the project's classes and wired
// as the editor would wire them (engine scene files are not written). Build index 0 is the loading
// screen, 1 the main menu, 2 to 16 "Level 1" to "Level 15".
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes {

	/// <summary>The rickshaw's speed on a drive, in units a second.</summary>
	public const float drivingspeed = 10;

	public static void Register () {
		Engine.buildScene = Build;
	}

	static string Build (int index) {
		if (index == 0) {
			new GameObject ("LoadingScreen").AddComponent<LoadingScreen> ();
			return "LoadingScreen";
		}
		if (index == 1) {
			BuildMainMenu ();
			return "MainMenu";
		}
		BuildLevel ();
		return "Level " + (index - 1);
	}

	static void BuildMainMenu () {
		var menu = new GameObject ("MainMenu").AddComponent<MainMenu> ();
		WireUI (menu);
		menu.mainmenupanel.alpha = 1;
		menu.admobAD = new GameObject ("admobAD");
		menu.admobAD.SetActive (false);
		menu.admobAD.AddComponent<AdmobInterstitial> ();
		new GameObject ("StartAppBackPlugin").AddComponent<StartAppBackPlugin> ();
	}

	/// <summary>
	/// The rickshaw starts at the origin facing +z along the road, x = 0. Passenger N stands at
	/// (-4, 40N - 20) beside its start station on the road at (0, 40N - 20); its destination is
	/// at (0, 40N). The traffic car shuttles off the road along x = 20, between z = -20 and 20.
	/// </summary>
	static void BuildLevel () {
		var general = new GameObject ("General").AddComponent<General> ();
		WireUI (general);
		general.controlspanel = new GameObject ("controlspanel");
		general.maincamera = new GameObject ("maincamera");
		general.innercam = new GameObject ("innercam");
		general.innercam.AddComponent<AudioSource> ();
		general.viewvideoadlabel = new GameObject ("viewvideoadlabel");
		general.viewvideoadlabel.SetActive (false);
		general.fullsong = new AudioClip { name = "full song" };

		var rickshaw = general.rickshaw = new GameObject ("rickshaw");
		rickshaw.tag = "Vehicle";
		rickshaw.AddComponent<RCCCarControllerV2> ();
		rickshaw.AddComponent<Collider> ().radius = 1.5f;
		general.mapcamera = new GameObject ("mapcamera");
		general.mapcamera.AddComponent<MapCameraScript> ().bus = rickshaw;

		var stations = new GameObject[14];
		for (int n = 1; n <= 7; n++) {
			var passenger = new GameObject ("passenger " + n).AddComponent<PassengerAI> ();
			passenger.transform.position = new Vector3 (-4, 0, 40 * n - 20);
			passenger.gameObject.AddComponent<Animator> ();
			passenger.gameObject.AddComponent<CapsuleCollider> ();
			passenger.rickshaw = rickshaw;
			passenger.startbusstation = stations[2 * n - 2] = BuildStation ("passenger " + n + " start", 40 * n - 20);
			passenger.destinationbusstation = stations[2 * n - 1] = BuildStation ("passenger " + n + " destination", 40 * n);
		}
		rickshaw.AddComponent<Rickshaw> ().stations = stations;

		var car = new GameObject ("traffic car");
		car.transform.position = new Vector3 (20, 0, 0);
		car.AddComponent<Collider> ().radius = 1.5f;
		car.AddComponent<NavMeshAgent> ().speed = 5;
		var traffic = car.AddComponent<TrafficCarsAI> ();
		car.AddComponent<BusCollider> ();
		traffic.point1 = BuildPoint ("Point1", -20);
		traffic.point2 = BuildPoint ("Point2", 20);

		new GameObject ("marker").AddComponent<PointMovement> ();
	}

	static GameObject BuildStation (string name, float z) {
		var station = new GameObject (name).AddComponent<BusArrived> ();
		station.transform.position = new Vector3 (0, 0, z);
		station.gameObject.AddComponent<Collider> ().radius = 2;
		station.camera2 = new GameObject (name + " camera");
		station.camera2.SetActive (false);
		station.stationmarker = new GameObject (name + " marker");
		station.particleeffect = new GameObject (name + " effect");
		foreach (var part in new[] { station.camera2, station.stationmarker, station.particleeffect }) {
			part.transform.position = station.transform.position;
		}
		return station.gameObject;
	}

	static GameObject BuildPoint (string tag, float z) {
		var point = new GameObject (tag);
		point.tag = tag;
		point.transform.position = new Vector3 (20, 0, z);
		point.AddComponent<Collider> ();
		return point;
	}

	/// <summary>
	/// Each UIPanel, UISprite and UILabel field of the script gets an object of the field's name.
	/// Panels start hidden and carry a TweenAlpha; sprites and labels show.
	/// </summary>
	static void WireUI (MonoBehaviour script) {
		foreach (var field in script.GetType ().GetFields ()) {
			if (field.FieldType == typeof(UIPanel)) {
				var panel = new GameObject (field.Name).AddComponent<UIPanel> ();
				panel.alpha = 0;
				panel.gameObject.AddComponent<TweenAlpha> ();
				field.SetValue (script, panel);
			} else if (field.FieldType == typeof(UISprite)) {
				field.SetValue (script, new GameObject (field.Name).AddComponent<UISprite> ());
			} else if (field.FieldType == typeof(UILabel)) {
				field.SetValue (script, new GameObject (field.Name).AddComponent<UILabel> ());
			}
		}
	}

	/// <summary>Calls a public method of the scene's scripts, as an NGUI button's On Click does.</summary>
	public static bool Click (string name) {
		foreach (var script in Engine.scene.SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToList ()) {
			var method = script.GetType ().GetMethod (name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (method != null && method.GetParameters ().Length == 0) {
				method.Invoke (script, BindingFlags.DoNotWrapExceptions, null, null, null);
				Engine.Frame ();
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Turns the rickshaw toward (x, 0, z) and drives it there, a frame at a time, until it
	/// arrives, the game stops or the game quits. False where the scene has no vehicle.
	/// </summary>
	public static bool Drive (float x, float z) {
		var vehicle = Engine.scene.FirstOrDefault (o => o.tag == "Vehicle");
		if (vehicle == null) {
			return false;
		}
		var rickshaw = vehicle.transform;
		var target = new Vector3 (x, 0, z);
		while (!Engine.quit && Time.timeScale > 0 && Vector3.Distance (rickshaw.position, target) > 0.001f) {
			rickshaw.LookAt (target);
			rickshaw.Translate (Vector3.forward * Math.Min (drivingspeed * Engine.step * Time.timeScale,
				Vector3.Distance (rickshaw.position, target)));
			Engine.Frame ();
		}
		return true;
	}
}
