/*
 * Lets the player drag this object along x once Nejihazuahi arrives. The position is clamped
 * between a lower bound, which DoorHiraki raises from 0 to 0.89, and the inspector's Xbig.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Stage19Drug : MonoBehaviour ,IBeginDragHandler, IDragHandler {

	public float Xbig;
	public float Yz;
	public float Zz;
	private float NXsmall;
	private bool handler;

	public void OnBeginDrag(PointerEventData eventData){
		if(handler){
			GameObject.Find ("SoundManegers").SendMessage ("SE_009");
		}
	}

	public void OnDrag(PointerEventData eventData){
		if(handler){
			// Each pixel of drag moves 1/300 unit, so a 150-pixel drag moves 0.5.
			this.GetComponent<Transform>().position +=
				new Vector3( eventData.delta.x/300,0,0);
			if (this.transform.position.x <= NXsmall) {
				this.transform.localPosition = new Vector3 (NXsmall, Yz, Zz);
			}
			if (this.transform.position.x >= Xbig) {
				this.transform.localPosition = new Vector3 (Xbig, Yz, Zz);
			}
		}
	}

	void Nejihazuahi(){
		handler = true;
	}
	void DoorHiraki(){
		NXsmall = 0.89f;
	}

}
