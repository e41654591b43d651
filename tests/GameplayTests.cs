/*
 * Checks the gameplay scripts in scenes built by Program.BuildScene. Each test builds a fresh
 * scene, sets static state, sends engine messages by hand, and asserts on objects found by name
 * and child order. The level, game-over and key flags, Time and PlayerPrefs are statics that
 * outlive a test, so StartRound clears stored preferences and sets the level before Start, and
 * parallel runs are switched off.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One test for each job, through the scripts as the example joins them in its scene, then the rules
/// that the jobs rest on.
/// </summary>
public class GameplayTests {

	static GampPlayLoader StartRound (int level, float screenWidth = 1920, float screenHeight = 1080) {
		GampPlayLoader loader = Program.BuildScene (screenWidth, screenHeight);
		// Without a stored mode, GetInt returns 0, which is not 1, so the round starts in sensor
		// mode.
		PlayerPrefs.DeleteAll ();
		GameLoader.CurretnLevel = level;
		loader.gameObject.SendMessage ("Start");
		return loader;
	}

	static Transform Barrier (string part) {
		return GameObject.Find ("Bariigate(Clone)").transform.Find (part);
	}

	/// <summary>
	/// The precision 2 compares each coordinate rounded to two decimal places.
	/// </summary>
	static void AssertNear (Vector3 expected, Vector3 actual) {
		Assert.Equal (expected.x, actual.x, 2);
		Assert.Equal (expected.y, actual.y, 2);
		Assert.Equal (expected.z, actual.z, 2);
	}

	[Fact]
	public void StartResetsTheRoundAndLaysOutTheLevel () {
		GampPlayLoader loader = Program.BuildScene (1920, 1080);
		// Every flag and value below is set opposite to what Start should leave, so each assertion
		// shows that Start reset it.
		GameOver.isGameOver = GameOver.isLevelFinish = true;
		CarController.hasKeyToOpenDoor = CarController.hasKeyToOpenFinishDoor = true;
		GameObject vehicle = GameObject.Find ("Vehicl");
		Rigidbody body = vehicle.GetComponent<Rigidbody> ();
		Transform colli = vehicle.transform.Find ("Colli_");
		body.velocity = body.angularVelocity = new Vector3 (1, 2, 3);
		vehicle.GetComponent<CarController> ().enabled = false;
		colli.GetComponent<BoxCollider> ().enabled = false;
		Time.timeScale = 0;
		GameLoader.CurretnLevel = 3;

		loader.gameObject.SendMessage ("Start");

		// LevelFinishTimeLimite[2] is level 3's limit, 110 s.
		Assert.Equal (GameLoader.LevelFinishTimeLimite [2], colli.GetComponent<GameOver> ().timer);
		Assert.False (GameOver.isGameOver || GameOver.isLevelFinish || CarController.hasKeyToOpenDoor || CarController.hasKeyToOpenFinishDoor);
		Assert.True (colli.GetComponent<BoxCollider> ().enabled);
		AssertNear (new Vector3 (0, 0, 0), body.velocity);
		AssertNear (new Vector3 (0, 0, 0), body.angularVelocity);
		Assert.Equal (1, Time.timeScale);
		Assert.True (GameObject.Find ("Level3").transform.Find ("L3").gameObject.activeSelf);
		// These positions are level 3's fixed layout; the gate keys checked below are random
		// within ranges.
		AssertNear (new Vector3 (203.15f, 8.53f, 362.27f), Barrier ("KeyforFinal").position);
		Assert.True (Barrier ("KeyforFinal").gameObject.activeSelf);
		AssertNear (new Vector3 (323.4f, 2.37f, 373.94f), Barrier ("TriggerCheckForFinish").position);
		AssertNear (new Vector3 (342.08f, 2.1f, 376.17f), Barrier ("barii").position);
		AssertNear (new Vector3 (0, 90, 0), Barrier ("barii").eulerAngles);
		Transform gates = GameObject.Find ("Gates").transform.GetChild (0);
		Assert.Equal (3, gates.childCount);
		AssertNear (new Vector3 (163.65f, -1.35f, 85f), gates.GetChild (0).position);
		AssertNear (new Vector3 (163.65f, -1.35f, 286.8f), gates.GetChild (1).position);
		AssertNear (new Vector3 (263.5f, -1.35f, 373.3f), gates.GetChild (2).position);
		AssertNear (new Vector3 (0, 90, 0), gates.GetChild (2).eulerAngles);
		for (int i = 0; i < 3; i++) {
			Vector3 key = gates.GetChild (i).GetChild (0).GetChild (0).localPosition;
			Assert.InRange (key.x, -4, 3);
			Assert.Equal (3, key.y);
			Assert.InRange (key.z, -29, -20);
		}
		Assert.True (GameObject.Find ("Main Camera").transform.GetChild (1).gameObject.activeSelf);
		Assert.True (vehicle.GetComponent<CarController> ().enabled);
	}

	[Fact]
	public void RestartReusesTheBarrierReplacesTheGatesAndShowsTheFinalKeyAgain () {
		GampPlayLoader loader = StartRound (3);
		Barrier ("KeyforFinal").gameObject.SetActive (false);

		loader.setAllNewStart ();

		Assert.Single (Scene.GetRootGameObjects (), o => o.name == "Bariigate(Clone)");
		Assert.True (Barrier ("KeyforFinal").gameObject.activeSelf);
		Transform gates = GameObject.Find ("Gates").transform;
		Assert.Equal (1, gates.childCount);
		Assert.Equal (3, gates.GetChild (0).childCount);
	}

	[Fact]
	public void LevelZeroThrowsAtStart () {
		// LevelFinishTimeLimite[0] is level 1, so level 0 has no entry, and Start is expected to
		// throw.
		Assert.Throws<System.IndexOutOfRangeException> (() => StartRound (0));
	}

	[Fact]
	public void StoredInputModeOneShowsTheSteeringWheelAndNoneHidesIt () {
		GampPlayLoader loader = StartRound (1);
		GameObject wheel = GameObject.Find ("CanvasInput").transform.GetChild (0).Find ("imgSteearWheel").gameObject;
		// After DeleteAll there is no stored mode, so the wheel is hidden.
		Assert.False (wheel.activeSelf || GampPlayLoader.isSteeringwheel);

		PlayerPrefs.SetInt (PPs.PPINPUT_TOGGLE, 1);
		// A restart reads the stored mode again; with 1 stored, the wheel shows.
		loader.setAllNewStart ();

		Assert.True (wheel.activeSelf && GampPlayLoader.isSteeringwheel);
	}

	/// <summary>
	/// At 1024x768 the width is 0.2 × (16/9) ÷ (4/3) ≈ 0.267, and x = 1 − 0.267 = 0.733 keeps the
	/// right edge at 1.
	/// </summary>
	[Theory]
	[InlineData (1024, 768, 0.733f, 0.267f)]
	[InlineData (1920, 1080, 0.8f, 0.2f)]
	public void MinimapViewportKeepsItsShapeAndRightEdge (float screenWidth, float screenHeight, float x, float width) {
		Program.BuildScene (screenWidth, screenHeight);
		GameObject minimap = GameObject.Find ("MiniMap");

		minimap.SendMessage ("Start");

		Rect viewport = minimap.GetComponent<Camera> ().rect;
		Assert.Equal (x, viewport.x, 3);
		Assert.Equal (width, viewport.width, 3);
		Assert.Equal (0.8f, viewport.y, 3);
		Assert.Equal (0.2f, viewport.height, 3);
	}

	[Fact]
	public void GateOpensOnlyForTheCarHoldingAGateKey () {
		StartRound (1);
		GameObject gate = GameObject.Find ("Gates").transform.GetChild (0).GetChild (0).gameObject;
		// The copied gate's own halves, not the prefab's.
		Transform d1 = gate.transform.Find ("d1"), d2 = gate.transform.Find ("d2");
		Vector3 start = d1.position;
		GameObject car = GameObject.Find ("Colli_");

		gate.SendMessage ("OnTriggerEnter", car.GetComponent<BoxCollider> ());
		CarController.hasKeyToOpenDoor = true;
		// A collider that is not the car's must not open the gate or spend the key.
		gate.SendMessage ("OnTriggerEnter", new GameObject ("Wall").AddComponent<BoxCollider> ());
		gate.SendMessage ("LateUpdate");
		AssertNear (start, d1.position);
		Assert.True (CarController.hasKeyToOpenDoor);

		// The car holding the key opens the gate and uses the key up.
		gate.SendMessage ("OnTriggerEnter", car.GetComponent<BoxCollider> ());
		Assert.False (CarController.hasKeyToOpenDoor);
		for (int frame = 1; frame <= 25; frame++) {
			gate.SendMessage ("LateUpdate");
			// d1 moves 0.2 per LateUpdate, so 25 frames take it 5 to the left.
			Assert.Equal (start.x - 0.2f * frame, d1.position.x, 3);
		}
		// A 26th frame must leave both halves at ±5.
		gate.SendMessage ("LateUpdate");
		AssertNear (new Vector3 (start.x - 5, start.y, start.z), d1.position);
		AssertNear (new Vector3 (start.x + 5, start.y, start.z), d2.position);
	}

	[Fact]
	public void RoundIsOverOnceTheLevelTimeLimitRunsOut () {
		StartRound (1);
		GameObject car = GameObject.Find ("Colli_");
		// Each Update then takes exactly one second off the timer.
		Time.unscaledDeltaTime = 1;

		// The loop runs 89 Updates for level 1's 90 s, leaving 1 s; the 90th reaches 0, and timer
		// <= 0 ends the round.
		for (int second = 1; second < GameLoader.LevelFinishTimeLimite [0]; second++) {
			car.SendMessage ("Update");
		}
		Assert.False (GameOver.isGameOver);
		car.SendMessage ("Update");
		Assert.True (GameOver.isGameOver);
	}
}
