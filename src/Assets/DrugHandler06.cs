/*
 * A vertical slider clamped between Ysmall and Ybig with fixed Xz and Zz. Each drag step moves it
 * by a three-hundredth of the pointer's y delta, and SE_009 plays at drag start.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DrugHandler06 : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
	public float Ysmall;
	public float Ybig;
	public float Xz;
	public float Zz;

	public void OnBeginDrag(PointerEventData eventData)
	{
		GameObject.Find("SoundManegers").SendMessage("SE_009");
	}

	public void OnDrag(PointerEventData eventData)
	{
		this.GetComponent<Transform>().position += new Vector3(0f, eventData.delta.y/300 , 0);

		if (transform.position.y <= Ysmall) {
			transform.localPosition = new Vector3(Xz, Ysmall, Zz);		}
		if (transform.position.y >= Ybig) {
			transform.localPosition = new Vector3(Xz, Ybig, Zz);		}


	}

	public void OnEndDrag(PointerEventData eventData)
	{
		

	
	}
}
