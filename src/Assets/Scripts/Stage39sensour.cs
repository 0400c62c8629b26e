/*
 * When an object tagged HitMato enters this trigger, it sends the message named in ObjName to
 * MainCamera.
 */
using UnityEngine;

public class Stage39sensour : MonoBehaviour {

	/// <summary>
	/// The name of the message sent to MainCamera.
	/// </summary>
	public string ObjName;                     //オブジェクト名

	//==============================================================
	//初期化
	void Start () {

	}
	
	//==============================================================
	//トリガーに入った瞬間のみ作動
	void OnTriggerEnter (Collider collider) {
		if( collider.gameObject.tag == "HitMato") {
			GameObject.Find("MainCamera").SendMessage(ObjName);
		}
	}
}
