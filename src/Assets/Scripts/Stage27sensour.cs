/*
 * Reports Sphere01 entering this trigger only once: it turns green and sends SensourTouch to
 * MainCamera, and triger01 blocks later entries.
 */
using UnityEngine;
using DG.Tweening;

public class Stage27sensour : MonoBehaviour {

	private bool triger01=false;

	void Start () {
		
	}
	

	void OnTriggerEnter(Collider collider) {
	if (collider.gameObject.name == "Sphere01" && !triger01){
		
			triger01=true;

			GetComponent<Renderer>().material.color = new Color (0.2f,0.4f,0,1f);

			GameObject.Find("MainCamera").SendMessage("SensourTouch");

			}
	}
}
