/*
 * Lets the user drag this object horizontally between Xsmall and Xbig with SE_009 at drag start.
 * Each drag step moves it by a three-hundredth of the pointer's x delta, and passing a bound snaps
 * it there with fixed Yz and Zz.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DrugHandler01 : MonoBehaviour, IDragHandler, IBeginDragHandler
{
	public float Xsmall;
	public float Xbig;
	public float Yz;
	public float Zz;


	public void OnBeginDrag(PointerEventData eventData)
	{
		GameObject.Find("SoundManegers").SendMessage("SE_009");
	}

	public void OnDrag(PointerEventData eventData)
	{
		this.GetComponent<Transform>().position += new Vector3(eventData.delta.x / 300, 0f, 0);

		if (transform.position.x <= Xsmall) {
			transform.localPosition = new Vector3(Xsmall, Yz, Zz);		}
		if (transform.position.x >= Xbig) {
			transform.localPosition = new Vector3(Xbig, Yz, Zz);		}


	}
}
