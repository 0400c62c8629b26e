/*
 * Vertical counterpart of Stage40Drag02: moves by delta.y / 300 per drag event between Ysmall and
 * Ybig, with x and z pinned to Xz and Zz when clamped.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Stage40Drag03 : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler {

	public float Ysmall;
	public float Ybig;
	public float Xz;
	public float Zz;

	/// <summary>
	/// Defaults to false; ACd01 enables dragging and its sound, and ACd02 disables them again.
	/// </summary>
	bool handler;


	// ドラッグ開始時に呼ばれるメソッド
	public void OnBeginDrag(PointerEventData eventData)
	{
		if (handler) {
			GameObject.Find ("SoundManegers").SendMessage ("SE_009");
		}
	}


	public void OnDrag(PointerEventData eventData) {
		if (handler) {
			// 移動量だけ、オブジェクトの位置を更新
			this.GetComponent<Transform> ().position += new Vector3 (0, eventData.delta.y / 300, 0);


			if (this.transform.position.y <= Ysmall) {
				this.transform.localPosition = new Vector3 (Xz, Ysmall, Zz);
			}
			if (this.transform.position.y >= Ybig) {
				this.transform.localPosition = new Vector3 (Xz, Ybig, Zz);
			}
		}
	}

	// ドラッグ終了時に呼ばれるメソッド
	public void OnEndDrag(PointerEventData eventData)
	{
	}
	void ACd01 () {
		handler = true;
	}
	void ACd02 () {
		handler = false;
	}

}
