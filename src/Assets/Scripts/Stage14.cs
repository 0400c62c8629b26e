/*
 * Runs a tilt-controlled puzzle stage. Each frame the phone's accelerometer steers the global
 * gravity. Balls reaching the goal report through SignalP, which lights four signals in turn and
 * unlocks the door; Dooor then swings the door open, and ClearFlug reports the clear once the door
 * has turned far enough. Four digit buttons each cycle 1 to 9 and then 0, and once all four read 0
 * their colliders are switched off and an object slides aside after a short delay. Five item slots
 * share a rule, kept by Sentakukaijyo, that at most one is selected.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Stage14 : MonoBehaviour {

	//板状態//
	bool UnRockFlug = false;
	/// <summary>
	/// UnRockFlug above is set only by SignalP after the fourth signal. This flag limits Dooor's
	/// tween and SE_004 to a single run, and nothing in this class sets it back to false.
	/// </summary>
	bool DoorOpenFlug = false;
	
	//加速度センサー関連//
	float acx = 0.0f;
	float acy = 0.0f;
	
	//シグナル//
	int signalhen = 0;
	
	//アイテム//
	int Item01 = 1;
	/// <summary>
	/// Selection state for each item slot: 1 means unselected and 2 means selected. The ItemSelect
	/// methods ignore any other value.
	/// </summary>
	int Item02 = 1;
	int Item03 = 1;
	int Item04 = 1;
	int Item05 = 1;
	
	//ボタン0~9//
	int btnhen01 = 1;
	/// <summary>
	/// Digit shown on each button. Each starts at 1, so it takes nine presses to reach 0, the value
	/// BtnHantei waits for.
	/// </summary>
	int btnhen02 = 1;
	int btnhen03 = 1;
	int btnhen04 = 1;
	

	// Use this for initialization
	void Start () {
		//重力を初期化//
		Physics.gravity = new Vector3(0,-9.81f,0);
		//ステージマネジメント//
		int stageInt = PlayerPrefs.GetInt("Stages");
		// GetInt returns 0 when the key is absent, so a first run stores 14. The value is only
		// ever raised, which keeps any progress recorded by later stages.
		if(stageInt < 14)PlayerPrefs.SetInt("Stages",14); 
	}
	
	// Update is called once per frame
	void Update () {
		//スマホからの加速度情報を受け取る//
		acx = Input.acceleration.x;
		// Input.acceleration is in units of g, so a tilt reading of 0.5 on x becomes a sideways
		// pull of 1.5 while the downward 9.81 stays fixed. The device y axis drives world z, so
		// tilting the phone forward or back rolls objects along z.
		acy = Input.acceleration.y;
		//重力を動かす//
		Physics.gravity = new Vector3(acx*3,-9.81f,acy*3);
	}
	
	
	//クリア！//
	void ClearFlug () {
		// Sends nothing until the door's local Y angle exceeds 100. Dooor tweens it toward 110
		// over 0.3 seconds, so the threshold is crossed late in that turn.
		GameObject Rotate = GameObject.Find("DoorRotate");
		
		//回転値が100より大きいなら//
		if(Rotate.transform.localEulerAngles.y > 100.0f){
			// The string is passed as the single argument to StageClear on the UI handler object.
			GameObject.Find("UIEventHandler").SendMessage("StageClear" ,"LoadStage15");
		}
	}
	
	/// <summary>
	/// A locked door plays SE_005 on every call. Once unlocked, the first call opens it, and later
	/// calls on the open door do nothing at all, not even play a sound.
	/// </summary>
	void Dooor () {
		if(UnRockFlug == true){
			if(DoorOpenFlug == false){
				DoorOpenFlug = true;
				GameObject.Find("SoundManegers").SendMessage("SE_004");
				
				GameObject Rotate = GameObject.Find("DoorRotate");
				//回転//
				Rotate.transform.DORotate(new Vector3( 0, 110, 0 ), 0.3f) ;
			}
		}else{
			GameObject.Find("SoundManegers").SendMessage("SE_005");
		}
	}
	
	void Testugoushi () {
		// Only plays a sound; the object itself is moved by BtnHanteiChien.
		GameObject.Find("SoundManegers").SendMessage("SE_012");
	}
	
	
	
	//タマタマ//
	void Tamatama01() {
		// Each of the four ball handlers plays the same sound. Removing the ball and counting the
		// hit happen in Stage14Triger and SignalP.
		GameObject.Find("SoundManegers").SendMessage("SE_013");
	}
	void Tamatama02() {
		GameObject.Find("SoundManegers").SendMessage("SE_013");
	}
	void Tamatama03() {
		GameObject.Find("SoundManegers").SendMessage("SE_013");
	}
	void Tamatama04() {
		GameObject.Find("SoundManegers").SendMessage("SE_013");
	}
	
	
	//シグナル//
	void SignalP(){
		// signalhen counts calls, and the count decides which signal turns green, not which ball
		// arrived. Any order of hits therefore lights signal01 to signal04 in sequence. Calls
		// after the fourth only raise the counter.
		signalhen ++; 
		if(signalhen == 1)
		{
			GameObject obj = GameObject.Find("signal01");
			obj.GetComponent<Renderer>().material.color = new Color(0.2f,0.4f,0.0f,1.0f);
    	}else if (signalhen == 2)
		{
			GameObject obj = GameObject.Find("signal02");
			obj.GetComponent<Renderer>().material.color = new Color(0.2f,0.4f,0.0f,1.0f);
    	}else if (signalhen == 3)
		{
			GameObject obj = GameObject.Find("signal03");
			obj.GetComponent<Renderer>().material.color = new Color(0.2f,0.4f,0.0f,1.0f);
    	}else if (signalhen == 4)
		{
			GameObject obj = GameObject.Find("signal04");
			// The fourth hit is the only thing that unlocks the door for Dooor.
			obj.GetComponent<Renderer>().material.color = new Color(0.2f,0.4f,0.0f,1.0f);
    		//フラグON//
    		UnRockFlug = true;
    	}
	}
	
	
	//ボタン01//
	void Btn01 () {
		// Cycles the digit from 1 to 9 and then 0: 9 becomes 10, which wraps to 0. It then sends
		// the matching ChangeT message so the button shows that digit, and every press rechecks
		// the code. Btn02 to Btn04 repeat this with their own counter and object.
		GameObject.Find("SoundManegers").SendMessage("SE_010");
		btnhen01 ++;
		if (btnhen01 == 10)btnhen01 = 0;
		if(btnhen01 == 0)GameObject.Find("Btn01").SendMessage("ChangeT00");
		else if(btnhen01 == 1)GameObject.Find("Btn01").SendMessage("ChangeT01");
		else if(btnhen01 == 2)GameObject.Find("Btn01").SendMessage("ChangeT02");
		else if(btnhen01 == 3)GameObject.Find("Btn01").SendMessage("ChangeT03");
		else if(btnhen01 == 4)GameObject.Find("Btn01").SendMessage("ChangeT04");
		else if(btnhen01 == 5)GameObject.Find("Btn01").SendMessage("ChangeT05");
		else if(btnhen01 == 6)GameObject.Find("Btn01").SendMessage("ChangeT06");
		else if(btnhen01 == 7)GameObject.Find("Btn01").SendMessage("ChangeT07");
		else if(btnhen01 == 8)GameObject.Find("Btn01").SendMessage("ChangeT08");
		else if(btnhen01 == 9)GameObject.Find("Btn01").SendMessage("ChangeT09");
		BtnHantei();
	}
	
	//ボタン02//
	void Btn02 () {
		GameObject.Find("SoundManegers").SendMessage("SE_010");
		btnhen02 ++;
		if (btnhen02 == 10)btnhen02 = 0;
		if(btnhen02 == 0)GameObject.Find("Btn02").SendMessage("ChangeT00");
		else if(btnhen02 == 1)GameObject.Find("Btn02").SendMessage("ChangeT01");
		else if(btnhen02 == 2)GameObject.Find("Btn02").SendMessage("ChangeT02");
		else if(btnhen02 == 3)GameObject.Find("Btn02").SendMessage("ChangeT03");
		else if(btnhen02 == 4)GameObject.Find("Btn02").SendMessage("ChangeT04");
		else if(btnhen02 == 5)GameObject.Find("Btn02").SendMessage("ChangeT05");
		else if(btnhen02 == 6)GameObject.Find("Btn02").SendMessage("ChangeT06");
		else if(btnhen02 == 7)GameObject.Find("Btn02").SendMessage("ChangeT07");
		else if(btnhen02 == 8)GameObject.Find("Btn02").SendMessage("ChangeT08");
		else if(btnhen02 == 9)GameObject.Find("Btn02").SendMessage("ChangeT09");
		BtnHantei();
	}
	
	//ボタン03//
	void Btn03 () {
		GameObject.Find("SoundManegers").SendMessage("SE_010");
		btnhen03 ++;
		if (btnhen03 == 10)btnhen03 = 0;
		if(btnhen03 == 0)GameObject.Find("Btn03").SendMessage("ChangeT00");
		else if(btnhen03 == 1)GameObject.Find("Btn03").SendMessage("ChangeT01");
		else if(btnhen03 == 2)GameObject.Find("Btn03").SendMessage("ChangeT02");
		else if(btnhen03 == 3)GameObject.Find("Btn03").SendMessage("ChangeT03");
		else if(btnhen03 == 4)GameObject.Find("Btn03").SendMessage("ChangeT04");
		else if(btnhen03 == 5)GameObject.Find("Btn03").SendMessage("ChangeT05");
		else if(btnhen03 == 6)GameObject.Find("Btn03").SendMessage("ChangeT06");
		else if(btnhen03 == 7)GameObject.Find("Btn03").SendMessage("ChangeT07");
		else if(btnhen03 == 8)GameObject.Find("Btn03").SendMessage("ChangeT08");
		else if(btnhen03 == 9)GameObject.Find("Btn03").SendMessage("ChangeT09");
		BtnHantei();
	}
	
	//ボタン04//
	void Btn04 () {
		GameObject.Find("SoundManegers").SendMessage("SE_010");
		btnhen04 ++;
		if (btnhen04 == 10)btnhen04 = 0;
		if(btnhen04 == 0)GameObject.Find("Btn04").SendMessage("ChangeT00");
		else if(btnhen04 == 1)GameObject.Find("Btn04").SendMessage("ChangeT01");
		else if(btnhen04 == 2)GameObject.Find("Btn04").SendMessage("ChangeT02");
		else if(btnhen04 == 3)GameObject.Find("Btn04").SendMessage("ChangeT03");
		else if(btnhen04 == 4)GameObject.Find("Btn04").SendMessage("ChangeT04");
		else if(btnhen04 == 5)GameObject.Find("Btn04").SendMessage("ChangeT05");
		else if(btnhen04 == 6)GameObject.Find("Btn04").SendMessage("ChangeT06");
		else if(btnhen04 == 7)GameObject.Find("Btn04").SendMessage("ChangeT07");
		else if(btnhen04 == 8)GameObject.Find("Btn04").SendMessage("ChangeT08");
		else if(btnhen04 == 9)GameObject.Find("Btn04").SendMessage("ChangeT09");
		BtnHantei();
	}
	
	//ボタン判定//
	void BtnHantei () {
		// Succeeds only when all four digits are 0. Disabling the colliders freezes the code, so
		// further presses can neither change it nor rerun this branch; nothing in this class turns
		// them back on.
		if(btnhen01 == 0 && btnhen02 == 0 && btnhen03 == 0&& btnhen04 == 0){
			GameObject.Find("SoundManegers").SendMessage("SE_004");
			//ボタンの当たり判定を無効//
			GameObject.Find("Btn01").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("Btn02").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("Btn03").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("Btn04").GetComponent<BoxCollider>().enabled = false;
			// BtnHanteiChien runs 0.3 seconds later, so its SE_009 and movement follow this SE_004
			// instead of overlapping it.
			Invoke("BtnHanteiChien",0.3f);
		}
	}
	
	void BtnHanteiChien () {
		GameObject.Find("SoundManegers").SendMessage("SE_009");
		GameObject obj = GameObject.Find("Testugoushi");
		// Tweens to a fixed local position over 0.5 seconds; false leaves the movement unsnapped.
		obj.transform.DOLocalMove(new Vector3(-0.58f, 1.0f, -1.4f), 0.5f, false) ;
	}
	
	//アイテム選択//
	public void ItemSelect01 () {
		if( Item01 == 1){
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
	
	public void ItemSelect02 () {
		if( Item02 == 1){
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
		if( Item03 == 1){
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
		if( Item04 == 1){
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
		if( Item05 == 1){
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
	/// Quietly returns every selected slot to 1 and to its ChangeSp01 sprite. The caller plays the
	/// single SE_001.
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
