// Stand-in for the Standard Assets car controller: the car's physics is not rebuilt. It holds only the two
// key flags that the scripts read and set.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car {

	public class CarController : MonoBehaviour {
		public static bool hasKeyToOpenDoor;
		public static bool hasKeyToOpenFinishDoor;
	}
}
