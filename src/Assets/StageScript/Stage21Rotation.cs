/*
 * Spins the object and slides it back and forth in an endless loop once Rotaten is called.
 */
using UnityEngine;
using DG.Tweening; //追記が必要

public class Stage21Rotation : MonoBehaviour
{
    /// <summary>
    /// Degrees per second about y. It stays 0 until Chien01, so Update turns nothing before then.
    /// </summary>
    float rote = 0;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // 回す
        transform.Rotate(new Vector3(0, rote, 0) * Time.deltaTime);

    }

    void Rotaten()
    {

        // 移動させる

        transform.DOMove(new Vector3(1.5f, 3.3f, 1.5f), 0.4f);

        Invoke("Chien01", 0.4f);
    }

    void Chien01()
    {
        rote = 100f;
        Invoke("Chien02", 0.4f);
    }

    void Chien02()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_006");
        transform.DOMove(new Vector3(-1.65f, 3.3f, 1.5f), 2.4f);
        // Chien02 and Chien03 call each other, moving between x -1.65 and 1.65 over 2.4 s with a
        // 0.4 s pause at each end.
        Invoke("Chien03", 2.8f);
    }
    void Chien03()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_006");
        transform.DOMove(new Vector3(1.65f, 3.3f, 1.5f), 2.4f);
        Invoke("Chien02", 2.8f);
    }


}
