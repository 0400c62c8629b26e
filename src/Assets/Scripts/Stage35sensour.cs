/*
 * Sends the message named in ObjName to MainCamera whenever the object named Sphere01 enters this
 * trigger.
 */
using UnityEngine;

public class Stage35sensour : MonoBehaviour {
	public string ObjName;
	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider collider)
	{	
		if (collider.gameObject.name == "Sphere01") {
			GameObject.Find ("MainCamera").SendMessage (ObjName);	
		}	
	}
}
