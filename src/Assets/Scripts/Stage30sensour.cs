/*
 * Sends SensourTouch to MainCamera only the first time Sphere01 enters this trigger.
 */
using UnityEngine;

public class Stage30sensour : MonoBehaviour {

	bool triger01 = false;


	// Use this for initialization
	void Start () {
	}


	void OnTriggerEnter(Collider collider){
		if (collider.gameObject.name == "Sphere01" && triger01 == false) {
			triger01 = true;
			GameObject.Find ("MainCamera").SendMessage ("SensourTouch");
		}
	}
}
