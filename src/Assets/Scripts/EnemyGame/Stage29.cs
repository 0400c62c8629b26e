/*
 * Runs stage 29's puzzle: the pachinko is fired into three lights, and three buttons are each set
 * to one of six patterns. Btnhanbetsu runs after every button press and sets UnRockFlug only when
 * the patterns are 6, 4 and 3 and all three lights have been hit, turning signal01 green or red.
 * Dooor then rotates the door only if UnRockFlug is set and both sliders are fully apart, and
 * after that it disables the buttons and sliders. ClearFlug sends StageClear once the door angle
 * passes 100. Item selection follows the same one-at-a-time scheme as stage 28, with only the
 * states 1 and 2.
 */
using UnityEngine;
using DG.Tweening;


public class Stage29 : MonoBehaviour {

	//しかけのフラグ
	//引かれてる状態か
	bool UnRockFlug;

	//ドア（壁）が開いてるか
	bool DoorOpenFlug;


	/// <summary>
	/// Counts light hits from 0 to 3. Each BuletHit handler destroys its own target, so each light
	/// adds one.
	/// </summary>
	int tento;

	//アイテムの機能制限用フラグ
	int Item01 = 1;
	/// <summary>
	/// All five items start available here, so any of them can be selected from the start.
	/// </summary>
	int Item02 = 1;
	int Item03 = 1;

	int Item04 = 1;
	int Item05 = 1;


	//ボタンの絵柄番号
	int btnhen01 = 1;
	/// <summary>
	/// Pattern numbers run from 1 to 6, and 1 shows ChangeT00.
	/// </summary>
	int btnhen02 = 1;
	int btnhen03 = 1;

	/// <summary>
	/// Physics.gravity is global, so it is set again here.
	/// </summary>
	void Start () {

		//重力を設定(必ずやる)
		Physics.gravity = new Vector3 (0, -9.81f, 0);

		int StageSave = PlayerPrefs.GetInt ("Stages");
		// The saved stage is only raised; a missing key reads as 0.
		if (StageSave < 29) {
			PlayerPrefs.SetInt ("Stages", 29);
		}
	}

	// Update is called once per frame
	void Update () {

	}

	//クリア判定
	void ClearFlug(){

		//回転制御オブジェクトを取得
		GameObject DoorRotate = GameObject.Find ("DoorRotate");

		//回転度数が一定になったら移行
		if (DoorRotate.transform.localEulerAngles.y > 100) {
			// The door tween ends at 110 degrees, so this passes once the door is mostly open.
			GameObject.Find ("UIEventHandler").SendMessage ("StageClear", "LoadStage30");
		}
	}

	//行く手を遮る壁の挙動
	void Dooor(){


		// The slider positions are checked in world space, not local space.
		GameObject Slider1 = GameObject.Find ("Slider01");
		GameObject Slider2 = GameObject.Find ("Slider02");


		//引かれてる状態ならば...
		if (UnRockFlug) {

			//スライダーが両端まで開いているか
			if (Slider1.transform.position.x <= -4.04f) {
				// Both sliders must be at or beyond 4.04 from the centre on opposite sides
				// (Slider01 at -4.04 or less, Slider02 at 4.04 or more); otherwise SE_005 plays.
				if (Slider2.transform.position.x >= 4.04f) {
							
					//ドアが空いてない状態ならば...
					if (DoorOpenFlug == false) {

						//ドアフラグON
						DoorOpenFlug = true;

						//効果音
						GameObject.Find ("SoundManegers").SendMessage ("SE_004");

						//回転オブジェクトを取得
						GameObject DoorRotate = GameObject.Find ("DoorRotate");

						//DO制御
						DoorRotate.transform.DORotate (new Vector3 (0, 110, 0), 0.3f, RotateMode.Fast);

						//ドアが開いたらボタンとスライダーを効かないようにする
						GameObject.Find ("Btn01").GetComponent<BoxCollider> ().enabled = false;
						// Disabling these colliders keeps a button press from running Btnhanbetsu
						// and clearing UnRockFlug after the door has opened.
						GameObject.Find ("Btn02").GetComponent<BoxCollider> ().enabled = false;
						GameObject.Find ("Btn03").GetComponent<BoxCollider> ().enabled = false;

						GameObject.Find ("Slider01").GetComponent<BoxCollider> ().enabled = false;
						GameObject.Find ("Slider02").GetComponent<BoxCollider> ().enabled = false;
	
					}

				} else {
					//効果音
					GameObject.Find ("SoundManegers").SendMessage ("SE_005");
				}
			} else {
				//効果音
				GameObject.Find ("SoundManegers").SendMessage ("SE_005");
			}

			//引かれてない状態ならば...
		} else {

			//効果音
			GameObject.Find ("SoundManegers").SendMessage ("SE_005");

		}

	}


	//ライトにヒット
	//LightsHit01

	void BuletHit01(){

		//ライトに当たった数
		tento++;

		//ライトヒット効果音
		GameObject.Find("SoundManegers").SendMessage("SE_012");

		//当たった時のエフェクト
		GameObject LightsHitss = GameObject.Find ("LightsHitSS01");
		// The effect object is moved to a fixed point near the light that was hit.
		LightsHitss.transform.position = new Vector3 (-1.5f, 3.5f, 2f);

		//一回だけ当たるように消し去る
		Destroy (GameObject.Find ("LightsHit01"));


	}

	//LightsHit02
	void BuletHit02(){

		// tento is only checked in Btnhanbetsu, so a button must be pressed after the third hit
		// for that hit to count.
		tento++;
		//ライトヒット効果音
		GameObject.Find("SoundManegers").SendMessage("SE_012");

		//当たった時のエフェクト
		GameObject LightsHitss = GameObject.Find ("LightsHitSS02");
		LightsHitss.transform.position = new Vector3 (0f, 3.5f, 2f);

		//一回だけ当たるように消し去る
		Destroy (GameObject.Find ("LightsHit02"));


	}

	//LightsHit03
	void BuletHit03(){

		tento++;
		//ライトヒット効果音
		GameObject.Find("SoundManegers").SendMessage("SE_012");

		//当たった時のエフェクト
		GameObject LightsHitss = GameObject.Find ("LightsHitSS03");
		LightsHitss.transform.position = new Vector3 (1.5f, 3.5f, 2f);

		//一回だけ当たるように消し去る
		Destroy (GameObject.Find ("LightsHit03"));


	}


	//ボタン１を押したときの処理
	void Btn01(){

		//効果音
		GameObject.Find("SoundManegers").SendMessage("SE_010");


		//変数btnhen01の数字で絵柄が変わる
		btnhen01 ++;
		// The value wraps after 6: for example, 6 becomes 7, resets to 1, and ChangeT00 is sent.
		if (btnhen01 == 7) {
			btnhen01 = 1;
		}

		// Values 1 to 6 map to ChangeT00 to ChangeT05.
		switch (btnhen01) {

		case 1:
			GameObject.Find ("Btn01").SendMessage ("ChangeT00");
			break;

		case 2:
			GameObject.Find ("Btn01").SendMessage ("ChangeT01");
			break;

		case 3:
			GameObject.Find ("Btn01").SendMessage ("ChangeT02");
			break;

		case 4:
			GameObject.Find ("Btn01").SendMessage ("ChangeT03");
			break;

		case 5:
			GameObject.Find ("Btn01").SendMessage ("ChangeT04");
			break;

		case 6:
			GameObject.Find ("Btn01").SendMessage ("ChangeT05");
			break;


		}

		//ボタン判別
		Btnhanbetsu ();


	}



	//ボタン２を押したときの処理
	void Btn02(){

		//効果音
		GameObject.Find("SoundManegers").SendMessage("SE_010");


		//変数btnhen02の数字で絵柄が変わる
		btnhen02 ++;
		if (btnhen02 == 7) {
			btnhen02 = 1;
		}

		switch (btnhen02) {

		case 1:
			GameObject.Find ("Btn02").SendMessage ("ChangeT00");
			break;

		case 2:
			GameObject.Find ("Btn02").SendMessage ("ChangeT01");
			break;

		case 3:
			GameObject.Find ("Btn02").SendMessage ("ChangeT02");
			break;

		case 4:
			GameObject.Find ("Btn02").SendMessage ("ChangeT03");
			break;

		case 5:
			GameObject.Find ("Btn02").SendMessage ("ChangeT04");
			break;

		case 6:
			GameObject.Find ("Btn02").SendMessage ("ChangeT05");
			break;


		}

		//ボタン判別
		Btnhanbetsu ();


	}


	//ボタン３を押したときの処理
	void Btn03(){

		//効果音
		GameObject.Find("SoundManegers").SendMessage("SE_010");


		//変数btnhen03の数字で絵柄が変わる
		btnhen03++;
		if (btnhen03 == 7) {
			btnhen03 = 1;
		}

		switch (btnhen03) {

		case 1:
			GameObject.Find ("Btn03").SendMessage ("ChangeT00");
			break;

		case 2:
			GameObject.Find ("Btn03").SendMessage ("ChangeT01");
			break;

		case 3:
			GameObject.Find ("Btn03").SendMessage ("ChangeT02");
			break;

		case 4:
			GameObject.Find ("Btn03").SendMessage ("ChangeT03");
			break;

		case 5:
			GameObject.Find ("Btn03").SendMessage ("ChangeT04");
			break;

		case 6:
			GameObject.Find ("Btn03").SendMessage ("ChangeT05");
			break;


		}
		//ボタン判別
		Btnhanbetsu ();


	}

	//ボタン判別用
	void Btnhanbetsu(){

		//絵柄の組み合わせが正解で、ライトに3回当てていれば...
		if (btnhen01 == 6 && btnhen02 == 4 && btnhen03 == 3 && tento == 3) {

			//効果音
			GameObject.Find ("SoundManegers").SendMessage ("SE_004");


			//信号を緑に変更
			GameObject signal01 = GameObject.Find ("signal01");
			// The combination is right and tento is 3: the signal turns green and Dooor is
			// unlocked.
			signal01.GetComponent<Renderer> ().material.color = new Color (0.2f, 0.4f, 0, 1);

			//回る壁移転可能フラグがＯＮ
			UnRockFlug = true;

		} else {

			//信号を赤に変更
			GameObject signal01 = GameObject.Find ("signal01");
			// Any press that leaves the combination wrong locks the door again, even if it was
			// open to unlock before.
			signal01.GetComponent<Renderer> ().material.color = new Color (0.8f, 0, 0, 1);

			//回る壁移転可能フラグがＯＦＦ
			UnRockFlug = false;

		}

	}



	//各オブジェクトに当たったらパチンコ発射
	void Kabeblocker01(){
		// These handlers only fire when Item03 is selected, because PHassya checks it.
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
	void Slider01(){
		PHassya ();
	}
	void Slider02(){
		PHassya ();
	}
	void LightsHit01(){
		PHassya ();
	}
	void LightsHit02(){
		PHassya ();
	}
	void LightsHit03(){
		PHassya ();
	}



	//パチンコ工場・・・ぶれっとファクトリー
	void PHassya(){

		//アイテムフラグ有効化してなければ作動しない
		if (Item03 == 2) {
			// The firing itself is done by Pachinkodai; this method only checks that item 3 is
			// selected.
			GameObject.Find ("Pachinkodai").SendMessage ("Hassya");
		}
	}



	//アイテムボタン処理システムと呼出元レベルデザインボタン
	public void ItemSelect01(){

		// A 1 becomes 2 (selected) and a 2 goes back to 1.
		if (Item01 == 1) {

			// Runs before the flag is set to 2, so the item being selected is not cleared.
			Sentakukaijyo ();

			Item01 = 2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item01").SendMessage("ChangeSp02");

		}else if(Item01 == 2){

			Item01 = 1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item01").SendMessage("ChangeSp01");
		}
	}


	public void ItemSelect02(){

		if (Item02 == 1) {
			Sentakukaijyo ();

			Item02 = 2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item02").SendMessage("ChangeSp02");

		}else if(Item02 == 2){
			Item02 = 1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item02").SendMessage("ChangeSp01");
		}
	}


	public void ItemSelect03(){

		if (Item03 == 1) {
			Sentakukaijyo ();

			Item03 = 2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item03").SendMessage("ChangeSp02");

		}else if(Item03 == 2){
			Item03 = 1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item03").SendMessage("ChangeSp01");
		}
	}


	public void ItemSelect04(){

		if (Item04 == 1) {
			Sentakukaijyo ();

			Item04 = 2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item04").SendMessage("ChangeSp02");

		}else if(Item04 == 2){
			Item04 = 1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item04").SendMessage("ChangeSp01");
		}
	}


	public void ItemSelect05(){

		// Item05 uses only the states 1 and 2 in this stage.
		if (Item05 == 1) {
			Sentakukaijyo ();

			Item05 = 2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item05").SendMessage("ChangeSp02");

		}else if(Item05 == 2){
			Item05 = 1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item05").SendMessage("ChangeSp01");
		}
	}



	//アイテム選択・・・５つ中１つしか選べない様にする機能
	void Sentakukaijyo(){

		//各アイテムが有効の場合
		if (Item01 == 2) {
			// Every selected item goes back to 1, leaving the caller to select exactly one.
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
