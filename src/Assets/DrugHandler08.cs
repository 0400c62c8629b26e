/*
 * A vertical slider clamped between Ysmall and Ybig, moving by the y delta divided by Speed, that
 * stays locked until Nejihazuahi sets handler.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DrugHandler08 : MonoBehaviour, IDragHandler, IBeginDragHandler
{
	public float Ysmall;
	public float Ybig;
	public float Xz;
	public float Zz;
	public float Speed;

	/// <summary>
	/// Starts false, so drags neither move the slider nor play sound; once set, this class never
	/// clears it.
	/// </summary>
	private bool handler;

	public void OnBeginDrag(PointerEventData eventData)
	{
		
		if (handler) {
			GameObject.Find("SoundManegers").SendMessage("SE_009");
		}

	}

	public void OnDrag(PointerEventData eventData)
	{
		if (handler) {
			this.GetComponent<Transform>().position += new Vector3(0, eventData.delta.y / Speed, 0);

			if (transform.position.y <= Ysmall) {
				transform.localPosition = new Vector3(Xz, Ysmall, Zz);
			}
			if (transform.position.y >= Ybig) {
				transform.localPosition = new Vector3(Xz, Ybig, Zz);
			}
		}

	}

	void Nejihazuahi(){

		handler = true;
	}
}
