/*
 * Plays the object's clip at random gaps of up to 5 seconds. Goppachi plays SE_017 and holds the
 * Goppachi animator's Touch01 on for 0.8 s, and OyajiTouch ignores repeat calls until Chien001
 * clears it.
 */
using UnityEngine;

public class EndYamada : MonoBehaviour {

    private float rans;
    AudioSource sound01;
    private float timeElapsed;

    bool OyajiTouch = false;

    // Use this for initialization
    void Start()
    {

        sound01 = GetComponent<AudioSource>();
        rans = Random.value * 5;
    }

    // Update is called once per frame
    void Update()
    {
        timeElapsed += Time.deltaTime;
        // Each play draws a fresh wait in [0, 5] and resets the timer; a draw of 2.5 plays the
        // next sound 2.5 s later.
        if (timeElapsed >= rans)
        {
            rans = Random.value * 5;
            sound01.PlayOneShot(sound01.clip);
            timeElapsed = 0;

        }
    }

    void Goppachi()
    {
        if (!OyajiTouch)
        {
            OyajiTouch = true;
            GameObject.Find("SoundManegers").SendMessage("SE_017");

            GameObject Goppachi = GameObject.Find("Goppachi");
            Goppachi.GetComponent<Animator>().SetBool("Touch01", true);
            Invoke("Chien001", 0.8f);
        }
    }


    void Chien001()
    {

        OyajiTouch = false;
        GameObject Goppachi = GameObject.Find("Goppachi");
        Goppachi.GetComponent<Animator>().SetBool("Touch01", false);

    }
}
