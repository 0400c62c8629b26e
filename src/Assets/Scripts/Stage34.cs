/*
 * Runs the puzzle logic of stage 34: its parameterless private methods are reached by name, for
 * example through SendMessage, and respond by tweening objects with DOTween and by messaging
 * objects found by name, including sound cues. Using a selected Item01 on neji001 unlocks dragging
 * of both slide doors, and sliding them outward exposes four digit buttons. BtnHantei reads those
 * button counters, together with Item02 having been used in Toub06, to decide UnRockFlug. With
 * UnRockFlug set and both doors wide, Dooor swings DoorRotate open and ClearFlug then reports the
 * stage clear. The Item fields are shared selection states that the ItemSelect methods and
 * Sentakukaijyo keep consistent.
 */
using UnityEngine;
using DG.Tweening;

public class Stage34 : MonoBehaviour {
	
	/// <summary>
	/// Set and cleared only by BtnHantei; Dooor needs it true to open the door.
	/// </summary>
	bool UnRockFlug=false;
	/// <summary>
	/// Latches once the door opens, so a later Dooor call neither replays the sound nor restarts
	/// the rotation.
	/// </summary>
	bool DoorOpenFlug=false;

	/// <summary>
	/// Item states are 1 idle, 2 selected and 3 used; only Item02 reaches 3, in Toub06, and a used
	/// item is ignored by its ItemSelect method.
	/// </summary>
	int Item01=1;int Item02=1;int Item03;int Item04=1;int Item05=1;
	/// <summary>
	/// Digit shown on each button, kept in 0–9; all start at 1, so showing 7 takes six presses and
	/// showing 4 takes three.
	/// </summary>
	int btnhen01=1;int btnhen02=1;int btnhen03=1;int btnhen04=1;
	
	void Start () {
		// Physics.gravity is global and outlives a scene load, so it is reset here; Stage35
		// rewrites it from the accelerometer every frame.
		Physics.gravity = new Vector3 (0, -9.81f, 0);
		// GetInt yields 0 when the key is absent, and the record only rises: a stored 20 becomes
		// 34 while a stored 40 stays 40.
		int Stages = PlayerPrefs.GetInt("Stages");	
		if(Stages<34){PlayerPrefs.SetInt("Stages", 34);}
	}
	
	void Update () {
	
	}

	/// <summary>
	/// Clears only once DoorRotate has turned past 100 degrees on y; Dooor tweens it to 110 over
	/// 0.3 s, so a call early in that tween does nothing.
	/// </summary>
	void ClearFlug(){
		GameObject DoorRotate = GameObject.Find ("DoorRotate");
		if(DoorRotate.transform.localEulerAngles.y>100){
			GameObject.Find("UIEventHandler").SendMessage("StageClear","LoadStage35");
		}
	}

	void Dooor(){
		GameObject Slidedoor01 = GameObject.Find ("Slidedoor01");
		GameObject Slidedoor02 = GameObject.Find ("Slidedoor02");
		 
		// Both slide doors must be pushed outward past ±1.68 before anything happens; otherwise
		// the call is silent.
		if(Slidedoor01.transform.position.x<-1.68f){
		if(Slidedoor02.transform.position.x>1.68f){
			if(UnRockFlug){
				if(DoorOpenFlug==false){				
					DoorOpenFlug = true;
					
					GameObject.Find("SoundManegers").SendMessage("SE_004");	
					GameObject DoorRotate = GameObject.Find ("DoorRotate");
					DoorRotate.transform.DORotate(new Vector3(0f, 110f,0f), 0.3f,RotateMode.Fast);

					// Once the door is open the buttons stop taking input, which freezes the code
					// that UnRockFlug was computed from.
					GameObject.Find("Btn01").GetComponent<BoxCollider> ().enabled = false;
					GameObject.Find("Btn02").GetComponent<BoxCollider> ().enabled = false;
					GameObject.Find("Btn03").GetComponent<BoxCollider> ().enabled = false;
					GameObject.Find("Btn04").GetComponent<BoxCollider> ().enabled = false;
				}
			}
			else{
				// Doors are open but the code is not accepted, so the locked sound plays.
				GameObject.Find("SoundManegers").SendMessage("SE_005");	
			}
		}
		}
	}

	/// <summary>
	/// Toub01 nudges Druger 0.1 right in local x and Toub02 nudges it 0.1 left; Toub06 then checks
	/// its world x.
	/// </summary>
	void Toub01(){
		GameObject.Find("SoundManegers").SendMessage("SE_006");	
		GameObject Druger = GameObject.Find ("Druger");
		Druger.transform.DOLocalMove (new Vector3 (Druger.transform.localPosition.x + 0.1f,Druger.transform.localPosition.y,Druger.transform.localPosition.z), 0.1f, false);
	}
	
	void Toub02(){
		GameObject.Find("SoundManegers").SendMessage("SE_006");	
		GameObject Druger = GameObject.Find ("Druger");
		Druger.transform.DOLocalMove (new Vector3 (Druger.transform.localPosition.x - 0.1f,Druger.transform.localPosition.y,Druger.transform.localPosition.z), 0.1f, false);
	}


	void Slidedoor01(){
		GameObject.Find("SoundManegers").SendMessage("SE_011");	
	}
	void Slidedoor02(){		
		GameObject.Find("SoundManegers").SendMessage("SE_011");	
	}
	

	void neji001(){
		// Acts only while Item01 is selected (2); the neji001 collider is then disabled, so this
		// runs once.
		if(Item01==2){

		GameObject.Find("SoundManegers").SendMessage("SE_004");	
		GameObject Lockers = GameObject.Find ("Lockers");
		Lockers.transform.DOLocalMove (new Vector3 (1.4f,Lockers.transform.localPosition.y,Lockers.transform.localPosition.z), 0.2f, false);
		GameObject Nejikaiten = GameObject.Find ("Nejikaiten");
		Nejikaiten.transform.DORotate(new Vector3(0f, 0f,90f), 0.2f,RotateMode.Fast);

		GameObject.Find("neji001").GetComponent<BoxCollider> ().enabled = false;
		// Nejihazuahi switches on dragging in each door's Stage34Drug handler.
		GameObject.Find("Slidedoor01").SendMessage("Nejihazuahi");
		GameObject.Find("Slidedoor02").SendMessage("Nejihazuahi");
		}
	}


	void Toub06 () {
		GameObject Druger = GameObject.Find ("Druger");
		// Druger must sit beyond ±0.65 in world x, reached through Toub01 or Toub02 nudges, and
		// Item02 must be selected.
		if (Druger.transform.position.x < -0.65f || Druger.transform.position.x > 0.65f) {
						if (Item02 == 2) {
								// Item02 becomes 3 (used), which BtnHantei requires; destroying
								// the three Toub objects stops further nudging or reuse.
								Item02 = 3;
								GameObject.Find ("Item02").SendMessage ("ChangeSp03");
								GameObject.Find ("SoundManegers").SendMessage ("SE_006");	
								GameObject itaoki = GameObject.Find ("itaoki");
								itaoki.transform.position = new Vector3 (0, 0.232f, -1.4f);

								Destroy (GameObject.Find ("Toub01"));
								Destroy (GameObject.Find ("Toub02"));
								Destroy (GameObject.Find ("Toub06"));
						}				
				}

	}
	
	void Btn01(){
		GameObject Slidedoor01 = GameObject.Find ("Slidedoor01");
		// A button responds only when its door has slid far enough to expose it: Slidedoor01 past
		// -2.3 here and past -2.1 for Btn02, Slidedoor02 past 2.1 for Btn03 and past 2.3 for
		// Btn04.
		if(Slidedoor01.transform.position.x<-2.3f){
		GameObject.Find("SoundManegers").SendMessage("SE_010");	
		btnhen01++;
		// Wraps 9 to 0, since 9 becomes 10 and then 0, so the digit cycles through 0–9.
		if(btnhen01==10){
			btnhen01=0;
		}
		// Each digit selects the matching ChangeT message for the button's display.
		if(btnhen01==0){GameObject.Find ("Btn01").SendMessage("ChangeT00");}
		else if(btnhen01==1){GameObject.Find ("Btn01").SendMessage("ChangeT01");}
		else if(btnhen01==2){GameObject.Find ("Btn01").SendMessage("ChangeT02");}
		else if(btnhen01==3){GameObject.Find ("Btn01").SendMessage("ChangeT03");}
		else if(btnhen01==4){GameObject.Find ("Btn01").SendMessage("ChangeT04");}
		else if(btnhen01==5){GameObject.Find ("Btn01").SendMessage("ChangeT05");}
		else if(btnhen01==6){GameObject.Find ("Btn01").SendMessage("ChangeT06");}
		else if(btnhen01==7){GameObject.Find ("Btn01").SendMessage("ChangeT07");}
		else if(btnhen01==8){GameObject.Find ("Btn01").SendMessage("ChangeT08");}
		else if(btnhen01==9){GameObject.Find ("Btn01").SendMessage("ChangeT09");}
		// The combination is rechecked after every press, so a wrong digit locks the door again.
		BtnHantei();
		}
	}

	void Btn02(){
		GameObject Slidedoor01 = GameObject.Find ("Slidedoor01");
		if(Slidedoor01.transform.position.x<-2.1f){
		GameObject.Find("SoundManegers").SendMessage("SE_010");	
		btnhen02++;
		if(btnhen02==10){
			btnhen02=0;
		}
		if(btnhen02==0){GameObject.Find ("Btn02").SendMessage("ChangeT00");}
		else if(btnhen02==1){GameObject.Find ("Btn02").SendMessage("ChangeT01");}
		else if(btnhen02==2){GameObject.Find ("Btn02").SendMessage("ChangeT02");}
		else if(btnhen02==3){GameObject.Find ("Btn02").SendMessage("ChangeT03");}
		else if(btnhen02==4){GameObject.Find ("Btn02").SendMessage("ChangeT04");}
		else if(btnhen02==5){GameObject.Find ("Btn02").SendMessage("ChangeT05");}
		else if(btnhen02==6){GameObject.Find ("Btn02").SendMessage("ChangeT06");}
		else if(btnhen02==7){GameObject.Find ("Btn02").SendMessage("ChangeT07");}
		else if(btnhen02==8){GameObject.Find ("Btn02").SendMessage("ChangeT08");}
		else if(btnhen02==9){GameObject.Find ("Btn02").SendMessage("ChangeT09");}
		BtnHantei();
		}
	}

	void Btn03(){
		GameObject Slidedoor02 = GameObject.Find ("Slidedoor02");
		if(Slidedoor02.transform.position.x>2.1f){
		GameObject.Find("SoundManegers").SendMessage("SE_010");	
		btnhen03++;
		if(btnhen03==10){
			btnhen03=0;
		}
		if(btnhen03==0){GameObject.Find ("Btn03").SendMessage("ChangeT00");}
		else if(btnhen03==1){GameObject.Find ("Btn03").SendMessage("ChangeT01");}
		else if(btnhen03==2){GameObject.Find ("Btn03").SendMessage("ChangeT02");}
		else if(btnhen03==3){GameObject.Find ("Btn03").SendMessage("ChangeT03");}
		else if(btnhen03==4){GameObject.Find ("Btn03").SendMessage("ChangeT04");}
		else if(btnhen03==5){GameObject.Find ("Btn03").SendMessage("ChangeT05");}
		else if(btnhen03==6){GameObject.Find ("Btn03").SendMessage("ChangeT06");}
		else if(btnhen03==7){GameObject.Find ("Btn03").SendMessage("ChangeT07");}
		else if(btnhen03==8){GameObject.Find ("Btn03").SendMessage("ChangeT08");}
		else if(btnhen03==9){GameObject.Find ("Btn03").SendMessage("ChangeT09");}
		BtnHantei();
		}
	}

	void Btn04(){
		GameObject Slidedoor02 = GameObject.Find ("Slidedoor02");
		if(Slidedoor02.transform.position.x>2.3f){
		GameObject.Find("SoundManegers").SendMessage("SE_010");	
		btnhen04++;
		if(btnhen04==10){
			btnhen04=0;
		}
		if(btnhen04==0){GameObject.Find ("Btn04").SendMessage("ChangeT00");}
		else if(btnhen04==1){GameObject.Find ("Btn04").SendMessage("ChangeT01");}
		else if(btnhen04==2){GameObject.Find ("Btn04").SendMessage("ChangeT02");}
		else if(btnhen04==3){GameObject.Find ("Btn04").SendMessage("ChangeT03");}
		else if(btnhen04==4){GameObject.Find ("Btn04").SendMessage("ChangeT04");}
		else if(btnhen04==5){GameObject.Find ("Btn04").SendMessage("ChangeT05");}
		else if(btnhen04==6){GameObject.Find ("Btn04").SendMessage("ChangeT06");}
		else if(btnhen04==7){GameObject.Find ("Btn04").SendMessage("ChangeT07");}
		else if(btnhen04==8){GameObject.Find ("Btn04").SendMessage("ChangeT08");}
		else if(btnhen04==9){GameObject.Find ("Btn04").SendMessage("ChangeT09");}
		BtnHantei();
		}
	}

	/// <summary>
	/// The code 7-4-7-4 with a used Item02 turns signal01 green and unlocks; any other state turns
	/// it red and locks. This runs only from the button handlers, so Item02 must already be used at
	/// the moment of a press.
	/// </summary>
	void BtnHantei(){
		if(btnhen01==7
		   &&btnhen02==4
		   &&btnhen03==7
		   &&btnhen04==4
		   &&Item02==3) {
			GameObject.Find("SoundManegers").SendMessage("SE_004");	
			GameObject signal01 = GameObject.Find("signal01");
			signal01.GetComponent<Renderer>().material.color= new Color(0.2f, 0.4f, 0.0f, 1f);
			UnRockFlug=true;
		}
		else{
			GameObject signal01 = GameObject.Find("signal01");
			signal01.GetComponent<Renderer>().material.color= new Color(0.8f, 0.0f, 0.0f, 1f);
			UnRockFlug=false;
		}


	}

	void Toub05(){
		GameObject.Find("SoundManegers").SendMessage("SE_001");	
		GameObject Camera = GameObject.Find("MainCamera");
		Camera.transform.DOLocalMove(new Vector3(0,1.5f,-2.36f), 0.5f, false);
		Camera.transform.DORotate(new Vector3(55f,0,0), 0.5f,RotateMode.Fast);
		// YajiActive is delayed 0.3 s, landing partway through the 0.5 s camera move.
		Invoke ("YajiActive", 0.3f);
	}
	
	void YajiActive(){
		GameObject.Find ("UIEventHandler").SendMessage ("YajiActive");	
	}

















	public void ItemSelect01(){
		
		// Selecting first clears any other selection, so at most one item is at 2; a second call
		// deselects.
		if(Item01==1){		
			Sentakukaijyo();
			Item01=2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");	
			GameObject.Find("Item01").SendMessage("ChangeSp02");
		}
		else if(Item01==2){
			Item01=1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");	
			GameObject.Find("Item01").SendMessage("ChangeSp01");
		}
		
	}

	public void ItemSelect02(){
		
		if(Item02==1){		
			Sentakukaijyo();
			Item02=2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");	
			GameObject.Find("Item02").SendMessage("ChangeSp02");
		}
		else if(Item02==2){
			Item02=1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");	
			GameObject.Find("Item02").SendMessage("ChangeSp01");
		}		
	}

	public void ItemSelect04(){
		
		if(Item04==1){		
			Sentakukaijyo();
			Item04=2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");	
			GameObject.Find("Item04").SendMessage("ChangeSp02");
		}
		else if(Item04==2){
			Item04=1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");	
			GameObject.Find("Item04").SendMessage("ChangeSp01");
		}		
	}

	public void ItemSelect05(){
		
		if(Item05==1){		
			Sentakukaijyo();
			Item05=2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");	
			GameObject.Find("Item05").SendMessage("ChangeSp02");
		}
		else if(Item05==2){
			Item05=1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");	
			GameObject.Find("Item05").SendMessage("ChangeSp01");
		}		
	}

	/// <summary>
	/// Returns every selected item to 1 and to its normal sprite; items at 3 are left as they are.
	/// </summary>
	void Sentakukaijyo(){
		if(Item01==2){Item01=1;GameObject.Find("Item01").SendMessage("ChangeSp01");}
		if(Item02==2){Item02=1;GameObject.Find("Item02").SendMessage("ChangeSp01");}
		if(Item04==2){Item04=1;GameObject.Find("Item04").SendMessage("ChangeSp01");}
		if(Item05==2){Item05=1;GameObject.Find("Item05").SendMessage("ChangeSp01");}
	}
}
