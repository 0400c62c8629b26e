/*
 * On start, tweens this object's local position linearly to the absolute point (MoveX, MoveY,
 * MoveZ) over MoveTime seconds.
 */
using UnityEngine;

using DG.Tweening;

public class AutiMove : MonoBehaviour {
    public float MoveX; //移動距離
    public float MoveY; //移動距離
    public float MoveZ; //移動距離
    public float MoveTime;


    void Start()
    {
        transform.DOLocalMove(new Vector3(MoveX, MoveY, MoveZ), MoveTime).SetEase(Ease.Linear);
    }

}
