/*
 * Reacts to a projectile's first collision: a wall tag plays the clip, and a target tag reports
 * BuletHit to MainCamera.
 */
using UnityEngine;
using DG.Tweening; //追記が必要

public class Stage21Hit : MonoBehaviour
{

    AudioSource sound01;
    bool triger01;

    // Use this for initialization
    void Start()
    {
        sound01 = GetComponent<AudioSource>();
    }

    // 衝突判定
    void OnCollisionEnter(Collision collision)
    {
        // triger01 makes only the first contact count, so a bounce cannot score twice.
        if (!triger01)
        {
            triger01 = true;


            // 壁に当たったら音を鳴らす
            if (collision.gameObject.tag == "HitWall")
            {
                sound01.PlayOneShot(sound01.clip);
            }
            // 的に当たったら命中を通知
            else if (collision.gameObject.tag == "HitMato")
            {
                GameObject.Find("MainCamera").SendMessage("BuletHit");
            }
        }
    }


}
