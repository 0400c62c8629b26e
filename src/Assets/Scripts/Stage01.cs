/*
 * Runs the first stage's puzzle: four buttons must be pressed in a fixed order, which moves a box,
 * and then a key is picked up, selected in the item bar and used on the door. The stage counts as
 * cleared once the door has swung open. Progress lives in two counters: ShinkouFlug for the button
 * sequence and Item01 for the key (0 none, 1 held, 2 selected, 3 used). The button and door
 * handlers check these counters before acting, so calls out of order either do nothing or only
 * play a sound. Scene objects are looked up by name on each call, and sounds, item icons and
 * clearing go out by SendMessage.
 */
using UnityEngine;
using DG.Tweening;

public class Stage01 : MonoBehaviour {

	bool UnRockFlug;//解錠
	bool DoorOpenFlug;//ドアが開いているか
	int Item01 ;
	int Item02 ;
	int Item03 ;
	int Item04 ;
	int Item05 ;
	/// <summary>
	/// Button-sequence step: 0 before any press, 1 to 4 after btn01 to btn04, and 5 once the key is
	/// first selected after btn04.
	/// </summary>
	int ShinkouFlug=0;

	// Use this for initialization
	void Start () {
		//重力加速度を地球方向に設定
		Physics.gravity = new Vector3(0,-9.81f,0);
		
		// PlayerPrefs "Stages" only ever rises. With no saved value GetInt gives 0, which becomes
		// 1, while a stored 3 is left as it is.
		int i=PlayerPrefs.GetInt("Stages");
		
		//ロックをかける(ロードするときはひらく)
		//それぞれのステージに違う値を入れすすんだかどうのかを判別
		if(i<1)PlayerPrefs.SetInt("Stages", 1);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	//特定のオブジェクトの位置でクリア判定️
	void ClearFlug(){
		GameObject go = GameObject.Find("DoorRotate") ;
		// DORotate in Dooor turns the door to 110, so this check passes only near the end of that
		// tween or after it.
		if(go.transform.localEulerAngles.y>100){
			GameObject.Find ("UIEventHandler").SendMessage("StageClear","LoadStage02");
		}
	}

	//ドアを開ける
	void Dooor(){
		// A selected key is consumed here as state 3, and the lock stays open for later calls.
		if(Item01==2){
			Item01=3;
			GameObject.Find("Item01").SendMessage("ChangeSp03");
			UnRockFlug=true;
		}
		
		if(UnRockFlug==true){
			// DoorOpenFlug makes the open sequence run once; later calls with the lock open do
			// nothing.
			if(DoorOpenFlug==false){
				GameObject go = GameObject.Find("Triangle06") ;
				go.GetComponent<Renderer>().material.color = new Color (0f,0.9f,0.2f,1);
				DoorOpenFlug=true;
				GameObject.Find("SoundManegers").SendMessage("SE_004");
				GameObject go2 = GameObject.Find("DoorRotate") ;
				go2.transform.DORotate(new Vector3(0, 110, 0), 0.3f);
			}
		}else{
				GameObject.Find("SoundManegers").SendMessage("SE_005");
		}
	}
	
	//奇数叉押してく
	void btn01(){
		// Each button acts only at its own step and then disables its collider, so btn01 to btn04
		// must go in order and each press counts once.
		if(ShinkouFlug==0){
			ShinkouFlug ++;
				GameObject.Find("SoundManegers").SendMessage("SE_010");
				GameObject.Find("btn01").GetComponent<BoxCollider>().enabled=false;
				GameObject go = GameObject.Find("btn01") ;
				GameObject go2 = GameObject.Find("Triangle01") ;
				GameObject go3 = GameObject.Find("Triangle02") ;
				go.GetComponent<Renderer>().material.color = new Color (0f,0.9f,0.2f,1);
				go2.GetComponent<Renderer>().material.color = new Color (0.8f,0.8f,0.8f,1);
				go3.GetComponent<Renderer>().material.color = new Color (0f,0.9f,0.2f,1);
		}
		
	}
	void btn02(){
		if(ShinkouFlug==1){
			ShinkouFlug ++;
				GameObject.Find("SoundManegers").SendMessage("SE_010");
				GameObject.Find("btn02").GetComponent<BoxCollider>().enabled=false;
				GameObject go = GameObject.Find("btn02") ;
				GameObject go2 = GameObject.Find("Triangle02") ;
				GameObject go3 = GameObject.Find("Triangle03") ;
				go.GetComponent<Renderer>().material.color = new Color (0f,0.9f,0.2f,1);
				go2.GetComponent<Renderer>().material.color = new Color (0.8f,0.8f,0.8f,1);
				go3.GetComponent<Renderer>().material.color = new Color (0f,0.9f,0.2f,1);
		}
		
	}
	void btn03(){
		if(ShinkouFlug==2){
			ShinkouFlug ++;
				GameObject.Find("SoundManegers").SendMessage("SE_010");
				GameObject.Find("btn03").GetComponent<BoxCollider>().enabled=false;
				GameObject go = GameObject.Find("btn03") ;
				GameObject go2 = GameObject.Find("Triangle03") ;
				GameObject go3 = GameObject.Find("Triangle04") ;
				go.GetComponent<Renderer>().material.color = new Color (0f,0.9f,0.2f,1);
				go2.GetComponent<Renderer>().material.color = new Color (0.8f,0.8f,0.8f,1);
				go3.GetComponent<Renderer>().material.color = new Color (0f,0.9f,0.2f,1);
		}
		
	}
	void btn04(){
		if(ShinkouFlug==3){
			ShinkouFlug ++;
				GameObject.Find("SoundManegers").SendMessage("SE_010");
				GameObject.Find("btn04").GetComponent<BoxCollider>().enabled=false;
				GameObject go = GameObject.Find("btn04") ;
				GameObject go2 = GameObject.Find("Triangle04") ;
				go.GetComponent<Renderer>().material.color = new Color (0f,0.9f,0.2f,1);
				go2.GetComponent<Renderer>().material.color = new Color (0.8f,0.8f,0.8f,1);
				
				//SEの間
				Invoke("btn04Chien",0.2f);
		}
		
	}
	void btn04Chien(){
				GameObject.Find("SoundManegers").SendMessage("SE_009");
				GameObject go2 = GameObject.Find("Movebox") ;
				go2.transform.DOLocalMove(new Vector3(0f,0.5f,-1.2f),  0.2f,false);
		
	}

	//鍵の取得処理
	void KeyGet(){
				GameObject.Find("SoundManegers").SendMessage("SE_002");	
	
		Item01=1;
		GameObject.Find("Item01").SendMessage("ChangeSp01");
		
		GameObject go = GameObject.Find("Triangle05") ;
		go.GetComponent<Renderer>().enabled = true;
		Destroy(GameObject.Find("KeyGet"));
	}
	
	public void ItemSelect01(){
		if(Item01==1){
			// Selecting the key right after btn04 advances to step 5 and hides Triangle05, which
			// KeyGet showed. This can happen only once.
			if(ShinkouFlug==4){
				ShinkouFlug ++;
				GameObject go = GameObject.Find("Triangle05") ;
				go.GetComponent<Renderer>().enabled = false;
			
			}
			Item01=2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item01").SendMessage("ChangeSp02");
		}else if(Item01==2){
			Item01=1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item01").SendMessage("ChangeSp01");
		}
	}
}
