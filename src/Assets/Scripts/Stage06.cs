/*
 * Runs a stage whose main controls stay locked until a box sequence raises the scene. Touching
 * boxes in the order 001, 003, 005, 004, 002 advances tottehen; after the last box two delayed
 * steps move the boxes and floor and then set seriagari. Dooor, the four code buttons and Toub01
 * all do nothing until seriagari is true. The code digits cycle 1 to 4 and must read 1-4-3-2 for
 * BtnHanbetsu to set UnRockFlug, which lets Dooor open the door. Item selection follows the same
 * 1/2 scheme as the earlier stage.
 */
using UnityEngine;
using DG.Tweening;

public class Stage06 : MonoBehaviour
{
	bool UnRockFlug;		//アンロックのフラグ
	bool DoorOpenFlug;		//ドアをひらいたフラグ

	int Item01;		//アイテム01の選択状態
	int Item03;     // 01同文章、アイテム03の選択状態
	int Item02 = 1; //01同文章、アイテム02の選択状態
	int Item04 = 1; //01同文章、アイテム04の選択状態
	int Item05 = 1; //01同文章、アイテム05の選択状態

	/// <summary>
	/// Digits start at 1 and cycle 1 to 4, so button 1 already shows its correct value at the
	/// start.
	/// </summary>
	int btnhen01=1;	//鍵01の変数
	int btnhen02=1;	//鍵02の変数
	int btnhen03=1;	//鍵03の変数
	int btnhen04=1;	//鍵04の変数

	/// <summary>
	/// Counts from 0 to 5, and each Totte method runs only when the count equals that box's place
	/// in the touch order.
	/// </summary>
	int tottehen;   // 屋根の登場変数

	/// <summary>
	/// Set only in TotteChien2 and never cleared, so the stage stays unlocked once the rise ends.
	/// </summary>
	bool seriagari;  // 迫り上がりか終わったかのフラグ
	/// <summary>
	/// Blocks Toub02 while the gesture plays, and Chien001a clears it.
	/// </summary>
	bool OyajiTouch;  // オヤジのタッチフラグ


	void Start () {
		Physics.gravity = new Vector3 (0f, -9.81f, 0f);		//重力の設定

		// A missing key reads as 0 and becomes 6; a higher stored value is kept because it is only
		// ever raised.
		int stagelock = PlayerPrefs.GetInt ("Stages");		//ステージクリアのリセットを阻止。
		if (stagelock < 6) {
			PlayerPrefs.SetInt ("Stages", 6);}

	}

	void Update () {

	}
	
	void ClearFlug(){		// ステージクリアに使われるメソッド
		GameObject Doors = GameObject.Find("DoorRotate");
		// Same yaw check as the door tween target of 110, here sending "LoadStage07".
		if(Doors.transform.localEulerAngles.y > 100){
			GameObject.Find ( "UIEventHandler").SendMessage ("StageClear", "LoadStage07");
		}
	}

	// ドアのボタンを押して
	void Dooor(){
		// Before the rise ends a press does nothing at all, not even the SE_005 sound.
		if(seriagari){  // オヤジが迫り上がり終わったあとに押して
			if (UnRockFlug) {   // もしアンロックフラグが有効だったら
				if (!DoorOpenFlug) {  // もしドアが開いておらず
					DoorOpenFlug = true;   // ドアを開けられるフラグを立てて
					GameObject.Find ("SoundManegers").SendMessage ("SE_004");
					GameObject Doors = GameObject.Find ("DoorRotate");
					Doors.transform.DORotate (new Vector3 (0f, 110f, 0f), 0.3f, RotateMode.Fast);   // ドアを開く

					GameObject.Find ("Btn01").GetComponent < BoxCollider> ().enabled = false;  //　暗証番号変更ボタン全部の当たりコリジョンを消し
					GameObject.Find ("Btn02").GetComponent < BoxCollider> ().enabled = false;
					GameObject.Find ("Btn03").GetComponent < BoxCollider> ().enabled = false;
					GameObject.Find ("Btn04").GetComponent < BoxCollider> ().enabled = false;
				}

			} else {
				GameObject.Find ("SoundManegers").SendMessage ("SE_005");
			}
		}
	}
	
	// オヤジをタッチして、ガッツポーズさせるメソッド
	void Toub02 () {
		if (!OyajiTouch) {    // もしタッチしていなかったら
			OyajiTouch = true;   // 過敏に反応しないように、かつ、連動的にタッチしたらならないようにフラグを立て
			GameObject.Find ("SoundManegers").SendMessage ("SE_017");  // 効果音起動
			GameObject Goppachis = GameObject.Find ("Goppachi");
			Goppachis.GetComponent<Animator> ().SetBool("Touch01",true);  // オヤジのアニメを再生し
			// Until Chien001a runs 0.8 s later, further taps fail the flag check and do not
			// restart the animation.
			Invoke ("Chien001a", 0.8f);  // 0.8秒後に以下のコードを呼び出す
		}
	}

	void Chien001a () {  // 0.8秒後タッチフラグ解除とアニメを停止
		// TotteChien2 also schedules this method, so it clears OyajiTouch there too.
		OyajiTouch = false;
		GameObject Goppachis = GameObject.Find ("Goppachi");
		Goppachis.GetComponent<Animator> ().SetBool ("Touch01", false);
	}


	// 暗号文字変更するポタンを押して
	void Btn01 () {	// 暗号のボタンを押して
		if(seriagari){
			GameObject.Find ("SoundManegers").SendMessage ("SE_010");
			// Example: 4 becomes 5 and wraps to 1, sending ChangeT00, and 1 becomes 2, sending
			// ChangeT01. The image index is the value minus one.
			btnhen01 += 1;	// ボタンを押すと数字が変わっていき5になると1に戻す
			if(btnhen01==5){
				btnhen01=1;
			}
			if(btnhen01==1){   // ０～３により画像が変わる
				GameObject.Find ("Btn01").SendMessage ("ChangeT00");
			}else if(btnhen01==2){
				GameObject.Find ("Btn01").SendMessage ("ChangeT01");
			}else if(btnhen01==3){
				GameObject.Find ("Btn01").SendMessage ("ChangeT02");
			}else if(btnhen01==4){
				GameObject.Find ("Btn01").SendMessage ("ChangeT03");}

			BtnHanbetsu ();
		}
	}
	
	
	void Btn02 () {  // 以下、Btn01と文章のみ工程が違うだけで同文
		if(seriagari){
			GameObject.Find ("SoundManegers").SendMessage ("SE_010");
			btnhen02 += 1;
			if(btnhen02==5){
				btnhen02=1;
			}
			if(btnhen02==1){
				GameObject.Find ("Btn02").SendMessage ("ChangeT00");
			}else if(btnhen02==2){
				GameObject.Find ("Btn02").SendMessage ("ChangeT01");
			}else if(btnhen02==3){
				GameObject.Find ("Btn02").SendMessage ("ChangeT02");
			}else if(btnhen02==4){
				GameObject.Find ("Btn02").SendMessage ("ChangeT03");}

			BtnHanbetsu ();
		}
	}
	
	
	void Btn03 () {  // 以下、Btn01と文章のみ工程が違うだけで同文
		if(seriagari){
			GameObject.Find ("SoundManegers").SendMessage ("SE_010");
			btnhen03 += 1;
			if(btnhen03==5){
				btnhen03=1;
			}
			if(btnhen03==1){
				GameObject.Find ("Btn03").SendMessage ("ChangeT00");
			}else if(btnhen03==2){
				GameObject.Find ("Btn03").SendMessage ("ChangeT01");
			}else if(btnhen03==3){
				GameObject.Find ("Btn03").SendMessage ("ChangeT02");
			}else if(btnhen03==4){
				GameObject.Find ("Btn03").SendMessage ("ChangeT03");}

			BtnHanbetsu ();
		}
	}

	void Btn04 () {  // 以下、Btn01と文章のみ工程が違うだけで同文
		if(seriagari){
			GameObject.Find ("SoundManegers").SendMessage ("SE_010");
			btnhen04 += 1;
			if(btnhen04==5){
				btnhen04=1;
			}
			if(btnhen04==1){
				GameObject.Find ("Btn04").SendMessage ("ChangeT00");
			}else if(btnhen04==2){
				GameObject.Find ("Btn04").SendMessage ("ChangeT01");
			}else if(btnhen04==3){
				GameObject.Find ("Btn04").SendMessage ("ChangeT02");
			}else if(btnhen04==4){
				GameObject.Find ("Btn04").SendMessage ("ChangeT03");}

			BtnHanbetsu ();
		}
	}

	void BtnHanbetsu(){		// 暗号判定させるメソッド
		// The code 1, 4, 3, 2 shows on the buttons as the faces ChangeT00, ChangeT03, ChangeT02
		// and ChangeT01.
		if(btnhen01==1&&btnhen02==4&&btnhen03==3&&btnhen04==2 ){  // もし暗号があっていたら
			GameObject.Find ("SoundManegers").SendMessage ("SE_004");
			GameObject signal01 = GameObject.Find ("signal01");
			signal01.GetComponent<Renderer>().material.color = new Color (0.2f, 0.4f, 0f, 1f);  // 表示信号を変更し正解を記し
			UnRockFlug = true;   // ドアオープンフラグを立てる
		} else {
			GameObject signal01 = GameObject.Find ("signal01");
			signal01.GetComponent<Renderer>().material.color = new Color (0.8f, 0f, 0f, 1f);
			UnRockFlug = false;   // 正解していない場合には表示信号を変更し不正解を記す
		}

	}

	void Totte001 () { // 001の箱をタッチすると
		// Each step lowers the touched box to 2.5 and raises the next one to 2.7. A box touched
		// out of turn fails this check and does nothing; for example, at tottehen 2 only Totte005
		// responds.
		if (tottehen == 0) {   // 回数が０だったら
			tottehen += 1;
			GameObject Totte001s = GameObject.Find ("Totte001");
			Totte001s.transform.DOLocalMove (new Vector3 (Totte001s.transform.localPosition.x, 2.5f,Totte001s.transform.localPosition.z), 0.2f);  // 001箱を動かし
			GameObject Totte003s = GameObject.Find ("Totte003");
			Totte003s.transform.DOLocalMove (new Vector3 (Totte003s.transform.localPosition.x, 2.7f,Totte003s.transform.localPosition.z), 0.2f);    // 次の箱003を動かす
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
		}
	}
	
	void Totte003 () {   // 003の箱をタッチすると以下同文章を参照
		if (tottehen == 1) {
			tottehen += 1;
			GameObject Totte003s = GameObject.Find ("Totte003");
			Totte003s.transform.DOLocalMove (new Vector3 (Totte003s.transform.localPosition.x, 2.5f,Totte003s.transform.localPosition.z), 0.2f);
			GameObject Totte005s = GameObject.Find ("Totte005");
			Totte005s.transform.DOLocalMove (new Vector3 (Totte005s.transform.localPosition.x, 2.7f,Totte005s.transform.localPosition.z), 0.2f);
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
		}
	}
	
	void Totte005 () {  // 005の箱をタッチすると以下同文章を参照
		if (tottehen == 2) {
			tottehen += 1;
			GameObject Totte005s = GameObject.Find ("Totte005");
			Totte005s.transform.DOLocalMove (new Vector3 (Totte005s.transform.localPosition.x, 2.5f,Totte005s.transform.localPosition.z), 0.2f);
			GameObject Totte004s = GameObject.Find ("Totte004");
			Totte004s.transform.DOLocalMove (new Vector3 (Totte004s.transform.localPosition.x, 2.7f,Totte004s.transform.localPosition.z), 0.2f);
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
		}
	}
	
	void Totte004 () {  // 004の箱をタッチすると以下同文章を参照
		// The fourth box in the order; it hands the raise on to Totte002, the last box.
		if (tottehen == 3) {
			tottehen += 1;
			GameObject Totte004s = GameObject.Find ("Totte004");
			Totte004s.transform.DOLocalMove (new Vector3 (Totte004s.transform.localPosition.x, 2.5f,Totte004s.transform.localPosition.z), 0.2f);
			GameObject Totte002s = GameObject.Find ("Totte002");
			Totte002s.transform.DOLocalMove (new Vector3 (Totte002s.transform.localPosition.x, 2.7f,Totte002s.transform.localPosition.z), 0.2f);
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
		}
	}
	
	void Totte002 () {  // 002の箱をタッチすると以下同文章を参照
		if (tottehen == 4) {
			tottehen += 1;
			GameObject Totte002s = GameObject.Find ("Totte002");
			// No box is raised at this step, and tottehen becomes 5, so no Totte method can run
			// again.
			Totte002s.transform.DOLocalMove (new Vector3 (Totte002s.transform.localPosition.x, 2.5f,Totte002s.transform.localPosition.z), 0.2f);   // 最後に開いた002の箱を定位置に戻し
			GameObject.Find ("SoundManegers").SendMessage ("SE_004");
			Invoke ("TotteChien1", 0.5f);   // 0.5秒後に屋根の登場開始
		}
	}

	void TotteChien1 () {  // 挙動開始
		GameObject.Find ("SoundManegers").SendMessage ("SE_009");  // 起動効果音
		GameObject Tottes = GameObject.Find ("Tottes");
		// The boxes settle in 0.7 s while the floor takes 1 s, so TotteChien2 fires when the boxes
		// stop, before the floor finishes.
		Tottes.transform.DOLocalMove (new Vector3 (Tottes.transform.localPosition.x, 1.6f,Tottes.transform.localPosition.z), 0.7f);   // 箱全体が定位置に向かう
		GameObject yukaseriagari = GameObject.Find ("yukaseriagari");
		yukaseriagari.transform.DOLocalMove (new Vector3 (yukaseriagari.transform.localPosition.x, -0.1f,yukaseriagari.transform.localPosition.z), 1f);  // 秘密の床以外が沈む。
		Invoke ("TotteChien2", 0.7f);  // 0.7秒後に以下のコードを参照
	}

	void TotteChien2 () {
		seriagari = true;   // 屋根の迫り上がり終了フラグ
		// Toub02's collider is enabled only here, so the touch gesture is reachable only after the
		// rise.
		GameObject.Find ("Toub02").GetComponent < BoxCollider> ().enabled = true;  // オヤジを押せるように設定
		GameObject Goppachis = GameObject.Find ("Goppachi");
		Goppachis.GetComponent<Animator> ().SetBool ("Touch01", true);   // ガッツポーズのアニメ
		Invoke ("Chien001a", 0.8f);   // 0.8秒後にガッツポーズのアニメを停止
	}


	void Toub01 () {  // オヤジをタッチすると
		if(seriagari){  // オヤジが迫り上がったら
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject ManCams = GameObject.Find("MainCamera");
			// The move uses local position and DORotate uses world rotation, both over 0.5 s.
			ManCams.transform.DOLocalMove(new Vector3(-1.4f, 0.8f, 1f),0.5f);  // カメラでオヤジのそばに寄り
			ManCams.transform.DORotate(new Vector3(20f, -5f,0f),0.5f);   // 同じく角度を調整
			// The UI message goes out at 0.3 s, before the 0.5 s camera move ends.
			Invoke ("YajiActive", 0.3f);   // 0.3秒後以下のコードを
		}
	}

	void YajiActive () {   // 0.3秒後
		GameObject.Find ("UIEventHandler").SendMessage("YajiActive");  // UI　OFFコードを起動
	}
	
	public void ItemSelect02(){	//アイテム02が選択されたとき
		if(Item02==1){
			// Clearing all selections first means only this item ends at 2; a second press on a
			// selected item returns it to 1.
			Sentakukaijyo ();
			Item02=2;		//他を未所持にし、選択＝２
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item02").SendMessage ("ChangeSp02");  // 引数を変更して選択中の画像にする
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
	/// Only selected items get ChangeSp01, and no sound plays because the callers play SE_001
	/// themselves.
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
