/*
 * Runs one puzzle stage. Handler methods move scene objects with DOTween, play sounds through the
 * SoundManegers object and toggle five inventory items. Nine wakka dials each turn through four
 * quarter-turn states, and after every turn hanbetsu01 checks the dial states and kt01 to set
 * UnRockFlug. Dooor needs UnRockFlug before it swings the door and locks the dials, and ClearFlug
 * reports the clear once the door is past 100 degrees. Item fields gate other handlers: a selected
 * Item05 lets Toub03 advance it so Toub01 can move the camera, and a selected Item04 changes how
 * Goppachi reacts.
 */
using UnityEngine;

using UnityEngine.UI;
using  DG.Tweening;

public class Stage38 : MonoBehaviour {

	/// <summary>
	/// Item states: 1 is unselected and 2 is selected; the ItemSelect methods toggle between these
	/// two and ignore any other value.
	/// </summary>
	int Item01 = 1;
	int Item02 = 1;
	int Item04 = 1;

	/// <summary>
	/// Dial states for wakka001 to wakka009, kept in 1 to 4; state n targets a local Y rotation of
	/// (n-1)*90 degrees, with state 1 written as 360.
	/// </summary>
	int btnhen01 = 1;
	int btnhen02 = 1;
	int btnhen03 = 1;
	int btnhen04 = 1;
	int btnhen05 = 1;
	int btnhen06 = 1;
	int btnhen07 = 1;
	int btnhen08 = 1;
	int btnhen09 = 1;

	/// <summary>
	/// Set only by hanbetsu01 when the dials match the opening combination; Dooor reads it.
	/// </summary>
	bool UnRockFlug;
	/// <summary>
	/// Set once when the door opens and never cleared, which stops WBoxColliderTrue from
	/// re-enabling the dial colliders.
	/// </summary>
	bool DoorOpenFlug;

	/// <summary>
	/// Starts at 0, which ItemSelect03 ignores, until Toub04 sets it to 1.
	/// </summary>
	int Item03;
	/// <summary>
	/// Can also reach 3 in Toub03; from then on ItemSelect05 ignores it and Toub01 takes its camera
	/// branch.
	/// </summary>
	int Item05 = 1;
	/// <summary>
	/// True while Slidoor is on its out-and-back trip; it blocks new trips and the Item05 use in
	/// Toub03.
	/// </summary>
	bool slider;
	/// <summary>
	/// Guards Goppachi until Chien001 clears it 0.8 s later.
	/// </summary>
	bool OyajiTouch;

	/// <summary>
	/// Set by Kintama01; the branches of hanbetsu01 that play the match sound all require it.
	/// </summary>
	bool kt01;

	void Start () {

		// Physics.gravity is global and outlives scene loads, so it is reset to the default
		// downward value here.
		Physics.gravity = new Vector3(0, -9.81F, 0);

		// Saved progress only rises: a saved 40 stays 40, a saved 12 becomes 38.
		int Stages = PlayerPrefs.GetInt ("Stages");
		if (Stages < 38) {
			PlayerPrefs.SetInt ("Stages", 38);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Reads the door's current angle, so a call made before the 0.3 s swing to 110 degrees has
	/// passed 100 sends nothing.
	/// </summary>
	void ClearFlug () {

		GameObject Obj = GameObject.Find("DoorRotate");
		if (Obj.transform.localEulerAngles.y > 100) {
			GameObject.Find ("UIEventHandler").SendMessage ("StageClear", "LoadStage39");
		}
	}

	/// <summary>
	/// Opens the door at most once, and only when the dials are unlocked; otherwise it plays the
	/// locked sound.
	/// </summary>
	void Dooor () {

		if (UnRockFlug) {
			if (!DoorOpenFlug) {
				DoorOpenFlug = true;

				GameObject.Find ("SoundManegers").SendMessage ("SE_004");

				GameObject Obj = GameObject.Find("DoorRotate");
				Obj.transform.DORotate (new Vector3(0, 110, 0), 0.3f, RotateMode.Fast);

				// Turns off every dial so the combination can no longer change after opening.
				GameObject.Find ("wakka001").GetComponent<BoxCollider> ().enabled = false;
				GameObject.Find ("wakka002").GetComponent<BoxCollider> ().enabled = false;
				GameObject.Find ("wakka003").GetComponent<BoxCollider> ().enabled = false;
				GameObject.Find ("wakka004").GetComponent<BoxCollider> ().enabled = false;
				GameObject.Find ("wakka005").GetComponent<BoxCollider> ().enabled = false;
				GameObject.Find ("wakka006").GetComponent<BoxCollider> ().enabled = false;
				GameObject.Find ("wakka007").GetComponent<BoxCollider> ().enabled = false;
				GameObject.Find ("wakka008").GetComponent<BoxCollider> ().enabled = false;
				GameObject.Find ("wakka009").GetComponent<BoxCollider> ().enabled = false;
			}
		} else {
			GameObject.Find ("SoundManegers").SendMessage ("SE_005");
		}
	}

	/// <summary>
	/// Starts one out-and-back trip of Slidoor; taps during a trip are ignored by the slider guard.
	/// </summary>
	void Toub02 () {

		if (!slider) {
			slider = true;

			GameObject.Find ("SoundManegers").SendMessage ("SE_009");

			GameObject Obj = GameObject.Find("Slidoor");
			Obj.transform.DOLocalMove(new Vector3(-1.5f, 1.1f, 0), 0.5f);

			// The 0.6 s delay lets the 0.5 s outward tween finish before the return tween starts.
			Invoke("Toub02Chi1", 0.6f);
		}
	}

	void Toub02Chi1 () {

		GameObject Obj = GameObject.Find("Slidoor");
		Obj.transform.DOLocalMove(new Vector3(1.2f, 1.1f, 0), 0.5f);

		Invoke("Toub02Chi2", 0.5f);
	}

	void Toub02Chi2 () {

		// Runs 1.1 s after the tap, when the return tween has ended.
		slider = false;
	}

	void Toub03 () {

		// Uses Item05 only while it is selected and Slidoor is at rest; otherwise the tap falls
		// back to a Slidoor trip.
		if (Item05 == 2 && !slider) {
			// State 3 is outside the 1/2 toggle, so the item stays used and Sentakukaijyo no
			// longer touches it.
			Item05 = 3;

			GameObject.Find ("SoundManegers").SendMessage ("SE_017");
			GameObject.Find ("Item05").SendMessage ("ChangeSp03");

			GameObject Obj = GameObject.Find("Yamada");
			Obj.transform.position = new Vector3(Obj.transform.position.x, -0.03f, Obj.transform.position.z);

			// Removing both touch objects makes this use happen only once.
			Destroy(GameObject.Find("Toub02"));
			Destroy(GameObject.Find("Toub03"));
		} else {
			Toub02 ();
		}
	}

	void Goppachi () {

		if (!OyajiTouch) {
			OyajiTouch = true;

			// A selected Item04 gives the Touch02 reaction with a fire effect; any other state
			// gives Touch01.
			if (Item04 == 2) {
				GameObject.Find ("SoundManegers").SendMessage ("SE_016");

				GameObject Oyaji = GameObject.Find("Goppachi");
				Oyaji.GetComponent<Animator> ().SetBool ("Touch02", true);

				// Loads the Fire002 prefab from a Resources folder and places it at a fixed world
				// position.
				GameObject Fire002 = (GameObject)Resources.Load ("Fire002");
				Instantiate (Fire002, new Vector3 (0.98f, 1.68f, 0f), Quaternion.identity);

				Invoke ("Chien001", 0.8f);

			} else {
				GameObject.Find ("SoundManegers").SendMessage ("SE_017");

				GameObject Oyaji = GameObject.Find("Goppachi");
				Oyaji.GetComponent<Animator> ().SetBool ("Touch01", true);

				Invoke ("Chien001", 0.8f);
			}
		}
	}

	void Chien001 () {

		// Clears the guard and both animator flags, whichever branch set them.
		OyajiTouch = false;

		GameObject Oyaji = GameObject.Find("Goppachi");
		Oyaji.GetComponent<Animator> ().SetBool ("Touch01", false);
		Oyaji.GetComponent<Animator> ().SetBool ("Touch02", false);
	}

	/// <summary>
	/// Makes Item03 selectable by raising it from 0 to 1 and removes sankakucoon.
	/// </summary>
	void Toub04 () {

		GameObject.Find ("SoundManegers").SendMessage ("SE_002");

		Item03 = 1;
		GameObject.Find ("Item03").SendMessage ("ChangeSp01");

		Destroy(GameObject.Find("sankakucoon"));
	}

	void Kintama01 () {

		// Disabling its own collider first makes this handler fire only once.
		GameObject.Find ("Kintama01").GetComponent<SphereCollider> ().enabled = false;

		GameObject.Find ("SoundManegers").SendMessage ("SE_010");

		// kt01 is required by the hanbetsu01 branches that can succeed, so dial turns made before
		// this count only once another turn rechecks them.
		kt01 = true;

		GameObject Obj = GameObject.Find("Kintama01");
		Obj.transform.DOLocalMove(new Vector3(Obj.transform.position.x, 0.08f, Obj.transform.position.z), 0.15f);

		GameObject Dia003 = GameObject.Find("Diamond03");
		Dia003.GetComponent<Renderer>().material.color =  new Color (0.2f, 0.4f, 0, 1.0f);

		GameObject Dia002 = GameObject.Find("Diamond02");
		Dia002.GetComponent<Renderer>().material.color =  new Color (0.2f, 0.4f, 0, 1.0f);

		Invoke("Kintama01Chi01", 0.5f);
	}

	/// <summary>
	/// Advances dial 1 one step and wraps 5 back to 1, so four taps return to the start: 1 to 2
	/// targets 90 degrees, and 4 to 1 targets 360. The other eight wakka handlers repeat this for
	/// their own dial.
	/// </summary>
	void wakka001 () {

		btnhen01++;

		if (btnhen01 == 5) {
			btnhen01 = 1;
		}

		GameObject.Find ("SoundManegers").SendMessage ("SE_010");

		GameObject Wakka01 = GameObject.Find("wakka001");
		// The pressed dial is disabled for the turn so it cannot be tapped again mid-tween.
		Wakka01.GetComponent<BoxCollider> ().enabled = false;

		if (btnhen01 == 1) {
			Wakka01.transform.DOLocalRotate (new Vector3(0, 360, 0), 0.2f);
		} else if (btnhen01 == 2) {
			Wakka01.transform.DOLocalRotate (new Vector3(0, 90, 0), 0.2f);
		} else if (btnhen01 == 3) {
			Wakka01.transform.DOLocalRotate (new Vector3(0, 180, 0), 0.2f);
		} else if (btnhen01 == 4) {
			Wakka01.transform.DOLocalRotate (new Vector3(0, 270, 0), 0.2f);
		}

		// The check runs at once with the new state, not after the tween ends.
		hanbetsu01 ();

		// 0.18 s is just under the 0.2 s tween, so the dials become tappable slightly before the
		// turn ends.
		Invoke ("WBoxColliderTrue", 0.18f);
	}

	void wakka002 () {

		btnhen02++;

		if (btnhen02 == 5) {
			btnhen02 = 1;
		}

		GameObject.Find ("SoundManegers").SendMessage ("SE_010");

		GameObject Wakka02 = GameObject.Find("wakka002");
		Wakka02.GetComponent<BoxCollider> ().enabled = false;
		if (btnhen02 == 1) {
			Wakka02.transform.DOLocalRotate (new Vector3(0, 360, 0), 0.2f);
		} else if (btnhen02 == 2) {
			Wakka02.transform.DOLocalRotate (new Vector3(0, 90, 0), 0.2f);
		} else if (btnhen02 == 3) {
			Wakka02.transform.DOLocalRotate (new Vector3(0, 180, 0), 0.2f);
		} else if (btnhen02 == 4) {
			Wakka02.transform.DOLocalRotate (new Vector3(0, 270, 0), 0.2f);
		}

		hanbetsu01 ();

		Invoke ("WBoxColliderTrue", 0.18f);
	}

	void wakka003 () {

		btnhen03++;

		if (btnhen03 == 5) {
			btnhen03 = 1;
		}

		GameObject.Find ("SoundManegers").SendMessage ("SE_010");

		GameObject Wakka03 = GameObject.Find("wakka003");
		Wakka03.GetComponent<BoxCollider> ().enabled = false;
		if (btnhen03 == 1) {
			Wakka03.transform.DOLocalRotate (new Vector3(0, 360, 0), 0.2f);
		} else if (btnhen03 == 2) {
			Wakka03.transform.DOLocalRotate (new Vector3(0, 90, 0), 0.2f);
		} else if (btnhen03 == 3) {
			Wakka03.transform.DOLocalRotate (new Vector3(0, 180, 0), 0.2f);
		} else if (btnhen03 == 4) {
			Wakka03.transform.DOLocalRotate (new Vector3(0, 270, 0), 0.2f);
		}

		hanbetsu01 ();

		Invoke ("WBoxColliderTrue", 0.18f);
	}

	void wakka004 () {

		btnhen04++;

		if (btnhen04 == 5) {
			btnhen04 = 1;
		}

		GameObject.Find ("SoundManegers").SendMessage ("SE_010");

		GameObject Wakka04 = GameObject.Find("wakka004");
		Wakka04.GetComponent<BoxCollider> ().enabled = false;
		if (btnhen04 == 1) {
			Wakka04.transform.DOLocalRotate (new Vector3(0, 360, 0), 0.2f);
		} else if (btnhen04 == 2) {
			Wakka04.transform.DOLocalRotate (new Vector3(0, 90, 0), 0.2f);
		} else if (btnhen04 == 3) {
			Wakka04.transform.DOLocalRotate (new Vector3(0, 180, 0), 0.2f);
		} else if (btnhen04 == 4) {
			Wakka04.transform.DOLocalRotate (new Vector3(0, 270, 0), 0.2f);
		}

		hanbetsu01 ();

		Invoke ("WBoxColliderTrue", 0.18f);
	}

	void wakka005 () {

		btnhen05++;

		if (btnhen05 == 5) {
			btnhen05 = 1;
		}

		GameObject.Find ("SoundManegers").SendMessage ("SE_010");

		GameObject Wakka05 = GameObject.Find("wakka005");
		Wakka05.GetComponent<BoxCollider> ().enabled = false;
		if (btnhen05 == 1) {
			Wakka05.transform.DOLocalRotate (new Vector3(0, 360, 0), 0.2f);
		} else if (btnhen05 == 2) {
			Wakka05.transform.DOLocalRotate (new Vector3(0, 90, 0), 0.2f);
		} else if (btnhen05 == 3) {
			Wakka05.transform.DOLocalRotate (new Vector3(0, 180, 0), 0.2f);
		} else if (btnhen05 == 4) {
			Wakka05.transform.DOLocalRotate (new Vector3(0, 270, 0), 0.2f);
		}

		hanbetsu01 ();

		Invoke ("WBoxColliderTrue", 0.18f);
	}

	void wakka006 () {

		btnhen06++;

		if (btnhen06 == 5) {
			btnhen06 = 1;
		}

		GameObject.Find ("SoundManegers").SendMessage ("SE_010");

		GameObject Wakka06 = GameObject.Find("wakka006");
		Wakka06.GetComponent<BoxCollider> ().enabled = false;
		if (btnhen06 == 1) {
			Wakka06.transform.DOLocalRotate (new Vector3(0, 360, 0), 0.2f);
		} else if (btnhen06 == 2) {
			Wakka06.transform.DOLocalRotate (new Vector3(0, 90, 0), 0.2f);
		} else if (btnhen06 == 3) {
			Wakka06.transform.DOLocalRotate (new Vector3(0, 180, 0), 0.2f);
		} else if (btnhen06 == 4) {
			Wakka06.transform.DOLocalRotate (new Vector3(0, 270, 0), 0.2f);
		}

		hanbetsu01 ();

		Invoke ("WBoxColliderTrue", 0.18f);
	}

	void wakka007 () {

		btnhen07++;

		if (btnhen07 == 5) {
			btnhen07 = 1;
		}

		GameObject.Find ("SoundManegers").SendMessage ("SE_010");

		GameObject Wakka07 = GameObject.Find("wakka007");
		Wakka07.GetComponent<BoxCollider> ().enabled = false;
		if (btnhen07 == 1) {
			Wakka07.transform.DOLocalRotate (new Vector3(0, 360, 0), 0.2f);
		} else if (btnhen07 == 2) {
			Wakka07.transform.DOLocalRotate (new Vector3(0, 90, 0), 0.2f);
		} else if (btnhen07 == 3) {
			Wakka07.transform.DOLocalRotate (new Vector3(0, 180, 0), 0.2f);
		} else if (btnhen07 == 4) {
			Wakka07.transform.DOLocalRotate (new Vector3(0, 270, 0), 0.2f);
		}

		hanbetsu01 ();

		Invoke ("WBoxColliderTrue", 0.18f);
	}

	void wakka008 () {

		btnhen08++;

		if (btnhen08 == 5) {
			btnhen08 = 1;
		}

		GameObject.Find ("SoundManegers").SendMessage ("SE_010");

		GameObject Wakka08 = GameObject.Find("wakka008");
		Wakka08.GetComponent<BoxCollider> ().enabled = false;
		if (btnhen08 == 1) {
			Wakka08.transform.DOLocalRotate (new Vector3(0, 360, 0), 0.2f);
		} else if (btnhen08 == 2) {
			Wakka08.transform.DOLocalRotate (new Vector3(0, 90, 0), 0.2f);
		} else if (btnhen08 == 3) {
			Wakka08.transform.DOLocalRotate (new Vector3(0, 180, 0), 0.2f);
		} else if (btnhen08 == 4) {
			Wakka08.transform.DOLocalRotate (new Vector3(0, 270, 0), 0.2f);
		}

		hanbetsu01 ();

		Invoke ("WBoxColliderTrue", 0.18f);
	}

	void wakka009 () {

		btnhen09++;

		if (btnhen09 == 5) {
			btnhen09 = 1;
		}

		GameObject.Find ("SoundManegers").SendMessage ("SE_010");

		GameObject Wakka09 = GameObject.Find("wakka009");
		Wakka09.GetComponent<BoxCollider> ().enabled = false;
		if (btnhen09 == 1) {
			Wakka09.transform.DOLocalRotate (new Vector3(0, 360, 0), 0.2f);
		} else if (btnhen09 == 2) {
			Wakka09.transform.DOLocalRotate (new Vector3(0, 90, 0), 0.2f);
		} else if (btnhen09 == 3) {
			Wakka09.transform.DOLocalRotate (new Vector3(0, 180, 0), 0.2f);
		} else if (btnhen09 == 4) {
			Wakka09.transform.DOLocalRotate (new Vector3(0, 270, 0), 0.2f);
		}

		hanbetsu01 ();

		Invoke ("WBoxColliderTrue", 0.18f);
	}

	/// <summary>
	/// Re-enables all nine dials, not only the pressed one, unless the door is already open.
	/// </summary>
	void WBoxColliderTrue () {

		if (!DoorOpenFlug) {
			GameObject.Find ("wakka001").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("wakka002").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("wakka003").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("wakka004").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("wakka005").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("wakka006").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("wakka007").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("wakka008").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("wakka009").GetComponent<BoxCollider> ().enabled = true;
		}
	}

	/// <summary>
	/// Dial 5 must be in state 2 or 4 (90 or 270 degrees); with 1 or 3 the signal turns red and the
	/// lock stays closed.
	/// </summary>
	void hanbetsu01 () {

		if (btnhen05 == 2 || btnhen05 == 4) {

			// Only this combination unlocks: dials 2, 3, 4, 7 and 8 in states 3, 1, 4, 2 and 1,
			// plus kt01. Dials 1, 6 and 9 are not checked in this branch.
			if ((btnhen02 == 3) && (btnhen03 == 1) && (btnhen04 == 4) && (btnhen07 == 2) && (btnhen08 == 1) && kt01) {
				GameObject.Find ("SoundManegers").SendMessage ("SE_004");
				GameObject signal01 = GameObject.Find("signal01");
				signal01.GetComponent<Renderer>().material.color =  new Color (0.2f, 0.4f, 0, 1.0f);
				UnRockFlug = true;

			} else if ((btnhen02 == 3) && (btnhen03 == 1) && (btnhen07 == 3) && (btnhen08 == 1) && kt01) {
				// These two near combinations play the match sound but keep the lock closed and
				// leave the signal colour unchanged.
				GameObject.Find ("SoundManegers").SendMessage ("SE_004");
				UnRockFlug = false;

			} else if ((btnhen02 == 3) && (btnhen03 == 1) && (btnhen06 == 3) && (btnhen08 == 2) && (btnhen09 == 1) && kt01) {
				GameObject.Find ("SoundManegers").SendMessage ("SE_004");
				UnRockFlug = false;

			} else {
				// Any other dial state sets the signal red and keeps the lock closed.
				GameObject signal01 = GameObject.Find("signal01");
				signal01.GetComponent<Renderer>().material.color =  new Color(0.8f, 0.0f, 0.0f, 1.0f);
				UnRockFlug = false;

			}
		}  else {
			GameObject signal01 = GameObject.Find("signal01");
			signal01.GetComponent<Renderer>().material.color =  new Color(0.8f, 0.0f, 0.0f, 1.0f);
			UnRockFlug = false;
		}
	}

	/// <summary>
	/// Once Item05 has been used (state 3) this moves the camera; before that it starts a Slidoor
	/// trip.
	/// </summary>
	void Toub01 () {

		if (Item05 == 3) {
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");

			GameObject Obj = GameObject.Find("MainCamera");
			Obj.transform.DOLocalMove(new Vector3(-1.4f, 1.15f, 0.7f), 0.5f);

			// The UI message is sent 0.3 s into the 0.5 s camera move.
			Invoke("YajiActive", 0.3f);

		} else {
			Toub02 ();
		}
	}

	void YajiActive () {

		GameObject.Find("UIEventHandler").SendMessage ("YajiActive");
	}

	/// <summary>
	/// Toggles Item01; selecting it first clears every other selection, so only one item is at
	/// state 2 at a time.
	/// </summary>
	public void ItemSelect01 () {

		if (Item01 == 1) {
			// Called while Item01 is still 1, so Sentakukaijyo leaves this item alone.
			Sentakukaijyo ();

			Item01 = 2;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item01").SendMessage ("ChangeSp02");
		} else if (Item01 == 2) {
			Item01 = 1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item01").SendMessage ("ChangeSp01");
		}
	}

	public void ItemSelect02 () {

		if (Item02 == 1) {
			Sentakukaijyo ();

			Item02 = 2;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item02").SendMessage ("ChangeSp02");
		} else  if (Item02 == 2) {
			Item02 = 1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item02").SendMessage ("ChangeSp01");
		}
	}

	public void ItemSelect03 () {

		if (Item03 == 1) {
			Sentakukaijyo ();

			Item03 = 2;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item03").SendMessage ("ChangeSp02");
		} else  if (Item03 == 2) {
			Item03 = 1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item03").SendMessage ("ChangeSp01");
		}
	}

	public void ItemSelect04 () {

		if (Item04 == 1) {
			Sentakukaijyo ();

			Item04 = 2;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item04").SendMessage ("ChangeSp02");
		} else  if (Item04 == 2) {
			Item04 = 1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item04").SendMessage ("ChangeSp01");
		}
	}

	public void ItemSelect05 () {

		if (Item05 == 1) {
			Sentakukaijyo ();

			Item05 = 2;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item05").SendMessage ("ChangeSp02");
		} else  if (Item05 == 2) {
			Item05 = 1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item05").SendMessage ("ChangeSp01");
		}
	}

	/// <summary>
	/// Resets any item in state 2 back to 1 without playing a sound; items at 0 or 3 are left as
	/// they are.
	/// </summary>
	void Sentakukaijyo () {
	
		if (Item01 == 2) {
			Item01 = 1;
			GameObject.Find ("Item01").SendMessage ("ChangeSp01");
		}

		if (Item02 == 2) {
			Item02 = 1;
			GameObject.Find ("Item02").SendMessage ("ChangeSp01");
		}

		if (Item03 == 2) {
			Item03 = 1;
			GameObject.Find ("Item03").SendMessage ("ChangeSp01");
		}

		if (Item04 == 2) {
			Item04 = 1;
			GameObject.Find ("Item04").SendMessage ("ChangeSp01");
		}

		if (Item05 == 2) {
			Item05 = 1;
			GameObject.Find ("Item05").SendMessage ("ChangeSp01");
		}
	} 
}
