/*
 * Fires a copy of a hidden child bullet toward the point under the pointer each time Hassya runs,
 * and physics carries the copy for three seconds.
 */
using UnityEngine;
using DG.Tweening; //追記が必要

public class Stage21Dangan : MonoBehaviour
{
    //タッチした位置
    Vector3 clickPosition = new Vector3();

    GameObject bullet;

    float bulletSpeed = -200.0f;

    float bulletLife = 3f;


    // Use this for initialization
    void Start()
    {
        // The child is kept inactive as a template; only its clones fly.
        bullet = transform.Find("bullet").gameObject;
        bullet.SetActive(false);
    }

    /// <summary>
    /// The net force is +200 along the bullet's forward axis, because both the speed and the
    /// direction are negated.
    /// </summary>
    void Hassya()
    {
        //タッチした位置
        clickPosition = Input.mousePosition;

        //カメラからの奥行の情報を足しておく
        clickPosition.z = 9f;

        //モデルを表示する方向に回転させる
        transform.LookAt(Camera.main.ScreenToWorldPoint(clickPosition));

        //弾を生成
        GameObject bulletBuffer = Instantiate(bullet, bullet.transform.position, bullet.transform.rotation);

        //生成した弾に、enbaleが無いと動かない！
        bulletBuffer.SetActive(true);

        //弾丸オブジェクトからRigidbodyコンポーネントを取得
        Rigidbody bulletRigidbody = bulletBuffer.GetComponent<Rigidbody>();

        //弾に速度を与える
        bulletRigidbody.AddForce(-bullet.transform.forward * bulletSpeed);

        //弾が残り続ける問題を避ける。
        //時間が経てば削除されるようにしておいた
        Destroy(bulletBuffer, bulletLife);
    }
}
