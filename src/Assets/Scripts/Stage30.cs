/*
 * Runs a stage puzzle driven by device tilt, a four-digit button lock, a ball-triggered sensor and
 * a rotating door, and saves at least 30 as the "Stages" progress value. Until SensourTouch sets
 * UnRockFlug, which Stage30sensour sends to the object named MainCamera, Update tilts world
 * gravity from the accelerometer; after that, gravity is normal and Dooor may swing the door open.
 * Entering 3-5-7-4 on the buttons locks them, raises the lights and frees Sphere01. ClearFlug then
 * reports the clear once the door has turned past 100 degrees. Selecting Item03 makes several
 * surface handlers fire Pachinkodai's Hassya.
 */
using UnityEngine;
using DG.Tweening;

public class Stage30 : MonoBehaviour {

	/// <summary>
	/// False until SensourTouch runs. While false, Update tilts gravity and Dooor only plays the
	/// locked sound.
	/// </summary>
	bool UnRockFlug = false;
	/// <summary>
	/// Makes the open sound and rotation in Dooor happen at most once.
	/// </summary>
	bool DoorOpenFlug = false;

	// Use this for initialization
	void Start () {

		// Physics.gravity is global and Update in this class overwrites it each frame, so it
		// starts from normal downward gravity.
		Physics.gravity = new Vector3(0, -9.81f, 0);

		//Statge数値を進める
		int getStagenum = PlayerPrefs.GetInt("Stages");
		// Only raises the saved progress, so replaying an earlier stage never lowers a higher
		// value.
		if (getStagenum < 30) {
			PlayerPrefs.SetInt("Stages", 30);
		}
	}
	
	// Update is called once per frame
	void Update () {

		// Sideways gravity is three times the accelerometer x. The vertical part keeps full 9.81
		// magnitude and takes only its sign from y. For example, x = 0.5 and y = -0.9 give (1.5,
		// -9.81, 0).
		if (UnRockFlug == false) {
			float acx = Input.acceleration.x;
			float acy = Input.acceleration.y;
			float acj;
			// A y of exactly 0 falls into the else branch and gives upward gravity.
			if (acy < 0){acj = -9.81f;} else {acj = 9.81f;} 
			Physics.gravity = new Vector3(acx * 3, acj, 0);
		} else {
			Physics.gravity = new Vector3(0, -9.81f, 0);
		}

	}



	void ClearFlug(){
		GameObject RockObj = GameObject.Find ("DoorRotate");
		// The door tween in Dooor targets 110 degrees, so this passes partway through the swing.
		// It stays false while the door is closed.
		if(RockObj.transform.localEulerAngles.y> 100 ){
			GameObject.Find ("UIEventHandler").SendMessage ("StageClear", "LoadStage31");
		}
	}

	void Dooor(){

		if (UnRockFlug == true) {
			// Once unlocked, repeated calls do nothing after the first opening.
			if (DoorOpenFlug == false) {
				DoorOpenFlug = true;

				GameObject.Find("SoundManegers").SendMessage("SE_004");
				GameObject RockObj = GameObject.Find ("DoorRotate");
				// Rotates DoorRotate to 110 degrees on y over 0.3 seconds, which is what ClearFlug
				// later tests.
				RockObj.transform.DORotate (new Vector3 (0, 110, 0), 0.3f);
			}
		} else {
			GameObject.Find("SoundManegers").SendMessage("SE_005");
		}
	}

	/// <summary>
	/// Item selection state: 1 means unselected and 2 means selected. The ItemSelect methods keep
	/// at most one of them at 2.
	/// </summary>
	int Item01 = 1;
	int Item02 = 1;
	int Item03 = 1;
	int Item04 = 1;
	int Item05 = 1;

	/// <summary>
	/// Dial digits, each kept in 0–9. They start at 1, and the matching Btn method increments one
	/// before showing it, so the first press shows 2.
	/// </summary>
	int btnhen01 = 1;
	int btnhen02 = 1;
	int btnhen03 = 1;
	int btnhen04 = 1;

	void Btn01(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		btnhen01 = btnhen01 + 1;
		// Wraps 9 back to 0. Reaching 3 from the start value of 1 takes two presses.
		if (btnhen01 == 10) {
			btnhen01 = 0;
		}
		if (btnhen01 == 0) {
			// Sends ChangeT00 through ChangeT09 to match the new digit. The if-chain covers every
			// value from 0 to 9.
			GameObject.Find ("Btn01").SendMessage ("ChangeT00");
		} else if (btnhen01 == 1) {
			GameObject.Find ("Btn01").SendMessage ("ChangeT01");
		} else if (btnhen01 == 2) {
			GameObject.Find ("Btn01").SendMessage ("ChangeT02");
		} else if (btnhen01 == 3) {
			GameObject.Find ("Btn01").SendMessage ("ChangeT03");
		} else if (btnhen01 == 4) {
			GameObject.Find ("Btn01").SendMessage ("ChangeT04");
		} else if (btnhen01 == 5) {
			GameObject.Find ("Btn01").SendMessage ("ChangeT05");
		} else if (btnhen01 == 6) {
			GameObject.Find ("Btn01").SendMessage ("ChangeT06");
		} else if (btnhen01 == 7) {
			GameObject.Find ("Btn01").SendMessage ("ChangeT07");
		} else if (btnhen01 == 8) {
			GameObject.Find ("Btn01").SendMessage ("ChangeT08");
		} else if (btnhen01 == 9) {
			GameObject.Find ("Btn01").SendMessage ("ChangeT09");
		}
		// The combination is rechecked after every press, so the press that completes it triggers
		// the unlock.
		BtnHantei ();
	}

	/// <summary>
	/// Same cycle as Btn01, for the second digit.
	/// </summary>
	void Btn02(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		btnhen02 = btnhen02 + 1;
		if (btnhen02 == 10) {
			btnhen02 = 0;
		}
		if (btnhen02 == 0) {
			GameObject.Find ("Btn02").SendMessage ("ChangeT00");
		} else if (btnhen02 == 1) {
			GameObject.Find ("Btn02").SendMessage ("ChangeT01");
		} else if (btnhen02 == 2) {
			GameObject.Find ("Btn02").SendMessage ("ChangeT02");
		} else if (btnhen02 == 3) {
			GameObject.Find ("Btn02").SendMessage ("ChangeT03");
		} else if (btnhen02 == 4) {
			GameObject.Find ("Btn02").SendMessage ("ChangeT04");
		} else if (btnhen02 == 5) {
			GameObject.Find ("Btn02").SendMessage ("ChangeT05");
		} else if (btnhen02 == 6) {
			GameObject.Find ("Btn02").SendMessage ("ChangeT06");
		} else if (btnhen02 == 7) {
			GameObject.Find ("Btn02").SendMessage ("ChangeT07");
		} else if (btnhen02 == 8) {
			GameObject.Find ("Btn02").SendMessage ("ChangeT08");
		} else if (btnhen02 == 9) {
			GameObject.Find ("Btn02").SendMessage ("ChangeT09");
		}
		BtnHantei ();
	}

	void Btn03(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		btnhen03 = btnhen03 + 1;
		if (btnhen03 == 10) {
			btnhen03 = 0;
		}
		if (btnhen03 == 0) {
			GameObject.Find ("Btn03").SendMessage ("ChangeT00");
		} else if (btnhen03 == 1) {
			GameObject.Find ("Btn03").SendMessage ("ChangeT01");
		} else if (btnhen03 == 2) {
			GameObject.Find ("Btn03").SendMessage ("ChangeT02");
		} else if (btnhen03 == 3) {
			GameObject.Find ("Btn03").SendMessage ("ChangeT03");
		} else if (btnhen03 == 4) {
			GameObject.Find ("Btn03").SendMessage ("ChangeT04");
		} else if (btnhen03 == 5) {
			GameObject.Find ("Btn03").SendMessage ("ChangeT05");
		} else if (btnhen03 == 6) {
			GameObject.Find ("Btn03").SendMessage ("ChangeT06");
		} else if (btnhen03 == 7) {
			GameObject.Find ("Btn03").SendMessage ("ChangeT07");
		} else if (btnhen03 == 8) {
			GameObject.Find ("Btn03").SendMessage ("ChangeT08");
		} else if (btnhen03 == 9) {
			GameObject.Find ("Btn03").SendMessage ("ChangeT09");
		}
		BtnHantei ();
	}

	void Btn04(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		btnhen04 = btnhen04 + 1;
		if (btnhen04 == 10) {
			btnhen04 = 0;
		}
		if (btnhen04 == 0) {
			GameObject.Find ("Btn04").SendMessage ("ChangeT00");
		} else if (btnhen04 == 1) {
			GameObject.Find ("Btn04").SendMessage ("ChangeT01");
		} else if (btnhen04 == 2) {
			GameObject.Find ("Btn04").SendMessage ("ChangeT02");
		} else if (btnhen04 == 3) {
			GameObject.Find ("Btn04").SendMessage ("ChangeT03");
		} else if (btnhen04 == 4) {
			GameObject.Find ("Btn04").SendMessage ("ChangeT04");
		} else if (btnhen04 == 5) {
			GameObject.Find ("Btn04").SendMessage ("ChangeT05");
		} else if (btnhen04 == 6) {
			GameObject.Find ("Btn04").SendMessage ("ChangeT06");
		} else if (btnhen04 == 7) {
			GameObject.Find ("Btn04").SendMessage ("ChangeT07");
		} else if (btnhen04 == 8) {
			GameObject.Find ("Btn04").SendMessage ("ChangeT08");
		} else if (btnhen04 == 9) {
			GameObject.Find ("Btn04").SendMessage ("ChangeT09");
		}
		BtnHantei ();
	}

	void BtnHantei(){
		// Needs exactly 3, 5, 7 and 4 on the four dials at the same moment.
		if (btnhen01 == 3 && btnhen02 == 5 && btnhen03 == 7 && btnhen04 == 4) {

			GameObject.Find("SoundManegers").SendMessage("SE_004");
			// Disabling the four colliders freezes the solved combination so the dials cannot be
			// moved past it.
			GameObject.Find ("Btn01").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("Btn02").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("Btn03").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("Btn04").GetComponent<BoxCollider> ().enabled = false;
			// Waits half a second before the lights and ball react.
			Invoke ("BtnHanteiChi1", 0.5f);
		}
	}

	void BtnHanteiChi1(){
		GameObject LightsObj = GameObject.Find ("LightsMove");
		// Raises LightsMove to local y 3.5 over 0.5 seconds while keeping its current x and z.
		LightsObj.transform.DOLocalMove (new Vector3(LightsObj.transform.localPosition.x, 3.5f, LightsObj.transform.localPosition.z), 0.5f);

		GameObject Sphere01Obj = GameObject.Find ("Sphere01");
		Sphere01Obj.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		// The second assignment replaces the first. Sphere01 ends with only z-position frozen, so
		// it can roll and fall in the x–y plane under the tilted gravity.
		Sphere01Obj.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionZ;

		// Enables LightsCD003's collider 0.2 seconds after the lights start moving.
		Invoke ("BtnHanteiChi2", 0.2f);
	}

	void BtnHanteiChi2(){
		GameObject.Find ("LightsCD003").GetComponent<BoxCollider> ().enabled = true;
	}

	void Sphere01(){
		// Fires Hassya when Item03 is selected. Otherwise it plays the same sound as BuletHit.
		if (Item03 == 2) {
			GameObject.Find("Pachinkodai").SendMessage ("Hassya");
		} else {
			GameObject.Find("SoundManegers").SendMessage("SE_013");
		}
	}

	void BuletHit(){
		GameObject.Find("SoundManegers").SendMessage("SE_013");
	}

	void SensourTouch(){
		GameObject.Find("SoundManegers").SendMessage("SE_004");

		GameObject signal01 = GameObject.Find ("signal01");
		// Colours signal01 green as the unlocked indicator.
		signal01.GetComponent<Renderer> ().material.color = new Color (0.2f, 0.4f, 0, 1.0f);

		// From the next frame, Update resets gravity to normal, and Dooor can open the door.
		UnRockFlug = true;
	}



	/// <summary>
	/// Each of these surface handlers, from here through LightsCD003, does nothing more than call
	/// PHassya.
	/// </summary>
	void Kabeblocker01(){
		PHassya ();
	}
	void Kabeblocker02(){
		PHassya ();
	}
	void Kabeblocker03(){
		PHassya ();
	}
	void Tenjyo(){
		PHassya ();
	}
	void fffbx033(){
		PHassya ();
	}
	void LightsCD001(){
		PHassya ();
	}
	void LightsCD002(){
		PHassya ();
	}
	void LightsCD003(){
		PHassya ();
	}
	void PHassya(){
		// Fires only while Item03 is the selected item.
		if (Item03 == 2) {
			GameObject.Find("Pachinkodai").SendMessage ("Hassya");
		}
	}



	void Toub01(){
		GameObject.Find("SoundManegers").SendMessage("SE_001");

		GameObject camera = GameObject.Find ("MainCamera");
		// Moves and tilts MainCamera over 0.5 seconds. YajiActive is sent 0.3 seconds in, before
		// the move finishes.
		camera.transform.DOLocalMove (new Vector3(0, 2f, -3.75f), 0.5f);
		camera.transform.DORotate(new Vector3(40,0,0), 0.5f);
		Invoke ("YajiActive", 0.3f);
	}
	void YajiActive(){
		GameObject.Find ("UIEventHandler").SendMessage ("YajiActive");
	}


	//Item選択
	public void ItemSelect01(){
		// If the item is unselected, every item is cleared first and then this one is selected; if
		// it is already selected, it is deselected. Either way a sound plays and the item's sprite
		// is switched.
		if (Item01 == 1) {
			Sentakukaijyo ();
			Item01 = 2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find ("Item01").SendMessage ("ChangeSp02");				
		} else if (Item01 == 2) {
			Item01 = 1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find ("Item01").SendMessage ("ChangeSp01");				
		}
	}

	/// <summary>
	/// Resets every selected item to 1 and restores its ChangeSp01 sprite. The ItemSelect methods
	/// call it before marking a new one.
	/// </summary>
	void Sentakukaijyo(){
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
	public void ItemSelect02(){
		if (Item02 == 1) {
			Sentakukaijyo ();
			Item02 = 2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find ("Item02").SendMessage ("ChangeSp02");				
		} else if (Item02 == 2) {
			Item02 = 1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find ("Item02").SendMessage ("ChangeSp01");				
		}
	}

	public void ItemSelect03(){
		if (Item03 == 1) {
			Sentakukaijyo ();
			Item03 = 2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find ("Item03").SendMessage ("ChangeSp02");				
		} else if (Item03 == 2) {
			Item03 = 1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find ("Item03").SendMessage ("ChangeSp01");				
		}
	}

	public void ItemSelect04(){
		if (Item04 == 1) {
			Sentakukaijyo ();
			Item04 = 2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find ("Item04").SendMessage ("ChangeSp02");				
		} else if (Item04 == 2) {
			Item04 = 1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find ("Item04").SendMessage ("ChangeSp01");				
		}
	}

	public void ItemSelect05(){
		if (Item05 == 1) {
			Sentakukaijyo ();
			Item05 = 2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find ("Item05").SendMessage ("ChangeSp02");				
		} else if (Item05 == 2) {
			Item05 = 1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find ("Item05").SendMessage ("ChangeSp01");				
		}
	}

}
