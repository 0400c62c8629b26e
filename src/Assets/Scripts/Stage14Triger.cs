/*
 * Acts as the goal zone for four balls. When a collider named Tamatama01 to Tamatama04 enters this
 * object's trigger, it plays a hit sound, spawns a spark effect at that ball, destroys the ball
 * and its matching shadow projector, and sends SignalP to MainCamera so that Stage14 can count the
 * hit. Colliders with any other name are ignored.
 */
using UnityEngine;

public class Stage14Triger : MonoBehaviour {

	void OnTriggerEnter(Collider collider) {
		// Matching on the exact object name also ties each ball to the shadow projector with the
		// same number, so renaming either one in the scene breaks the pairing.
		if (collider.gameObject.name == "Tamatama01") {
			GameObject.Find("SoundManegers").SendMessage("SE_021");
			GameObject Mato = GameObject.Find("Tamatama01");
			//エフェクト生成//
			GameObject particle = (GameObject)Resources.Load("Sparks001");
			// The Sparks001 prefab is loaded from Resources by name again on every hit.
			Instantiate(particle, new Vector3(Mato.transform.localPosition.x , Mato.transform.localPosition.y , Mato.transform.localPosition.z), Quaternion.identity) ;
			//オブジェクト破壊//
			Destroy(GameObject.Find("ShadowProjector01"));
			// Once the ball is destroyed at the end of this frame, it cannot enter again, so in
			// normal play each ball sends SignalP once.
			Destroy(GameObject.Find("Tamatama01"));

			GameObject.Find("MainCamera").SendMessage("SignalP");
		}else if (collider.gameObject.name == "Tamatama02") {
			GameObject.Find("SoundManegers").SendMessage("SE_021");
			GameObject Mato = GameObject.Find("Tamatama02");
			//エフェクト生成//
			GameObject particle = (GameObject)Resources.Load("Sparks001");
			Instantiate(particle, new Vector3(Mato.transform.localPosition.x , Mato.transform.localPosition.y , Mato.transform.localPosition.z), Quaternion.identity) ;
			//オブジェクト破壊//
			Destroy(GameObject.Find("ShadowProjector02"));
			Destroy(GameObject.Find("Tamatama02"));

			GameObject.Find("MainCamera").SendMessage("SignalP");
		}else if (collider.gameObject.name == "Tamatama03") {
			GameObject.Find("SoundManegers").SendMessage("SE_021");
			GameObject Mato = GameObject.Find("Tamatama03");
			//エフェクト生成//
			GameObject particle = (GameObject)Resources.Load("Sparks001");
			Instantiate(particle, new Vector3(Mato.transform.localPosition.x , Mato.transform.localPosition.y , Mato.transform.localPosition.z), Quaternion.identity) ;
			//オブジェクト破壊//
			Destroy(GameObject.Find("ShadowProjector03"));
			Destroy(GameObject.Find("Tamatama03"));

			GameObject.Find("MainCamera").SendMessage("SignalP");
		}else if (collider.gameObject.name == "Tamatama04") {
			GameObject.Find("SoundManegers").SendMessage("SE_021");
			GameObject Mato = GameObject.Find("Tamatama04");
			//エフェクト生成//
			GameObject particle = (GameObject)Resources.Load("Sparks001");
			Instantiate(particle, new Vector3(Mato.transform.localPosition.x , Mato.transform.localPosition.y , Mato.transform.localPosition.z), Quaternion.identity) ;
			//オブジェクト破壊//
			Destroy(GameObject.Find("ShadowProjector04"));
			Destroy(GameObject.Find("Tamatama04"));

			GameObject.Find("MainCamera").SendMessage("SignalP");
		}
	}
	
}
