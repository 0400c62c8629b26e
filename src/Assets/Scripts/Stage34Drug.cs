/*
 * Lets a slide door be dragged along x only after Nejihazuahi has set handler, clamping it between
 * Xsmall and Xbig.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Stage34Drug : MonoBehaviour, IBeginDragHandler, IDragHandler
{
	public float Xsmall;
	public float Xbig;
	public float Yz;
	public float Zz;

	bool handler;
	public void OnBeginDrag(PointerEventData eventData)
	{
		if(handler){
			GameObject.Find("SoundManegers").SendMessage("SE_009");
		}
	}
	
	public void OnDrag(PointerEventData eventData)
	{
		if(handler){	
			// Each pointer pixel moves the door 1/300 world unit, so a 30-pixel drag moves it 0.1.
			GetComponent<Transform>().position += new Vector3(eventData.delta.x/300, 0, 0);	
			if(transform.position.x<=Xsmall){
					transform.localPosition = new Vector3(Xsmall,Yz,Zz);
			}
			if(transform.position.x>=Xbig){
				transform.localPosition = new Vector3(Xbig,Yz,Zz);
			}
				
		}
	}

	void Nejihazuahi(){
		handler = true;
	}


}
