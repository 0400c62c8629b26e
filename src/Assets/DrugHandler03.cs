/*
 * A horizontal lever clamped between Xsmall and Xbig that spins CylinderDama on release by how far
 * it was pulled. OnEndDrag turns the cylinder, plays SE_020 and tweens the lever back to Xbig.
 * After 0.5 s it sends KHanmetsu to MainCamera.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class DrugHandler03 : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public float Xsmall;
    public float Xbig;
    public float Yz;
    public float Zz;

    private float kaitenryo;
    private float RZ;

    public void OnBeginDrag(PointerEventData eventData)
    {
        GameObject.Find("SoundManegers").SendMessage("SE_009");
    }

    public void OnDrag(PointerEventData eventData)
    {
        this.GetComponent<Transform>().position += new Vector3(eventData.delta.x / 300, 0f, 0);

        if (transform.position.x <= Xsmall)
        {
            transform.localPosition = new Vector3(Xsmall, Yz, Zz);
        }
        if (transform.position.x >= Xbig)
        {
            transform.localPosition = new Vector3(Xbig, Yz, Zz);
        }


    }

    public void OnEndDrag(PointerEventData eventData)
    {

        // Distance pulled from Xbig, scaled by 200 into degrees below; for example, Xbig 1 with
        // the lever at 0.5 gives 0.5, which lowers the cylinder's z angle by 100 degrees.
        kaitenryo = Xbig - transform.localPosition.x;
        GameObject CylinderDama = GameObject.Find("CylinderDama");
        RZ = CylinderDama.transform.localEulerAngles.z;

        CylinderDama.transform.DORotate(new Vector3(0f, 0f, RZ - kaitenryo * 200), 0.5f, RotateMode.FastBeyond360);


        GameObject.Find("SoundManegers").SendMessage("SE_020");
        transform.DOLocalMove(new Vector3(Xbig, Yz, Zz), 0.2f);

        // The delay matches the 0.5 s rotation, so the message goes out as the spin ends.
        Invoke("chien01", 0.5f);




    }

    void chien01()
    {

        GameObject.Find("MainCamera").SendMessage("KHanmetsu");
    }

}
