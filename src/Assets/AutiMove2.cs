/*
 * On start, tweens this object linearly by the offset (MoveX, MoveY, MoveZ) from its current local
 * position over MoveTime seconds.
 */
using UnityEngine;

using DG.Tweening;

public class AutiMove2 : MonoBehaviour {
    public float MoveX; //移動距離
    public float MoveY; //移動距離
    public float MoveZ; //移動距離
    public float MoveTime;


    void Start()
    {
        // Offsets are added to the start position, so a start of (1, 0, 0) with MoveX 2 ends at
        // (3, 0, 0).
        transform.DOLocalMove(new Vector3(transform.localPosition.x + MoveX, transform.localPosition.y + MoveY, transform.localPosition.z + MoveZ), MoveTime).SetEase(Ease.Linear);
    }

}
