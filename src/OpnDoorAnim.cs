/*
 * When the car's Colli_ collider enters this trigger while holding the door key, the key is spent
 * and d1 and d2 slide apart along their own x axes.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class OpnDoorAnim : MonoBehaviour {
	public GameObject d1,d2;
	bool canMove;
	float timer;
	public OpnDoorAnim(){
	}


	void OnEnable(){
	}
	void Start () {
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.name=="Colli_" && CarController.hasKeyToOpenDoor==true){
			timer=0;
			canMove=true;
			CarController.hasKeyToOpenDoor=false;
		}
	}
	void LateUpdate () {
		if(canMove && timer<1){
			// Counted per frame with fixedDeltaTime: at 0.02, timer reaches 1 after about 25
			// frames, which is roughly 5 units of travel per door.
			timer+=Time.fixedDeltaTime*2f;
			d1.transform.Translate(Vector3.left*0.2f);
			d2.transform.Translate(Vector3.right*0.2f);
		}
	}
}
