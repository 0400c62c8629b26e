/*
 * Runs a puzzle stage by moving scene objects with DOTween tweens and playing sounds through
 * SoundManegers. The Doramkan01, 02 and 03 taps advance dramuhen only in that order, and the last
 * one enables the Bouuke collider. Bouuke with Item02 selected enables Bouset, and Bouset with
 * Item05 selected sets UnRockFlug. Dooor opens the door only when UnRockFlug is set and Doramkan04
 * has been tapped once, and ClearFlug then reports the stage clear. Flicks pan the camera between
 * four positions, and the ItemSelect methods keep at most one item selected.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Stage07 : MonoBehaviour {

	/// <summary>
	/// Set only by Bouset; it is one of the two conditions Dooor checks before opening.
	/// </summary>
	private bool UnRockFlug;

	/// <summary>
	/// Once true, later door taps skip the rotation, so the door tween starts at most once.
	/// </summary>
	private bool DoorOpenFlug;

	//アイテムの格納変数
	private int Item01;
	private int Item02 = 1;
	private int Item03;
	private int Item04 = 1;
	private int Item05 = 1;

	/// <summary>
	/// Counts correct Doramkan taps from 0 to 3. Doramkan0N advances it only when it equals N-1; a
	/// wrong tap bounces the piece and leaves the count unchanged.
	/// </summary>
	private int dramuhen;

	/// <summary>
	/// Becomes 1 on the first Doramkan04 tap and never goes higher; Dooor requires exactly 1.
	/// </summary>
	private int dramuhen2;

	/// <summary>
	/// The camera's target x is 5.4 times CamPosi, e.g. a flick that makes CamPosi 2 moves the
	/// camera to x 10.8; it starts at the second position.
	/// </summary>
	private int CamPosi = 1;	//0 - 3

	//スワイプ検出
	private bool SwipFlug;

	// Use this for initialization
	void Start () {
		// Physics.gravity is global, so the standard downward value is set here whatever earlier
		// code left.
		Physics.gravity = new Vector3(0,-9.81f,0);
		// GetInt gives 0 when the key is absent; the stored progress is only raised, e.g. 5
		// becomes 7 while 9 stays 9.
		int currentstage = PlayerPrefs.GetInt("Stages");
		//ここから
		if (currentstage < 7){
			PlayerPrefs.SetInt("Stages",7);
		}
		//ここまで
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Acts only once the door's local Y angle passes 100, which the 110 target in Dooor reaches.
	/// It then sends StageClear with LoadStage08 to UIEventHandler, and does nothing earlier in the
	/// swing.
	/// </summary>
	void ClearFlug() { //ドアが開いた瞬間発動

		GameObject DoorRotate = GameObject.Find("DoorRotate");
		//ドアが回りきった瞬間にクリア
		if(DoorRotate.transform.localEulerAngles.y > 100){
			GameObject.Find ("UIEventHandler").SendMessage("StageClear","LoadStage08");
		}

	}

	/// <summary>
	/// Needs both UnRockFlug and dramuhen2 == 1; otherwise SE_005 plays on every tap. Once the door
	/// is open, later taps that meet the conditions do nothing.
	/// </summary>
	void Dooor() { //ドアをクリックした時に発動

		if(UnRockFlug == true && dramuhen2 == 1){
			if(DoorOpenFlug == false){
				DoorOpenFlug = true;
				GameObject.Find ("SoundManegers").SendMessage("SE_004");
				//ドア回転開始
				GameObject Door = GameObject.Find("DoorRotate");
				// A 0.3s turn to 110 degrees, which passes the 100-degree threshold ClearFlug
				// checks.
				Door.transform.DORotate(new Vector3(0, 110, 0),0.3f);
			}

		}else{
			GameObject.Find ("SoundManegers").SendMessage("SE_005");
		}
	}
	
	/// <summary>
	/// Accepted only while dramuhen is 0: the piece slides to a fixed local spot. Any other tap,
	/// including a repeat after it has moved, runs a bounce. The collider goes off, the piece rises
	/// to y 0.06 in 0.1s, Doramkan01Chien01 sinks it to -0.083 after 0.15s, and Doramkan01Chien02
	/// restores the collider 0.1s later, so it cannot be re-tapped mid-bounce.
	/// </summary>
	void Doramkan01() {
		if(dramuhen == 0) {
			dramuhen = dramuhen + 1;
			GameObject.Find ("SoundManegers").SendMessage("SE_009");

			GameObject Doramkan01 = GameObject.Find("Doramkan01");
			Doramkan01.transform.DOLocalMove(new Vector3(14.68f, -0.083f, 2.2f), 0.3f);

		}else{
			GameObject.Find ("SoundManegers").SendMessage("SE_006");

			GameObject.Find("Doramkan01").GetComponent <BoxCollider>().enabled = false;//Colider切り

			GameObject Doramkan01 = GameObject.Find("Doramkan01");
			Doramkan01.transform.DOLocalMove(new Vector3(Doramkan01.transform.localPosition.x, 0.06f, Doramkan01.transform.localPosition.z),0.1f);
			// The 0.15s wait lets the 0.1s rise finish before the sink tween starts.
			Invoke("Doramkan01Chien01",0.15f);//1にアニメ待って沈め
			
		}
	}

	void Doramkan01Chien01() {
		GameObject Doramkan01 = GameObject.Find("Doramkan01");
		Doramkan01.transform.DOLocalMove(new Vector3(Doramkan01.transform.localPosition.x, -0.083f, Doramkan01.transform.localPosition.z), 0.1f);
		Invoke("Doramkan01Chien02",0.1f);//2にアニメ待ってコライダーオン

	}

	void Doramkan01Chien02() {
		GameObject.Find("Doramkan01").GetComponent <BoxCollider>().enabled = true;//Colider復帰

	}
	
	/// <summary>
	/// Same pattern, accepted only when dramuhen is 1; tapped before Doramkan01, it just bounces
	/// and dramuhen stays 0.
	/// </summary>
	void Doramkan02() {
		if(dramuhen == 1) {
			dramuhen = dramuhen + 1;
			GameObject.Find ("SoundManegers").SendMessage("SE_009");

			GameObject Doramkan02 = GameObject.Find("Doramkan02");
			Doramkan02.transform.DOLocalMove(new Vector3(15.58f, -0.083f, 2.2f), 0.3f);
			
		}else{
			GameObject.Find ("SoundManegers").SendMessage("SE_006");
			
			GameObject.Find("Doramkan02").GetComponent <BoxCollider>().enabled = false;//Colider切り
			
			GameObject Doramkan02 = GameObject.Find("Doramkan02");
			Doramkan02.transform.DOLocalMove(new Vector3(Doramkan02.transform.localPosition.x, 0.06f, Doramkan02.transform.localPosition.z),0.1f);
			Invoke("Doramkan02Chien01",0.15f);//1にアニメ待って沈め
			
		}
	}
	
	void Doramkan02Chien01() {
		GameObject Doramkan02 = GameObject.Find("Doramkan02");
		Doramkan02.transform.DOLocalMove(new Vector3(Doramkan02.transform.localPosition.x, -0.083f, Doramkan02.transform.localPosition.z), 0.1f);
		Invoke("Doramkan02Chien02",0.1f);//2にアニメ待ってコライダーオン

	}

	void Doramkan02Chien02() {
		GameObject.Find("Doramkan02").GetComponent <BoxCollider>().enabled = true;//Colider復帰

	}

	/// <summary>
	/// Accepted only when dramuhen is 2, taking it to 3; after that every tap of this piece
	/// bounces.
	/// </summary>
	void Doramkan03() {
		if(dramuhen == 2) {
			dramuhen = dramuhen + 1;
			GameObject.Find ("SoundManegers").SendMessage("SE_009");

			GameObject Doramkan03 = GameObject.Find("Doramkan03");
			Doramkan03.transform.DOLocalMove(new Vector3(16.48f, -0.083f, 2.2f), 0.3f);

			// Waits out the 0.3s slide, then Doramkan03Chien03 enables the Bouuke collider.
			Invoke("Doramkan03Chien03",0.3f);//ゴールの壁出現
			
		}else{
			GameObject.Find ("SoundManegers").SendMessage("SE_006");
			
			GameObject.Find("Doramkan03").GetComponent <BoxCollider>().enabled = false;//Colider切り
			
			GameObject Doramkan03 = GameObject.Find("Doramkan03");
			Doramkan03.transform.DOLocalMove(new Vector3(Doramkan03.transform.localPosition.x, 0.06f, Doramkan03.transform.localPosition.z),0.1f);
			Invoke("Doramkan03Chien01",0.15f);//1にアニメ待って沈め
			
		}
	}
		
	void Doramkan03Chien01() {
		GameObject Doramkan03 = GameObject.Find("Doramkan03");
		Doramkan03.transform.DOLocalMove(new Vector3(Doramkan03.transform.localPosition.x, -0.083f, Doramkan03.transform.localPosition.z), 0.1f);
		Invoke("Doramkan03Chien02",0.1f);//2にアニメ待ってコライダーオン
		
	}
		
	void Doramkan03Chien02() {
		GameObject.Find("Doramkan03").GetComponent <BoxCollider>().enabled = true;//Colider復帰
		
	}

	void Doramkan03Chien03() {
		GameObject.Find("Bouuke").GetComponent <BoxCollider>().enabled = true;//Colider復帰
	}

	/// <summary>
	/// Uses its own counter, dramuhen2. The first tap sets it to 1 and slides the piece to x 1;
	/// later taps only bounce, so dramuhen2 stays 1.
	/// </summary>
	void Doramkan04() {
		if(dramuhen2 == 0) {
			dramuhen2 = dramuhen2 + 1;
			GameObject.Find ("SoundManegers").SendMessage("SE_009");
			
			GameObject Doramkan04 = GameObject.Find("Doramkan04");
			Doramkan04.transform.DOLocalMove(new Vector3(1f, -0.083f, 2.2f), 0.3f);
			
		}else{
			GameObject.Find ("SoundManegers").SendMessage("SE_006");
			
			GameObject.Find("Doramkan04").GetComponent <BoxCollider>().enabled = false;//Colider切り
			
			GameObject Doramkan04 = GameObject.Find("Doramkan04");
			Doramkan04.transform.DOLocalMove(new Vector3(Doramkan04.transform.localPosition.x, 0.06f, Doramkan04.transform.localPosition.z),0.1f);
			Invoke("Doramkan04Chien01",0.15f);//1にアニメ待って沈め
		
		}
	}
		
	void Doramkan04Chien01() {
		GameObject Doramkan04 = GameObject.Find("Doramkan04");
		Doramkan04.transform.DOLocalMove(new Vector3(Doramkan04.transform.localPosition.x, -0.083f, Doramkan04.transform.localPosition.z), 0.1f);
		Invoke("Doramkan04Chien02",0.1f);//2にアニメ待ってコライダーオン
		
	}
		
	void Doramkan04Chien02() {
		GameObject.Find("Doramkan04").GetComponent <BoxCollider>().enabled = true;//Colider復帰
		
	}

	/// <summary>
	/// Works only with Item02 selected. It marks Item02 used (3), shows its ChangeSp03 sprite,
	/// enables the Bouset collider and places boubou. It then destroys Bouuke so this runs once;
	/// without Item02 selected the tap is silent.
	/// </summary>
	void Bouuke() { //標識左
		if(Item02 == 2){
			Item02 = 3;
			GameObject.Find("Item02").SendMessage ("ChangeSp03");
			
			GameObject.Find("SoundManegers").SendMessage("SE_006");

			GameObject.Find("Bouset").GetComponent <BoxCollider>().enabled = true;//Colider復帰

			GameObject boubou = GameObject.Find ("boubou");
			// Set instantly in world space; Bouset later slides boubou from here to local x 18.45.
			boubou.transform.position = new Vector3(17.5f,1f,2f);

			//標識クリック不能にする
			Destroy(GameObject.Find ("Bouuke"));
		}
	}

	/// <summary>
	/// Works only with Item05 selected; Item05 stays at 2 afterward. It slides boubou, recolours
	/// signal01, sets UnRockFlug and destroys Bouset, so the unlock happens once.
	/// </summary>
	void Bouset() { //標識右
		if(Item05 == 2){
			GameObject boubou = GameObject.Find ("boubou");
			boubou.transform.DOLocalMove(new Vector3(18.45f,1f,2f),0.2f);

			GameObject.Find("SoundManegers").SendMessage("SE_008");

			GameObject signal01 = GameObject.Find ("signal01");
			signal01.GetComponent<Renderer>().material.color = new Color(0.2f,0.4f,0,1);

			UnRockFlug = true;//ドアのロック解除
			// SE_004 follows SE_008 after a 0.1s delay.
			Invoke("BousetChi",0.1f);

			//標識クリック不能にする
			Destroy(GameObject.Find ("Bouset"));
		}
	}

	void BousetChi() {
		GameObject.Find("SoundManegers").SendMessage("SE_004");
	}

	/// <summary>
	/// Subscribes to the TouchManager singleton's events; OnDisable removes the same five handlers.
	/// </summary>
	void OnEnable() {
		TouchManager.Instance.Drag += OnDrag;
		TouchManager.Instance.TouchStart += OnTouchStart;
		TouchManager.Instance.TouchEnd += OnTouchEnd;
		TouchManager.Instance.FlickStart += OnFlickStart;
		TouchManager.Instance.FlickComplete += OnFlickComplete;
	}

	void OnDisable() {
		// Skips unsubscribing when TouchManager.Instance is null.
		if (TouchManager.Instance != null) {
			TouchManager.Instance.Drag -= OnDrag;
			TouchManager.Instance.TouchStart -= OnTouchStart;
			TouchManager.Instance.TouchEnd -= OnTouchEnd;
			TouchManager.Instance.FlickStart -= OnFlickStart;
			TouchManager.Instance.FlickComplete -= OnFlickComplete;
		}
	}
	
	void OnTouchStart(object sender, CustomInputEventArgs e) {
	}
	
	void OnTouchEnd(object sender, CustomInputEventArgs e) {
	}
	
	void OnDrag(object sender, CustomInputEventArgs e) {
	}
	
	void OnFlickStart(object sender, FlickEventArgs e) {
	}
	
	void OnFlickComplete(object sender, FlickEventArgs e) {/*Right Left Up Down*/

		// The direction is compared by its text form against Right and Left; other directions do
		// nothing.
		string a = string.Format("{0}", e.Direction);//アクセスしやすいように変数に格納。//Right Left Up Down

		if(a == "Right"){

			// A Right flick lowers CamPosi and a Left flick raises it, within 0 to 3. At either
			// end the flick has no effect and makes no sound.
			if(SwipFlug == false){

				GameObject MainCamera = GameObject.Find("MainCamera");

				if(CamPosi == 1){
					CamPosi = CamPosi -1;
					GameObject.Find ("SoundManegers").SendMessage("SE_009");
					SwipFlug = true;
					// Trace: CamPosi 1 becomes 0, so the camera moves to x 0.0; from 2 it goes to
					// 5.4 and from 3 to 10.8.
					MainCamera.transform.DOLocalMove (new Vector3 (0.0f, 1.3f, -6f), 0.7f);
					
					// The lock clears after 0.5s while the tween runs 0.7s, so a new flick can
					// begin before the camera arrives.
					Invoke("chien01",0.5f);
				}else if(CamPosi == 2){
					CamPosi = CamPosi -1;
					GameObject.Find ("SoundManegers").SendMessage("SE_009");
					SwipFlug = true;
					MainCamera.transform.DOLocalMove (new Vector3 (5.4f, 1.3f, -6f), 0.7f);
					
					Invoke("chien01",0.5f);
				}else if(CamPosi == 3){
					CamPosi = CamPosi -1;
					GameObject.Find ("SoundManegers").SendMessage("SE_009");
					SwipFlug = true;
					MainCamera.transform.DOLocalMove (new Vector3 (10.8f, 1.3f, -6f), 0.7f);
					
					Invoke("chien01",0.5f);
				}
			}

		}else if(a == "Left"){

			if(SwipFlug == false){

				GameObject MainCamera = GameObject.Find("MainCamera");

				if(CamPosi == 0){
					CamPosi = CamPosi + 1;
					GameObject.Find ("SoundManegers").SendMessage("SE_009");
					SwipFlug = true;
					MainCamera.transform.DOLocalMove (new Vector3 (5.4f, 1.3f, -6f), 0.7f);
					
					Invoke("chien01",0.5f);
				}else if(CamPosi == 1){
					CamPosi = CamPosi + 1;
					GameObject.Find ("SoundManegers").SendMessage("SE_009");
					SwipFlug = true;
					MainCamera.transform.DOLocalMove (new Vector3 (10.8f, 1.3f, -6f), 0.7f);
					
					Invoke("chien01",0.5f);
				}else if(CamPosi == 2){
					CamPosi = CamPosi + 1;
					GameObject.Find ("SoundManegers").SendMessage("SE_009");
					SwipFlug = true;
					MainCamera.transform.DOLocalMove (new Vector3 (16.2f, 1.3f, -6f), 0.7f);
					
					Invoke("chien01",0.5f);
				}
			}
		}
	}	

	void chien01() {
		SwipFlug = false;
	}

	/// <summary>
	/// Toggles Item02 between 1 and 2. Selecting first clears any other selection through
	/// Sentakukaijyo; deselecting touches only this item.
	/// </summary>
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
	/// Returns each selected item (2) to 1 and its ChangeSp01 sprite; items at 0 or 3 are left
	/// alone.
	/// </summary>
	void Sentakukaijyo(){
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
