/*
 * Runs stage 28's puzzle, where one of five items can be selected and touch handlers on scene
 * objects react to whichever item is selected. Each item flag uses 0 for not yet available, 1 for
 * available, and 2 for selected; Item05 also uses 3 after it has been used and 4 for that used
 * item selected. Using item 1 in Itemget01 makes item 2 available and enables Toub03, and Toub03
 * makes item 5 available. Touching Toub01 with item 5 selected sets UnRockFlug, so Dooor can
 * rotate DoorRotate, and ClearFlug then sends StageClear once the angle passes 100. Scene objects
 * are found by name and driven through SendMessage and DOTween tweens.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Stage28 : MonoBehaviour {

	//しかけのフラグ
	//引かれてる状態か
	bool UnRockFlug;

	//ドア（壁）が開いてるか
	bool DoorOpenFlug;

	//機能制限用フラグ
	int Item01 = 1;
	/// <summary>
	/// Item02 starts at 0, and no branch of ItemSelect02 matches 0, so the item cannot be selected
	/// until Itemget01 sets it to 1.
	/// </summary>
	int Item02;
	int Item03 = 1;
	int Item04 = 1;

	/// <summary>
	/// Item05 also starts at 0 and becomes 1 in Toub03; after it is used in Toub01 it moves to 3,
	/// and ItemSelect05 then toggles it between 3 and 4.
	/// </summary>
	int Item05;

	//じいさんタッチ中
	bool OyajiTouch;


	/// <summary>
	/// Physics.gravity is a global setting, so each stage sets it again when it starts.
	/// </summary>
	void Start () {

		//重力を設定(必ずやる)
		Physics.gravity = new Vector3 (0, -9.81f, 0);

		int StageSave = PlayerPrefs.GetInt ("Stages");
		// The saved stage is only raised, so replaying an earlier stage never lowers a higher
		// saved value; a missing key reads as 0 and is raised to 28.
		if (StageSave < 28) {
			PlayerPrefs.SetInt ("Stages", 28);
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
			// Dooor's tween targets 110 degrees, so the 100 threshold passes once the door has
			// rotated most of the way.
			GameObject.Find ("UIEventHandler").SendMessage ("StageClear", "LoadStage29");
		}
	}

	//行く手を遮る壁の挙動
	void Dooor(){

		//引かれてる状態ならば...
		if (UnRockFlug) {

			//ドアが空いてない状態ならば...
			if (DoorOpenFlug == false) {

				//ドアフラグON
				DoorOpenFlug = true;

				//効果音
				GameObject.Find ("SoundManegers").SendMessage("SE_004");

				//回転オブジェクトを取得
				GameObject DoorRotate = GameObject.Find ("DoorRotate");

				//DO制御
				DoorRotate.transform.DORotate (new Vector3 (0, 110, 0), 0.3f, RotateMode.Fast);

			}

			//引かれてない状態ならば...
		} else {

			//効果音
			GameObject.Find ("SoundManegers").SendMessage ("SE_005");

		}

	}

	//じいさん用のタッチ管理スクリプト
	//顔をタッチしたときに処理が始まります
	void Toub01(){

		// OyajiTouch blocks new touches until Chien001 clears it 0.8 seconds later. Item04 is
		// checked before Item05, and with neither selected the default branch runs, firing the
		// pachinko first if Item03 is selected.
		if (OyajiTouch == false) {

			OyajiTouch = true;

		
			//アイテム４のフラグがON
			if (Item04 == 2) {

				//効果音・・・ライター点火音
				GameObject.Find("SoundManegers").SendMessage("SE_016");

				//じいさんのアニメ用オブジェクト
				GameObject Goppachi = GameObject.Find ("Goppachi");

				//ANIME呼出
				Goppachi.GetComponent<Animator> ().SetBool ("Touch01", true);

				//点火エフェクト呼出
				GameObject Pfab = (GameObject)Resources.Load ("Fire002");
				// The effect prefab is loaded by name from Resources and spawned at a fixed world
				// position.
				Instantiate (Pfab, new Vector3 (-0.145f, 1.08f, 2.2f), Quaternion.identity);

				//オヤジモーション復帰タイマー
				Invoke ("Chien001", 0.8f);
				//アイテム５のフラグON
			} else if (Item05 == 2) {

				//効果音
				GameObject.Find ("SoundManegers").SendMessage ("SE_023");

				//アイテムフラグ変更
				Item05 = 3;
				// Value 3 marks item 5 as used; ChangeSp03 shows that state on its button. This
				// branch schedules no Chien001, so OyajiTouch stays true and later calls do
				// nothing.
				GameObject.Find ("Item05").SendMessage ("ChangeSp03");

				//じいさん用オブジェクト削除
				Destroy (GameObject.Find ("Yamada"));
				// Together with UnRockFlug below, this is what lets Dooor open the door instead of
				// playing SE_005.
				Destroy (GameObject.Find ("Toub01"));

				//引かれてる状態ON
				UnRockFlug = true;



			} else {

				//パチンコアイテムフラグが有効ならば...
				if (Item03 == 2) {
					//ブレット発射
					PHassya ();
				}

				//効果音
				GameObject.Find ("SoundManegers").SendMessage ("SE_017");

				//じいさんのアニメ用オブジェクト
				GameObject Goppachi = GameObject.Find ("Goppachi");

				//ANIME呼出
				Goppachi.GetComponent<Animator> ().SetBool ("Touch01", true);

				//オヤジモーション復帰タイマー
				Invoke ("Chien001", 0.8f);
			}
		}
	}

	/// <summary>
	/// Ends a touch: clears the guard that Toub01 set and stops the Touch01 animation.
	/// </summary>
	void Chien001(){
		//オヤジタッチフラグOFF
		OyajiTouch = false;

		//じいさん用ANIMEオブジェクト
		GameObject Goppachi = GameObject.Find ("Goppachi");

		//ANIME停止用
		Goppachi.GetComponent<Animator> ().SetBool ("Touch01", false);
	
	}

	//カベに当たった
	void BuletHit(){

		//打撃音　玉がはじける音
		GameObject.Find ("SoundManegers").SendMessage("SE_020");

	}


	//アイテム１を使ったときの取得処理
	void Itemget01(){

		//フラグ有効化中
		if (Item01 == 2) {
			
			//効果音
			GameObject.Find("SoundManegers").SendMessage("SE_002");

			//アイテム２を使用可能に
			Item02 = 1;
			//アイテム２の表示変更
			GameObject.Find("Item02").SendMessage("ChangeSp01");

			//Toub03のタッチ用コライダー
			BoxCollider Toub03Collider = GameObject.Find ("Toub03").GetComponent<BoxCollider> ();
			//タッチ可能にする
			Toub03Collider.enabled = true;

			//役目終了につき削除
			Destroy (GameObject.Find ("Itemget01"));

		}else{

			//効果音・・・アイテムボタン操作音
			GameObject.Find("SoundManegers").SendMessage("SE_011");
		}


	}


	/// <summary>
	/// Reached through the Toub03 collider that Itemget01 enables. Setting Item05 to 1 lets
	/// ItemSelect05 select item 5.
	/// </summary>
	void Toub03(){

		//効果音
		GameObject.Find("SoundManegers").SendMessage("SE_002");

		//アイテム５を使用可能に
		Item05 = 1;

		//アイテムフラグ変更可能
		GameObject.Find("Item05").SendMessage("ChangeSp01");

		//役目終了につき削除
		Destroy (GameObject.Find ("peropero02"));
		// Destroying Toub03 means this runs once.
		Destroy (GameObject.Find ("Toub03"));


	}


	//ブラスチックパーツを押した時の挙動
	void Plant01(){

		//パチンコ発射
		PHassya ();



		//押し込み用オブジェクトを取得
		GameObject Plant01 = GameObject.Find("Plant01");
		//押し込み用オブジェクトのＹ座標が1.07以下であるならば...
		if (Plant01.transform.localPosition.y <= 1.07f) {

			//効果音
			GameObject.Find("SoundManegers").SendMessage("SE_006");

			//DO・・・押し込む動き
			Plant01.transform.DOLocalMove(new Vector3(Plant01.transform.localPosition.x,1.3f,Plant01.transform.localPosition.z),0.1f,false);

			//戻し処理制御
			Invoke("Plant01Chien01",0.2f);
		}
	}

	//ブラスチックパーツの戻し処理
	void Plant01Chien01(){

		//押し込み用オブジェクトを取得
		GameObject Plant01 = GameObject.Find("Plant01");

		//DO・・・もとの位置に戻す
		Plant01.transform.DOLocalMove(new Vector3(Plant01.transform.localPosition.x,1.06f,Plant01.transform.localPosition.z),0.1f,false);
	
	}


	//2つめのブラスチックパーツをおした時の挙動
	void Plant02(){

		//パチンコ発射
		PHassya ();


		//押し込み用オブジェクトを取得
		GameObject Plant02 = GameObject.Find("Plant02");

		//押し込み用オブジェクトのＹ座標が1.07以下であるならば...
		if (Plant02.transform.localPosition.y <= 1.07f) {

			//効果音
			GameObject.Find("SoundManegers").SendMessage("SE_006");

			//DO・・・押し込む
			Plant02.transform.DOLocalMove(new Vector3(Plant02.transform.localPosition.x,1.3f,Plant02.transform.localPosition.z),0.1f,false);

			//戻し制御
			Invoke("Plant02Chien01",0.2f);

		}
	}

	//2つめのブラスチックパーツの戻し処理
	void Plant02Chien01(){

		//押し込み用オブジェクトを取得
		GameObject Plant02 = GameObject.Find("Plant02");

		//　DO・・・もとの位置に戻す
		Plant02.transform.DOLocalMove(new Vector3(Plant02.transform.localPosition.x,1.06f,Plant02.transform.localPosition.z),0.1f,false);

	}


	//三角くん用のスクリプト
	void sankakucoon(){

		//三角オブジェ
		GameObject sankakucoon = GameObject.Find ("sankakucoon");

		//Y座標が0.01以下の場合は押す
		if (sankakucoon.transform.localPosition.y <= 0.01f) {

			//効果音
			GameObject.Find("SoundManegers").SendMessage("SE_006");

			//DO・・・move
			sankakucoon.transform.DOLocalMove(new Vector3(sankakucoon.transform.localPosition.x,0.3f,sankakucoon.transform.localPosition.z),0.1f,false);

			//戻し用
			Invoke("sankakucoonChien",0.6f);
		}

	}

	/// <summary>
	/// Returns the triangle to y 0 after 0.6 seconds. Until then sankakucoon ignores presses,
	/// because it only acts when y is at most 0.01.
	/// </summary>
	void sankakucoonChien(){

		//三角オブジェ
		GameObject sankakucoon = GameObject.Find ("sankakucoon");

		//DO・・・move　標準位置へ
		sankakucoon.transform.DOLocalMove(new Vector3(sankakucoon.transform.localPosition.x,0,sankakucoon.transform.localPosition.z),0.1f,false);

	}


	//カメラを移動してYajiActiveを呼ぶ
	void Toub02(){

		//効果音
		GameObject.Find ("SoundManegers").SendMessage ("SE_001");

		//DO・・・カメラ移動系動き
		GameObject MainCamera = GameObject.Find ("MainCamera");
		// The move and the rotation both take 0.5 seconds and run at the same time.
		MainCamera.transform.DOLocalMove (new Vector3 (0.23f, 1.6f, -2.7f), 0.5f, false);
		MainCamera.transform.DORotate (new Vector3 (40, 25, 0), 0.5f, RotateMode.Fast);

		//少し遅らせて呼出
		Invoke ("YajiActive", 0.3f);

	}

	//UIEventHandlerへ通知
	void YajiActive(){

		GameObject UI = GameObject.Find ("UIEventHandler");
		// YajiActive is invoked 0.3 seconds after Toub02, so this notice arrives while the camera
		// is still moving.
		UI.SendMessage ("YajiActive");

	}




	//各ブロックに当たったらパチンコ発射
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


	//パチンコ工場・・・ぶれっとファクトリー
	void PHassya(){

		//アイテムフラグ有効化してなければ作動しない
		if (Item03 == 2) {
			// Only Pachinkodai does the firing; this method just gates it on item 3 being
			// selected.
			GameObject.Find ("Pachinkodai").SendMessage ("Hassya");
		}
	}




	//アイテムボタン処理システムと呼出元レベルデザインボタン
	public void ItemSelect01(){

		// A 1 (available) becomes 2 (selected) and a 2 goes back to 1; any other value does
		// nothing.
		if (Item01 == 1) {

			// Runs before the flag is set to 2, so the item being selected is not cleared again.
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

		// While Item02 is still 0 (before Itemget01), neither branch matches and the press is
		// ignored.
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

		// Two pairs share one button: 1 and 2 before item 5 is used, 3 and 4 after. The values 0
		// (not yet available) and any others are ignored.
		if (Item05 == 1) {
			Sentakukaijyo ();

			Item05 = 2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item05").SendMessage("ChangeSp02");

		}else if(Item05 == 2){
			Item05 = 1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item05").SendMessage("ChangeSp01");

		}else if(Item05 == 3){
			// Deselects the other items before the used item 5 becomes selected (4).
			Sentakukaijyo ();

			Item05 = 4;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item05").SendMessage("ChangeSp04");

		}else if(Item05 == 4){
			Item05 = 3;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item05").SendMessage("ChangeSp03");
		}
	}


	//アイテム選択・・・５つ中１つしか選べない様にする機能
	void Sentakukaijyo(){

		//各アイテムが有効の場合
		if (Item01 == 2) {
			// Each selected flag goes back to its unselected value (2 to 1, and Item05's 4 to 3),
			// so no item is selected afterwards and the caller can select exactly one.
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
			
		// Item05 uses else-if because it holds only one of its states at a time.
		if (Item05 == 2) {
			Item05 = 1;
			GameObject.Find ("Item05").SendMessage ("ChangeSp01");

		}else if(Item05 == 4){

			Item05 = 3;
			GameObject.Find ("Item05").SendMessage ("ChangeSp03");
		}
	}
}
