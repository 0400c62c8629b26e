/*
 * Runs one puzzle room by finding scene objects by name and sending messages to sound, UI and item
 * objects. Five dial buttons each cycle through six faces, and the right combination drops a gem
 * and enables Toub03, which puts Item03 into the inventory. Selecting Item03 and placing it in
 * slot hame03 sets UnRockFlug, which lets Dooor swing the door open, and ClearFlug reports the
 * stage clear once the door has turned past 100 degrees. The item state ints, hameboshi and the
 * two door flags are shared by these paths, so the steps only work in that order.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class Stage33 : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		
		//重力の数値を変更
		Physics.gravity=new Vector3(0,-9.81f,0);
		
		// PlayerPrefs.GetInt returns 0 when the key is missing, so a first visit also records 33.
		// Saved progress above 33 is never lowered.
		int StageNo=PlayerPrefs.GetInt("Stages");
		if(StageNo<33){
			PlayerPrefs.SetInt("Stages",33);
		}
	}


    // Update is called once per frame
    void Update()
    {

    }



	//**********************************************************
	//**********************************************************
	//判定
	//**********************************************************
	//ドア判定
	private bool UnRockFlug;//ド扉が開くフラグ
	/// <summary>
	/// Dooor sets this once and nothing here clears it, so the door-opening sequence runs at most
	/// once.
	/// </summary>
	private bool DoorOpenFlug;
	void ClearFlug(){
		GameObject DoorRotate = GameObject.Find("DoorRotate");
		// Dooor tweens the door to y 110 over 0.3 s, so this test passes once the swing has gone
		// past 100 degrees.
		if(DoorRotate.transform.localEulerAngles.y>100){
			GameObject.Find("UIEventHandler").SendMessage("StageClear","LoadStage34");	
		}
	}
	//**********************************************************
	//**********************************************************
	//**********************************************************
	//*********************************************************
	//部屋1の操作**********************************************
	//*********************************************************
	//ドア開く



	void Dooor(){

		// UnRockFlug is raised only when the gem is placed in hame03 and lowered when it is taken
		// back out. While it is false, a click only plays SE_005.
		if(UnRockFlug){
			if(DoorOpenFlug==false){
			DoorOpenFlug=true;
			GameObject.Find("SoundManegers").SendMessage("SE_004");
				GameObject DoorAnime = GameObject.Find("DoorRotate");
				DoorAnime.transform.DORotate(new Vector3(0, 110, 0) , 0.3f , RotateMode.Fast);
				// Turns off the BoxColliders on slots hame01 to hame03 once the door starts to
				// open.
				GameObject.Find("hame01").GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("hame02").GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("hame03").GetComponent<BoxCollider>().enabled=false;
		}
		}else{
			GameObject.Find("SoundManegers").SendMessage("SE_005");
		}
	}
	//Toub05
	void Toub05(){
		GameObject.Find("SoundManegers").SendMessage("SE_006");
		GameObject Ochitake01=GameObject.Find("Ochitake01");
		// Clearing the constraints hands the piece to physics. The impulse force and torque then
		// tip it over, and the Toub05 object is destroyed.
		Ochitake01.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
		Ochitake01.GetComponent<Rigidbody>().AddForce(-1,0,0,ForceMode.Impulse);
		Ochitake01.GetComponent<Rigidbody>().AddTorque(2,0,0,ForceMode.Impulse);
		Destroy(GameObject.Find("Toub05"));
		// Ochitake01Chi only plays SE_008. The 0.7 s delay lines the sound up with the fall.
		Invoke("Ochitake01Chi",0.7f);
	}
	//Toub06
	void Toub06(){
		GameObject.Find("SoundManegers").SendMessage("SE_006");
		GameObject Ochitake02=GameObject.Find("Ochitake02");
		Ochitake02.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
		Ochitake02.GetComponent<Rigidbody>().AddForce(-1,0,-1,ForceMode.Impulse);
		Ochitake02.GetComponent<Rigidbody>().AddTorque(2,2,-2,ForceMode.Impulse);
		Destroy(GameObject.Find("Toub06"));
		// Reuses the same delayed sound as Toub05.
		Invoke("Ochitake01Chi",0.7f);
	}
	void Ochitake01Chi(){
		GameObject.Find("SoundManegers").SendMessage("SE_008");	
	}


	//ボタン1~5******************
	int btnhen01=1;
	void Btn01(){
     	GameObject.Find("SoundManegers").SendMessage("SE_010");	
		// The counter runs from 1 to 6: it is incremented and 7 wraps back to 1. From the starting
		// value 1, the first press gives 2 and the sixth press returns to 1.
		btnhen01++;
		if(btnhen01==7){
			btnhen01=1;
		}
		// The face shown is ChangeT0(n-1), so value 1 shows T00 and value 6 shows T05.
		if(btnhen01==1){
				GameObject.Find("Btn01").SendMessage("ChangeT00");
		}else if(btnhen01==2){
			GameObject.Find("Btn01").SendMessage("ChangeT01");
		}else if(btnhen01==3){
			GameObject.Find("Btn01").SendMessage("ChangeT02");
		}else if(btnhen01==4){
			GameObject.Find("Btn01").SendMessage("ChangeT03");
		}else if(btnhen01==5){
			GameObject.Find("Btn01").SendMessage("ChangeT04");
		}else if(btnhen01==6){
			GameObject.Find("Btn01").SendMessage("ChangeT05");
		}
		// Every press rechecks the whole five-button combination.
		BtnHantei();
	}

	int btnhen02=1;
		/// <summary>
		/// Uses the same six-step cycle as Btn01, with its own counter btnhen02.
		/// </summary>
		void Btn02(){
		GameObject.Find("SoundManegers").SendMessage("SE_010");	
		btnhen02++;
		if(btnhen02==7){
			btnhen02=1;
		}
		if(btnhen02==1){
				GameObject.Find("Btn02").SendMessage("ChangeT00");
		}else if(btnhen02==2){
			GameObject.Find("Btn02").SendMessage("ChangeT01");
		}else if(btnhen02==3){
			GameObject.Find("Btn02").SendMessage("ChangeT02");
		}else if(btnhen02==4){
			GameObject.Find("Btn02").SendMessage("ChangeT03");
		}else if(btnhen02==5){
			GameObject.Find("Btn02").SendMessage("ChangeT04");
		}else if(btnhen02==6){
			GameObject.Find("Btn02").SendMessage("ChangeT05");
		}
		BtnHantei();
	}
		int btnhen03=1;
		void Btn03(){
		GameObject.Find("SoundManegers").SendMessage("SE_010");	
		btnhen03++;
		if(btnhen03==7){
			btnhen03=1;
		}
		if(btnhen03==1){
				GameObject.Find("Btn03").SendMessage("ChangeT00");
		}else if(btnhen03==2){
			GameObject.Find("Btn03").SendMessage("ChangeT01");
		}else if(btnhen03==3){
			GameObject.Find("Btn03").SendMessage("ChangeT02");
		}else if(btnhen03==4){
			GameObject.Find("Btn03").SendMessage("ChangeT03");
		}else if(btnhen03==5){
			GameObject.Find("Btn03").SendMessage("ChangeT04");
		}else if(btnhen03==6){
			GameObject.Find("Btn03").SendMessage("ChangeT05");
		}	
		BtnHantei();
	}
		int btnhen04=1;
		void Btn04(){
     	GameObject.Find("SoundManegers").SendMessage("SE_010");	
		btnhen04++;
		if(btnhen04==7){
			btnhen04=1;
		}
		if(btnhen04==1){
				GameObject.Find("Btn04").SendMessage("ChangeT00");
		}else if(btnhen04==2){
			GameObject.Find("Btn04").SendMessage("ChangeT01");
		}else if(btnhen04==3){
			GameObject.Find("Btn04").SendMessage("ChangeT02");
		}else if(btnhen04==4){
			GameObject.Find("Btn04").SendMessage("ChangeT03");
		}else if(btnhen04==5){
			GameObject.Find("Btn04").SendMessage("ChangeT04");
		}else if(btnhen04==6){
			GameObject.Find("Btn04").SendMessage("ChangeT05");
		}
		BtnHantei();
	}
		int btnhen05=1;
		void Btn05(){
     	GameObject.Find("SoundManegers").SendMessage("SE_010");	
		btnhen05++;
		if(btnhen05==7){
			btnhen05=1;
		}
		if(btnhen05==1){
				GameObject.Find("Btn05").SendMessage("ChangeT00");
		}else if(btnhen05==2){
			GameObject.Find("Btn05").SendMessage("ChangeT01");
		}else if(btnhen05==3){
			GameObject.Find("Btn05").SendMessage("ChangeT02");
		}else if(btnhen05==4){
			GameObject.Find("Btn05").SendMessage("ChangeT03");
		}else if(btnhen05==5){
			GameObject.Find("Btn05").SendMessage("ChangeT04");
		}else if(btnhen05==6){
			GameObject.Find("Btn05").SendMessage("ChangeT05");
		}
		BtnHantei();
	}
	//ボタン1~5の判定
	void BtnHantei(){
		// The solution is 6,3,4,5,2. From the start value 1, that takes 5, 2, 3, 4 and 1 presses
		// on buttons 1 to 5.
		if(btnhen01==6&&btnhen02==3&&btnhen03==4&&btnhen04==5&&btnhen05==2){
			GameObject.Find("SoundManegers").SendMessage("SE_004");
			// Disabling all five colliders freezes the combination once it is solved.
			GameObject.Find("Btn01").GetComponent<BoxCollider>().enabled=false;
			GameObject.Find("Btn02").GetComponent<BoxCollider>().enabled=false;
			GameObject.Find("Btn03").GetComponent<BoxCollider>().enabled=false;
			GameObject.Find("Btn04").GetComponent<BoxCollider>().enabled=false;
			GameObject.Find("Btn05").GetComponent<BoxCollider>().enabled=false;
			// This is a timed chain. After 0.3 s, houseki01's constraints are cleared so it can
			// fall. After another 0.2 s, Toub03's collider is enabled so it can be picked up.
			Invoke("BtnHanteichi01",0.3f);
		}
	}
	void BtnHanteichi01(){
		GameObject Houseki01=GameObject.Find("houseki01");
		Houseki01.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
		Invoke("BtnHanteichi02",0.2f);
	}
	void BtnHanteichi02(){
		GameObject.Find("Toub03").GetComponent<BoxCollider>().enabled=true;	
	}

//Toub03

	void Toub03(){
	GameObject.Find("SoundManegers").SendMessage("SE_002");
		// Item03 states: 0 means not yet obtained (the field default), 1 held, 2 selected, 3
		// placed in a slot. Setting 1 adds it to the inventory unselected.
		Item03=1;
		GameObject.Find("Item03").SendMessage("ChangeSp01");
		Destroy(GameObject.Find("houseki01"));
		Destroy(GameObject.Find("Toub03"));
	}
  //*********************************************************
  //森スイッチ
  //*********************************************************
     void hame01(){
		// Placing needs Item03 selected (2). It records the slot in hameboshi and moves houseki02
		// to this slot's position. Removing works only when the gem sits in this same slot.
		// Clicking a slot while the gem is in a different slot matches neither branch and does
		// nothing.
		if(Item03==2){
			Item03=3;
			hameboshi=1;
			GameObject.Find("Item03").SendMessage("ChangeSp03");
			GameObject.Find("SoundManegers").SendMessage("SE_015");
			GameObject houseki02=GameObject.Find("houseki02");
			houseki02.transform.position=new Vector3(-0.3f,0,-2.0f);
		}else if(Item03==3&&hameboshi==1){
			Item03=1;
			hameboshi=0;
			GameObject.Find("Item03").SendMessage("ChangeSp01");
			GameObject.Find("SoundManegers").SendMessage("SE_002");
			GameObject houseki02=GameObject.Find("houseki02");
			// y -10 parks houseki02 below the room while the gem is back in the inventory.
			houseki02.transform.position=new Vector3(0,-10.0f,-2.0f);
		}
  }
    void hame02(){
		// Same place and remove logic as hame01, for slot 2 at (0,0,-2).
		if(Item03==2){
			Item03=3;
			hameboshi=2;
			GameObject.Find("Item03").SendMessage("ChangeSp03");
			GameObject.Find("SoundManegers").SendMessage("SE_015");
			GameObject houseki02=GameObject.Find("houseki02");
			houseki02.transform.position=new Vector3(0,0,-2.0f);
		}else if(Item03==3&&hameboshi==2){
			Item03=1;
			hameboshi=0;
			GameObject.Find("Item03").SendMessage("ChangeSp01");
			GameObject.Find("SoundManegers").SendMessage("SE_002");
			GameObject houseki02=GameObject.Find("houseki02");
			houseki02.transform.position=new Vector3(0,-10.0f,-2.0f);
		}
  }
    void hame03(){
		// hame03 is the only slot that turns signal01 green and sets UnRockFlug, and it plays
		// SE_004 instead of SE_015.
		if(Item03==2){
			Item03=3;
			hameboshi=3;
			GameObject.Find("Item03").SendMessage("ChangeSp03");
			GameObject.Find("SoundManegers").SendMessage("SE_004");
			GameObject houseki02=GameObject.Find("houseki02");
			houseki02.transform.position=new Vector3(0.3f,0,-2.0f);
			GameObject signal01=GameObject.Find("signal01");
			signal01.GetComponent<Renderer>().material.color=new Color(0.2f,0.4f,0f,1);
			UnRockFlug=true;
		}else if(Item03==3&&hameboshi==3){
			Item03=1;
			hameboshi=0;
			GameObject.Find("Item03").SendMessage("ChangeSp01");
			GameObject.Find("SoundManegers").SendMessage("SE_002");
			GameObject houseki02=GameObject.Find("houseki02");
			houseki02.transform.position=new Vector3(0,-10.0f,-2.0f);
			GameObject signal01=GameObject.Find("signal01");
			signal01.GetComponent<Renderer>().material.color=new Color(0.8f,0f,0f,1);
			UnRockFlug=false;
		}
  }
    /// <summary>
    /// Slot 4 moves the gem toward the camera to z -2.3 and does not touch the door lock.
    /// </summary>
    void hame04(){
		if(Item03==2){
			Item03=3;
			hameboshi=4;
			GameObject.Find("Item03").SendMessage("ChangeSp03");
			GameObject.Find("SoundManegers").SendMessage("SE_015");
			GameObject houseki02=GameObject.Find("houseki02");
			houseki02.transform.position=new Vector3(0,0,-2.3f);
		}else if(Item03==3&&hameboshi==4){
			Item03=1;
			hameboshi=0;
			GameObject.Find("Item03").SendMessage("ChangeSp01");
			GameObject.Find("SoundManegers").SendMessage("SE_002");
			GameObject houseki02=GameObject.Find("houseki02");
			houseki02.transform.position=new Vector3(0,-10.0f,-2.0f);
		}
  }
    /// <summary>
    /// Slot 5 moves the gem to z -1.7 and does not touch the door lock.
    /// </summary>
    void hame05(){
		if(Item03==2){
			Item03=3;
			hameboshi=5;
			GameObject.Find("Item03").SendMessage("ChangeSp03");
			GameObject.Find("SoundManegers").SendMessage("SE_015");
			GameObject houseki02=GameObject.Find("houseki02");
			houseki02.transform.position=new Vector3(0,0,-1.7f);
		}else if(Item03==3&&hameboshi==5){
			Item03=1;
			hameboshi=0;
			GameObject.Find("Item03").SendMessage("ChangeSp01");
			GameObject.Find("SoundManegers").SendMessage("SE_002");
			GameObject houseki02=GameObject.Find("houseki02");
			houseki02.transform.position=new Vector3(0,-10.0f,-2.0f);
		}
  }
	/// <summary>
	/// 0 while no gem is placed, otherwise the number (1 to 5) of the slot holding houseki02.
	/// </summary>
	int hameboshi;
//*******************************************************
//トウブ感じ↑
//*******************************************************
//トウブクリック↓
void Toub01(){
		GameObject.Find("SoundManegers").SendMessage("SE_001");
		GameObject MainCamera=GameObject.Find("MainCamera");
		// Moves and turns the camera with 0.5 s tweens toward a close view.
		MainCamera.transform.DOLocalMove(new Vector3(1.0f,1.3f,-3.28f), 0.5f, false);
		MainCamera.transform.DORotate(new Vector3(0,-38,0) , 0.5f , RotateMode.Fast);
		// YajiActive fires at 0.3 s, before the 0.5 s camera tweens finish.
		Invoke("YajiActive",0.3f);
}
void Toub02(){
		GameObject.Find("SoundManegers").SendMessage("SE_001");
		GameObject MainCamera=GameObject.Find("MainCamera");
		MainCamera.transform.DOLocalMove(new Vector3(-1f,1.3f,-3f), 0.5f, false);
		MainCamera.transform.DORotate(new Vector3(0,43,0) , 0.5f , RotateMode.Fast);
		Invoke("YajiActive",0.3f);
}
void Toub07(){
		GameObject.Find("SoundManegers").SendMessage("SE_001");
		GameObject MainCamera=GameObject.Find("MainCamera");
		// Toub07 lifts the camera and pitches it down 45 degrees instead of turning it sideways.
		MainCamera.transform.DOLocalMove(new Vector3(0.0f,1.8f,-3.9f), 0.5f, false);
		MainCamera.transform.DORotate(new Vector3(45,0,0) , 0.5f , RotateMode.Fast);
		Invoke("YajiActive",0.3f);
}
/// <summary>
/// Forwards the YajiActive message to UIEventHandler.
/// </summary>
void YajiActive(){
		GameObject.Find("UIEventHandler").SendMessage("YajiActive");
}

//*********************************************************
//カーソルアイテム
//*********************************************************
 int Item01=1,Item02=1,Item03,Item04=1,Item05=1;
  public void ItemSelect01(){
      // Toggles between 1 (held) and 2 (selected). Any other value, such as 0 or 3 for Item03,
      // leaves the item unchanged.
      if(Item01==1){
         //選択解除を呼ぶ
         Sentakukaijyo();
         //アイテムの状態変化
         Item01=2;
         //SE
         GameObject.Find("SoundManegers").SendMessage("SE_001");	
         //アイテム差し替えを呼ぶ
         GameObject.Find("Item01").SendMessage("ChangeSp02");
       }else if(Item01==2){
         Item01=1;
         GameObject.Find("SoundManegers").SendMessage("SE_001");	
         GameObject.Find("Item01").SendMessage("ChangeSp01");
       }
  }
  public void ItemSelect02(){
      // Sentakukaijyo runs before this item is set to 2, while it is still 1, so only the other
      // items are deselected. This keeps at most one item selected.
      if(Item02==1){
         //選択解除を呼ぶ
         Sentakukaijyo();
         //アイテムの状態変化
         Item02=2;
         //SE
         GameObject.Find("SoundManegers").SendMessage("SE_001");	
         //アイテム差し替えを呼ぶ
         GameObject.Find("Item02").SendMessage("ChangeSp02");
       }else if(Item02==2){
         Item02=1;
         GameObject.Find("SoundManegers").SendMessage("SE_001");	
         GameObject.Find("Item02").SendMessage("ChangeSp01");
       }
  }
  public void ItemSelect03(){
      // Item03 starts at 0, so this does nothing until Toub03 has given the gem.
      if(Item03==1){
         //選択解除を呼ぶ
         Sentakukaijyo();
         //アイテムの状態変化
         Item03=2;
         //SE
         GameObject.Find("SoundManegers").SendMessage("SE_001");	
         //アイテム差し替えを呼ぶ
         GameObject.Find("Item03").SendMessage("ChangeSp02");
       }else if(Item03==2){
         Item03=1;
         GameObject.Find("SoundManegers").SendMessage("SE_001");	
         GameObject.Find("Item03").SendMessage("ChangeSp01");
       }
  }
  public void ItemSelect04(){
      if(Item04==1){
         //選択解除を呼ぶ
         Sentakukaijyo();
         //アイテムの状態変化
         Item04=2;
         //SE
         GameObject.Find("SoundManegers").SendMessage("SE_001");	
         //アイテム差し替えを呼ぶ
         GameObject.Find("Item04").SendMessage("ChangeSp02");
       }else if(Item04==2){
         Item04=1;
         GameObject.Find("SoundManegers").SendMessage("SE_001");	
         GameObject.Find("Item04").SendMessage("ChangeSp01");
       }
  }
  public void ItemSelect05(){
      if(Item05==1){
         //選択解除を呼ぶ
         Sentakukaijyo();
         //アイテムの状態変化
         Item05=2;
         //SE
         GameObject.Find("SoundManegers").SendMessage("SE_001");	
         //アイテム差し替えを呼ぶ
         GameObject.Find("Item05").SendMessage("ChangeSp02");
       }else if(Item05==2){
         Item05=1;
         GameObject.Find("SoundManegers").SendMessage("SE_001");	
         GameObject.Find("Item05").SendMessage("ChangeSp01");
       }
  }
   /// <summary>
   /// Returns every selected item (state 2) to 1 and resets its sprite. Unobtained (0) and placed
   /// (3) items are left alone.
   /// </summary>
   void Sentakukaijyo(){
     if(Item01==2){
     Item01=1;
       GameObject.Find("Item01").SendMessage("ChangeSp01");
     }
    if(Item02==2){
    Item02=1;
      GameObject.Find("Item02").SendMessage("ChangeSp01");
    }
    if(Item03==2){
    Item03=1;
      GameObject.Find("Item03").SendMessage("ChangeSp01");
    }
    if(Item04==2){
    Item04=1;
      GameObject.Find("Item04").SendMessage("ChangeSp01");
    }
    if(Item05==2){
    Item05=1;
      GameObject.Find("Item05").SendMessage("ChangeSp01");
    }
   }

}
