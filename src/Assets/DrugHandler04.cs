/*
 * While dragged, spins this object about local y by half the pointer's x delta in degrees,
 * opposite in sign, and plays SE_006 at drag start.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DrugHandler04 : MonoBehaviour, IDragHandler, IBeginDragHandler
{

	public void OnBeginDrag(PointerEventData eventData)
	{
		GameObject.Find("SoundManegers").SendMessage("SE_006");
	}

	public void OnDrag(PointerEventData eventData)
	{



		this.GetComponent<Transform>().localEulerAngles -= new Vector3(0f, eventData.delta.x/2, 0);


	}
}
