/*
 * Tells MainCamera through SensourTouch01 and SensourTouch02 when Sphere01 enters or leaves this
 * trigger, so the receiver can track whether it is inside.
 */
using UnityEngine;
using DG.Tweening;

public class Stage27sensour2 : MonoBehaviour {
	
	void Start () {
		
	}
	
	void OnTriggerEnter(Collider collider) {
		if (collider.gameObject.name == "Sphere01"){
			GameObject.Find("MainCamera").SendMessage("SensourTouch01");
		}
	}

	void OnTriggerExit(Collider collider) {
		if (collider.gameObject.name == "Sphere01"){
			GameObject.Find("MainCamera").SendMessage("SensourTouch02");
		}
	}
}
