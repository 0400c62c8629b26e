/*
 * Runs the third stage. Four buttons each cycle through six colors, and the door unlocks only when
 * they show a set combination after an item has been picked up; a sliding box must also be pushed
 * past a point before the door will open. Each frame, Update turns the device's sideways tilt into
 * sideways gravity. The buttons and ColorBtnhanbetsu share the btnhen counters, and UnRockFlug is
 * recomputed on every press, so the lock can close again until the door opens and the buttons are
 * disabled. Item02 starts held and Item04 is picked up with Itemget01; both use 1 for held and 2
 * for selected, and selecting one deselects the other. Clearing leads to LoadStage04.
 */
using UnityEngine;
using DG.Tweening;

public class Stage03 : MonoBehaviour {

	bool UnRockFlug;//解錠
	bool DoorOpenFlug;//ドアが開いているか
	int Item01 ;
	int Item02=1 ;
	int Item03 ;
	int Item04 ;
	int Item05 ;
	/// <summary>
	/// Color index of btn01, from 1 to 6, starting at 1; btnhen02 to btnhen04 work the same way for
	/// their buttons.
	/// </summary>
	int btnhen01=1;
	int btnhen02=1;
	int btnhen03=1;
	int btnhen04=1;
	/// <summary>
	/// Latest sideways reading of Input.acceleration, refreshed in Update.
	/// </summary>
	float acx;
	
	// Use this for initialization
	void Start () {
		//重力加速度を地球方向に設定
		Physics.gravity = new Vector3(0,-9.81f,0);
		
		int i=PlayerPrefs.GetInt("Stages");
		
		//ロックをかける(ロードするときはひらく)
		//それぞれのステージに違う値を入れすすんだかどうのかを判別
		if(i<3)PlayerPrefs.SetInt("Stages", 3);
	}
	
	// Update is called once per frame
	void Update () {
				//端末のX軸の角度で加速度をかえる
		//Z軸端末を倒すとX軸がすすむ
		acx = Input.acceleration.x;
	
		//重力加速度を指定（地球方向が-9.81）
		Physics.gravity = new Vector3(acx*3*1,-9.81f,0*1);
	}
	
	//特定のオブジェクトの位置でクリア判定️
	void ClearFlug(){
		GameObject go = GameObject.Find("DoorRotate") ;
		if(go.transform.localEulerAngles.y>100){
			GameObject.Find ("UIEventHandler").SendMessage("StageClear","LoadStage04");
		}
	}
	
	//ドアを開ける
	void Dooor(){
		if(UnRockFlug==true){
			GameObject go = GameObject.Find("Slideboxs") ;
			// Needs both the color lock and Slideboxs slid past local x 0.85; if either is
			// missing, SE_005 plays instead.
			if(DoorOpenFlug==false && go.transform.localPosition.x > 0.85f){
					DoorOpenFlug=true;
					GameObject.Find("SoundManegers").SendMessage("SE_004");
					GameObject go2 = GameObject.Find("DoorRotate") ;
					go2.transform.DORotate(new Vector3(0, 110, 0), 0.3f);
					
					//ドアオープンでボタンと物の入力かノン
					GameObject.Find("btn01").GetComponent<BoxCollider>().enabled=false;
					GameObject.Find("btn02").GetComponent<BoxCollider>().enabled=false;
					GameObject.Find("btn03").GetComponent<BoxCollider>().enabled=false;
					GameObject.Find("btn04").GetComponent<BoxCollider>().enabled=false;
			}
			
			else{
				GameObject.Find("SoundManegers").SendMessage("SE_005");
			}
			
			
		}else{
				GameObject.Find("SoundManegers").SendMessage("SE_005");
		}
	}
	
	/// <summary>
	/// Sphere01 to Sphere05 only play a sound and change no state.
	/// </summary>
	void Sphere01(){
				GameObject.Find("SoundManegers").SendMessage("SE_013");
	}
	void Sphere02(){
				GameObject.Find("SoundManegers").SendMessage("SE_013");
	}
	void Sphere03(){
				GameObject.Find("SoundManegers").SendMessage("SE_013");
	}
	void Sphere04(){
				GameObject.Find("SoundManegers").SendMessage("SE_013");
	}
	void Sphere05(){
				GameObject.Find("SoundManegers").SendMessage("SE_013");
	}

	//ボタン群
	
	//ボタン壱のスーパー隠し要素
	void btn01(){
				GameObject.Find("SoundManegers").SendMessage("SE_010");
				GameObject go = GameObject.Find("btn01") ;
				
			// Steps the index from 1 up to 6 and then wraps to 1: from 6 the increment gives 7,
			// which is reset to 1.
			btnhen01 ++;
			if(btnhen01==7)btnhen01=1;
			
			switch(btnhen01){
				case 1:
			go.GetComponent<Renderer>().material.color = new Color (0.8f,0.8f,0.8f,1);
			break;
				case 2:
			go.GetComponent<Renderer>().material.color = new Color (1,0.1f,0.5f,1);
			break;
				case 3:
			go.GetComponent<Renderer>().material.color = new Color (0f,0.4f,0.9f,1);
			break;
				case 4:
			go.GetComponent<Renderer>().material.color = new Color (0f,0.7f,0f,1);
			break;
				case 5:
			go.GetComponent<Renderer>().material.color = new Color (1f,0.7f,0.1f,1);
			break;
				case 6:
			go.GetComponent<Renderer>().material.color = new Color (0.13f,0.13f,0.13f,1);
			break;
			}
			// Every press rechecks the whole combination, so moving any one button off its value
			// locks the door again.
			ColorBtnhanbetsu();
	}
	//ボタン弐のスーパー隠し要素
	void btn02(){
				GameObject.Find("SoundManegers").SendMessage("SE_010");
				GameObject go = GameObject.Find("btn02") ;
				
			btnhen02 ++;
			if(btnhen02==7)btnhen02=1;
			
			switch(btnhen02){
				case 1:
			go.GetComponent<Renderer>().material.color = new Color (0.8f,0.8f,0.8f,1);
			break;
				case 2:
			go.GetComponent<Renderer>().material.color = new Color (1,0.1f,0.5f,1);
			break;
				case 3:
			go.GetComponent<Renderer>().material.color = new Color (0f,0.4f,0.9f,1);
			break;
				case 4:
			go.GetComponent<Renderer>().material.color = new Color (0f,0.7f,0f,1);
			break;
				case 5:
			go.GetComponent<Renderer>().material.color = new Color (1f,0.7f,0.1f,1);
			break;
				case 6:
			go.GetComponent<Renderer>().material.color = new Color (0.13f,0.13f,0.13f,1);
			break;
			}
			ColorBtnhanbetsu();
	}
	//ボタン参のスーパー隠し要素
	void btn03(){
				GameObject.Find("SoundManegers").SendMessage("SE_010");
				GameObject go = GameObject.Find("btn03") ;
				
			btnhen03 ++;
			if(btnhen03==7)btnhen03=1;
			
			switch(btnhen03){
				case 1:
			go.GetComponent<Renderer>().material.color = new Color (0.8f,0.8f,0.8f,1);
			break;
				case 2:
			go.GetComponent<Renderer>().material.color = new Color (1,0.1f,0.5f,1);
			break;
				case 3:
			go.GetComponent<Renderer>().material.color = new Color (0f,0.4f,0.9f,1);
			break;
				case 4:
			go.GetComponent<Renderer>().material.color = new Color (0f,0.7f,0f,1);
			break;
				case 5:
			go.GetComponent<Renderer>().material.color = new Color (1f,0.7f,0.1f,1);
			break;
				case 6:
			go.GetComponent<Renderer>().material.color = new Color (0.13f,0.13f,0.13f,1);
			break;
			}
			ColorBtnhanbetsu();
	}
	//ボタン肆のスーパー隠し要素
	void btn04(){
				GameObject.Find("SoundManegers").SendMessage("SE_010");
				GameObject go = GameObject.Find("btn04") ;
				
			btnhen04 ++;
			if(btnhen04==7)btnhen04=1;
			
			switch(btnhen04){
				case 1:
			go.GetComponent<Renderer>().material.color = new Color (0.8f,0.8f,0.8f,1);
			break;
				case 2:
			go.GetComponent<Renderer>().material.color = new Color (1,0.1f,0.5f,1);
			break;
				case 3:
			go.GetComponent<Renderer>().material.color = new Color (0f,0.4f,0.9f,1);
			break;
				case 4:
			go.GetComponent<Renderer>().material.color = new Color (0f,0.7f,0f,1);
			break;
				case 5:
			go.GetComponent<Renderer>().material.color = new Color (1f,0.7f,0.1f,1);
			break;
				case 6:
			go.GetComponent<Renderer>().material.color = new Color (0.13f,0.13f,0.13f,1);
			break;
			}
			ColorBtnhanbetsu();
	}
	
	//ボタンの色の組み合わせで解錠判定
	void ColorBtnhanbetsu(){
			// Unlocks only at btn01=4, btn02=6, btn03=3 and btn04=5 with Item04 picked up, whether
			// held or selected. From the start value of 1, that takes 3, 5, 2 and 4 presses. Any
			// other state sets the signal to the other color and locks the door again.
			if(btnhen01==4 && btnhen02==6 && btnhen03==3 && btnhen04==5 && Item04 > 0){
				GameObject.Find("SoundManegers").SendMessage("SE_004");
				
				GameObject go2 = GameObject.Find("signal01") ;
				go2.GetComponent<Renderer>().material.color = new Color (0.2f,0.4f,0f,1);
				UnRockFlug=true;
			}else{
				GameObject go2 = GameObject.Find("signal01") ;
				go2.GetComponent<Renderer>().material.color = new Color (0.8f,0f,0f,1);
				UnRockFlug=false;
			}
	}
	
	//丸取る系
	void Slideboxs(){
				GameObject.Find("SoundManegers").SendMessage("SE_006");
		
			GameObject go = GameObject.Find("Slideboxs") ;
			
		// Each press targets a point 0.1 further along local x from the current position, with z
		// set to 2.2. For example, starting at x 0.6, three presses reach 0.9, which is past the
		// 0.85 that Dooor checks.
		go.transform.DOLocalMove(new Vector3(go.transform.localPosition.x+0.1f,go.transform.localPosition.y,2.2f),  0.1f,false);
	}
	
	void Itemget01(){
				GameObject.Find("SoundManegers").SendMessage("SE_002");	
		// Any nonzero Item04 satisfies the combination check, so picking the item up is enough
		// without selecting it.
		Item04=1;
		GameObject.Find("Item04").SendMessage("ChangeSp01");
		
		GameObject go = GameObject.Find("Itemget01") ;
		Destroy(go);
	}
	
	
	public void ItemSelect02(){
		if(Item02==1){
			// Runs while Item02 is still 1, so it clears only Item04's selection; ItemSelect04
			// mirrors this for Item02.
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
	public void ItemSelect04(){
		if(Item04==1){
			Sentakukaijyo();
			Item04=2;
				GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item04").SendMessage("ChangeSp02");
		}else if(Item04==2){
			Item04=1;
				GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item04").SendMessage("ChangeSp01");
		}
	}
	
	void Sentakukaijyo(){
		if(Item02==2){
			Item02=1;
				GameObject.Find("Item02").SendMessage("ChangeSp01");
		}
		if(Item04==2){
			Item04=1;
				GameObject.Find("Item04").SendMessage("ChangeSp01");
		}
	}
}
