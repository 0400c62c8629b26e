/*
 * Runs a stage where four buttons step DoorRotate around a grid and the stage clears once it
 * reaches a target cell while Slidedoor is raised. It saves at least 31 as "Stages" progress and
 * resets gravity that Stage30 may have tilted. The cell is tracked in doorichi, with the tens for
 * the row and the ones for the column. Each button press disables all four button colliders, sinks
 * the pressed button, and re-enables them after 0.4 seconds, matching the 0.4-second move tween.
 * Item selection and the Item03-gated Hassya work as in Stage30.
 */
using UnityEngine;
using DG.Tweening;

public class Stage31 : MonoBehaviour {

	bool UnRockFlug = false;
	bool DoorOpenFlug = false;
	int Item01 = 1;
	int Item02 = 1;
	int Item03 = 1;
	int Item04 = 1;
	int Item05 = 1;

	// Use this for initialization
	void Start () {

		Physics.gravity = new Vector3(0, -9.81f, 0);

		//Statge数値を進める
		int getStagenum = PlayerPrefs.GetInt("Stages");
		if (getStagenum < 31) {
			PlayerPrefs.SetInt("Stages", 31);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	/// <summary>
	/// Grid cell of DoorRotate. The tens digit is the row (0, 1, 2, or 3 only at 37), and the ones
	/// digit is the column, from 1 to 8. It starts at row 1, column 2.
	/// </summary>
	int doorichi = 12;

	void ClearFlug(){
		GameObject RockObj = GameObject.Find ("Slidedoor");
		// Requires both Slidedoor above local y 1.45 and DoorRotate at cell 37.
		if(RockObj.transform.localPosition.y > 1.45f  && doorichi == 37){
			GameObject.Find ("UIEventHandler").SendMessage ("StageClear", "LoadStage32");
		}
	}

	void Dooor(){
		GameObject.Find("SoundManegers").SendMessage("SE_005");
	}

	void Toub01(){
		GameObject DoorObj = GameObject.Find ("Slidedoor");
		// Each button ignores presses until Slidedoor's local y passes its own threshold: 0.6
		// here, 0.5 for Toub02 and Toub03, and 0.4 for Toub04.
		if (DoorObj.transform.localPosition.y > 0.6f) {
			GameObject.Find("SoundManegers").SendMessage("SE_010");
			// Disabling all four buttons during the 0.4-second tween stops a second press from
			// reading a stale position or changing doorichi mid-move.
			btncdr01 ();
			//ボタン位置変更
			GameObject btn01 = GameObject.Find ("btnfb001");
			btn01.transform.DOLocalMove (new Vector3(btn01.transform.localPosition.x, -0.07f, btn01.transform.localPosition.z), 0.05f);
			//Obj移動
			if (doorichi <= 18) {
				doorichi = doorichi + 10;
				GameObject DoorRotate = GameObject.Find ("DoorRotate");
				DoorRotate.transform.DOLocalMove (new Vector3 (DoorRotate.transform.localPosition.x, DoorRotate.transform.localPosition.y + 2, 3.04f), 0.4f);
			} else if(doorichi == 27) {
				doorichi = doorichi + 10;
				GameObject DoorRotate = GameObject.Find ("DoorRotate");
				DoorRotate.transform.DOLocalMove (new Vector3 (DoorRotate.transform.localPosition.x, DoorRotate.transform.localPosition.y + 2, 3.04f), 0.4f);
			}
			// Toub01Chi re-enables the buttons and raises this one once the move has finished.
			Invoke ("Toub01Chi", 0.4f);
		}
	}
	void Toub01Chi(){
		btncdr02 ();
		GameObject btn01 = GameObject.Find ("btnfb001");
		btn01.transform.DOLocalMove (new Vector3(btn01.transform.localPosition.x, 0, btn01.transform.localPosition.z), 0.05f);
	}

	void Toub02(){
		GameObject DoorObj = GameObject.Find ("Slidedoor");
		if (DoorObj.transform.localPosition.y > 0.5f) {
			GameObject.Find("SoundManegers").SendMessage("SE_010");
			btncdr01 ();
			GameObject btn02 = GameObject.Find ("btnfb002");
			btn02.transform.DOLocalMove (new Vector3(btn02.transform.localPosition.x, -0.07f, btn02.transform.localPosition.z), 0.05f);

			// Columns 8 and cell 37 are the edge for this direction, so the button animates but
			// nothing moves. Other cells step one column (+1) and shift 1 unit toward negative x.
			if (doorichi == 8 || doorichi == 18 || doorichi == 28 || doorichi == 37) {

			} else {
				doorichi = doorichi + 1;
				GameObject DoorRotate = GameObject.Find ("DoorRotate");
				DoorRotate.transform.DOLocalMove (new Vector3 (DoorRotate.transform.localPosition.x - 1, DoorRotate.transform.localPosition.y, 3.04f), 0.4f);
			}
			Invoke ("Toub02Chi", 0.4f);
		}
	}
	void Toub02Chi(){
		btncdr02 ();
		GameObject btn02 = GameObject.Find ("btnfb002");
		btn02.transform.DOLocalMove (new Vector3(btn02.transform.localPosition.x, 0, btn02.transform.localPosition.z), 0.05f);
	}

	void Toub03(){
		GameObject DoorObj = GameObject.Find ("Slidedoor");
		if (DoorObj.transform.localPosition.y > 0.5f) {
			GameObject.Find("SoundManegers").SendMessage("SE_010");
			btncdr01 ();
			GameObject btn03 = GameObject.Find ("btnfb003");
			btn03.transform.DOLocalMove (new Vector3(btn03.transform.localPosition.x, -0.07f, btn03.transform.localPosition.z), 0.05f);

			// Column 1 and cell 37 block this direction. Elsewhere it steps back one column and
			// shifts 1 unit toward positive x.
			if(doorichi == 1 || doorichi == 11 || doorichi == 21 || doorichi == 37){

			} else {
				doorichi = doorichi - 1;
				GameObject DoorRotate = GameObject.Find ("DoorRotate");
				DoorRotate.transform.DOLocalMove (new Vector3 (DoorRotate.transform.localPosition.x + 1, DoorRotate.transform.localPosition.y, 3.04f), 0.4f);
			}
			Invoke ("Toub03Chi", 0.4f);
		}
	}
	void Toub03Chi(){
		btncdr02 ();
		GameObject btn03 = GameObject.Find ("btnfb003");
		btn03.transform.DOLocalMove (new Vector3(btn03.transform.localPosition.x, 0, btn03.transform.localPosition.z), 0.05f);
	}

	void Toub04(){
		GameObject DoorObj = GameObject.Find ("Slidedoor");
		if (DoorObj.transform.localPosition.y > 0.4f) {
			GameObject.Find("SoundManegers").SendMessage("SE_010");
			btncdr01 ();
			GameObject btn04 = GameObject.Find ("btnfb004");
			btn04.transform.DOLocalMove (new Vector3(btn04.transform.localPosition.x, -0.07f, btn04.transform.localPosition.z), 0.05f);
			// Row 0 cannot go lower. From 37 this returns to 27.
			if (doorichi >= 11) {
				doorichi = doorichi - 10;
				GameObject DoorRotate = GameObject.Find ("DoorRotate");
				DoorRotate.transform.DOLocalMove (new Vector3 (DoorRotate.transform.localPosition.x, DoorRotate.transform.localPosition.y - 2, 3.04f), 0.4f);
			}
			Invoke ("Toub04Chi", 0.4f);
		}
	}
	void Toub04Chi(){
		btncdr02 ();
		GameObject btn04 = GameObject.Find ("btnfb004");
		btn04.transform.DOLocalMove (new Vector3(btn04.transform.localPosition.x, 0, btn04.transform.localPosition.z), 0.05f);
	}

	/// <summary>
	/// btncdr01 and btncdr02 always run as a pair: disabled at a press and re-enabled by the
	/// matching Chi method 0.4 seconds later.
	/// </summary>
	void btncdr01(){
		GameObject.Find ("Toub01").GetComponent<BoxCollider> ().enabled = false;
		GameObject.Find ("Toub02").GetComponent<BoxCollider> ().enabled = false;
		GameObject.Find ("Toub03").GetComponent<BoxCollider> ().enabled = false;
		GameObject.Find ("Toub04").GetComponent<BoxCollider> ().enabled = false;
	}
	void btncdr02(){
		GameObject.Find ("Toub01").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("Toub02").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("Toub03").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("Toub04").GetComponent<BoxCollider> ().enabled = true;
	}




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
	/// <summary>
	/// Slidedoor, like the other surfaces, only forwards to PHassya.
	/// </summary>
	void Slidedoor(){
		PHassya ();
	}

	void PHassya(){
		// Fires only while Item03 is the selected item.
		if (Item03 == 2) {
			GameObject.Find("Pachinkodai").SendMessage ("Hassya");
		} 

	}
	//Item選択
	public void ItemSelect01(){
		// If the item is unselected, all items are cleared and then this one is selected; if it is
		// already selected, it is deselected. Either way a sound plays and the sprite is updated.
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

	/// <summary>
	/// Resets any selected item to 1 with its ChangeSp01 sprite, leaving at most one selection
	/// after an ItemSelect call.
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
}
