/*
 * A vertical slider between Ysmall and Ybig with fixed Xz and Zz, moving by a three-hundredth of
 * the pointer's y delta, with SE_009 at drag start. On release it checks the order of four slider
 * objects and reports hanteiOK or hanteiNG to MainCamera.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DrugHandler02 : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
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
        this.GetComponent<Transform>().position += new Vector3(0f, eventData.delta.y / 300, 0f);

        if (transform.position.y <= Ysmall) {
            transform.localPosition = new Vector3(Xz, Ysmall, Zz);
		}
		if (transform.position.y >= Ybig) {
            transform.localPosition = new Vector3(Xz, Ybig, Zz);
		}


	}

	public void OnEndDrag(PointerEventData eventData)
	{

		GameObject SlideBtn01 = GameObject.Find("SlideBtn01");
		GameObject SlideBtn02 = GameObject.Find("SlideBtn02");
		GameObject SlideBtn03 = GameObject.Find("SlideBtn03");
		GameObject SlideBtn04 = GameObject.Find("SlideBtn04");

		// OK only when local y strictly descends SlideBtn03 > SlideBtn01 > SlideBtn04 >
		// SlideBtn02; for example, heights 3, 2, 1, 0 pass, while any tie or swap sends hanteiNG.
		if (SlideBtn03.transform.localPosition.y > SlideBtn01.transform.localPosition.y) {
			if (SlideBtn01.transform.localPosition.y > SlideBtn04.transform.localPosition.y) {
				if (SlideBtn04.transform.localPosition.y > SlideBtn02.transform.localPosition.y) {
					GameObject.Find("MainCamera").SendMessage("hanteiOK");
				} else {
					GameObject.Find("MainCamera").SendMessage("hanteiNG");
				}
			} else {
				GameObject.Find("MainCamera").SendMessage("hanteiNG");
			}
		} else {
			GameObject.Find("MainCamera").SendMessage("hanteiNG");
		}


	}
}
