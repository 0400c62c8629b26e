/*
 * Drags this object horizontally by delta.x / 300 per event, clamped between Xsmall and Xbig with
 * y and z pinned, only while handler is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Stage40Drag02 : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler {

	public float Xsmall;
	public float Xbig;
	public float Yz;
	public float Zz;

	/// <summary>
	/// Starts false, so dragging and its sound stay off until an ACd01 message arrives, the name
	/// Stage40Drag01 sends on release.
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
			this.GetComponent<Transform> ().position += new Vector3 (eventData.delta.x / 300, 0, 0);




			if (this.transform.position.x <= Xsmall) {
				this.transform.localPosition = new Vector3 (Xsmall, Yz, Zz);
			}
			if (this.transform.position.x >= Xbig) {
				this.transform.localPosition = new Vector3 (Xbig, Yz, Zz);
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
