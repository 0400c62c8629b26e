/*
 * Runs the stage 23 puzzle, where most actions depend on how far left the SakuMove object sits.
 * The door needs its local x below -1.72, the second dial and fire below -1.44, and the first dial
 * and fire below -2.15. Using Item02 on Toub01 and then Toub02 ends in Toub02Chi, which sends
 * SakuMove its Nejihazuahi message. Each dial press turns its dial 30 degrees and reruns
 * KaitenbtnHantei, which unlocks only when both fires are lit and the dials read 210 and 330.
 * Dooor then swings the door, and ClearFlug clears to stage 24.
 */
using UnityEngine;
using UnityEngine.EventSystems;//マウスイベント関数を使うのに必要



using DG.Tweening;

public class Stage23 : MonoBehaviour {
	
	/// <summary>
	/// KaitenbtnHantei recomputes this on every dial press, so it can turn false again if a dial
	/// moves off its target before the door opens.
	/// </summary>
	bool UnRockFlug;
	/// <summary>
	/// Once set, Dooor stops acting and WBoxColliderTrue stops re-enabling the dials.
	/// </summary>
	bool DoorOpenFlug;
	

	/// <summary>
	/// Each is set once, by hiuke01 or hiuke02, and never cleared.
	/// </summary>
	bool fire01;
	bool fire02;
	
	/// <summary>
	/// Dial angles in degrees. They start at 0 and go up by 30 per press to 360, then wrap to 30,
	/// so after the first press each dial has 12 positions. Reaching 210 takes 7 presses and
	/// reaching 330 takes 11.
	/// </summary>
	int btnhen01;
	int btnhen02;
	
	/// <summary>
	/// Item02 has a longer cycle. It is 1 or 2 (unselected or selected) before use, 3 or 4 after
	/// Toub01, and 5 once Toub02 has used it. The other items use only 1 and 2.
	/// </summary>
	int Item01 = 1;
	int Item02 = 1;
	int Item03 = 1;
	int Item04 = 1;
	int Item05 = 1;
	

	void Start () {
		Physics.gravity =  new Vector3(0,-9.81f,0);
		
		
		//クリア情報
		int num = PlayerPrefs.GetInt("Stages");
		if(num < 23){		//プレイヤープリファレンスに23未満が記録されていたら23を書き込む
			PlayerPrefs.SetInt("Stages",23);			
		}
	}
	
	void Update () {	//一時的になぜかUpdateする
	
	}
	
	
	
	void ClearFlug(){
		GameObject RotationL = GameObject.Find("DoorRotate");
		if(RotationL.transform.localEulerAngles.y > 100){
			GameObject.Find("UIEventHandler").SendMessage("StageClear","LoadStage24");
		}
	}
	
	
	
	/// <summary>
	/// While SakuMove sits at local x -1.72 or further right, nothing happens at all, not even the
	/// locked sound.
	/// </summary>
	void Dooor () {
		GameObject Saku = GameObject.Find("SakuMove");
		if(Saku.transform.localPosition.x < -1.72f){
			if(UnRockFlug == true){		
				if(DoorOpenFlug == false){
					DoorOpenFlug = true;
					
					GameObject.Find("SoundManegers").SendMessage("SE_004");	//「ガチャ」
				
					GameObject Door = GameObject.Find("DoorRotate");//DORotateの使い方は各自で調べてみてください
					Door.transform.DORotate(new Vector3(0, 110, 0), 0.3f); //シーケンス開始
					
					// Turning the dials off keeps KaitenbtnHantei from running again and relocking
					// after the door opens.
					GameObject.Find("Kaitenbtn01").GetComponent<BoxCollider>().enabled = false;
					GameObject.Find("Kaitenbtn02").GetComponent<BoxCollider>().enabled = false;
				}
			}else{
				GameObject.Find("SoundManegers").SendMessage("SE_005");	//ロックしている音
			}
		}
	}
	
	
	/// <summary>
	/// Works only while SakuMove is left of -2.15. For example, the 12th press sets btnhen01 to
	/// 360, and the 13th gives 390, which wraps to 30.
	/// </summary>
	void Kaitenbtn01 () {
		GameObject Saku = GameObject.Find("SakuMove");
		if(Saku.transform.localPosition.x < -2.15f){
			GameObject.Find("SoundManegers").SendMessage("SE_010");
			btnhen01 = btnhen01 + 30;
			if(btnhen01 == 390){
				btnhen01 = 30;
			}
			GameObject KTai = GameObject.Find("Kaitentai01");
			KTai.transform.DOLocalRotate(new Vector3(0,180,btnhen01), 0.15f, RotateMode.FastBeyond360);
			GameObject Btn = GameObject.Find("Kaitenbtn01");
			Btn.GetComponent<BoxCollider>().enabled = false;//ボタンの当たり判定を消そう
			KaitenbtnHantei();
			// The 0.13 second delay is shorter than the 0.15 second turn, and WBoxColliderTrue
			// re-enables both dials, not only this one.
			Invoke("WBoxColliderTrue",0.13f);  //ボタンの当たり判定再度有効化
		}
	}
	
	/// <summary>
	/// Same as Kaitenbtn01 for the second dial. Its -1.44 threshold is reached before the first
	/// dial's, as SakuMove moves left.
	/// </summary>
	void Kaitenbtn02 () {
		GameObject Saku = GameObject.Find("SakuMove");
		if(Saku.transform.localPosition.x < -1.44f){
			GameObject.Find("SoundManegers").SendMessage("SE_010");
			btnhen02 = btnhen02 + 30;
			if(btnhen02 == 390){
				btnhen02 = 30;
			}
			GameObject KTai = GameObject.Find("Kaitentai02");
			KTai.transform.DOLocalRotate(new Vector3(0,180,btnhen02), 0.15f, RotateMode.FastBeyond360);
			GameObject Btn = GameObject.Find("Kaitenbtn02");
			Btn.GetComponent<BoxCollider>().enabled = false;//ボタンの当たり判定を消そう
			KaitenbtnHantei();
			Invoke("WBoxColliderTrue",0.13f);  //ボタンの当たり判定再度有効化
		}
	}
	
	
	/// <summary>
	/// Only the dial presses call this. If a fire is lit after the dials already read 210 and 330,
	/// the lock stays shut until another press. A press that moves a dial off its value relocks the
	/// stage and turns the signal red.
	/// </summary>
	void KaitenbtnHantei () {
		if(fire01 == true &&
			fire02 == true &&
			btnhen01 == 210 &&
			btnhen02 == 330){
				GameObject.Find("SoundManegers").SendMessage("SE_004");
				GameObject colorchange = GameObject.Find("signal01");
				colorchange.GetComponent<Renderer>().material.color = new Color(0.2f,0.4f,0f,1);
				UnRockFlug = true;
		}else{
			GameObject colorchange = GameObject.Find("signal01");
			colorchange.GetComponent<Renderer>().material.color = new Color(0.8f,0f,0f,1);
			UnRockFlug = false;
		}
	}
	void WBoxColliderTrue () {
		if(DoorOpenFlug == false){
			GameObject.Find("Kaitenbtn01").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("Kaitenbtn02").GetComponent<BoxCollider>().enabled = true;
		}
	}
	
	
	
	/// <summary>
	/// Acts only while Item02 is selected in its first stage. Moving it to 3 lets it be selected
	/// again for Toub02.
	/// </summary>
	void Toub01 () {
		if(Item02 == 2){
			Item02 = 3;
			GameObject.Find("SoundManegers").SendMessage("SE_002");
			GameObject.Find("Item02").SendMessage("ChangeSp03");//いらないけど一応
			Destroy(GameObject.Find("houseki01"));
			Destroy(GameObject.Find("Toub01"));
		}
	}
	/// <summary>
	/// Needs Item02 selected again after Toub01 (state 4). It sets the item to 5, which
	/// ItemSelect02 ignores, so the item stays used up.
	/// </summary>
	void Toub02 () {
		if(Item02 == 4){
			Item02 = 5;
			GameObject.Find("SoundManegers").SendMessage("SE_006");
			GameObject.Find("Item02").SendMessage("ChangeSp05");
			GameObject Koka = GameObject.Find("houseki02");
			Koka.transform.position = new Vector3(0.94f,1.2f,-1.5f);
			Destroy(GameObject.Find("Toub02"));
			Invoke("Toub02Chi",0.1f);//水流を止めるのに遅延の必要あり
		}
	}
	
	/// <summary>
	/// Slides Kockers into place and sends SakuMove its Nejihazuahi message.
	/// </summary>
	void Toub02Chi(){
		GameObject.Find("SoundManegers").SendMessage("SE_004");
		GameObject Kocchi = GameObject.Find("Kockers");
		Kocchi.transform.DOLocalMove(new Vector3(0.895f,1.2f,-1.43f),0.2f, false);
		GameObject.Find("SakuMove").SendMessage("Nejihazuahi");		//Nejihazuahiはドラッグ可能にする処理
	}
	
	
	
	/// <summary>
	/// Lights fire01 once, only with Item04 selected and SakuMove left of -2.15. The fire prefab
	/// spawns at x -1.2, and hint01 starts to show half a second later. Any other call, repeats
	/// included, falls through to PHassya. That never restarts while Item04 is selected, because
	/// only one item can be selected.
	/// </summary>
	void hiuke01 () {
		GameObject Saku = GameObject.Find("SakuMove");
		if(fire01 == false && Item04 == 2){
			if(Saku.transform.localPosition.x < -2.15f){
				fire01 = true;
				GameObject.Find("SoundManegers").SendMessage("SE_007");
				GameObject Ohizu = (GameObject)Resources.Load("FireMobile001");
				Instantiate(Ohizu, new Vector3(-1.2f, 2.3f, 2.55f), Quaternion.identity);
				Invoke("hiuke01chi",0.5f);			
				return;		//こんなときは・return
			}
		}
		PHassya();	//引火失敗またはアイテム所持により引火できなかった場合はリスタート
	}
	
	
	/// <summary>
	/// Mirror of hiuke01 for fire02, using the -1.44 threshold and spawning the prefab at x 1.2.
	/// </summary>
	void hiuke02 () {
		GameObject Saku = GameObject.Find("SakuMove");
		if(fire02 == false && Item04 == 2){
			if(Saku.transform.localPosition.x < -1.44f){
				fire02 = true;
				GameObject.Find("SoundManegers").SendMessage("SE_007");
				GameObject Ohizu = (GameObject)Resources.Load("FireMobile001");
				Instantiate(Ohizu, new Vector3(1.2f, 2.3f, 2.55f), Quaternion.identity);
				Invoke("hiuke02chi",0.5f);			
				return;		//こんなときは・return
			}
		}
		PHassya();	//引火失敗またはアイテム所持により引火できなかった場合はリスタート
	}
	/// <summary>
	/// Fades the hint material's alpha to 1 over 5 seconds; hiuke02chi does the same for hint02.
	/// </summary>
	void hiuke01chi () {	//点灯
		GameObject Hint = GameObject.Find("hint01");
		Hint.GetComponent<Renderer>().material.DOFade(1, 5);
	}
	void hiuke02chi () {	//点灯
		GameObject Hint = GameObject.Find("hint02");
		Hint.GetComponent<Renderer>().material.DOFade(1, 5);
	}
	
	
	
	void Kabeblocker01 () {//壁ブロックに当たったとき
		PHassya();
	}
	void Kabeblocker02 () {//壁ブロックに当たったとき
		PHassya();
	}
	void Kabeblocker03 () {//壁ブロックに当たったとき
		PHassya();
	}
		
	void Tenjyo () {	//天井ブロックに当たったとき
		PHassya();
	}
	
	
	/// <summary>
	/// Walls, the ceiling and failed fire attempts all end here.
	/// </summary>
	void PHassya () {	//リスタートの「パカッ音」の関数化
		if(Item03 == 2){//アイテム「Y字」が有効であれば		
			GameObject.Find("Pachinkodai").SendMessage("Hassya"); //リスタート
		}
	}
	
	
	
	
	
	public void ItemSelect01 () {
		if(Item01 == 1){
			Sentakukaijyo();
			Item01 = 2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item01").SendMessage("ChangeSp02");
		}else if(Item01 == 2){
			Item01 = 1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item01").SendMessage("ChangeSp01");
		}
	}
	
	/// <summary>
	/// Toggles between 1 and 2 before use and between 3 and 4 after Toub01. Selecting from 1 or 3
	/// clears the other items first.
	/// </summary>
	public void ItemSelect02 () {
		if(Item02 == 1){
			Sentakukaijyo();
			Item02 = 2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item02").SendMessage("ChangeSp02");
		}else if(Item02 == 2){						//Toub01
			Item02 = 1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item02").SendMessage("ChangeSp01");
		}else if(Item02 == 3){
			Sentakukaijyo();
			Item02 = 4;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item02").SendMessage("ChangeSp04");
		}else if(Item02 == 4){						//Toub02
			Item02 = 3;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item02").SendMessage("ChangeSp03");
		}
		//Item02 == 5は完了済み
	}
	
	public void ItemSelect03 () {
		if(Item03 == 1){
			Sentakukaijyo();
			Item03 = 2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item03").SendMessage("ChangeSp02");
		}else if(Item03 == 2){
			Item03 = 1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item03").SendMessage("ChangeSp01");
		}
	}
	
	public void ItemSelect04 () {
		if(Item04 == 1){
			Sentakukaijyo();
			Item04 = 2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item04").SendMessage("ChangeSp02");
		}else if(Item04 == 2){
			Item04 = 1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item04").SendMessage("ChangeSp01");
		}
	}
	
	public void ItemSelect05 () {
		if(Item05 == 1){
			Sentakukaijyo();
			Item05 = 2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item05").SendMessage("ChangeSp02");
		}else if(Item05 == 2){
			Item05 = 1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item05").SendMessage("ChangeSp01");
		}
	}
	
	/// <summary>
	/// Returns Item02 to 1 or 3, depending on whether Toub01 has used it, so a used item is never
	/// sent back to its first stage.
	/// </summary>
	void Sentakukaijyo () {
		if(Item01 == 2){
			Item01 = 1;
			GameObject.Find("Item01").SendMessage("ChangeSp01");
		}
		if(Item02 == 2){
			Item02 = 1;
			GameObject.Find("Item02").SendMessage("ChangeSp01");
		}
		if(Item02 == 4){
			Item02 = 3;
			GameObject.Find("Item02").SendMessage("ChangeSp03");
		}
		if(Item03 == 2){
			Item03 = 1;
			GameObject.Find("Item03").SendMessage("ChangeSp01");
		}
		if(Item04 == 2){
			Item04 = 1;
			GameObject.Find("Item04").SendMessage("ChangeSp01");
		}
		if(Item05 == 2){
			Item05 = 1;
			GameObject.Find("Item05").SendMessage("ChangeSp01");
		}
	}
	
	
	
}
