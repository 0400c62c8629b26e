/*
 * Runs a tilt puzzle stage and a lock that has to be opened before the door. Each frame the
 * device's tilt feeds Physics.gravity. Four one-shot key buttons must all be pressed to fade in a
 * hint. Once the hint shows, four dials are turned in 45° steps, and they unlock when all four
 * reach their target angles. Dooor then swings the door open, and ClearFlug reports the stage
 * clear once the door's angle passes 100°. The item slots are a separate toggle group, and at most
 * one of them is selected at a time.
 */
using UnityEngine;
using DG.Tweening;

public class Stage39 : MonoBehaviour {
	
	/// <summary>
	/// Set only by KaitenbtnHantei and read by Dooor, so a dial turned off its target locks the
	/// door again until it opens.
	/// </summary>
	private bool UnRockFlug;              //勝利条件クリアYES
	/// <summary>
	/// Once true, Dooor does nothing more and WBoxColliderTrue stops re-enabling the dial
	/// colliders.
	/// </summary>
	private bool DoorOpenFlug;            //ドア開ける

	/// <summary>
	/// 1 means not selected and 2 means selected; every slot starts not selected.
	/// </summary>
	private int Item01 = 1;                //アイテム１
	private int Item02 = 1;                //アイテム２
	private int Item03 = 1;                //アイテム３
	private int Item04 = 1;                //アイテム４
	private int Item05;                    //アイテム５
	
	private float acx;                    //加速度センサーX
	private float acy;                    //加速度センサーY

	/// <summary>
	/// Dial angle in degrees, stepped by 45. Dials 1 and 3 start at 0, and dials 2 and 4 start at
	/// 180.
	/// </summary>
	private int btnhen01;                 //ボタン移動位置
	private int btnhen02 = 180;           //ボタン移動位置
	private int btnhen03;                 //ボタン移動位置
	private int btnhen04 = 180;           //ボタン移動位置

	/// <summary>
	/// One flag per key button, set on its first press and never cleared.
	/// </summary>
	private bool kbtnhen01;               //ボタン移動フラグ
	private bool kbtnhen02;               //ボタン移動フラグ
	private bool kbtnhen03;               //ボタン移動フラグ
	private bool kbtnhen04;               //ボタン移動フラグ
	/// <summary>
	/// Set when all four key buttons are down; KaitenbtnHantei will not unlock without it.
	/// </summary>
	private bool Hinthyouji;              //ボタン押し終わり


	//==============================================================
	//初期化
	void Start () {
		// The play plane is X-Y, so gravity points along -Z.
		Physics.gravity = new Vector3(0F,0F,-9.81F);         //重力の変更
		// GetInt gives 0 for a missing key, so a first run stores 39; the saved value is only
		// raised, never lowered.
		int StageLevel = PlayerPrefs.GetInt("Stages");       //PlayerPrefsに保存した値を読み込む
		if( StageLevel < 39 ){
			PlayerPrefs.SetInt("Stages",39);                 //PlayerPrefsに現在のステージを保存する
		}
	}

	//==============================================================
	//毎フレーム読み込まれます
	void Update () {
		acx = Input.acceleration.x;                                               //加速度センサー値取得
		acy = Input.acceleration.y;                                               //加速度センサー値取得
		// Tilt is scaled by 3 on X and Y while Z stays fixed; for example, an acceleration x of
		// 0.5 gives a gravity x of 1.5.
		Physics.gravity = new Vector3(acx * 3.0F,acy * 3.0F,-9.81F);              //加速度に応じて端末ブルブルで重力変化
		}

	//==============================================================
	//クリア判定
	void ClearFlug () {
		GameObject DoorRotate = GameObject.Find("DoorRotate");                  //オブジェクト実態取得
		// Dooor turns the door to 110°, so this passes only after the open tween is under way.
		if(DoorRotate.transform.localEulerAngles.y > 100f){
			GameObject.Find("UIEventHandler").SendMessage("StageClear","LoadStage40");  //ステージクリア処理を呼ぶ
		}
	}


	//==============================================================
	//ドア
	void Dooor () {
		// Locked plays SE_005; unlocked but already open does nothing.
		if(UnRockFlug == true){
			if(DoorOpenFlug != true){    //ドア開けるSEフラグ
				DoorOpenFlug = true;
				GameObject.Find("SoundManegers").SendMessage("SE_004");      //音声再生
				GameObject doorRota = GameObject.Find("DoorRotate");         //オブジェクトの実体取得
				doorRota.transform.DORotate(new Vector3(0f, 110f, 0f), 0.3f, RotateMode.Fast);     //回転

				// Turns the dials off for good once the door opens; the DoorOpenFlug check in
				// WBoxColliderTrue keeps a pending Invoke from turning them back on.
				GameObject btn01 = GameObject.Find("btn01");           //オブジェクトの実体取得
				btn01.GetComponent<BoxCollider>().enabled = false;     //コリジョン関連
				GameObject btn02 = GameObject.Find("btn02");          //オブジェクトの実体取得
				btn02.GetComponent<BoxCollider>().enabled = false;     //コリジョン関連
				GameObject btn03 = GameObject.Find("btn03");          //オブジェクトの実体取得
				btn03.GetComponent<BoxCollider>().enabled = false;     //コリジョン関連
				GameObject btn04 = GameObject.Find("btn04");          //オブジェクトの実体取得
				btn04.GetComponent<BoxCollider>().enabled = false;     //コリジョン関連
			}

		}else{
			GameObject.Find("SoundManegers").SendMessage("SE_005");          //音声再生
		}
	}

	//==============================================================
	//キーボタン１
	void Kbtn01 () {
		// Each key button works once, so a repeat press plays no sound and does not move it again.
		if( kbtnhen01 != true ){
			kbtnhen01 = true;
			GameObject.Find("SoundManegers").SendMessage("SE_004");           //音声再生
			GameObject Kbtn01 = GameObject.Find("Kbtn01");      //キーボタンの実体を取得

			// Each key button slides 0.02 on X and Y in its own diagonal direction over 0.1 s,
			// keeping its current Z.
			Kbtn01 .transform.DOLocalMove(new Vector3(0.020f,-0.020f,(Kbtn01.transform.localPosition.z)),0.1f,false);     //移動

			// Checking after every press means whichever button is pressed last shows the hint, in
			// any order.
			KbtnHantei ();                                                    //押した状態判定
		}
	}

	//==============================================================
	//キーボタン2
	void Kbtn02 () {
		if( kbtnhen02 != true ){
			kbtnhen02 = true;
			GameObject.Find("SoundManegers").SendMessage("SE_004");           //音声再生
			GameObject Kbtn02 = GameObject.Find("Kbtn02");      //キーボタンの実体を取得

			Kbtn02 .transform.DOLocalMove(new Vector3(0.020f, 0.020f,(Kbtn02.transform.localPosition.z)),0.1f,false);     //移動

			KbtnHantei ();                                                    //押した状態判定
			}
	}

	//==============================================================
	//キーボタン3
	void Kbtn03 () {
		if( kbtnhen03 != true ){
			kbtnhen03 = true;
			GameObject.Find("SoundManegers").SendMessage("SE_004");           //音声再生
			GameObject Kbtn03 = GameObject.Find("Kbtn03");      //キーボタンの実体を取得

			Kbtn03 .transform.DOLocalMove(new Vector3(-0.020f, 0.020f,(Kbtn03.transform.localPosition.z)),0.1f,false);     //移動

			KbtnHantei ();                                                    //押した状態判定
		}
	}

	//==============================================================
	//キーボタン４
	void Kbtn04 () {
		if( kbtnhen04 != true ){
			kbtnhen04 = true;
			GameObject.Find("SoundManegers").SendMessage("SE_004");           //音声再生
			GameObject Kbtn04 = GameObject.Find("Kbtn04");      //キーボタンの実体を取得

			Kbtn04 .transform.DOLocalMove(new Vector3(-0.020f, -0.020f,(Kbtn04.transform.localPosition.z)),0.1f,false);     //移動

			KbtnHantei ();                                                    //押した状態判定
		}
	}

	//==============================================================
	//キーボタン押した状態判定
	void KbtnHantei () {
	if( kbtnhen01 == true
	 && kbtnhen02 == true
	 && kbtnhen03 == true
	 && kbtnhen04 == true
	){

		GameObject Hint = GameObject.Find("Hint39");           //ヒントの実体を取得
		// Fades the hint material's alpha up to 1 over 0.2 s.
		Hint.GetComponent <Renderer>().material.DOFade (1.0f,0.2f);                              //フェードイン0.2秒
		Hinthyouji = true;
	}
	}


	//==============================================================
	//ボタン１回転
	void btn01 () {
		GameObject.Find("SoundManegers").SendMessage("SE_010");           //音声再生
		// Values cycle 45→90→…→360→45. For example, 360 + 45 = 405 wraps to 45, so 0 appears only
		// before the first press.
		btnhen01 = btnhen01 + 45;                    //ボタン番号45加算
		if( btnhen01 == 405){                        //405ならば
			btnhen01 = 45;                           //45を代入
		}

		// Puts btnRO over the pressed dial; WBoxColliderTrue moves it away again.
		GameObject btnRO = GameObject.Find("btnRO");                                      //オブジェクトの実体取得
		btnRO.transform.localPosition = new Vector3(-1.2f,2.5f,btnRO.transform.position.z);               //位置決め
		GameObject OBKaiten = GameObject.Find("Kaitentai01");                               //オブジェクトの実体取得
		// Spins the dial about its local Z to the new angle over 0.15 s, keeping Y at 180.
		OBKaiten.transform.DOLocalRotate (new Vector3 (0F, 180F, btnhen01), 0.15f,RotateMode.FastBeyond360);     //回転
		GameObject btn01 = GameObject.Find("btn01");                                 //オブジェクトの実体取得
		// Blocks repeat presses on this dial until WBoxColliderTrue runs.
		btn01.GetComponent<BoxCollider>().enabled = false;                           //コリジョン関連

		// Runs after the angle is updated, so the unlock check sees the new value.
		KaitenbtnHantei ();                                                //回転ボタン判定
		Invoke("WBoxColliderTrue",0.13f);
	}

//ボタン２回転
void btn02 () {
	GameObject.Find("SoundManegers").SendMessage("SE_010");            //音声再生
	// Starts at 180, so it reaches the 360 target in four presses: 225, 270, 315, 360.
	btnhen02 = btnhen02 + 45;                     //ボタン番号45加算
	if( btnhen02 == 405){                         //405ならば
		btnhen02 = 45;                            //45を代入
	}

	GameObject btnRO = GameObject.Find("btnRO");                                         //オブジェクトの実体取得
	btnRO.transform.localPosition = new Vector3(-1.2f,0.48f,btnRO.transform.position.z);                //位置決め
	GameObject OBKaiten = GameObject.Find("Kaitentai02");                                  //オブジェクトの実体取得
	OBKaiten.transform.DOLocalRotate (new Vector3 (0F, 180F, btnhen02), 0.15f,RotateMode.FastBeyond360);     //回転
	GameObject btn02 = GameObject.Find("btn02");                                    //オブジェクトの実体取得
	btn02.GetComponent<BoxCollider>().enabled = false;                              //コリジョン関連

	KaitenbtnHantei ();                                                  //回転ボタン判定
	Invoke("WBoxColliderTrue",0.13f);
}

//ボタン３回転
void btn03 () {
	GameObject.Find("SoundManegers").SendMessage("SE_010");               //音声再生
	// Starts at 0, so a single press reaches the 45 target.
	btnhen03 = btnhen03 + 45;                       //ボタン番号45加算
	if( btnhen03 == 405){                         //405ならば
		btnhen03 = 45;                            //45を代入
	}

	GameObject btnRO = GameObject.Find("btnRO");                                         //オブジェクトの実体取得
	btnRO.transform.localPosition = new Vector3(1.2f,2.5f,btnRO.transform.position.z);                 //位置決め
	GameObject OBKaiten = GameObject.Find("Kaitentai03");                                //オブジェクトの実体取得
	OBKaiten.transform.DOLocalRotate (new Vector3 (0F, 180F, btnhen03), 0.15f,RotateMode.FastBeyond360);     //回転
	GameObject btn03 = GameObject.Find("btn03");                                    //オブジェクトの実体取得
	btn03.GetComponent<BoxCollider>().enabled = false;                              //コリジョン関連

	KaitenbtnHantei ();                                                   //回転ボタン判定
	Invoke("WBoxColliderTrue",0.13f);
}

//ボタン４回転
void btn04 () {
	GameObject.Find("SoundManegers").SendMessage("SE_010");              //音声再生
	// Starts at 180, so like dial 2 it needs four presses to reach 360.
	btnhen04 = btnhen04 + 45;                      //ボタン番号45加算
	if( btnhen04 == 405){                         //405ならば
		btnhen04 = 45;                            //45を代入
	}

	GameObject btnRO = GameObject.Find("btnRO");                                       //オブジェクトの実体取得
	btnRO.transform.localPosition = new Vector3(1.2f,0.48f,btnRO.transform.position.z);                     //位置決め
	GameObject OBKaiten = GameObject.Find("Kaitentai04");                              //オブジェクトの実体取得
	OBKaiten.transform.DOLocalRotate (new Vector3 (0F, 180F, btnhen04), 0.15f,RotateMode.FastBeyond360);     //回転
	GameObject btn04 = GameObject.Find("btn04");                                   //オブジェクトの実体取得
	btn04.GetComponent<BoxCollider>().enabled = false;                             //コリジョン関連

	KaitenbtnHantei ();                                                 //回転ボタン判定
	Invoke("WBoxColliderTrue",0.13f);
}

	//==============================================================
	//ボタンコリジョンON
	void WBoxColliderTrue () {

		GameObject btnRO = GameObject.Find("btnRO");                                       //オブジェクトの実体取得
		// Parks btnRO out of view at Y −10.
		btnRO.transform.localPosition = new Vector3(0f,-10f,btnRO.transform.position.z);                     //位置決め

		// All four colliders are turned back on, not only the one just pressed.
		if( DoorOpenFlug != true ){
			GameObject btn01 = GameObject.Find("btn01");                                  //オブジェクトの実体取得
			btn01.GetComponent<BoxCollider>().enabled = true;                             //コリジョン関連
			GameObject btn02 = GameObject.Find("btn02");                                 //オブジェクトの実体取得
			btn02.GetComponent<BoxCollider>().enabled = true;                            //コリジョン関連
			GameObject btn03 = GameObject.Find("btn03");                                 //オブジェクトの実体取得
			btn03.GetComponent<BoxCollider>().enabled = true;                            //コリジョン関連
			GameObject btn04 = GameObject.Find("btn04");                                 //オブジェクトの実体取得
			btn04.GetComponent<BoxCollider>().enabled = true;                            //コリジョン関連
		}
	}

	//==============================================================
	//ボタン回転終わり判定
	void KaitenbtnHantei () {
	// From the start, the targets take 7, 4, 1 and 4 presses. The check runs only when a dial is
	// pressed, so if the dials are already set before the hint appears, one dial must go the full
	// 8 presses round to trigger it again.
	if( btnhen01 == 315
	 && btnhen02 == 360
	 && btnhen03 == 45
	 && btnhen04 == 360
	 && Hinthyouji == true
	){
			GameObject.Find("SoundManegers").SendMessage("SE_004");              //音声再生
			GameObject signal01 = GameObject.Find("signal01");                //オブジェクトの実体取得
			// The signal turns green when unlocked.
			signal01.GetComponent <Renderer >().material.color = new Color (0.20f,0.40f,0.00f, 1F);      //ライトの色替
			UnRockFlug = true;
		}else{
			GameObject signal01 = GameObject.Find("signal01");                 //オブジェクトの実体取得
			// Any other state turns the signal red and clears the unlock.
			signal01.GetComponent <Renderer >().material.color = new Color (0.80f,0.00f,0.00f, 1F);      //ライトの色替
			UnRockFlug = false;
		}
	}




	//==============================================================
	//アイテム01
	public void ItemSelect01 () {
	if( Item01 == 1 ){                            //非選択
		// Clearing every slot first keeps at most one item selected.
		Sentakukaijyo();                          //選択解除全般
		Item01 = 2;                               //選択
		GameObject.Find("SoundManegers").SendMessage("SE_001");        //音声再生
		GameObject.Find("Item01").SendMessage("ChangeSp02");           //選択イメージに切り替え
	}else if( Item01 == 2 ){                      //選択済（解除）
		Item01 = 1;                               //非選択
		GameObject.Find("SoundManegers").SendMessage("SE_001");        //音声再生
		GameObject.Find("Item01").SendMessage("ChangeSp01");           //非選択イメージに切り替え
	}
	}
	
	//アイテム02
	public void ItemSelect02 () {
	if( Item02 == 1 ){                            //非選択
		Sentakukaijyo();                          //選択解除全般
		Item02 = 2;                               //選択
		GameObject.Find("SoundManegers").SendMessage("SE_001");        //音声再生
		GameObject.Find("Item02").SendMessage("ChangeSp02");           //選択イメージに切り替え
	}else if( Item02 == 2 ){                      //選択済（解除）
		Item02 = 1;                               //非選択
		GameObject.Find("SoundManegers").SendMessage("SE_001");        //音声再生
		GameObject.Find("Item02").SendMessage("ChangeSp01");           //非選択イメージに切り替え
		}
	}
	
	//アイテム03
	public void ItemSelect03 () {
	if( Item03 == 1 ){                            //非選択
		Sentakukaijyo();                          //選択解除全般
		Item03 = 2;                               //選択
		GameObject.Find("SoundManegers").SendMessage("SE_001");        //音声再生
		GameObject.Find("Item03").SendMessage("ChangeSp02");           //選択イメージに切り替え
	}else if( Item03 == 2 ){                      //選択済（解除）
		Item03 = 1;                               //非選択
		GameObject.Find("SoundManegers").SendMessage("SE_001");        //音声再生
		GameObject.Find("Item03").SendMessage("ChangeSp01");           //非選択イメージに切り替え
	}
	}
	
	//アイテム04
	public void ItemSelect04 () {
	if( Item04 == 1 ){                            //非選択
		Sentakukaijyo();                          //選択解除全般
		Item04 = 2;                               //選択
		GameObject.Find("SoundManegers").SendMessage("SE_001");        //音声再生
		GameObject.Find("Item04").SendMessage("ChangeSp02");           //選択イメージに切り替え
	}else if( Item04 == 2 ){                      //選択済（解除）
		Item04 = 1;                               //非選択
		GameObject.Find("SoundManegers").SendMessage("SE_001");        //音声再生
		GameObject.Find("Item04").SendMessage("ChangeSp01");           //非選択イメージに切り替え
	}
	}


	//==============================================================
	//選択解除
	void Sentakukaijyo () {
		// Resets each selected slot to 1 and swaps its image back.
		if( Item01 == 2 ){
			Item01 = 1;
			GameObject.Find("Item01").SendMessage("ChangeSp01");           //非選択イメージに切り替え
		}
		if( Item02 == 2 ){
			Item02 = 1;
			GameObject.Find("Item02").SendMessage("ChangeSp01");           //非選択イメージに切り替え
			}
		if( Item03 == 2 ){
			Item03 = 1;
			GameObject.Find("Item03").SendMessage("ChangeSp01");           //非選択イメージに切り替え
		}
		if( Item04 == 2 ){
			Item04 = 1;
			GameObject.Find("Item04").SendMessage("ChangeSp01");           //非選択イメージに切り替え
		}
	}
}
