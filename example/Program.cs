/*
 * Runs the gameplay scripts outside the engine and prints what they did. BuildScene lays out named
 * objects, then Main sets the level and stored input mode, sends Start to the loader and the
 * minimap, and prints the round. It then drives the car into the first gate twice, sends Update
 * frames until the time limit ends the round, and calls setAllNewStart with the keys held. Order
 * matters: the level and PlayerPrefs value must be set before Start, and PrintRound and the gate
 * lookups need objects ("Bariigate(Clone)", the child of "Gates") that BuildScene does not make.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// Does the engine's part: builds the scene that the scripts look up, calls their messages as the engine
/// would, and prints what they did. Arguments: level, input mode, screen size (e.g. 3 1 1024x768).
/// </summary>
public static class Program {

	public static void Main (string[] args) {
		// Missing arguments fall back to level 3, input mode 1 and 1024x768; int.Parse throws on
		// text that is not a number.
		int level = args.Length > 0 ? int.Parse (args [0]) : 3;
		int inputMode = args.Length > 1 ? int.Parse (args [1]) : 1;
		// "1024x768" splits into "1024" and "768"; a size with no x leaves one part, and screen[1]
		// below then throws.
		string[] screen = (args.Length > 2 ? args [2] : "1024x768").Split ('x');
		GampPlayLoader loader = BuildScene (float.Parse (screen [0]), float.Parse (screen [1]));
		// Level and input mode are set after the scene is built but before Start is sent, which is
		// when the round is laid out.
		GameLoader.CurretnLevel = level;
		PlayerPrefs.SetInt (PPs.PPINPUT_TOGGLE, inputMode);

		// An unknown level is not caught: Start ends in its exception.
		loader.gameObject.SendMessage ("Start");
		// GameObject.Find returns only active objects; MiniMap is created active by BuildScene.
		GameObject minimap = GameObject.Find ("MiniMap");
		minimap.SendMessage ("Start");
		PrintRound ();
		// The tests expect 1024x768 to give x 0.733 and width 0.267, and 1920x1080 to keep 0.8 and
		// 0.2; y 0.8 and height 0.2 stay, and 0.2 × (16/9) ÷ (4/3) ≈ 0.267, with 1 − 0.267 =
		// 0.733.
		Rect viewport = minimap.GetComponent<Camera> ().rect;
		System.Console.WriteLine ($"Minimap viewport on {screen [0]}x{screen [1]}: x {viewport.x:F3}, y {viewport.y:F3}, width {viewport.width:F3}, height {viewport.height:F3}");

		// Colli_ carries the BoxCollider that enters gate triggers and the GameOver whose timer
		// counts down.
		GameObject car = GameObject.Find ("Colli_");
		// After Start, Gates has one child whose children are the level's gates; this takes gate
		// 1.
		GameObject gate = GameObject.Find ("Gates").transform.GetChild (0).GetChild (0).gameObject;
		// The test expects Start to clear hasKeyToOpenDoor, so this first pass should leave the
		// halves still.
		DriveInto (gate, car, "without a gate key");
		CarController.hasKeyToOpenDoor = true;
		DriveInto (gate, car, "with a gate key");

		// Each Update on Colli_ takes deltaTime (unscaled × timeScale) off GameOver.timer; at 1/60
		// s, level 3's 110 s takes about 6600 frames. The frame cap ends the loop if the timer
		// never runs out, such as when timeScale is 0 or the level is finished.
		int frames = 0;
		Time.unscaledDeltaTime = 1 / 60f;
		while (!GameOver.isGameOver && frames < 1000000) {
			car.SendMessage ("Update");
			frames++;
		}
		System.Console.WriteLine ($"Time limit: isGameOver {GameOver.isGameOver} after {frames} frames of 1/60 s");

		// The pickups are not in this code: hiding KeyforFinal and setting the flags stands for them.
		GameObject.Find ("Bariigate(Clone)").transform.Find ("KeyforFinal").gameObject.SetActive (false);
		// Setting both flags lets the printout show what setAllNewStart does to each.
		CarController.hasKeyToOpenDoor = CarController.hasKeyToOpenFinishDoor = true;
		loader.setAllNewStart ();
		// Root objects are counted, because Find would return only the first "Bariigate(Clone)".
		System.Console.WriteLine ($"Restart: {Scene.GetRootGameObjects ().Count (o => o.name == "Bariigate(Clone)")} Bariigate(Clone), {GameObject.Find ("Gates").transform.GetChild (0).childCount} gates, KeyforFinal shown {GameObject.Find ("Bariigate(Clone)").transform.Find ("KeyforFinal").gameObject.activeSelf}, isGameOver {GameOver.isGameOver}, GameOver timer {car.GetComponent<GameOver> ().timer}, hasKeyToOpenDoor {CarController.hasKeyToOpenDoor}, hasKeyToOpenFinishDoor {CarController.hasKeyToOpenFinishDoor}");
	}

	/// <summary>
	/// Builds, in an empty scene, the objects that the scripts look up by name and child order, and the
	/// two prefabs; returns the GampPlayLoader that lays out a round.
	/// </summary>
	public static GampPlayLoader BuildScene (float screenWidth, float screenHeight) {
		// Clearing first keeps earlier roots out of the scene, where Find could hit them before
		// the new objects.
		Scene.Clear ();
		GameObject vehicle = new GameObject ("Vehicl");
		vehicle.AddComponent<Rigidbody> ();
		vehicle.AddComponent<CarController> ();
		GameObject colli = Child (vehicle, "Colli_");
		colli.AddComponent<BoxCollider> ();
		colli.AddComponent<GameOver> ();
		// One root per level 1 to 8, matching the 8 time limits; each L child starts inactive, and
		// Transform.Find still reaches it because it also returns inactive children.
		for (int level = 1; level <= 8; level++) {
			Child (new GameObject ("Level" + level), "L" + level).SetActive (false);
		}
		new GameObject ("Gates");
		GameObject mainCamera = new GameObject ("Main Camera");
		// Example: 1024/768 gives an aspect of 1.333, against the 16:9 that the minimap's starting
		// viewport fits.
		mainCamera.AddComponent<Camera> ().aspect = screenWidth / screenHeight;
		Child (mainCamera, "Camera child 0");
		// The second camera child starts inactive; the test expects Start to show it.
		Child (mainCamera, "Camera child 1").SetActive (false);
		// PrintRound reaches the wheel image through GetChild(0), so Panel must stay CanvasInput's
		// first child.
		Child (Child (new GameObject ("CanvasInput"), "Panel"), "imgSteearWheel");
		GameObject minimap = new GameObject ("MiniMap");
		Camera minimapCamera = minimap.AddComponent<Camera> ();
		minimapCamera.rect = new Rect (0.8f, 0.8f, 0.2f, 0.2f);
		minimap.AddComponent<MiniMapCamera> ().minimapCamera = minimapCamera;

		// Both prefabs stay as scene roots. Instantiate remaps fields inside a copy, so a copied
		// gate's d1 and d2 point at its own halves.
		GameObject barrigate = new GameObject ("Bariigate");
		Child (barrigate, "KeyforFinal");
		Child (barrigate, "TriggerCheckForFinish");
		Child (barrigate, "barii");
		GameObject gate = new GameObject ("Gate");
		// KeyPlace is added before d1 and d2, so GetChild(0).GetChild(0) on a gate reaches
		// GateKey.
		Child (Child (gate, "KeyPlace"), "GateKey");
		OpnDoorAnim doors = gate.AddComponent<OpnDoorAnim> ();
		doors.d1 = Child (gate, "d1");
		doors.d2 = Child (gate, "d2");

		GampPlayLoader loader = new GameObject ("GampPlayLoader").AddComponent<GampPlayLoader> ();
		loader.Gate0 = gate;
		loader.Barrigate0 = barrigate;
		return loader;
	}

	/// <summary>
	/// The new object sits at the origin as a root, so setting parent keeps its local position and
	/// rotation at zero.
	/// </summary>
	static GameObject Child (GameObject parent, string name) {
		GameObject child = new GameObject (name);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// PrintRound must run after Start; otherwise the Find calls return null and the member reads
	/// throw.
	/// </summary>
	static void PrintRound () {
		System.Console.WriteLine ($"Level {GameLoader.CurretnLevel} (L{GameLoader.CurretnLevel} shown {GameObject.Find ("Level" + GameLoader.CurretnLevel).transform.Find ("L" + GameLoader.CurretnLevel).gameObject.activeSelf}), time limit held by GameOver: {GameObject.Find ("Colli_").GetComponent<GameOver> ().timer} s");
		System.Console.WriteLine ($"Input: isSteeringwheel {GampPlayLoader.isSteeringwheel}, imgSteearWheel shown {GameObject.Find ("CanvasInput").transform.GetChild (0).Find ("imgSteearWheel").gameObject.activeSelf}");
		Transform barrier = GameObject.Find ("Bariigate(Clone)").transform;
		foreach (string part in new[] { "KeyforFinal", "TriggerCheckForFinish", "barii" }) {
			Transform child = barrier.Find (part);
			System.Console.WriteLine ($"{part}: position {child.position}, angles {child.eulerAngles}, shown {child.gameObject.activeSelf}");
		}
		Transform gates = GameObject.Find ("Gates").transform.GetChild (0);
		for (int i = 0; i < gates.childCount; i++) {
			Transform gate = gates.GetChild (i);
			// The tests expect each key's local position to be random, with x in -4 to 3, y 3 and
			// z in -29 to -20.
			System.Console.WriteLine ($"Gate {i + 1}: position {gate.position}, angles {gate.eulerAngles}, key at local {gate.GetChild (0).GetChild (0).localPosition}");
		}
	}

	/// <summary>
	/// Sends OnTriggerEnter from the car's collider to the gate, then runs 30 LateUpdate frames and
	/// prints where the door halves went.
	/// </summary>
	static void DriveInto (GameObject gate, GameObject car, string how) {
		OpnDoorAnim doors = gate.GetComponent<OpnDoorAnim> ();
		// The car's BoxCollider is the single argument, so only OnTriggerEnter overloads with one
		// parameter are called.
		gate.SendMessage ("OnTriggerEnter", car.GetComponent<BoxCollider> ());
		int moved = 0;
		for (int frame = 0; frame < 30; frame++) {
			Vector3 before = doors.d1.transform.position;
			gate.SendMessage ("LateUpdate");
			// The Vector3 struct's default Equals compares fields exactly, so any change counts as
			// a moved frame.
			if (!doors.d1.transform.position.Equals (before)) {
				moved++;
			}
		}
		System.Console.WriteLine ($"Car into gate 1 {how}: halves moved for {moved} of 30 frames, d1 at {doors.d1.transform.position}, d2 at {doors.d2.transform.position}, hasKeyToOpenDoor {CarController.hasKeyToOpenDoor}");
	}
}
