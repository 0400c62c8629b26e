/*
 * Plays the object's AudioSource clip on the first collision with an object tagged Player;
 * triger01 then stays set, so all later collisions are silent.
 */
using UnityEngine;

public class HitSound : MonoBehaviour {

    private bool triger01 = false;

    private AudioSource sound01;

    // Use this for initialization
    void Start()
    {

        sound01 = GetComponent<AudioSource>();

    }


    void OnCollisionEnter(Collision collision)
    {

        if (!triger01)
        {
            if (collision.gameObject.tag == "Player")
            {
                triger01 = true;
                sound01.PlayOneShot(sound01.clip);
            }
        }
    }

}
