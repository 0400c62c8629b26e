/*
 * Drags this object vertically within bounds, with no handler check, and on release sends ACd01 to
 * the three slide doors and the camera when it ends below world y -1.2, and ACd02 otherwise.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Stage40Drag01 : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler {

	public float Ysmall;
	public float Ybig;
	public float Xz;
	public float Zz;



	// ドラッグ開始時に呼ばれるメソッド
	public void OnBeginDrag(PointerEventData eventData)
	{
		GameObject.Find ("SoundManegers").SendMessage ("SE_009");
	}


	public void OnDrag(PointerEventData eventData) {
		// 移動量だけ、オブジェクトの位置を更新
		this.GetComponent<Transform> ().position += new Vector3 (0, eventData.delta.y/300, 0);




		// Bounds are compared in world y but written as localPosition with the fixed Xz and Zz; a
		// 150-pixel drag moves 0.5 units until Ysmall or Ybig stops it.
		if (this.transform.position.y <= Ysmall) {
			this.transform.localPosition = new Vector3 (Xz, Ysmall, Zz);
		}
		if (this.transform.position.y >= Ybig) {
			this.transform.localPosition = new Vector3 (Xz, Ybig, Zz);
		}

	}

	// ドラッグ終了時に呼ばれるメソッド
	public void OnEndDrag(PointerEventData eventData)
	{

		//============
		//ここで判定位置の表示
		//============
		if (this.transform.position.y < -1.2f) {
			GameObject.Find ("Slidedoor02").SendMessage ("ACd01");
			GameObject.Find ("Slidedoor03").SendMessage ("ACd01");
			GameObject.Find ("Slidedoor04").SendMessage ("ACd01");
			GameObject.Find ("MainCamera").SendMessage ("ACd01");
		} else {
			GameObject.Find ("Slidedoor02").SendMessage ("ACd02");
			GameObject.Find ("Slidedoor03").SendMessage ("ACd02");
			GameObject.Find ("Slidedoor04").SendMessage ("ACd02");
			GameObject.Find ("MainCamera").SendMessage ("ACd02");
		}
	}

}
