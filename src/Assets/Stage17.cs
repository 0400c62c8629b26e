/*
 * Sets gravity and saves progress, then runs the stage 17 puzzle built around two cages, torikago1
 * and torikago2, reached through Toub02 and Toub03. Each cage takes one item: either Item03 in its
 * state 4, or a selected Item05, which also records the cage in hanboji. Omorihanbetsu unlocks the
 * door once Item03 is 5 and Item05 is 3. Dooor then opens the door once and turns on the trigger
 * that gives Item05 back from its cage. Separately, Itahakaida with Item05 selected breaks the
 * board and enables the ClearFlug trigger, which reports "LoadStage18" once the door has turned
 * past 100 degrees.
 */
using UnityEngine;
using DG.Tweening;

public class Stage17 : MonoBehaviour {
	bool UnRockFlug;
	bool DoorOpenFlug;
	/// <summary>
	/// 0 until Item05 goes into a cage; 1 means torikago1 and 2 means torikago2.
	/// </summary>
	int hanboji;
	/// <summary>
	/// Item01, Item02 and Item04 use 1 (not selected) and 2 (selected). Item03 goes 1/2, then 3/4
	/// after Toub04, and 5 once used. Item05 goes 1/2, and 3 while it sits in a cage.
	/// </summary>
	int Item01=1;int Item02=1;int Item03=1;int Item04=1;int Item05=1;

	void Start () {
		//重力設定
		Physics.gravity = new Vector3(0f, -9.81f, 0f);
		//ステージ情報取得
		int StagesHome = PlayerPrefs.GetInt("Stages");
		// Raises saved progress to 17 and never lowers it; a missing key reads as 0.
		if(StagesHome<17){PlayerPrefs.SetInt("Stages", 17);}

	}
	
	void Update () {

	}

	/// <summary>
	/// Unlike stage 16 there is no slide-door check here, only the door angle, which Dooor tweens
	/// toward 110.
	/// </summary>
	void ClearFlug(){
		GameObject DoorRotate =GameObject.Find("DoorRotate");
		if(DoorRotate.transform.localEulerAngles.y>100.0f){ 
			GameObject.Find("UIEventHandler").SendMessage("StageClear","LoadStage18");
		}
	}

	/// <summary>
	/// Locked plays SE_005. Unlocked opens once and enables the pickup trigger for the cage that
	/// holds Item05.
	/// </summary>
	void Dooor(){
		//チャック
		if(UnRockFlug){
			if(DoorOpenFlug==false){
				DoorOpenFlug=true;
				GameObject.Find("SoundManegers").SendMessage("SE_004");
				GameObject DoorRotate =GameObject.Find("DoorRotate");
				DoorRotate.transform.DORotate(new Vector3(0.0f,110.0f,0.0f),0.3f);
				// UnRockFlug needs Item05 at 3, which is only set together with hanboji 1 or 2, so
				// one of these branches always runs on opening.
				if(hanboji==1){
					GameObject.Find("Toub05").GetComponent<BoxCollider>().enabled=true;
				}else if(hanboji==2){
					GameObject.Find("Toub06").GetComponent<BoxCollider>().enabled=true;
				}
			}
		}else{
			GameObject.Find("SoundManegers").SendMessage("SE_005");
		}
	}//Dooor

	/// <summary>
	/// Works only while Item05 is selected (2); otherwise it plays SE_011. It removes the board and
	/// spawns the loaded Itahajike prefab at a fixed world position.
	/// </summary>
	void Itahakaida() {
		if(Item05 == 2){   //Item05を選択していたら
			Destroy(GameObject.Find("Itahakaida"));
			GameObject Itahajike = (GameObject)Resources.Load("Itahajike");
			Instantiate(Itahajike, new Vector3(0.0f, 1.2f, 3.9f), Quaternion.identity);
			// The ClearFlug trigger turns on 0.2 s after the board breaks.
			Invoke("ItahakaidaChien",0.2f);
		}else{
			GameObject.Find("SoundManegers").SendMessage("SE_011");
		}
	}//Itahakaida

	void ItahakaidaChien(){
		GameObject.Find("ClearFlug").GetComponent<BoxCollider>().enabled=true;
	}//ItahakaidaChien

	/// <summary>
	/// Acts only while Item03 is selected in state 2. It turns it into state 4, the selected form
	/// of the next stage, and spawns Showersplash. In any other state it stays silent.
	/// </summary>
	void Toub04() {
		if(Item03 == 2){  //ブツを持っている
			GameObject.Find("SoundManegers").SendMessage("SE_022");
			Item03=4;
			GameObject.Find("Item03").SendMessage("ChangeSp04");

			GameObject Showersplash = (GameObject)Resources.Load("Showersplash");
			Instantiate(Showersplash, new Vector3(0.0f, 0.35f, -1.2f), Quaternion.identity);
		}
	}//Toub04

	/// <summary>
	/// Item03 in state 4 is checked before Item05 in state 2. Either success lowers the cage to y
	/// 0.5, changes signal01's color and destroys Toub02, so each cage takes one item. Example:
	/// Item03 4→5 here and Item05 2→3 in Toub03 gives hanboji 2 and an unlock. With neither item,
	/// the cage jiggles to y 0.9 and Toub02Ch01 sets it back.
	/// </summary>
	void Toub02() {
		if(Item03 == 4){  //おイル持ち
			Item03=5;
			GameObject.Find("Item03").SendMessage("ChangeSp05");
			GameObject.Find("SoundManegers").SendMessage("SE_004");
			GameObject.Find("torikago1").SendMessage("OkeActive");
			GameObject signal01 = GameObject.Find("signal01");
			signal01.GetComponent<Renderer>().material.color = new Color(0.2f, 0.4f,0.0f, 1.0f);
			GameObject Tk = GameObject.Find("torikago1");
			Tk.transform.DOLocalMove(new Vector3(Tk.transform.localPosition.x, 0.5f, Tk.transform.localPosition.z),0.3f);
			Destroy(GameObject.Find("Toub02"));
			Omorihanbetsu();
		}else if(Item05 == 2){   //しお00
			Item05=3;
			hanboji=1;
			GameObject.Find("Item05").SendMessage("ChangeSp03");
			GameObject.Find("SoundManegers").SendMessage("SE_004");
			GameObject.Find("torikago1").SendMessage("HanmaActive");
			GameObject signal01 = GameObject.Find("signal01");
			signal01.GetComponent<Renderer>().material.color = new Color(0.2f, 0.4f,0.0f, 1.0f);
			GameObject Tk = GameObject.Find("torikago1");
			Tk.transform.DOLocalMove(new Vector3(Tk.transform.localPosition.x, 0.5f, Tk.transform.localPosition.z),0.3f);
			Destroy(GameObject.Find("Toub02"));
			Omorihanbetsu();
		}else{
			GameObject.Find("Toub02").GetComponent<BoxCollider>().enabled=false;
			GameObject.Find("SoundManegers").SendMessage("SE_006");
			GameObject Tk = GameObject.Find("torikago1");
			Tk.transform.DOLocalMove(new Vector3(Tk.transform.localPosition.x, 0.9f, Tk.transform.localPosition.z),0.1f);
			Invoke("Toub02Ch01",0.1f);
		}
	}//Toub02

	/// <summary>
	/// Mirror of Toub02 for torikago2, signal02 and the Toub03 trigger; Item05 here sets hanboji to
	/// 2.
	/// </summary>
	void Toub03() {
		if(Item03 == 4){  //おイル持ち
			Item03=5;
			GameObject.Find("Item03").SendMessage("ChangeSp05");
			GameObject.Find("SoundManegers").SendMessage("SE_004");
			GameObject.Find("torikago2").SendMessage("OkeActive");
			GameObject signal02 = GameObject.Find("signal02");
			signal02.GetComponent<Renderer>().material.color = new Color(0.2f, 0.4f,0.0f, 1.0f);
			GameObject Tk = GameObject.Find("torikago2");
			Tk.transform.DOLocalMove(new Vector3(Tk.transform.localPosition.x, 0.5f, Tk.transform.localPosition.z),0.3f);
			Destroy(GameObject.Find("Toub03"));
			Omorihanbetsu();
		}else if(Item05 == 2){   //しお00
			Item05=3;
			hanboji=2;
			GameObject.Find("Item05").SendMessage("ChangeSp03");
			GameObject.Find("SoundManegers").SendMessage("SE_004");
			GameObject.Find("torikago2").SendMessage("HanmaActive");
			GameObject signal02 = GameObject.Find("signal02");
			signal02.GetComponent<Renderer>().material.color = new Color(0.2f, 0.4f,0.0f, 1.0f);
			GameObject Tk = GameObject.Find("torikago2");
			Tk.transform.DOLocalMove(new Vector3(Tk.transform.localPosition.x, 0.5f, Tk.transform.localPosition.z),0.3f);
			Destroy(GameObject.Find("Toub03"));
			Omorihanbetsu();
		}else{
			GameObject.Find("Toub03").GetComponent<BoxCollider>().enabled=false;
			GameObject.Find("SoundManegers").SendMessage("SE_006");
			GameObject Tk = GameObject.Find("torikago2");
			Tk.transform.DOLocalMove(new Vector3(Tk.transform.localPosition.x, 0.9f, Tk.transform.localPosition.z),0.1f);
			Invoke("Toub02Ch02",0.1f);
		}
	}//Toub03

	/// <summary>
	/// Runs after each cage is loaded and unlocks only once both items are used; nothing here sets
	/// it back to false.
	/// </summary>
	void Omorihanbetsu(){
		if(Item03 == 5 && Item05 == 3){  //おもり00
			UnRockFlug=true;
		}
	}//Omorihanbetsu

	/// <summary>
	/// Ends the jiggle at y 1.0 and turns the Toub02 collider back on, which was off to block
	/// repeat clicks.
	/// </summary>
	void Toub02Ch01(){
		GameObject Tk = GameObject.Find("torikago1");
		Tk.transform.DOLocalMove(new Vector3(Tk.transform.localPosition.x, 1.0f, Tk.transform.localPosition.z),0.05f);
		GameObject.Find("Toub02").GetComponent<BoxCollider>().enabled=true;
	}

	/// <summary>
	/// Same ending for torikago2 and the Toub03 collider.
	/// </summary>
	void Toub02Ch02(){
		GameObject Tk = GameObject.Find("torikago2");
		Tk.transform.DOLocalMove(new Vector3(Tk.transform.localPosition.x, 1.0f, Tk.transform.localPosition.z),0.05f);
		GameObject.Find("Toub03").GetComponent<BoxCollider>().enabled=true;
	}

	/// <summary>
	/// Gives Item05 back as 1. ItemSelect05 can only select from 1, so this is how Item05 can be
	/// selected again for Itahakaida. It raises the cage and destroys its own trigger, so it runs
	/// once.
	/// </summary>
	void Toub05(){
		Item05=1;
		GameObject.Find("Item05").SendMessage("ChangeSp01");
		GameObject.Find("SoundManegers").SendMessage("SE_002");
		GameObject.Find("torikago1").SendMessage("Ryoukeshi");

		GameObject Tk = GameObject.Find("torikago1");
		Tk.transform.DOLocalMove(new Vector3(Tk.transform.localPosition.x, 1.0f, Tk.transform.localPosition.z),0.3f);
		Destroy(GameObject.Find("Toub05"));
	}//Toub05

	/// <summary>
	/// Same pickup as Toub05 for torikago2.
	/// </summary>
	void Toub06(){
		Item05=1;
		GameObject.Find("Item05").SendMessage("ChangeSp01");
		GameObject.Find("SoundManegers").SendMessage("SE_002");
		GameObject.Find("torikago2").SendMessage("Ryoukeshi");

		GameObject Tk = GameObject.Find("torikago2");
		Tk.transform.DOLocalMove(new Vector3(Tk.transform.localPosition.x, 1.0f, Tk.transform.localPosition.z),0.3f);
		Destroy(GameObject.Find("Toub06"));
	}//Toub06


	/// <summary>
	/// Unlike stage 16's camera move, this one has no precondition. It moves the camera over 0.5 s
	/// and calls YajiActive after 0.3 s.
	/// </summary>
	void Toub01() { //横のコンソール
		GameObject.Find("SoundManegers").SendMessage("SE_001");
		GameObject Main =GameObject.Find("MainCamera");
		Main.transform.DOLocalMove(new Vector3(0.0f,2.0f,-2.9f),0.5f);
		Main.transform.DORotate(new Vector3(45,0.0f,0.0f),0.5f);
		Invoke("YajiActive", 0.3f);
	}//Toub01

	void YajiActive() {
		GameObject.Find("UIEventHandler").SendMessage("YajiActive");
	}

	/// <summary>
	/// Selecting clears other selections through Sentakukaijyo, and deselecting skips that.
	/// </summary>
	public void ItemSelect01() { //Item01
		if(Item01==1) { //1なら
			Sentakukaijyo();
			Item01=2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item01").SendMessage("ChangeSp02");
		}else if(Item01 == 2){
			Item01=1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item01").SendMessage("ChangeSp01");
		}
	}//ItemSelect01
	
	public void ItemSelect02() { 
		if(Item02==1) { 
			Sentakukaijyo();
			Item02=2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item02").SendMessage("ChangeSp02");
		}else if(Item02 == 2){
			Item02=1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item02").SendMessage("ChangeSp01");
		}
	}//ItemSelect02
	
	/// <summary>
	/// Has two toggle pairs: 1↔2 before Toub04 and 3↔4 after it. State 5, once used, matches no
	/// branch, so the item can no longer be selected.
	/// </summary>
	public void ItemSelect03() { 
		if(Item03==1) { 
			Sentakukaijyo();
			Item03=2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item03").SendMessage("ChangeSp02");
		}else if(Item03 == 2){
			Item03=1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item03").SendMessage("ChangeSp01");
		}else if(Item03 == 3){
			Sentakukaijyo();
			Item03=4;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item03").SendMessage("ChangeSp04");
		}else if(Item03 == 4){
			Item03=3;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item03").SendMessage("ChangeSp03");
		}
	}//ItemSelect03

	public void ItemSelect04() { 
		if(Item04==1) { 
			Sentakukaijyo();
			Item04=2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item04").SendMessage("ChangeSp02");
		}else if(Item04 == 2){
			Item04=1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item04").SendMessage("ChangeSp01");
		}
	}//ItemSelect04
	
	public void ItemSelect05() { 
		if(Item05==1) { 
			Sentakukaijyo();
			Item05=2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item05").SendMessage("ChangeSp02");
		}else if(Item05 == 2){
			Item05=1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item05").SendMessage("ChangeSp01");
		}
	}//ItemSelect05
	
	/// <summary>
	/// Item03 at 4 drops to 3, keeping its later form. Used states (Item03 at 5, Item05 at 3) are
	/// left alone.
	/// </summary>
	void Sentakukaijyo(){
		if(Item01==2){Item01=1;GameObject.Find("Item01").SendMessage("ChangeSp01");}
		if(Item02==2){Item02=1;GameObject.Find("Item02").SendMessage("ChangeSp01");}
		if(Item03==2){
			Item03=1;
			GameObject.Find("Item03").SendMessage("ChangeSp01");
		}else if(Item03 == 4){
			Item03=3;
			GameObject.Find("Item03").SendMessage("ChangeSp03");

		}
		if(Item04==2){Item04=1;GameObject.Find("Item04").SendMessage("ChangeSp01");}
		if(Item05==2){Item05=1;GameObject.Find("Item05").SendMessage("ChangeSp01");}
	}//Sentakukaijyo
	
}
