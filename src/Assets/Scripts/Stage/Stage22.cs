/*
 * Runs the stage 22 puzzle. Start raises the saved "Stages" progress to 22. Apart from the Invoke
 * timers, nothing in this class calls its private methods, so they are reached by name from
 * elsewhere. Four buttons move the shared counter jyunhen through a fixed nine-press order, and
 * the ninth press sets UnRockFlug. After that, Dooor swings the door to 110 degrees, and ClearFlug
 * asks UIEventHandler to clear to stage 23 once the door angle passes 100. The Item fields hold
 * each item's selection state, and at most one item is selected at a time.
 */
using UnityEngine;
using DG.Tweening;

public class Stage22 : MonoBehaviour {
	
	/// <summary>
	/// Set only by the final correct press in Btn01. While it is false, Dooor only plays the locked
	/// sound and the Btn*Chi timers re-enable their buttons.
	/// </summary>
	bool UnRockFlug;
	/// <summary>
	/// Makes Dooor open the door once; nothing clears it afterwards.
	/// </summary>
	bool DoorOpenFlug;
	

	/// <summary>
	/// Counts progress through the press order Btn01, Btn04, Btn02, Btn03, Btn04, Btn02, Btn03,
	/// Btn02, Btn01. A correct press adds one and a wrong press drops it to 0, except a wrong Btn01
	/// press, which sets it to 1 because that press also starts a new try. It holds 8 just before
	/// the last Btn01 press.
	/// </summary>
	int jyunhen;
	
	
	/// <summary>
	/// Selection state of each item: 1 means not selected and 2 means selected; ItemSelect and
	/// Sentakukaijyo keep at most one item at 2.
	/// </summary>
	int Item01 = 1;
	int Item02 = 1;
	int Item03 = 1;
	int Item04 = 1;
	int Item05 = 1;
	

	void Start () {
		// Gravity is a global physics setting, so the stage sets the standard downward value again
		// each time it starts.
		Physics.gravity =  new Vector3(0,-9.81f,0);
		
		
		//クリア情報
		int num = PlayerPrefs.GetInt("Stages");
		if(num < 22){		//プレイヤープリファレンスに22未満が記録されていたら22を書き込む
			PlayerPrefs.SetInt("Stages",22);			
		}
	}
	
	void Update () {	//一時的になぜかUpdateする
	
	}
	
	
	
	/// <summary>
	/// Dooor turns the door to a local Y angle of 110, so this test fails early in the 0.3 second
	/// swing and passes once the angle goes beyond 100.
	/// </summary>
	void ClearFlug(){
		GameObject RotationL = GameObject.Find("DoorRotate");
		if(RotationL.transform.localEulerAngles.y > 100){
			GameObject.Find("UIEventHandler").SendMessage("StageClear","LoadStage23");
		}
	}
	
	
	

	/// <summary>
	/// Opens only after the button puzzle is solved. A call after the door has opened does nothing,
	/// not even the locked sound.
	/// </summary>
	void Dooor () {
		if(UnRockFlug == true){		//Switchバージョン
			if(DoorOpenFlug == false){
				DoorOpenFlug = true;
				
				GameObject.Find("SoundManegers").SendMessage("SE_004");	//「ガチャ」
			
				GameObject Door = GameObject.Find("DoorRotate");//DORotateの使い方は各自で調べてみてください
				Door.transform.DORotate(new Vector3(0, 110, 0), 0.3f); //シーケンス開始
			}
		}else{
			GameObject.Find("SoundManegers").SendMessage("SE_005");	//ロックしている音
		}
	}
	
	
	/// <summary>
	/// Starts one timed run. The collider stays off and btnfb001 stays lowered to local y -0.07
	/// until Toub01Chi04 undoes both 10.4 seconds later, so a run cannot be restarted part way
	/// through.
	/// </summary>
	void Toub01 () {
		GameObject.Find("SoundManegers").SendMessage("SE_010");
		GameObject.Find("Toub01").GetComponent<BoxCollider>().enabled = false;
		GameObject Btnfb = GameObject.Find("btnfb001");
		Btnfb.transform.DOLocalMove(new Vector3(Btnfb.transform.localPosition.x, -0.07f, Btnfb.transform.localPosition.z), 0.05f, false);
		GameObject Skip = (GameObject)Resources.Load("Skip01");
		// Skip01 appears at once at x -6. Toub01Chi02 and Toub01Chi03 then add Skip02 at x 6 and
		// Skip03 at x -6 after 2.7 and 5.4 seconds.
		Instantiate(Skip, new Vector3(-6f, 0, 1.3f), Quaternion.identity);
		Invoke("Toub01Chi01", 0.2f);
		Invoke("Toub01Chi02", 2.7f);
		Invoke("Toub01Chi03", 5.4f);
		Invoke("Toub01Chi04", 10.4f);
	}
	void Toub01Chi01 () {
		GameObject.Find("SoundManegers").SendMessage("SE_017");
	}
	void Toub01Chi02 () {
		GameObject Skip = (GameObject)Resources.Load("Skip02");
		Instantiate(Skip, new Vector3(6f, 0, -1.3f), Quaternion.identity);
	}
	void Toub01Chi03 () {
		GameObject Skip = (GameObject)Resources.Load("Skip03");
		Instantiate(Skip, new Vector3(-6f, 0, 0), Quaternion.identity);
	}
	/// <summary>
	/// Ends the run started by Toub01: the collider is back on and btnfb001 returns to local y 0,
	/// keeping its x and z.
	/// </summary>
	void Toub01Chi04 () {
		GameObject.Find("SoundManegers").SendMessage("SE_006");
		GameObject.Find("Toub01").GetComponent<BoxCollider>().enabled = true;
		GameObject Btnfb = GameObject.Find("btnfb001");
		Btnfb.transform.DOLocalMove(new Vector3(Btnfb.transform.localPosition.x, 0, Btnfb.transform.localPosition.z), 0.05f, false);
	}
	
	void BuletHit () {
		GameObject.Find("SoundManegers").SendMessage("SE_017");
	}
	
	
	/// <summary>
	/// Both starts and finishes the order. From 0 the counter goes to 1. At 8 the lock opens, the
	/// signal turns green and all four buttons stop taking clicks. From any other value the counter
	/// restarts at 1.
	/// </summary>
	void Btn01 () {
		if(jyunhen == 0){
			jyunhen++;
		}else if(jyunhen == 8){
			GameObject.Find("SoundManegers").SendMessage("SE_004");	//「ガチャ」
			GameObject colorchange = GameObject.Find("signal01");
			colorchange.GetComponent<Renderer>().material.color = new Color(0.2f,0.4f,0f,1);
			UnRockFlug = true;
			
			GameObject.Find("Btn01").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("Btn02").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("Btn03").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("Btn04").GetComponent<BoxCollider>().enabled = false;
			
		}else{
			jyunhen = 1;
		}
		
		// Runs on every press, the unlocking one included; Btn01Chi then sees UnRockFlug set and
		// leaves the collider off.
		GameObject.Find("SoundManegers").SendMessage("SE_010");
		GameObject.Find("Btn01").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find("Btn01").SendMessage("ChangeT01");
		Invoke ("Btn01Chi", 0.3f); 
	}
	/// <summary>
	/// Counts as the 3rd, 6th and 8th press, moving the counter from 2 to 3, 5 to 6 or 7 to 8.
	/// </summary>
	void Btn02 () {
		if(jyunhen == 2 || jyunhen == 5 || jyunhen == 7){
			jyunhen++;
		}else{
			jyunhen = 0;
		}
		GameObject.Find("SoundManegers").SendMessage("SE_010");
		GameObject.Find("Btn02").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find("Btn02").SendMessage("ChangeT01");
		Invoke ("Btn02Chi", 0.3f);
	}
	/// <summary>
	/// Counts as the 4th and 7th press, moving the counter from 3 to 4 or 6 to 7.
	/// </summary>
	void Btn03 () {
		if(jyunhen == 3 || jyunhen == 6){
			jyunhen++;
		}else{
			jyunhen = 0;
		}
		GameObject.Find("SoundManegers").SendMessage("SE_010");
		GameObject.Find("Btn03").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find("Btn03").SendMessage("ChangeT01");
		Invoke ("Btn03Chi", 0.3f); 
	}
	/// <summary>
	/// Counts as the 2nd and 5th press, moving the counter from 1 to 2 or 4 to 5.
	/// </summary>
	void Btn04 () {
		if(jyunhen == 1 || jyunhen == 4){
			jyunhen++;
		}else{
			jyunhen = 0;
		}
		GameObject.Find("SoundManegers").SendMessage("SE_010");
		GameObject.Find("Btn04").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find("Btn04").SendMessage("ChangeT01");
		Invoke ("Btn04Chi", 0.3f);
	}
	/// <summary>
	/// Runs 0.3 seconds after a press to restore the button's look. The collider comes back only
	/// while the stage is still locked, so a timer still pending when the lock opens leaves its
	/// button disabled.
	/// </summary>
	void Btn01Chi () {
		if(UnRockFlug == false){
			GameObject.Find("Btn01").GetComponent<BoxCollider>().enabled = true;
		}
		GameObject.Find("Btn01").SendMessage("ChangeT00");
	}
	void Btn02Chi () {
		if(UnRockFlug == false){
			GameObject.Find("Btn02").GetComponent<BoxCollider>().enabled = true;
		}
		GameObject.Find("Btn02").SendMessage("ChangeT00");
	}
	void Btn03Chi () {
		if(UnRockFlug == false){
			GameObject.Find("Btn03").GetComponent<BoxCollider>().enabled = true;
		}
		GameObject.Find("Btn03").SendMessage("ChangeT00");
	}
	void Btn04Chi () {
		if(UnRockFlug == false){
			GameObject.Find("Btn04").GetComponent<BoxCollider>().enabled = true;
		}
		GameObject.Find("Btn04").SendMessage("ChangeT00");
	}
	
	
	
	
	
	/// <summary>
	/// The wall, ceiling and Goppachi handlers below all pass straight to PHassya, so they restart
	/// only while Item03 is selected.
	/// </summary>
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
	
	void Goppachi01 () {	//ゴっパチくんに当たったとき
		PHassya();
	}
	void Goppachi02 () {	//ゴっパチくんに当たったとき
		PHassya();
	}
	void Goppachi03 () {	//ゴっパチくんに当たったとき
		PHassya();
	}
	void PHassya () {	//リスタートの「パカッ音」の関数化
		if(Item03 == 2){//アイテム「Y字」が有効であれば		
			GameObject.Find("Pachinkodai").SendMessage("Hassya"); //リスタート
		}
	}
	
	
	
	
	
	/// <summary>
	/// Clicking an unselected item first clears any other selection through Sentakukaijyo and then
	/// selects this one; clicking it again deselects it. The same sound plays both ways, and any
	/// value other than 1 or 2 is ignored.
	/// </summary>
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
	/// Same toggle as ItemSelect01, for Item02; the next three follow the same pattern.
	/// </summary>
	public void ItemSelect02 () {
		if(Item02 == 1){
			Sentakukaijyo();
			Item02 = 2;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item02").SendMessage("ChangeSp02");
		}else if(Item02 == 2){
			Item02 = 1;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item02").SendMessage("ChangeSp01");
		}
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
	/// Deselects every item at 2 and resets its sprite, without sound. The ItemSelect methods call
	/// it before marking a new item, which keeps only one selected.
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
