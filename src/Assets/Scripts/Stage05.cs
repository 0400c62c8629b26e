/*
 * Runs one puzzle stage, wiring object touches to sounds, tweens and a shared set of flags. Four
 * code digits (btnhen01–04) each cycle 0–9, and every press repaints that button and reruns
 * BtnHantei, which sets UnRockFlug and recolours signal01. Dooor opens the door only while
 * UnRockFlug holds, and ClearFlug reports the clear once the door has swung far enough. Two plates
 * slide sideways over chained Invoke steps, and SwitchBtn1 reveals Kuragari when Plant01 is far
 * enough right. The item fields hold 1 (unselected) or 2 (selected), and Sentakukaijyo keeps at
 * most one of Item02, Item04 and Item05 selected.
 */
using UnityEngine;
using DG.Tweening;

public class Stage05 : MonoBehaviour
{
	/// <summary>
	/// True only while the four digits match the code, since BtnHantei rewrites it on every digit
	/// press.
	/// </summary>
	bool UnRockFlug;		//アンロックのフラグ
	/// <summary>
	/// Set once in Dooor and never cleared, so the door tween and its sound run at most once.
	/// </summary>
	bool DoorOpenFlug;		//ドアをひらいたフラグ

	int Item01;		//アイテム01の選択状態
	int Item03;     // 01同文章、アイテム03の選択状態
	/// <summary>
	/// Selection uses 1 for unselected and 2 for selected.
	/// </summary>
	int Item02 = 1; //01同文章、アイテム02の選択状態
	int Item04 = 1; //01同文章、アイテム04の選択状態
	int Item05 = 1; //01同文章、アイテム05の選択状態

	/// <summary>
	/// Digits start at 1, so the code begins as 1-1-1-1.
	/// </summary>
	int btnhen01=1;	//鍵01の変数
	int btnhen02=1;	//鍵02の変数
	int btnhen03=1;	//鍵03の変数
	int btnhen04=1;	//鍵04の変数

	void Start () {
		// Physics.gravity is global and outlasts scene loads, so setting it here gives this stage
		// normal downward gravity whatever an earlier scene left.
		Physics.gravity = new Vector3 (0f, -9.81f, 0f);		//重力の設定

		// GetInt returns 0 for a missing key, so a fresh save becomes 5, while a stored 7 stays 7
		// because the value is only ever raised here.
		int stagelock = PlayerPrefs.GetInt ("Stages");		//ステージクリアのリセットを阻止。
		if (stagelock < 5) {
			PlayerPrefs.SetInt ("Stages", 5);}

	}

	void Update () {
	
	}

	
	/// <summary>
	/// Only a door yaw above 100 degrees counts, and Dooor tweens it to 110. A call before or early
	/// in that tween does nothing; at 110 it sends StageClear with "LoadStage06".
	/// </summary>
	void ClearFlug(){		// ステージクリアに使われるメソッド
		GameObject Doors = GameObject.Find("DoorRotate");
		if(Doors.transform.localEulerAngles.y > 100){
			GameObject.Find ( "UIEventHandler").SendMessage ("StageClear", "LoadStage06");
		}
	}

	
	// 扉を開けるのメソッド
	void Dooor(){		//　ドアのボタンを押して
		if (UnRockFlug) {   // もしアンロックフラグが有効だったら
			if (!DoorOpenFlug) {  // もしドアが開いておらず
				// The flag is set before the tween starts, so a second press during the 0.3 s
				// rotation skips this block.
				DoorOpenFlug = true;   // ドアを開けられるフラグを立てて
				GameObject.Find ("SoundManegers").SendMessage ("SE_004");
				GameObject Doors = GameObject.Find ("DoorRotate");
				Doors.transform.DORotate (new Vector3 (0f, 110f, 0f), 0.3f, RotateMode.Fast);  // ドアを開く

				// Disabling the four digit colliders freezes the code once the door opens, so
				// BtnHantei can no longer clear UnRockFlug.
				GameObject.Find ("Btn01").GetComponent < BoxCollider> ().enabled = false;
				GameObject.Find ("Btn02").GetComponent < BoxCollider> ().enabled = false;
				GameObject.Find ("Btn03").GetComponent < BoxCollider> ().enabled = false;
				GameObject.Find ("Btn04").GetComponent < BoxCollider> ().enabled = false;
			}

		} else {
			// With a wrong code the press only plays SE_005 and leaves the door state unchanged.
			GameObject.Find ("SoundManegers").SendMessage ("SE_005");
		}

	}

	
	// 回転に使われるメソッド
	void KaitenCircle(){		// 円盤をタッチして
		GameObject.Find ("SoundManegers").SendMessage ("SE_006");
		GameObject.Find ("KaitenCircle").GetComponent < BoxCollider> ().enabled = false;  // コリジョンが二つあり、二回反応するので阻止
		GameObject Kaitens = GameObject.Find ( "KaitenPanel");
		// LocalAxisAdd adds a full turn to the current rotation, so the panel ends at its starting
		// angle; the Invoke delay matches the 0.8 s tween.
		Kaitens.transform.DORotate (new Vector3 (0f, 360f, 0f), 0.8f, RotateMode.LocalAxisAdd);   // 回転させます
		Invoke ("KaitenCircleChien", 0.8f);  // 回転してから0.8秒に以下のコードを起動
	}
	
	void KaitenCircleChien(){		//　0.8秒後
		// Removing the touch object means the spin can happen only once in this scene.
		Destroy (GameObject.Find ("KaitenCircle"));  // 回転を独立させたので、余った回転を消し
	}

	// 暗号ジャッジに使われるメソッド
	void Btn01 () {		// 暗号ボタン１をタッチして
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		// Example: from the initial 1 the first press gives 2 and ChangeT02, and a digit at 9
		// becomes 10, wraps to 0 and sends ChangeT00.
		btnhen01 += 1;	// 数字を1つ加えていき、１０になれば０に戻す
		if(btnhen01==10){
			btnhen01=0;
		}
		// 暗号文章の変更　０～９へ
		if(btnhen01==0){
			GameObject.Find ("Btn01").SendMessage ("ChangeT00");
		}else if(btnhen01==1){
			GameObject.Find ("Btn01").SendMessage ("ChangeT01");
		}else if(btnhen01==2){
			GameObject.Find ("Btn01").SendMessage ("ChangeT02");
		}else if(btnhen01==3){
			GameObject.Find ("Btn01").SendMessage ("ChangeT03");
		}else if(btnhen01==4){
			GameObject.Find ("Btn01").SendMessage ("ChangeT04");
		}else if(btnhen01==5){
			GameObject.Find ("Btn01").SendMessage ("ChangeT05");
		}else if(btnhen01==6){
			GameObject.Find ("Btn01").SendMessage ("ChangeT06");
		}else if(btnhen01==7){
			GameObject.Find ("Btn01").SendMessage ("ChangeT07");
		}else if(btnhen01==8){
			GameObject.Find ("Btn01").SendMessage ("ChangeT08");
		}else if(btnhen01==9){
			GameObject.Find ("Btn01").SendMessage ("ChangeT09");
		}

		// Checking after every press means the lock closes again as soon as any digit leaves the
		// combination.
		BtnHantei ();
	}
	
	void Btn02 () {		// 暗号ボタン２をタッチして   以下、Btn01と同じ
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		// Same wrap rule as Btn01: the value runs 1 to 9, then 0, then 1 again.
		btnhen02 += 1;
		if(btnhen02==10){
			btnhen02=0;
		}
		if(btnhen02==0){
			GameObject.Find ("Btn02").SendMessage ("ChangeT00");
		}else if(btnhen02==1){
			GameObject.Find ("Btn02").SendMessage ("ChangeT01");
		}else if(btnhen02==2){
			GameObject.Find ("Btn02").SendMessage ("ChangeT02");
		}else if(btnhen02==3){
			GameObject.Find ("Btn02").SendMessage ("ChangeT03");
		}else if(btnhen02==4){
			GameObject.Find ("Btn02").SendMessage ("ChangeT04");
		}else if(btnhen02==5){
			GameObject.Find ("Btn02").SendMessage ("ChangeT05");
		}else if(btnhen02==6){
			GameObject.Find ("Btn02").SendMessage ("ChangeT06");
		}else if(btnhen02==7){
			GameObject.Find ("Btn02").SendMessage ("ChangeT07");
		}else if(btnhen02==8){
			GameObject.Find ("Btn02").SendMessage ("ChangeT08");
		}else if(btnhen02==9){
			GameObject.Find ("Btn02").SendMessage ("ChangeT09");
		}

		BtnHantei ();
	}
	
	void Btn03 () {		// 暗号ボタン３をタッチして   以下、Btn01と同じ
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		btnhen03 += 1;
		if(btnhen03==10){
			btnhen03=0;
		}
		if(btnhen03==0){
			GameObject.Find ("Btn03").SendMessage ("ChangeT00");
		}else if(btnhen03==1){
			GameObject.Find ("Btn03").SendMessage ("ChangeT01");
		}else if(btnhen03==2){
			GameObject.Find ("Btn03").SendMessage ("ChangeT02");
		}else if(btnhen03==3){
			GameObject.Find ("Btn03").SendMessage ("ChangeT03");
		}else if(btnhen03==4){
			GameObject.Find ("Btn03").SendMessage ("ChangeT04");
		}else if(btnhen03==5){
			GameObject.Find ("Btn03").SendMessage ("ChangeT05");
		}else if(btnhen03==6){
			GameObject.Find ("Btn03").SendMessage ("ChangeT06");
		}else if(btnhen03==7){
			GameObject.Find ("Btn03").SendMessage ("ChangeT07");
		}else if(btnhen03==8){
			GameObject.Find ("Btn03").SendMessage ("ChangeT08");
		}else if(btnhen03==9){
			GameObject.Find ("Btn03").SendMessage ("ChangeT09");
		}

		BtnHantei ();
	}
	
	void Btn04 () {		// 暗号ボタン４をタッチして   以下、Btn01と同じ
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		btnhen04 += 1;
		if(btnhen04==10){
			btnhen04=0;
		}
		if(btnhen04==0){
			GameObject.Find ("Btn04").SendMessage ("ChangeT00");
		}else if(btnhen04==1){
			GameObject.Find ("Btn04").SendMessage ("ChangeT01");
		}else if(btnhen04==2){
			GameObject.Find ("Btn04").SendMessage ("ChangeT02");
		}else if(btnhen04==3){
			GameObject.Find ("Btn04").SendMessage ("ChangeT03");
		}else if(btnhen04==4){
			GameObject.Find ("Btn04").SendMessage ("ChangeT04");
		}else if(btnhen04==5){
			GameObject.Find ("Btn04").SendMessage ("ChangeT05");
		}else if(btnhen04==6){
			GameObject.Find ("Btn04").SendMessage ("ChangeT06");
		}else if(btnhen04==7){
			GameObject.Find ("Btn04").SendMessage ("ChangeT07");
		}else if(btnhen04==8){
			GameObject.Find ("Btn04").SendMessage ("ChangeT08");
		}else if(btnhen04==9){
			GameObject.Find ("Btn04").SendMessage ("ChangeT09");
		}

		BtnHantei ();
	}

	// 暗号の合否判定のメソッド
	void BtnHantei(){		// 暗号が変更された場合にはここを通す
		// The code is 3, 6, 1, 9 for buttons 1 to 4, and SE_004 plays each time a press lands on
		// it.
		if(btnhen01==3&&btnhen02==6&&btnhen03==1&&btnhen04==9 ){ // 暗証番号をもし合えば
			GameObject.Find ("SoundManegers").SendMessage ("SE_004");
			GameObject signal01 = GameObject.Find ("signal01");  // シグナルを変更して
			// Dark green marks the code as correct, and the else branch paints signal01 red.
			signal01.GetComponent<Renderer>().material.color = new Color (0.2f, 0.4f, 0f, 1f);
			UnRockFlug = true;   // ドアを開けられるフラグを立てる
		} else {
			GameObject signal01 = GameObject.Find ("signal01");
			signal01.GetComponent<Renderer>().material.color = new Color (0.8f, 0f, 0f, 1f);
			UnRockFlug = false;
		}

	}

	
	// 配電盤を押してのなかみ
	void Plant01 () {	// 配電盤を押して
		GameObject.Find ("SoundManegers").SendMessage ("SE_006");
		GameObject.Find ("Plant01").GetComponent < BoxCollider> ().enabled = false;  // コリジョンが二つあり、二回反応するので阻止
		GameObject Plants01 = GameObject.Find("Plant01");
		// The new target is built from the current x, so the plate moves 0.05 while lifting to 1.3
		// and 0.05 more while dropping back to 1.06. That is a net +0.1 in x per press.
		Plants01.transform.DOLocalMove(new Vector3(Plants01.transform.localPosition.x + 0.05f, 1.3f,Plants01.transform.localPosition.z),0.1f);  // 押し出した物を持ち上げながら横へずらす
		// The 0.2 s delay lets the 0.1 s lift finish before the next step reads localPosition.
		Invoke ("Plant01Chien01", 0.2f);  // 0.2秒後に以下のコードを起動させる
	}

	void Plant01Chien01 () {   // ０.２秒後
		GameObject Plants01 = GameObject.Find("Plant01");
		Plants01.transform.DOLocalMove(new Vector3(Plants01.transform.localPosition.x + 0.05f, 1.06f,Plants01.transform.localPosition.z),0.1f);   // 横へずらしながら定位置の高さに戻す
		Invoke ("Plant01Chien02", 0.1f);
	}

	void Plant01Chien02 () {   // 0.1秒後
		// The collider returns after about 0.3 s in total, so presses inside that window are
		// ignored.
		GameObject.Find ("Plant01").GetComponent < BoxCollider> ().enabled = true;  // コリジョンを復活
	}

	// 配電盤２つ目　以下、上記の説明文と同文の挙動（逆方向へずらす）
	void Plant02 () {
		GameObject.Find ("SoundManegers").SendMessage ("SE_006");
		GameObject.Find ("Plant02").GetComponent < BoxCollider> ().enabled = false;
		GameObject Plants02 = GameObject.Find("Plant02");
		// Mirrors Plant01 with -0.05 steps, so each press moves Plant02 by -0.1 in x.
		Plants02.transform.DOLocalMove(new Vector3(Plants02.transform.localPosition.x - 0.05f, 1.3f,Plants02.transform.localPosition.z),0.1f);
		Invoke ("Plant02Chien01", 0.2f);
	}
	
	void Plant02Chien01 () {
		GameObject Plants02 = GameObject.Find("Plant02");
		Plants02.transform.DOLocalMove(new Vector3(Plants02.transform.localPosition.x - 0.05f, 1.06f,Plants02.transform.localPosition.z),0.1f);
		Invoke ("Plant02Chien02", 0.1f);
	}
	
	void Plant02Chien02 () {
		GameObject.Find ("Plant02").GetComponent < BoxCollider> ().enabled = true;
	}

	
	// 配電盤が配置を満たすかのメソッド
	void SwitchBtn1 () {
		GameObject Plants01 = GameObject.Find("Plant01");
		// Example: a plate at x 1.5 passes after three presses of Plant01 (1.6, 1.7, 1.8). At 1.7
		// nothing happens and no sound plays.
		if (Plants01.transform.localPosition.x >= 1.78f) {  // 配電盤１が配置に達していれば
			GameObject.Find ("SoundManegers").SendMessage ("SE_010");
			GameObject Kuragari = GameObject.Find ("Kuragari");
			// Height 2.4 brings Kuragari into view, and SwitchBtn2 moves it back down to -10.
			Kuragari.transform.position= new Vector3 (0f, 2.4f, -5f);  // かくしていたモノを表す
		}
	}

	
	void SwitchBtn2 () {
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		GameObject Kuragari = GameObject.Find ("Kuragari");
		// This runs without checking either plate, so a press here hides Kuragari every time.
		Kuragari.transform.position = new Vector3 (0f, -10f, -5f);   // 配電盤２を満たすのは無理なので、常に非表示にしておく
	}

	
	public void ItemSelect02(){	//アイテム02が選択されたとき
		if(Item02==1){
			// Clearing all selections first means only this item ends at 2; pressing an item that
			// is already selected returns it to 1.
			Sentakukaijyo ();
			Item02=2;		//他を未所持にし、選択＝２
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item02").SendMessage ("ChangeSp02");   // 引数を変更して選択中の画像にする
		}else if(Item02==2){
			Item02=1;		//空白にし、未所持＝1
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item02").SendMessage ("ChangeSp01");
		}
	}


	public void ItemSelect04(){	//アイテム04もアイテム02と同じ
		if(Item04==1){
			Sentakukaijyo ();
			Item04=2;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item04").SendMessage ("ChangeSp02");
		}else if(Item04==2){
			Item04=1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item04").SendMessage ("ChangeSp01");
		}
	}


	public void ItemSelect05(){		//アイテム05もアイテム02と同じ
		if(Item05==1){
			Sentakukaijyo ();
			Item05=2;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item05").SendMessage ("ChangeSp02");
		}else if(Item05==2){
			Item05=1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item05").SendMessage ("ChangeSp01");
		}
	}

	
	/// <summary>
	/// Only selected items get ChangeSp01, so unselected sprites are not resent. No sound plays
	/// here because each caller plays SE_001 itself.
	/// </summary>
	void Sentakukaijyo(){		//選択を解除するとき
		if(Item02==2){		//選択済みのとき
			Item02=1;		//未選択にし、未選択＝１
			GameObject.Find ("Item02").SendMessage ("ChangeSp01");
		}
		if(Item04==2){		//アイテム04でも同文
			Item04=1;		
			GameObject.Find ("Item04").SendMessage ("ChangeSp01");
		}
		if(Item05==2){ 	//アイテム05でも同文
			Item05=1;		
			GameObject.Find ("Item05").SendMessage ("ChangeSp01");
		}
	}
	
}
