/*
 * Runs the second stage. Picking up the Bouget item and using it on a ball knocks the ball down;
 * once it lands, the ball can be picked up and set into a holder. Setting it places MoveKintama,
 * whose position is then watched until it reaches the far side, which unlocks the door. Item02 and
 * Item03 follow the states 1 held, 2 selected and 3 used, and at most one of them is selected at a
 * time. Update handles the timed parts: it keeps the ball's pickup trigger on the ball while
 * TamaFlug is set, and it unlocks the door once Kintamaflug is set and MoveKintama has moved far
 * enough. Door opening and clearing work as in the other stages and lead to LoadStage03.
 */
using UnityEngine;
using DG.Tweening;

public class Stage02 : MonoBehaviour {
	bool UnRockFlug;//解錠
	bool DoorOpenFlug;//ドアが開いているか
	int Item01 ;
	int Item02 ;
	int Item03 ;
	int Item04 ;
	int Item05 ;
	bool TamaFlug;//タマ考える人が落ちてきたか
	bool Kintamaflug;//目玉を引っ張せるか
	// Use this for initialization
	void Start () {
		//重力加速度を地球方向に設定
		Physics.gravity = new Vector3(0,-9.81f,0);
		
		int i=PlayerPrefs.GetInt("Stages");
		
		//ロックをかける(ロードするときはひらく)
		//それぞれのステージに違う値を入れすすんだかどうのかを判別
		if(i<2)PlayerPrefs.SetInt("Stages", 2);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		//タマ考える人のGETスペース今いちなので位置を同期
		if(TamaFlug==true){
			GameObject go = GameObject.Find("KintamaGet");
			GameObject go2 = GameObject.Find("kintama01");
			// Copies the ball's local x and y onto the trigger's world position, with z fixed at
			// 1.3, so the trigger follows the ball every frame.
			go.transform.position =  new Vector3(go2.transform.localPosition.x, go2.transform.localPosition.y, 1.3f);
		}
		
		if(Kintamaflug==true){
			GameObject go = GameObject.Find("MoveKintama");
		
			// Tamaset places MoveKintama at x 0.9. This check passes once it reaches -0.9 or less,
			// and clearing Kintamaflug makes the unlock run only once.
			if(go.transform.localPosition.x <= -0.9f){
				Kintamaflug =false;
				
				GameObject.Find("SoundManegers").SendMessage("SE_004");
				GameObject go3 = GameObject.Find("signal01") ;
				go3.GetComponent<Renderer>().material.color = new Color (0.2f,0.4f,0f,1);
				
				GameObject go2 = GameObject.Find("MoveKintama2");
				go2.transform.position =  new Vector3(-0.9f,0.25f, -1.4f);
				Destroy(GameObject.Find("MoveKintama"));//フレーム一度位置ミスるので２がなおす
				
				UnRockFlug=true;
			}
		}
	}



	//特定のオブジェクトの位置でクリア判定️
	void ClearFlug(){
		GameObject go = GameObject.Find("DoorRotate") ;
		if(go.transform.localEulerAngles.y>100){
			GameObject.Find ("UIEventHandler").SendMessage("StageClear","LoadStage03");
		}
	}
	
	//ドアを開ける
	void Dooor(){
		if(UnRockFlug==true){
			if(DoorOpenFlug==false){
			DoorOpenFlug=true;
			GameObject.Find("SoundManegers").SendMessage("SE_004");
			GameObject go = GameObject.Find("DoorRotate") ;
			go.transform.DORotate(new Vector3(0, 110, 0), 0.3f);
			}
		}else{
				GameObject.Find("SoundManegers").SendMessage("SE_005");
		}
	}
	
	//植木を押す
	void Plant01(){
				GameObject.Find("SoundManegers").SendMessage("SE_006");	
		GameObject.Find("Plant01").GetComponent<BoxCollider>().enabled=false;//押している間はくらいたくつ押せないように
		GameObject go = GameObject.Find("Plant01") ;
		// Rises to y 1.3 over 0.1 s. Plant01Chien01 drops it back to 1.06 0.2 s later, and
		// Plant01Chien02 restores the collider 0.1 s after that, so the plant can't be pressed for
		// about 0.3 s.
		go.transform.DOLocalMove(new Vector3(go.transform.localPosition.x,1.3f,go.transform.localPosition.z),  0.1f,false);
		
		//植木に透明な板を挿してX回だけおせるようにしかけ
		Invoke("Plant01Chien01",0.2f);
	}
	void Plant01Chien01(){
		GameObject go = GameObject.Find("Plant01") ;
		go.transform.DOLocalMove(new Vector3(go.transform.localPosition.x,1.06f,go.transform.localPosition.z),  0.1f,false);
		
		//植木に透明な板を挿してX回だけおせるようにしかけ
		Invoke("Plant01Chien02",0.1f);
	}
	void Plant01Chien02(){
		GameObject.Find("Plant01").GetComponent<BoxCollider>().enabled=true;//押している間はくらいたくつ押せないように
	}
	
	//剪定薔薇
	void Bouget(){	
				GameObject.Find("SoundManegers").SendMessage("SE_002");
		Item02=1;
		GameObject.Find("Item02").SendMessage("ChangeSp01");
		
		GameObject go = GameObject.Find("Bouget") ;//壊す
		Destroy(go);
	}
	
	//タマに触れる
	void KintamaTouch(){
		// Works only with Item02 selected. Destroying the KintamaTouch trigger makes the push
		// happen only once, and TamaFlug is set 1.4 s later.
		if(Item02==2){
			GameObject.Find("SoundManegers").SendMessage("SE_011");
			GameObject go = GameObject.Find("kintama01");
			// VelocityChange adds (2, 0, -1) to the velocity at once, regardless of the ball's
			// mass.
			go.GetComponent<Rigidbody>().AddForce(2, 0, -1, ForceMode.VelocityChange);
			Destroy(GameObject.Find("KintamaTouch"));
			
			//タマ落ちきた
			Invoke("KintamaChien",1.4f);
		}
		
	}
	
	void KintamaChien(){
		TamaFlug =true;
	}
	
	
	//タマ取扱
	void KintamaGet(){
				GameObject.Find("SoundManegers").SendMessage("SE_002");	
		Item03=1;
		GameObject.Find("Item03").SendMessage("ChangeSp01");
		
		// Cleared before the objects are destroyed so that Update stops looking them up.
		TamaFlug =false;
		GameObject go = GameObject.Find("kintama01") ;//消す
		Destroy(go);
		GameObject go2 = GameObject.Find("KintamaGet") ;//消す
		Destroy(go2);
	}

//擬態にタマセット
	void Tamaset(){
		// Needs Item03 selected; the item then becomes 3 (used), so this runs only once.
		if(Item03==2){
			Item03=3;
			GameObject.Find("Item03").SendMessage("ChangeSp03");
			
								GameObject.Find("SoundManegers").SendMessage("SE_006");	
			
		GameObject go = GameObject.Find("Tamaset") ;//消す
		Destroy(go);
		
			GameObject go3 = GameObject.Find("MoveKintama");
			go3.transform.position =  new Vector3(0.9f,0.25f,-1.4f);
			
			Kintamaflug =true;
		}
	}
	
	
	//アイテム使用区間
	public void ItemSelect02(){
		if(Item02==1){
			// Called while Item02 is still 1, so it deselects only Item03; calling it after the
			// assignment would undo this selection.
			Sentakukaijyo();
			Item02=2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item02").SendMessage("ChangeSp02");
		}else if(Item02==2){
			Item02=1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item02").SendMessage("ChangeSp01");
		}
	}
	public void ItemSelect03(){
		if(Item03==1){
			
			Sentakukaijyo();
			Item03=2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item03").SendMessage("ChangeSp02");
		}else if(Item03==2){
			Item03=1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item03").SendMessage("ChangeSp01");
		}
	}
	
	
	//２つ前方はすでに前に選択した内部を表示させない
	void Sentakukaijyo(){
		if(Item02==2){
			Item02=1;
			GameObject.Find("Item02").SendMessage("ChangeSp01");
		}
		if(Item03==2){
			Item03=1;
			GameObject.Find("Item03").SendMessage("ChangeSp01");
		}
	}
}
