/*
 * Runs stage 35, a tilt puzzle: each frame the accelerometer bends gravity so the ball Sphere01
 * rolls, and the parameterless methods here are reached by name, for example through SendMessage.
 * tamarakka counts the drop triggers the ball has passed in order, which lets Ochiru01 and
 * Ochiru02 steer the camera down, and OchiTriger03 resets the ball and the count. Item02 is picked
 * up in Toub01 and placed as a plate in one of three slots. Tamahitter then locks the slots,
 * knocks the door loose and sets UnRockFlug, which ClearFlug needs.
 */
using UnityEngine;
using DG.Tweening;

public class Stage35: MonoBehaviour {

	bool UnRockFlug=false;
	bool DoorOpenFlug=false;

	/// <summary>
	/// Item states are 1 idle, 2 selected and 3 placed; Item02 starts at 0, so ItemSelect02 ignores
	/// it until Toub01 hands it over.
	/// </summary>
	int Item01=1;int Item02;int Item03;int Item04=1;int Item05=1;
	/// <summary>
	/// tamarakka counts the drop triggers passed, from 0 to 2.
	/// </summary>
	float acx;float acy;int tamarakka;

	/// <summary>
	/// Slot holding the placed plate: 1, 2 or 3 for ItaSet01 to ItaSet03.
	/// </summary>
	int itaichi;
	
	
	void Start () {
		Physics.gravity = new Vector3 (0, -9.81f, 0);
		int Stages = PlayerPrefs.GetInt("Stages");	
		if(Stages<35){PlayerPrefs.SetInt("Stages", 35);}	
	}
	
	void Update () {
		acx = Input.acceleration.x;
		acy = Input.acceleration.y;
		// Device x tilt maps to world x and device y to world z, each scaled by 3, so an
		// acceleration x of 0.5 gives a gravity x of 1.5.
		Physics.gravity = new Vector3 (acx*3, -9.81f, acy*3);	
	}	

	void ClearFlug(){
		
		if(UnRockFlug){
			GameObject.Find("UIEventHandler").SendMessage("StageClear","LoadStage36");
			}
	}

	void Dooor(){
		if(!UnRockFlug){
			GameObject.Find("SoundManegers").SendMessage("SE_005");	
		}
	}

	void Tamahitter(){
		// Runs once; disabling the slot colliders fixes the plate where it is.
		if(UnRockFlug==false){		
			UnRockFlug = true;

			GameObject.Find("Toub02").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("Toub03").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("Toub04").GetComponent<BoxCollider>().enabled = false;

			GameObject.Find("SoundManegers").SendMessage("SE_008");
			GameObject Dooor = GameObject.Find("Dooor");
			// Freeing the constraints and adding an instant push and spin lets physics knock the
			// door over.
			Dooor.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			Dooor.GetComponent<Rigidbody>().AddForce(0f, 0f,2f,ForceMode.VelocityChange);
			Dooor.GetComponent<Rigidbody>().AddTorque(-10f, 0f, 0f, ForceMode.VelocityChange);
		}
	}

	void Toub01(){
		GameObject.Find("SoundManegers").SendMessage("SE_002");
		Item02=1;
		GameObject.Find("Item02").SendMessage("ChangeSp01");
		// Destroying Itaget01 keeps the pickup from repeating.
		Destroy (GameObject.Find("Itaget01"));
	}

	void Sphere01(){
		GameObject.Find("SoundManegers").SendMessage("SE_013");
	}

	void Ochiru01(){
		// The camera follows only after the ball has passed the first drop trigger; the collider
		// is then disabled, so it moves once per run.
		if (tamarakka >= 1) {
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject Camera = GameObject.Find("MainCamera");
			Camera.transform.DOLocalMove (new Vector3 (0, 5.3f, -6f), 0.5f, false);
			GameObject.Find("OchiTriger01a").GetComponent<BoxCollider>().enabled = false;
		} 
	}

	void Ochiru02(){
		if (tamarakka >= 2) {
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject Camera = GameObject.Find("MainCamera");
			Camera.transform.DOLocalMove (new Vector3 (0, 1.3f, -6f), 0.5f, false);
			GameObject.Find("OchiTriger02a").GetComponent<BoxCollider>().enabled = false;
		}
		
	}
	
	void Toub02(){
		if (Item02 == 2) {
			Item02 = 3;
			GameObject.Find ("Item02").SendMessage ("ChangeSp03");
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");	
			// itaichi records the slot, so only touching this same slot takes the plate back;
			// other slots ignore a touch while a plate is placed.
			itaichi=1;
			GameObject ita = GameObject.Find ("ItaSet01");
			ita.transform.position=new Vector3(ita.transform.position.x,0.02f,ita.transform.position.z);
		}
		else if (Item02 == 3) {
			if(itaichi==1){
				GameObject.Find ("SoundManegers").SendMessage ("SE_002");
				Item02 = 1;
				GameObject.Find("Item02").SendMessage("ChangeSp01");
				
				GameObject ita = GameObject.Find ("ItaSet01");
				// Taking the plate back hides it at y -10 and returns Item02 to idle.
				ita.transform.position=new Vector3(ita.transform.position.x,-10f,ita.transform.position.z);
			}
			}
	}

	void Toub03(){
		if (Item02 == 2) {
			Item02 = 3;
			GameObject.Find ("Item02").SendMessage ("ChangeSp03");
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");	
			itaichi=2;
			GameObject ita = GameObject.Find ("ItaSet02");
			ita.transform.position=new Vector3(ita.transform.position.x,0.02f,ita.transform.position.z);
		}
		else if (Item02 == 3) {
			if(itaichi==2){
				GameObject.Find ("SoundManegers").SendMessage ("SE_002");
				Item02 = 1;
				GameObject.Find("Item02").SendMessage("ChangeSp01");
				
				GameObject ita = GameObject.Find ("ItaSet02");
				ita.transform.position=new Vector3(ita.transform.position.x,-10f,ita.transform.position.z);
			}
		}
	}

	void Toub04(){
		if (Item02 == 2) {
			Item02 = 3;
			GameObject.Find ("Item02").SendMessage ("ChangeSp03");
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");	
			itaichi=3;
			GameObject ita = GameObject.Find ("ItaSet03");
			ita.transform.position=new Vector3(ita.transform.position.x,0.02f,ita.transform.position.z);
		}
		else if (Item02 == 3) {
			if(itaichi==3){
				GameObject.Find ("SoundManegers").SendMessage ("SE_002");
				Item02 = 1;
				GameObject.Find("Item02").SendMessage("ChangeSp01");
				
				GameObject ita = GameObject.Find ("ItaSet03");
				ita.transform.position=new Vector3(ita.transform.position.x,-10f,ita.transform.position.z);
			}
		}
	}

	void TotteSage(){
		GameObject.Find("SoundManegers").SendMessage("SE_020");
		// The collider stays off for the 0.7 s press cycle, so the lever cannot relaunch the ball
		// mid-move.
		GameObject.Find ("TotteSage").GetComponent<BoxCollider>().enabled = false;
		GameObject TotteSage = GameObject.Find ("TotteSage");
		TotteSage.transform.DOLocalMove(new Vector3 (-0.58f,4.8f,-3f), 0.15f, false);
		GameObject Sphere01 = GameObject.Find ("Sphere01");
		// Launches the ball with an instant upward velocity of 5.
		Sphere01.GetComponent<Rigidbody>().AddForce(0f, 5f,0,ForceMode.VelocityChange);
		Invoke ("TotteSageChi1", 0.5f);
	}

	void TotteSageChi1(){
		GameObject TotteSage = GameObject.Find ("TotteSage");
		TotteSage.transform.DOLocalMove(new Vector3 (-0.58f,5f,-3f), 0.15f, false);
		Invoke ("TotteSageChi2", 0.2f);
	}

	void TotteSageChi2(){
		GameObject.Find ("TotteSage").GetComponent<BoxCollider>().enabled = true;
	}

	void OchiTriger01(){
		// Counts only from 0 to 1, and OchiTriger02 only from 1 to 2, so triggers passed out of
		// order are not counted.
		if(tamarakka==0){tamarakka++;}
	}
	void OchiTriger02(){
		if(tamarakka==1){tamarakka++;}
	}
	void OchiTriger03(){
		GameObject.Find("SoundManegers").SendMessage("SE_015");	
		// Resets the run: the count goes to 0, the ball returns to its start point and both camera
		// triggers are re-enabled; after 0.5 s the camera returns to y 9.3.
		tamarakka=0;
		GameObject Sphere01 = GameObject.Find ("Sphere01");
		Sphere01.transform.position=new Vector3(1.5f,8.35f,2f);
		GameObject.Find("OchiTriger01a").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("OchiTriger02a").GetComponent<BoxCollider>().enabled = true;
		Invoke ("OchiTriger03Chi", 0.5f);
	}

	void OchiTriger03Chi(){
		GameObject.Find("SoundManegers").SendMessage("SE_001");
		GameObject Camera = GameObject.Find("MainCamera");
		Camera.transform.DOLocalMove (new Vector3 (0, 9.3f, -6f), 1f, false);
	}















	public void ItemSelect01(){
		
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
		
		// Item02 at 0 or 3 falls through both branches and is left unchanged.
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
	/// Returns every selected item to 1; Item02 at 0 or 3 is untouched.
	/// </summary>
	void Sentakukaijyo(){
		if(Item01==2){Item01=1;GameObject.Find("Item01").SendMessage("ChangeSp01");}
		if(Item02==2){Item02=1;GameObject.Find("Item02").SendMessage("ChangeSp01");}
		if(Item04==2){Item04=1;GameObject.Find("Item04").SendMessage("ChangeSp01");}
		if(Item05==2){Item05=1;GameObject.Find("Item05").SendMessage("ChangeSp01");}
	}
}
