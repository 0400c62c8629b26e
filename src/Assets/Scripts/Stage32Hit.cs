/*
 * Lets a projectile report only its first collision: a HitWall tag plays its sound, and hitting
 * hasshakou01 or hasshakou02 sends the matching BuletHit message to MainCamera.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Stage32Hit : MonoBehaviour {
	private AudioSource sound01;
	private bool triger01 ;

	// Use this for initialization
	void Start () {
		sound01 = GetComponent<AudioSource>();
	}

	void OnCollisionEnter( Collision collision ) {
        // The flag is set before the checks, so even an unmatched first contact uses up the single
        // report.
        if( !triger01 ){
            triger01 = true ;

            if(collision.gameObject.tag == "HitWall" ){
                sound01.PlayOneShot(sound01.clip); 

            }else if( collision.gameObject.name == "hasshakou01" ){
                GameObject.Find("MainCamera").SendMessage("BuletHit01");

            }else if( collision.gameObject.name == "hasshakou02" ){
                GameObject.Find("MainCamera").SendMessage("BuletHit02");
            }

        }
	}
}
