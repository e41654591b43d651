/*
 * Sets up a driving level and resets the car for a new round. Start reads the current level's time
 * limit into the static timer once, then calls setAllNewStart. setAllNewStart clears the round
 * flags, stops the vehicle, removes the previous gates and hands off to LoadCurrentLevel.
 * LoadCurrentLevel picks one of eight layout methods by level number. Each layout method reuses or
 * spawns one barrier group, moves its key, finish trigger and barrier, and spawns Gate0 copies
 * under a new holder in "Gates". Scene objects are looked up by name, so renaming "Vehicl",
 * "Gates", "CanvasInput" or the barrier prefab breaks these lookups.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class GampPlayLoader : MonoBehaviour {

	/// <summary>
	/// Static, so it is shared and readable as GampPlayLoader.isSteeringwheel; it is true only
	/// while the steering-wheel image is shown, and setSensorOrSteer sets it on each start.
	/// </summary>
	public static bool isSteeringwheel;

	/// <summary>
	/// Time limit of the current level, in whatever unit GameLoader stores. It is filled in Start
	/// and copied into the car's GameOver component on every call to setAllNewStart.
	/// </summary>
	public static float timer;

	/// <summary>
	/// Prefabs: Gate0 is copied once per gate, and Barrigate0 once for the barrier group.
	/// Barrigate0's own children are also read as the default rotations when a reused barrier is
	/// reset.
	/// </summary>
	public GameObject Gate0, Barrigate0;
	public static Vector3 DoorLocDefaultPos;

	/// <summary>
	/// Level numbers are 1-based and the limits array is 0-based, so level 1 reads index 0 and
	/// level 8 reads index 7. timer must be set before setAllNewStart, which copies it to the car.
	/// </summary>
	void Start () {

		// time transfer
		timer = GameLoader.LevelFinishTimeLimite[GameLoader.CurretnLevel - 1];

		setAllNewStart ();
	}

	/// <summary>
	/// Can be called again to restart a round; flags, collider, velocities and timeScale are reset
	/// and the previous round's gates removed before the level layout is placed.
	/// </summary>
	public void setAllNewStart(){

		// These static round flags are cleared first. OpnDoorAnim opens a door only while
		// hasKeyToOpenDoor is true, so without this a key held in the last round would carry over.
		GameOver.isGameOver = false;
		GameOver.isLevelFinish = false;
		CarController.hasKeyToOpenDoor = false;
		CarController.hasKeyToOpenFinishDoor = false;
		// Re-enables the box collider on the car's Colli_ child and gives its GameOver the value
		// held in timer. Colli_ is also the name OpnDoorAnim checks for.
		GameObject.Find ("Vehicl").transform.FindChild ("Colli_").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("Vehicl").transform.FindChild ("Colli_").GetComponent<GameOver>().timer=timer;
		// Zeroing both velocities keeps the rigidbody from carrying speed or spin from the
		// previous round into the new one.
		GameObject.Find ("Vehicl").GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
		GameObject.Find ("Vehicl").GetComponent<Rigidbody> ().angularVelocity = new Vector3 (0, 0, 0);

		// This is overwritten by setSensorOrSteer below, which sets the final value from the saved
		// preference.
		isSteeringwheel = false;

		// With a timeScale of 0, Time.deltaTime stays 0 and FixedUpdate does not run, so physics
		// and time-based updates would stay frozen in the new round.
		Time.timeScale = 1;
		// Removes the gates of the previous round, so a restart lays out one set. Destroy waits for the
		// end of the frame, so the children are detached too, or the old holder would stay child 0 of
		// "Gates" and take the new gates down with it.
		foreach (Transform oldGates in GameObject.Find ("Gates").transform) {
			Destroy (oldGates.gameObject);
		}
		GameObject.Find ("Gates").transform.DetachChildren ();
		// Runs after the old gates are detached, so the new holder created by the layout method is
		// child 0 of Gates.
		LoadCurrentLevel (GameLoader.CurretnLevel);

		// The layout method has already created or reused the barrier, so this lookup finds it.
		// FindChild also finds inactive children, so KeyforFinal is made active again whatever
		// state it was left in.
		if(GameObject.Find("Bariigate(Clone)")!=null){
			GameObject.Find("Bariigate(Clone)").transform.FindChild("KeyforFinal").gameObject.SetActive(true);
		}

		setSensorOrSteer ();

		// Turns on the child at index 1 of Main Camera, so the order of that camera's children
		// matters here.
		GameObject.Find ("Main Camera").transform.GetChild (1).gameObject.SetActive (true);
		// The car controller is enabled last, after the layout and the input mode are in place.
		GameObject.Find ("Vehicl").GetComponent<CarController> ().enabled = true;

	}

	/// <summary>
	/// Activates the level's geometry, then places its objects. The names are built from the
	/// number: level 3 activates child L3 of Level3. Transform.Find also finds inactive children,
	/// so L3 may start hidden. Level3 itself is found with GameObject.Find, which sees only active
	/// objects.
	/// </summary>
	private void LoadCurrentLevel(int currLevel){
		GameObject.Find ("Level" + currLevel).transform.Find ("L"+currLevel).gameObject.SetActive (true);
		// Any number outside 1 to 8 falls to the default and gets level 1's layout, even though
		// the line above has already looked up that level's own Level and L objects.
		switch (currLevel) {
		case 1:
			setLevel1 ();
			break;

		case 2:
			setLevel2 ();
			break;

		case 3:
			setLevel3 ();
			break;

		case 4:
			setLevel4 ();
			break;

		case 5:
			setLevel5 ();
			break;

		case 6:
			setLevel6 ();
			break;
		case 7:
			setLevel7 ();
			break;

		case 8:
			setLevel8 ();
			break;

		default:
			setLevel1 ();
			break;
		}
	}

	/// <summary>
	/// Every setLevelN follows the same pattern with its own world coordinates. It fetches or
	/// spawns the barrier group and places its three children, then spawns Gate0 copies and parents
	/// them under a new Stuff holder.
	/// </summary>
	private void setLevel1(){
		GameObject barrierGate;

		// Instantiate names a copy after its prefab plus "(Clone)", so this finds a barrier group
		// left from an earlier round and reuses it. A new one is spawned only when none exists, at
		// the origin with no rotation, so the world placement of its children below decides where
		// everything ends up.
		if (GameObject.Find ("Bariigate(Clone)") == null) {
			barrierGate = Instantiate (Barrigate0, new Vector3 (0, 0, 0), Quaternion.identity)as GameObject;
		} else {
			barrierGate = GameObject.Find ("Bariigate(Clone)");
		}
		// KeyforFinal, TriggerCheckForFinish and barii are found by name; their positions are set
		// in world coordinates.
		barrierGate.transform.FindChild ("KeyforFinal").position = new Vector3 (169, 7.26f, 214.31f);
		barrierGate.transform.FindChild ("TriggerCheckForFinish").position =  new Vector3 (161, 2.1f, 356);
		barrierGate.transform.FindChild ("TriggerCheckForFinish").localRotation = Barrigate0.transform.FindChild ("TriggerCheckForFinish").localRotation;
		barrierGate.transform.FindChild ("barii").position = new Vector3 (160, 2.1f, 364);
		// Sets a world rotation of zero, whereas level 2 copies the prefab's local rotation;
		// either way, an angle left by another level's layout is cleared.
		barrierGate.transform.FindChild("barii").eulerAngles = new Vector3(0,0,0);
		// add all stuff : Gate
		GameObject gateStuff = new GameObject ("Stuff");
		// The holder's parent is Gates, which setAllNewStart emptied, so the holder is child 0 and
		// GetChild(0) below returns it. If some other object sat at index 0 of Gates, it would
		// collect these gates instead.
		gateStuff.transform.parent =GameObject.Find("Gates").transform;
		// The variable is reused for each spawned gate; after this, the holder can be reached only
		// through Gates.
		gateStuff=Instantiate(Gate0,new Vector3(163.65f,-1.35f,-28),Quaternion.identity)as GameObject;
		// With int arguments, Random.Range leaves out the upper bound, so the grandchild's local x
		// is a whole number from -4 to 3, at a local height of 3.
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		// Setting transform.parent keeps the world position by default, so each gate stays where
		// Instantiate placed it.
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
		gateStuff=Instantiate(Gate0,new Vector3(163.65f,-1.35f,85f),Quaternion.identity)as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
		gateStuff=Instantiate(Gate0,new Vector3(163.65f,-1.35f,309.96f),Quaternion.identity)as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
	}
		
	/// <summary>
	/// Four gates lie along x of about 164, and the barrier sits at z 510, just past the finish
	/// trigger at z 498.
	/// </summary>
	private void setLevel2(){
		GameObject barrierGate;
		if (GameObject.Find ("Bariigate(Clone)") == null) {
			barrierGate = Instantiate (Barrigate0, new Vector3 (0, 0, 0), Quaternion.identity)as GameObject;
		} else {
			barrierGate = GameObject.Find ("Bariigate(Clone)");
		}
		barrierGate.transform.FindChild ("KeyforFinal").position = new Vector3 (148.75f, 7.26f, 212.39f);
		barrierGate.transform.FindChild ("TriggerCheckForFinish").position =  new Vector3 (163.8f, 1.7f, 498f);
		barrierGate.transform.FindChild ("TriggerCheckForFinish").localRotation = Barrigate0.transform.FindChild ("TriggerCheckForFinish").localRotation;
		barrierGate.transform.FindChild ("barii").position = new Vector3 (160, 2.1f, 510);
		// A reused barrier gets the prefab's angle back, as on a first start of this level.
		barrierGate.transform.FindChild ("barii").localRotation = Barrigate0.transform.FindChild ("barii").localRotation;
		// add all stuff : Gate
		GameObject gateStuff = new GameObject ("Stuff");
		gateStuff.transform.parent =GameObject.Find("Gates").transform;

		gateStuff=Instantiate(Gate0,new Vector3(164f,-1.35f,300),Quaternion.identity)as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
		gateStuff=Instantiate(Gate0,new Vector3(163.65f,-1.35f,85f),Quaternion.identity)as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
		gateStuff=Instantiate(Gate0,new Vector3(163.65f,-1.35f,368.3f),Quaternion.identity)as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
		gateStuff=Instantiate(Gate0,new Vector3(163.65f,-1.35f,450),Quaternion.identity)as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
	}

	/// <summary>
	/// The route turns here: the barrier and the last gate are rotated 90 degrees about y, and the
	/// finish lies at x 323.4 instead of on the x 160 line that levels 1 and 2 use.
	/// </summary>
	private void setLevel3(){

		GameObject barrierGate;
		if (GameObject.Find ("Bariigate(Clone)") == null) {
			barrierGate = Instantiate (Barrigate0, new Vector3 (0, 0, 0), Quaternion.identity)as GameObject;
		} else {
			barrierGate = GameObject.Find ("Bariigate(Clone)");
		}
		barrierGate.transform.FindChild ("KeyforFinal").position = new Vector3 (203.15f, 8.53f, 362.27f);
		barrierGate.transform.FindChild ("TriggerCheckForFinish").position =  new Vector3 (323.4f, 2.37f, 373.94f);
		barrierGate.transform.FindChild ("TriggerCheckForFinish").localRotation = Barrigate0.transform.FindChild ("TriggerCheckForFinish").localRotation;
		barrierGate.transform.FindChild ("barii").position = new Vector3 (342.08f, 2.1f, 376.17f);
		barrierGate.transform.FindChild ("barii").eulerAngles= new Vector3 (0, 90, 0);
		GameObject gateStuff = new GameObject ("Stuff");
		gateStuff.transform.parent =GameObject.Find("Gates").transform;
		gateStuff=Instantiate(Gate0,new Vector3(163.65f,-1.35f,85f),Quaternion.identity)as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
		gateStuff=Instantiate(Gate0,new Vector3(163.65f,-1.35f,286.8f),Quaternion.identity)as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
		gateStuff=Instantiate(Gate0,new Vector3(263.5f,-1.35f,373.3f),Quaternion.Euler(new Vector3(0,90,0)))as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
	}

	/// <summary>
	/// Only two gates are spawned, and the first is turned 234.07 degrees about y.
	/// </summary>
	private void setLevel4(){
		GameObject barrierGate;
		if (GameObject.Find ("Bariigate(Clone)") == null) {
			barrierGate = Instantiate (Barrigate0, new Vector3 (0, 0, 0), Quaternion.identity)as GameObject;
		} else {
			barrierGate = GameObject.Find ("Bariigate(Clone)");
		}
		barrierGate.transform.FindChild ("KeyforFinal").position = new Vector3 (7, 4f, 100);
		barrierGate.transform.FindChild ("TriggerCheckForFinish").position =  new Vector3 (16.7f, 1.6f, 234.9f);
		// Levels 4 to 8 turn the finish trigger; levels 1 to 3 give it the prefab's angle back.
		barrierGate.transform.FindChild ("TriggerCheckForFinish").eulerAngles= new Vector3 (0, 320f, 0); 
		barrierGate.transform.FindChild ("barii").position = new Vector3 (13.32f, 3f, 247.85f);
		barrierGate.transform.FindChild("barii").eulerAngles = new Vector3(0,0,0);
		// add all stuff : Gate
		GameObject gateStuff = new GameObject ("Stuff");
		gateStuff.transform.parent =GameObject.Find("Gates").transform;
		gateStuff=Instantiate(Gate0,new Vector3(84.98f,-1.35f,138.92f),Quaternion.Euler(new Vector3(0,234.07f,0)))as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
		gateStuff=Instantiate(Gate0,new Vector3(163.65f,-1.35f,-49.7f),Quaternion.identity)as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;

	}

	/// <summary>
	/// The finish trigger here gets small x and z tilts (351 and 2 degrees) as well as a turn about
	/// y.
	/// </summary>
	private void setLevel5(){
		GameObject barrierGate;
		if (GameObject.Find ("Bariigate(Clone)") == null) {
			barrierGate = Instantiate (Barrigate0, new Vector3 (0, 0, 0), Quaternion.identity)as GameObject;
		} else {
			barrierGate = GameObject.Find ("Bariigate(Clone)");

		}
		barrierGate.transform.FindChild ("KeyforFinal").position = new Vector3 (203.4f, 7.2f, 93.8f);
		barrierGate.transform.FindChild ("TriggerCheckForFinish").position =  new Vector3 (186f, 1.6f, 296f);
		barrierGate.transform.FindChild ("TriggerCheckForFinish").eulerAngles = new Vector3(351f, 135f,2f);
		barrierGate.transform.FindChild ("barii").position = new Vector3 (190, 2.97f, 310f);
		barrierGate.transform.FindChild("barii").eulerAngles= new Vector3 (0, 180, 0);
		// add all stuff : Gate
		GameObject gateStuff = new GameObject ("Stuff");
		gateStuff.transform.parent =GameObject.Find("Gates").transform;
		gateStuff=Instantiate(Gate0,new Vector3(278.58f,-1.35f,174.2f),Quaternion.Euler(new Vector3(0,225.11f,0)))as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
		gateStuff=Instantiate(Gate0,new Vector3(346.9f,-1.35f,112.1f),Quaternion.identity)as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
		gateStuff=Instantiate(Gate0,new Vector3(282,-1.35f,55.7f),Quaternion.Euler(new Vector3(0,90,0)))as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
	}

	/// <summary>
	/// The first gate's placement is shared with levels 5 and 8, and the key position with levels 7
	/// and 8.
	/// </summary>
	private void setLevel6(){
		GameObject barrierGate;
		if (GameObject.Find ("Bariigate(Clone)") == null) {
			barrierGate = Instantiate (Barrigate0, new Vector3 (0, 0, 0), Quaternion.identity)as GameObject;
		} else {
			barrierGate = GameObject.Find ("Bariigate(Clone)");
		}
		barrierGate.transform.FindChild ("KeyforFinal").position = new Vector3 (336.4f, 5.68f, 242);
		barrierGate.transform.FindChild ("TriggerCheckForFinish").position =  new Vector3 (234.5f, 1.17f, 132f);
		barrierGate.transform.FindChild ("TriggerCheckForFinish").eulerAngles = new Vector3(0, 285.56f, 0);
		barrierGate.transform.FindChild ("barii").position = new Vector3 (222.41f, 4.07f, 125.63f);
		barrierGate.transform.FindChild("barii").eulerAngles= new Vector3 (0, 45f, 0);
		// add all stuff : Gate
		GameObject gateStuff = new GameObject ("Stuff");

		gateStuff.transform.parent =GameObject.Find("Gates").transform;
		gateStuff=Instantiate(Gate0,new Vector3(278.58f,-1.35f,174.2f),Quaternion.Euler(new Vector3(0,225.11f,0)))as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
		gateStuff=Instantiate(Gate0,new Vector3(276.9f,-1.35f,55.41f),Quaternion.Euler(new Vector3(0,90,0)))as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
		gateStuff=Instantiate(Gate0,new Vector3(159.6f,-1.35f,-33),Quaternion.identity)as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
	}

	/// <summary>
	/// The second gate matches levels 6 and 8: x 276.9, z 55.41, turned 90 degrees.
	/// </summary>
	private void setLevel7(){
		GameObject barrierGate;
		if (GameObject.Find ("Bariigate(Clone)") == null) {
			barrierGate = Instantiate (Barrigate0, new Vector3 (0, 0, 0), Quaternion.identity)as GameObject;
		} else {
			barrierGate = GameObject.Find ("Bariigate(Clone)");
		}
		barrierGate.transform.FindChild ("KeyforFinal").position = new Vector3 (336.4f, 5.68f, 242);
		barrierGate.transform.FindChild ("TriggerCheckForFinish").position =  new Vector3 (196.4f, 1.4f, 425.5f);
		barrierGate.transform.FindChild ("TriggerCheckForFinish").eulerAngles = new Vector3(0, 230f, 0);
		barrierGate.transform.FindChild ("barii").position = new Vector3 (178f, 4.07f, 418.93f);
		barrierGate.transform.FindChild("barii").eulerAngles= new Vector3 (0, 270f, 0);
		// add all stuff : Gate
		GameObject gateStuff = new GameObject ("Stuff");

		gateStuff.transform.parent =GameObject.Find("Gates").transform;
		gateStuff=Instantiate(Gate0,new Vector3(159.53f,-1.35f,-8.9f),Quaternion.identity)as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
		gateStuff=Instantiate(Gate0,new Vector3(276.9f,-1.35f,55.41f),Quaternion.Euler(new Vector3(0,90,0)))as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
		gateStuff=Instantiate(Gate0,new Vector3(346.65f,-1.35f,331.4f),Quaternion.identity)as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
	}

	private void setLevel8(){
		GameObject barrierGate;
		if (GameObject.Find ("Bariigate(Clone)") == null) {
			barrierGate = Instantiate (Barrigate0, new Vector3 (0, 0, 0), Quaternion.identity)as GameObject;
		} else {
			barrierGate = GameObject.Find ("Bariigate(Clone)");
		}
		barrierGate.transform.FindChild ("KeyforFinal").position = new Vector3 (336.4f, 5.68f, 242);
		barrierGate.transform.FindChild ("TriggerCheckForFinish").position =  new Vector3 (109.6f, 1.4f, 216.7f);
		barrierGate.transform.FindChild ("TriggerCheckForFinish").eulerAngles = new Vector3(0, 250.8f, 0);
		barrierGate.transform.FindChild ("barii").position = new Vector3 (93.73f, 4.07f, 226.6f);
		barrierGate.transform.FindChild("barii").eulerAngles= new Vector3 (0, 315f, 0);
		// add all stuff : Gate
		GameObject gateStuff = new GameObject ("Stuff");

		gateStuff.transform.parent =GameObject.Find("Gates").transform;
		gateStuff=Instantiate(Gate0,new Vector3(278.58f,-1.35f,174.2f),Quaternion.Euler(new Vector3(0,225.11f,0)))as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
		gateStuff=Instantiate(Gate0,new Vector3(276.9f,-1.35f,55.41f),Quaternion.Euler(new Vector3(0,90,0)))as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
		gateStuff=Instantiate(Gate0,new Vector3(166.7f,-1.35f,160.05f),Quaternion.Euler(new Vector3(0,313.97f,0)))as GameObject;
		gateStuff.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (Random.Range (-4, 4), 3, Random.Range (-20, -30));
		gateStuff.transform.parent = GameObject.Find ("Gates").transform.GetChild (0).transform;
	}

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so until 1 is saved under PPINPUT_TOGGLE the
	/// steering-wheel image stays hidden and isSteeringwheel is false. The image must be a child of
	/// CanvasInput's first child, and FindChild finds it even while it is inactive.
	/// </summary>
	void setSensorOrSteer(){
		if (PlayerPrefs.GetInt (PPs.PPINPUT_TOGGLE) == 1) {
			GameObject.Find ("CanvasInput").transform.GetChild (0).FindChild ("imgSteearWheel").gameObject.SetActive (true);
			isSteeringwheel = true;
		} else {
			GameObject.Find ("CanvasInput").transform.GetChild (0).FindChild ("imgSteearWheel").gameObject.SetActive (false);
			isSteeringwheel = false;
		}
	}




}
