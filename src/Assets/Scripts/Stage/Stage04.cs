/*
 * Runs one puzzle room. Six buttons step six sliders through fixed heights. A check unlocks the
 * door only when every slider sits at its target step and the hint panel has been lowered. Opening
 * the door exposes a tool pickup. With the tool selected, three targets can each be struck three
 * times. The third strike on the last target raises a bar and enables the clear trigger. All scene
 * objects are reached with GameObject.Find by name, and sounds, icon changes and stage clear are
 * requested through SendMessage.
 */
using UnityEngine;
using DG.Tweening;

public class Stage04 : MonoBehaviour {
	bool UnRockFlug;//パズルが成功フラグ
	/// <summary>
	/// Set when the door first opens, so later Dooor calls skip the sound, the tween and the
	/// collider changes.
	/// </summary>
	bool DoorOpenFlug;

	/// <summary>
	/// Item selection states: 1 means held but not selected, 2 means selected; ItemSelect methods
	/// toggle between them and Sentakukaijyo returns any selected item to 1.
	/// </summary>
	int Item02=1;
	int Item04=1;
	/// <summary>
	/// Starts at 0, so ItemSelect05 ignores clicks until ItemgetToub sets it to 1.
	/// </summary>
	int Item05;

	/// <summary>
	/// Step index 0–3 for each slider, starting at step 1; steps 0, 1, 2, 3 map to heights 1.3,
	/// 1.5, 1.7, 1.5.
	/// </summary>
	int tottehen01=1;
	int tottehen02=1;
	int tottehen03=1;
	int tottehen04=1;
	int tottehen05=1;
	int tottehen06=1;
	/// <summary>
	/// Set only by HintSlide and never cleared; BtnHantei requires it.
	/// </summary>
	bool sageflug;

	/// <summary>
	/// Strike counts for the three targets; each stops at 3, after which further strikes do
	/// nothing.
	/// </summary>
	int hanmaflug1;
	int hanmaflug2;
	int hanmaflug3;

	// Use this for initialization
	void Start () {
		// Physics.gravity is a global setting, so this stage assigns the standard downward value
		// explicitly.
		Physics.gravity = new Vector3(0.0F,-9.81F,0.0F);

		// GetInt returns 0 for a missing key, which becomes 4; a stored value of 4 or more is left
		// untouched, so progress is only ever raised here.
		int Stages  = PlayerPrefs.GetInt ("Stages");//0
		if (Stages  < 4 ) {
			PlayerPrefs.SetInt ("Stages", 4);
		}
	}

	// Update is called once per frame
	void Update () {

	}

	void ClearFlug(){
		GameObject DoorRotate = GameObject.Find("DoorRotate");
		// The door clears the stage only once its local Y angle passes 100, which happens partway
		// through Dooor's rotation to 110.
		if (DoorRotate.transform.localEulerAngles.y > 100  ) {
			GameObject.Find("UIEventHandler").SendMessage("StageClear","LoadStage05");
		}
	}

	void Dooor(){
		if (UnRockFlug) {
			if (DoorOpenFlug == false) {
				DoorOpenFlug = true;
				GameObject.Find("SoundManegers").SendMessage("SE_004");
				GameObject DoorRotate = GameObject.Find("DoorRotate");
				// After opening, the slider buttons are disabled so the combination can no longer
				// change, and the tool pickup becomes clickable.
				DoorRotate.transform.DORotate(new Vector3(0.0f,110.0f,0.0f),0.3f);

				GameObject.Find("Btn01").GetComponent<BoxCollider> ().enabled=false;
				GameObject.Find("Btn02").GetComponent<BoxCollider> ().enabled=false;
				GameObject.Find("Btn03").GetComponent<BoxCollider> ().enabled=false;
				GameObject.Find("Btn04").GetComponent<BoxCollider> ().enabled=false;
				GameObject.Find("Btn05").GetComponent<BoxCollider> ().enabled=false;
				GameObject.Find("Btn06").GetComponent<BoxCollider> ().enabled=false;
				GameObject.Find("ItemgetToub").GetComponent<BoxCollider> ().enabled=true;
			}
		} else {
			// Plays the locked sound whenever the puzzle isn't solved; the door stays shut.
			GameObject.Find("SoundManegers").SendMessage("SE_005");
		}
	}

	void Testugoushi(){
		GameObject.Find("SoundManegers").SendMessage("SE_012");
	}

	void Tataki(){
		// Strikes count only while the tool is selected (Item05 == 2); each hit lowers this target
		// to -0.1, then -0.2, then -0.42.
		if (Item05==2) {
			if (hanmaflug1 == 0) {
				hanmaflug1++;
				GameObject.Find("SoundManegers").SendMessage("SE_008");
				GameObject Tataki1 = GameObject.Find("Tataki");
				Tataki1.transform.DOLocalMove(new Vector3(0.0f, -0.1f, -1.8f), 0.1f);
			} else if (hanmaflug1 == 1) {
				hanmaflug1++;
				GameObject.Find("SoundManegers").SendMessage("SE_008");
				GameObject Tataki1 = GameObject.Find("Tataki");
				Tataki1.transform.DOLocalMove(new Vector3(0.0f, -0.2f, -1.8f), 0.1f);
			} else if (hanmaflug1 == 2) {
				hanmaflug1++;
				GameObject.Find("SoundManegers").SendMessage("SE_008");
				GameObject Tataki1 = GameObject.Find("Tataki");
				Tataki1.transform.DOLocalMove(new Vector3(0.0f, -0.42f, -1.8f), 0.1f);
			}
		}
	}

	/// <summary>
	/// Sound scheduled by Tataki3's third strike, 0.02 s after it.
	/// </summary>
	void TatakiChien01(){
		GameObject.Find("SoundManegers").SendMessage("SE_009");
	}

	void TatakiChien02(){
		// Scheduled 0.2 s after the final strike, matching the bar's 0.2 s tween, so the clear
		// trigger turns on as the bar finishes rising.
		GameObject.Find("ClearFlug").GetComponent<BoxCollider> ().enabled=true;
	}

	void Tataki2(){
		// Same three-step strike sequence as Tataki, on its own target and counter; like Tataki,
		// it doesn't move the bar.
		if (Item05==2) {
			if (hanmaflug2 == 0) {
				hanmaflug2++;
				GameObject.Find("SoundManegers").SendMessage("SE_008");
				GameObject Tataki2 = GameObject.Find("Tataki2");
				Tataki2.transform.DOLocalMove(new Vector3(-0.7f, -0.1f, -1.3f), 0.1f);
			} else if (hanmaflug2 == 1) {
				hanmaflug2++;
				GameObject.Find("SoundManegers").SendMessage("SE_008");
				GameObject Tataki2 = GameObject.Find("Tataki2");
				Tataki2.transform.DOLocalMove(new Vector3(-0.7f, -0.2f, -1.3f), 0.1f);
			} else if (hanmaflug2 == 2) {
				hanmaflug2++;
				GameObject.Find("SoundManegers").SendMessage("SE_008");
				GameObject Tataki2 = GameObject.Find("Tataki2");
				Tataki2.transform.DOLocalMove(new Vector3(-0.7f, -0.42f, -1.3f), 0.1f);
			}
		}
	}

	void Tataki3(){
		if (Item05 == 2) {
			// Only this target also lifts the bar, in steps: 0.15, then 0.3, then 2.1 on the third
			// hit.
			if (hanmaflug3 == 0) {
				hanmaflug3++;
				GameObject.Find("SoundManegers").SendMessage("SE_008");
				GameObject Tataki3 = GameObject.Find("Tataki3");
				Tataki3.transform.DOLocalMove(new Vector3(0.7f, -0.1f, -1.3f), 0.1f);

				GameObject Testugoushi = GameObject.Find("Testugoushi");
				Testugoushi.transform.DOLocalMove(new Vector3(0.0f, 0.15f, 3.5f), 0.1f);
			} else if (hanmaflug3 == 1) {
				hanmaflug3++;
				GameObject.Find("SoundManegers").SendMessage("SE_008");
				GameObject Tataki3 = GameObject.Find("Tataki3");
				Tataki3.transform.DOLocalMove(new Vector3(0.7f, -0.2f, -1.3f), 0.1f);

				GameObject Testugoushi = GameObject.Find("Testugoushi");
				Testugoushi.transform.DOLocalMove(new Vector3(0.0f, 0.3f, 3.5f), 0.1f);
			} else if (hanmaflug3 == 2) {
				hanmaflug3++;
				GameObject.Find("SoundManegers").SendMessage("SE_008");
				GameObject Tataki3 = GameObject.Find("Tataki3");
				Tataki3.transform.DOLocalMove(new Vector3(0.7f, -0.42f, -1.3f), 0.1f);

				GameObject Testugoushi = GameObject.Find("Testugoushi");
				Testugoushi.transform.DOLocalMove(new Vector3(0.0f, 2.1f, 3.5f), 0.2f);
				// The clear trigger depends only on this target's third strike, not on the counts
				// of the other two.
				this.Invoke ("TatakiChien01", 0.02f);
				this.Invoke ("TatakiChien02", 0.2f);


			}
		}
	}

	void ItemgetToub(){
		GameObject.Find("SoundManegers").SendMessage("SE_002");
		// Makes the tool selectable but not selected; destroying both world objects means the
		// pickup can happen only once.
		Item05 = 1;
		GameObject.Find("Item05").SendMessage ("ChangeSp01");	//アイテムも元に

		Destroy(GameObject.Find("Hanma"));
		Destroy(GameObject.Find("ItemgetToub"));
	}

	void HintSlide(){
		// Works only while Item02 is selected. Disabling the collider makes the panel slide just
		// once. BtnHantei isn't called here, so the signal and UnRockFlug only update on the next
		// slider button press.
		if (Item02 ==2) {
			GameObject.Find("SoundManegers").SendMessage("SE_006");
			GameObject.Find("HintSlide").GetComponent<BoxCollider> ().enabled=false;
			GameObject HintSlide = GameObject.Find("HintSlide");
			HintSlide.transform.DOLocalMove(new Vector3(0.3f,2.64f,2.99f),0.2f);

			sageflug = true;

		}
	}

	//各ボタンへの処理
	void Btn01(){
		GameObject.Find("SoundManegers").SendMessage("SE_010");
		GameObject Slider01 = GameObject.Find("Slider01");
		// Example, starting at 1: presses give 2 (1.7), then 4 wrapped to 0 (1.3)… precisely 1 → 2
		// (1.7) → 3 (1.5) → 4 wrapped to 0 (1.3) → 1 (1.5). Only Y changes; the current X and Z
		// are kept.
		tottehen01 ++;
		if (tottehen01 == 4) {
			tottehen01 = 0;
		}
		if (tottehen01 == 0) {
			Slider01.transform.DOLocalMove(new Vector3(Slider01.transform.localPosition.x,1.3f,Slider01.transform.localPosition.z),0.1f);
		} else if (tottehen01 == 1) {
			Slider01.transform.DOLocalMove(new Vector3(Slider01.transform.localPosition.x,1.5f,Slider01.transform.localPosition.z),0.1f);
		} else if (tottehen01 == 2) {
			Slider01.transform.DOLocalMove(new Vector3(Slider01.transform.localPosition.x,1.7f,Slider01.transform.localPosition.z),0.1f);
		} else if (tottehen01 == 3) {
			Slider01.transform.DOLocalMove(new Vector3(Slider01.transform.localPosition.x,1.5f,Slider01.transform.localPosition.z),0.1f);
		}

		BtnHantei();
	}

	void Btn02(){
		GameObject.Find("SoundManegers").SendMessage("SE_010");
		GameObject Slider02 = GameObject.Find("Slider02");
		// Same four-step cycle and heights as Btn01, for slider 2.
		tottehen02 ++;
		if (tottehen02 == 4) {
			tottehen02 = 0;
		}
		if (tottehen02 == 0) {
			Slider02.transform.DOLocalMove(new Vector3(Slider02.transform.localPosition.x,1.3f,Slider02.transform.localPosition.z),0.1f);
		} else if (tottehen02 == 1) {
			Slider02.transform.DOLocalMove(new Vector3(Slider02.transform.localPosition.x,1.5f,Slider02.transform.localPosition.z),0.1f);
		} else if (tottehen02 == 2) {
			Slider02.transform.DOLocalMove(new Vector3(Slider02.transform.localPosition.x,1.7f,Slider02.transform.localPosition.z),0.1f);
		} else if (tottehen02 == 3) {
			Slider02.transform.DOLocalMove(new Vector3(Slider02.transform.localPosition.x,1.5f,Slider02.transform.localPosition.z),0.1f);
		}
		BtnHantei();
	}

	void Btn03(){
		GameObject.Find("SoundManegers").SendMessage("SE_010");
		GameObject Slider03 = GameObject.Find("Slider03");
		// Same cycle as Btn01, for slider 3.
		tottehen03 ++;
		if (tottehen03 == 4) {
			tottehen03 = 0;
		}
		if (tottehen03 == 0) {
			Slider03.transform.DOLocalMove(new Vector3(Slider03.transform.localPosition.x,1.3f,Slider03.transform.localPosition.z),0.1f);
		} else if (tottehen03 == 1) {
			Slider03.transform.DOLocalMove(new Vector3(Slider03.transform.localPosition.x,1.5f,Slider03.transform.localPosition.z),0.1f);
		} else if (tottehen03 == 2) {
			Slider03.transform.DOLocalMove(new Vector3(Slider03.transform.localPosition.x,1.7f,Slider03.transform.localPosition.z),0.1f);
		} else if (tottehen03 == 3) {
			Slider03.transform.DOLocalMove(new Vector3(Slider03.transform.localPosition.x,1.5f,Slider03.transform.localPosition.z),0.1f);
		}
		BtnHantei();
	}

	void Btn04(){
		GameObject.Find("SoundManegers").SendMessage("SE_010");
		GameObject Slider04 = GameObject.Find("Slider04");
		// Same cycle, for slider 4; steps 1 and 3 both sit at 1.5, and BtnHantei accepts either.
		tottehen04 ++;
		if (tottehen04 == 4) {
			tottehen04 = 0;
		}
		if (tottehen04 == 0) {
			Slider04.transform.DOLocalMove(new Vector3(Slider04.transform.localPosition.x,1.3f,Slider04.transform.localPosition.z),0.1f);
		} else if (tottehen04 == 1) {
			Slider04.transform.DOLocalMove(new Vector3(Slider04.transform.localPosition.x,1.5f,Slider04.transform.localPosition.z),0.1f);
		} else if (tottehen04 == 2) {
			Slider04.transform.DOLocalMove(new Vector3(Slider04.transform.localPosition.x,1.7f,Slider04.transform.localPosition.z),0.1f);
		} else if (tottehen04 == 3) {
			Slider04.transform.DOLocalMove(new Vector3(Slider04.transform.localPosition.x,1.5f,Slider04.transform.localPosition.z),0.1f);
		}
		BtnHantei();
	}

	void Btn05(){
		GameObject.Find("SoundManegers").SendMessage("SE_010");
		GameObject Slider05 = GameObject.Find("Slider05");
		// Same cycle, for slider 5.
		tottehen05 ++;
		if (tottehen05 == 4) {
			tottehen05 = 0;
		}
		if (tottehen05 == 0) {
			Slider05.transform.DOLocalMove(new Vector3(Slider05.transform.localPosition.x,1.3f,Slider05.transform.localPosition.z),0.1f);
		} else if (tottehen05 == 1) {
			Slider05.transform.DOLocalMove(new Vector3(Slider05.transform.localPosition.x,1.5f,Slider05.transform.localPosition.z),0.1f);
		} else if (tottehen05 == 2) {
			Slider05.transform.DOLocalMove(new Vector3(Slider05.transform.localPosition.x,1.7f,Slider05.transform.localPosition.z),0.1f);
		} else if (tottehen05 == 3) {
			Slider05.transform.DOLocalMove(new Vector3(Slider05.transform.localPosition.x,1.5f,Slider05.transform.localPosition.z),0.1f);
		}
		BtnHantei();
	}
		

	void Btn06(){
		GameObject.Find("SoundManegers").SendMessage("SE_010");
		GameObject Slider06 = GameObject.Find("Slider06");
		// Same cycle, for slider 6; like every button, it ends by re-evaluating the lock.
		tottehen06 ++;
		if (tottehen06 == 4) {
			tottehen06 = 0;
		}
		if (tottehen06 == 0) {
			Slider06.transform.DOLocalMove(new Vector3(Slider06.transform.localPosition.x,1.3f,Slider06.transform.localPosition.z),0.1f);
		} else if (tottehen06 == 1) {
			Slider06.transform.DOLocalMove(new Vector3(Slider06.transform.localPosition.x,1.5f,Slider06.transform.localPosition.z),0.1f);
		} else if (tottehen06 == 2) {
			Slider06.transform.DOLocalMove(new Vector3(Slider06.transform.localPosition.x,1.7f,Slider06.transform.localPosition.z),0.1f);
		} else if (tottehen06 == 3) {
			Slider06.transform.DOLocalMove(new Vector3(Slider06.transform.localPosition.x,1.5f,Slider06.transform.localPosition.z),0.1f);
		}
		BtnHantei();
	}

	void BtnHantei(){
		// Solution: slider 4 at step 1 or 3, sliders 1, 3 and 6 at step 0 (lowest), sliders 2 and
		// 5 at step 2 (highest), plus sageflug. From the starting steps that is three presses each
		// on 1, 3 and 6, one each on 2 and 5, and zero or two on 4.
		if (tottehen04 == 1 || tottehen04 == 3) {
			if (tottehen01 == 0 && tottehen02 == 2 && tottehen03 == 0 &&
				tottehen05 == 2 && tottehen06 == 0 && sageflug) {
				GameObject.Find("SoundManegers").SendMessage("SE_004");
				GameObject signal01 = GameObject.Find("signal01");
				// Green signal and unlocked; the success sound replays on every press that keeps
				// the solution.
				signal01.GetComponent<Renderer>().material.color = new Color(0.2f,0.4f,0.0f,1.0f);
				UnRockFlug = true;

			} else {
				GameObject signal01 = GameObject.Find("signal01");
				// Any mismatch turns the signal red and relocks, even if the combination was
				// solved earlier.
				signal01.GetComponent<Renderer>().material.color = new Color(0.8f,0.0f,0.0f,1.0f);
				UnRockFlug = false;

			}
		} else {
			GameObject signal01 = GameObject.Find("signal01");
			// Slider 4 at step 0 or 2 fails regardless of the others.
			signal01.GetComponent<Renderer>().material.color = new Color(0.8f,0.0f,0.0f,1.0f);
			UnRockFlug = false;
		}
	}

	//*************************************************
	//アイテム選択関数
	public void ItemSelect02(){
		// Selecting first clears every other selection through Sentakukaijyo, so at most one item
		// is selected at a time; values other than 1 or 2 are ignored.
		if (Item02==1) {
			Sentakukaijyo ();//選択の解除
			Item02=2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item02").SendMessage ("ChangeSp02");
		} else if (Item02==2) {
			Item02=1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item02").SendMessage ("ChangeSp01");
		}
	}

	public void ItemSelect04(){
		// Same toggle pattern as ItemSelect02, for Item04.
		if (Item04==1) {
			Sentakukaijyo ();//選択の解除
			Item04=2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item04").SendMessage ("ChangeSp02");
		} else if (Item04==2) {
			Item04=1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item04").SendMessage ("ChangeSp01");
		}
	}

	public void ItemSelect05(){
		// Item05 is 0 until ItemgetToub runs, so neither branch matches before the tool is picked
		// up.
		if (Item05==1) {
			Sentakukaijyo ();//選択の解除
			Item05=2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item05").SendMessage ("ChangeSp02");
		} else if (Item05==2) {
			Item05=1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item05").SendMessage ("ChangeSp01");
		}
	}

	//選択を解除する
	void Sentakukaijyo(){
		// Only items at 2 are reset to 1 with their icon restored; Item05 at 0 stays unheld.
		if (Item02==2) {
			Item02 = 1;
			GameObject.Find ("Item02").SendMessage ("ChangeSp01");
		}
		if (Item04==2) {
			Item04 = 1;
			GameObject.Find ("Item04").SendMessage ("ChangeSp01");
		}
		if (Item05==2) {
			Item05 = 1;
			GameObject.Find ("Item05").SendMessage ("ChangeSp01");
		}
	}




}
