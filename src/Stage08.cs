/*
 * Runs a puzzle stage. Tapping Itemget01 grants Item02; with Item02 selected, tapping Itemget02
 * grants Item01; tapping the door with Item01 selected unlocks and opens it in one tap, and
 * ClearFlug then reports clear with LoadStage09. Taps on Toub04 to Toub07 advance gakuhen only in
 * the order Toub07, Toub04, Toub06, Toub05, and completing it frees ST06gaku's Rigidbody. Each of
 * those taps shakes kaigakaiten and is locked out by fuchitouch until Gakuchien. Toub01 to Toub03
 * move the camera and then send YajiActive to UIEventHandler.
 */
using UnityEngine;
using DG.Tweening;

public class Stage08 : MonoBehaviour {

	private bool UnRockFlug;
	
	private bool DoorOpenFlug;
	
	//アイテムの格納変数
	private int Item01;
	/// <summary>
	/// Item01 and Item02 start at 0, so ItemSelect ignores them until Itemget02 or Itemget01 sets
	/// them to 1.
	/// </summary>
	private int Item02;
	private int Item03;
	private int Item04 = 1;
	private int Item05 = 1;

	//ゼンマイギミックチェック用変数
	private int gakuhen = 1;

	//歯車アニメ切り替えフラグ
	private bool fuchitouch;

	// Use this for initialization
	void Start () {
		Physics.gravity = new Vector3(0,-9.81f,0);
		int currentstage = PlayerPrefs.GetInt("Stages");
		//ここから
		if (currentstage < 8){
			PlayerPrefs.SetInt("Stages",8);
		}
		//ここまで
	}
	
	// Update is called once per frame
	void Update () {
	}



	void ClearFlug() { //ドアが開いた瞬間発動
		
		GameObject DoorRotate = GameObject.Find("DoorRotate");
		//ドアが回りきった瞬間にクリア
		if(DoorRotate.transform.localEulerAngles.y > 100){
			GameObject.Find ("UIEventHandler").SendMessage("StageClear","LoadStage09");
		}
		
	}
	
	void Dooor() { //ドアをクリックした時に発動
		
		// A selected Item01 is used up (3) and unlocks the door, and the check below then opens it
		// in the same tap.
		if(Item01 == 2){
			Item01 = 3;
			GameObject.Find("Item01").SendMessage ("ChangeSp03");
			UnRockFlug = true;
		}
		
		if(UnRockFlug == true){
			if(DoorOpenFlug == false){
				DoorOpenFlug = true;
				GameObject.Find ("SoundManegers").SendMessage("SE_004");
				//ドア回転開始
				GameObject Door = GameObject.Find("DoorRotate");
				Door.transform.DORotate(new Vector3(0, 110, 0),0.3f);
			}
			
		}else{
			GameObject.Find ("SoundManegers").SendMessage("SE_005");
		}
	}

	/// <summary>
	/// Runs unconditionally and removes the Toub02 object along with the pickup.
	/// </summary>
	void Itemget01() { //ペンチ取得
		GameObject.Find ("SoundManegers").SendMessage("SE_002");
		Item02 = 1;
		GameObject.Find("Item02").SendMessage ("ChangeSp01");//現在の画像"
		Destroy(GameObject.Find("Itemget01"));
		Destroy(GameObject.Find("Toub02"));

	}

	/// <summary>
	/// Needs Item02 selected; Item02 stays selected after Item01 is granted.
	/// </summary>
	void Itemget02() { //ドライバー取得
		if(Item02 == 2){
			GameObject.Find ("SoundManegers").SendMessage("SE_002");
			Item01 = 1;
			GameObject.Find("Item01").SendMessage ("ChangeSp01");//現在の画像"
			Destroy(GameObject.Find("Itemget02"));
			
		}
	}

	/// <summary>
	/// Advances 2 to 3; from any other value it resets to 1.
	/// </summary>
	void Toub04() { //歯車2番を回転させる関数
		if(fuchitouch == false){
			fuchitouch = true;

			if(gakuhen == 2){
				gakuhen = gakuhen + 1;
			}else{
				gakuhen = 1;
			}
			GameObject.Find ("SoundManegers").SendMessage("SE_006");

			//歯車回転開始
			GameObject kaigakaiten = GameObject.Find ("kaigakaiten");
			kaigakaiten.transform.DORotate(new Vector3(0, 0, 2),0.08f);
			Invoke("Gakuchien",0.12f);
		}
	}

	void Toub05() { //歯車3番を回転させる関数
		if(fuchitouch == false){
			fuchitouch = true;
			
			// The final step from 4 to 5; any other value, including 5 on a repeat tap, resets to
			// 1.
			if(gakuhen == 4){
				gakuhen = gakuhen + 1;
				GameObject.Find ("SoundManegers").SendMessage("SE_004");
				//モータを可動にしてゼンマイを作動
				Destroy(GameObject.Find("gakufuchiis"));
				GameObject ST06gaku = GameObject.Find ("ST06gaku");
				// Clearing every constraint lets physics move ST06gaku.
				ST06gaku.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			}else{
				gakuhen = 1;
			}
			GameObject.Find ("SoundManegers").SendMessage("SE_006");
			
			//歯車回転開始
			GameObject kaigakaiten = GameObject.Find ("kaigakaiten");
			kaigakaiten.transform.DORotate(new Vector3(0, 0, -2),0.08f);
			Invoke("Gakuchien",0.12f);
		}
	}

	void Toub06() { //歯車5番を回転させる関数
		if(fuchitouch == false){
			fuchitouch = true;
			
			// Advances 3 to 4; from any other value it resets to 1.
			if(gakuhen == 3){
				gakuhen = gakuhen + 1;
			}else{
				gakuhen = 1;
			}
			GameObject.Find ("SoundManegers").SendMessage("SE_006");
			
			//歯車回転開始
			GameObject kaigakaiten = GameObject.Find ("kaigakaiten");
			kaigakaiten.transform.DORotate(new Vector3(0, 0, -2),0.08f);
			Invoke("Gakuchien",0.12f);
		}
	}

	void Toub07() { //歯車12番を回転させる関数
		if(fuchitouch == false){
			fuchitouch = true;
			// The first step from 1 to 2. Other values are left as they are, e.g. at 3 a Toub07
			// tap keeps 3.
			if(gakuhen == 1){
				gakuhen = gakuhen + 1;
			}
			GameObject.Find ("SoundManegers").SendMessage("SE_006");
			
			//歯車回転開始
			GameObject kaigakaiten = GameObject.Find ("kaigakaiten");
			kaigakaiten.transform.DORotate(new Vector3(0, 0, 2),0.08f);
			Invoke("Gakuchien",0.12f);
		}
	}

	/// <summary>
	/// Releases the tap lock and returns kaigakaiten to zero rotation with a zero-duration tween,
	/// ending the 0.08s shake.
	/// </summary>
	void Gakuchien() {
		fuchitouch = false;
		
		GameObject kaigakaiten = GameObject.Find ("kaigakaiten");
		kaigakaiten.transform.DORotate(new Vector3(0, 0, 0),0);
	}

	void Toub01() { //スライダークリック
		GameObject.Find ("SoundManegers").SendMessage("SE_001");
		
		GameObject MainCamera = GameObject.Find("MainCamera");
		MainCamera.transform.DOLocalMove (new Vector3 (0f, 2f, -2.9f), 0.5f);
		// Only this view sets a 45-degree pitch; Toub02 and Toub03 keep whatever rotation the
		// camera already has.
		MainCamera.transform.DORotate (new Vector3 (45f, 0f, 0f), 0.5f);

		// YajiActive is sent 0.3s into the 0.5s camera move.
		Invoke("YajiActive",0.3f);
		
	}

	void Toub02() { //スライダークリック
		GameObject.Find ("SoundManegers").SendMessage("SE_001");
		
		GameObject MainCamera = GameObject.Find("MainCamera");
		MainCamera.transform.DOLocalMove (new Vector3 (-1.65f, 1.2f, -0.2f), 0.5f);
		
		Invoke("YajiActive",0.3f);
		
	}

	void Toub03() { //スライダークリック
		GameObject.Find ("SoundManegers").SendMessage("SE_001");
		
		GameObject MainCamera = GameObject.Find("MainCamera");
		MainCamera.transform.DOLocalMove (new Vector3 (1.65f, 1.2f, -0.2f), 0.5f);
		
		Invoke("YajiActive",0.3f);
		
	}

	void YajiActive() { //歯車回転UI表示
		GameObject.Find ("UIEventHandler").SendMessage("YajiActive");
	}
	
	
	
	public void ItemSelect01(){
		//未選択のときのみ処理
		if(Item01 == 1){
			
			//選択解除
			Sentakukaijyo();
			
			//選択状態に
			Item01 = 2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item01").SendMessage ("ChangeSp02");//現在の画像"
			
		}else if(Item01 == 2){
			//選択解除
			Item01 = 1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item01").SendMessage ("ChangeSp01");//未選択の画像
		}
	}
	
	public void ItemSelect02(){
		//未選択のときのみ処理
		if(Item02 == 1){
			
			//選択解除
			Sentakukaijyo();
			
			//選択状態に
			Item02 = 2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item02").SendMessage ("ChangeSp02");//現在の画像"
			
		}else if(Item02 == 2){
			//選択解除
			Item02 = 1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item02").SendMessage ("ChangeSp01");//未選択の画像
		}
	}
	
	public void ItemSelect04(){
		//未選択のときのみ処理
		if(Item04 == 1){
			
			//選択解除
			Sentakukaijyo();
			
			//選択状態に
			Item04 = 2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item04").SendMessage ("ChangeSp02");//現在の画像"
			
		}else if(Item04 == 2){
			//選択解除
			Item04 = 1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item04").SendMessage ("ChangeSp01");//未選択の画像
		}
	}
	
	public void ItemSelect05(){
		//未選択のときのみ処理
		if(Item05 == 1){
			
			//選択解除
			Sentakukaijyo();
			
			//選択状態に
			Item05 = 2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item05").SendMessage ("ChangeSp02");//現在の画像"
			
		}else if(Item05 == 2){
			//選択解除
			Item05 = 1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item05").SendMessage ("ChangeSp01");//未選択の画像
		}
	}
	
	/// <summary>
	/// Returns each selected item (2) to 1 and its ChangeSp01 sprite, including Item01 and Item02;
	/// items at 0 or 3 are left alone.
	/// </summary>
	void Sentakukaijyo(){
		if(Item01 == 2){
			Item01 = 1;
			GameObject.Find("Item01").SendMessage ("ChangeSp01");
		}
		if(Item02 == 2){
			Item02 = 1;
			GameObject.Find("Item02").SendMessage ("ChangeSp01");
		}
		if(Item04 == 2){
			Item04 = 1;
			GameObject.Find("Item04").SendMessage ("ChangeSp01");
		}
		if(Item05 == 2){
			Item05 = 1;
			GameObject.Find("Item05").SendMessage ("ChangeSp01");
		}
	}
	
}
