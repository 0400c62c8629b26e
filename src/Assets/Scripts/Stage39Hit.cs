/*
 * Reacts to only the first collision the object has: it plays its own sound against a wall, or
 * tells MainCamera which light target was hit.
 */
using UnityEngine;

public class Stage39Hit : MonoBehaviour {
	AudioSource sound01;
	/// <summary>
	/// Set on the first collision and never cleared.
	/// </summary>
	bool triger01;

	//==============================================================
	//初期化
	void Start () {
		sound01 = GetComponent<AudioSource>();           //SOURCEを取得する
	}
	
	//==============================================================
	//何かにぶつかった時の処理
	void OnCollisionEnter(Collision collision) {
	// Later collisions are ignored, even when the first one matched none of the cases below.
	if(triger01 != true){
		triger01 = true;
		// The tag is checked before the target names.
		if(collision.gameObject.tag == "HitWall") {
			sound01.PlayOneShot(sound01.clip);          //SEを再生する
		}else if(collision.gameObject.name == "LightsHit01"){     //弾が当たる壁用コリジョン
			GameObject.Find("MainCamera").SendMessage("BuletHit01");
		}else if(collision.gameObject.name == "LightsHit02"){     //弾が当たる壁用コリジョン
			GameObject.Find("MainCamera").SendMessage("BuletHit02");
		}else if(collision.gameObject.name == "LightsHit03"){     //弾が当たる壁用コリジョン
			GameObject.Find("MainCamera").SendMessage("BuletHit03");
			}
		}
	}
}
