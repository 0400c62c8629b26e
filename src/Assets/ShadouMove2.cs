/*
 * Every frame, finds the object named ObjName and puts this object at its local position, raised
 * 1.2 on y.
 */
using UnityEngine;

public class ShadouMove2 : MonoBehaviour {

	public string ObjName;
	


	// Update is called once per frame
	void Update () {
		GameObject Aka = GameObject.Find(ObjName);

		transform.localPosition = new Vector3(Aka.transform.localPosition.x,Aka.transform.localPosition.y+1.2f , Aka.transform.localPosition.z);

	}
}
