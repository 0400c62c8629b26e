using UnityEngine;

public class ShadouMove : MonoBehaviour {

	public string ObjName;
	public float YZ;


	// Update is called once per frame
	void Update () {
		// Follows the named object's local X and Z at the fixed height YZ, every frame.
		GameObject Aka = GameObject.Find(ObjName);

		transform.localPosition = new Vector3(Aka.transform.localPosition.x, YZ, Aka.transform.localPosition.z);
	
	}
}
