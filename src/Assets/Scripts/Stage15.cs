/*
 * Runs a stage without tilt control: Start resets gravity and records progress, and Update does
 * nothing. KHanmetsu reads a rotating rod's angle and lights one signal for each angle window it
 * lands in, unlocking once all three are lit. Four drums each slide to a fixed spot on their first
 * call and hop in place on later calls, using Invoke chains to drop back and re-enable their
 * colliders. Dooor opens only when the rod is unlocked and drums 02 and 03 have moved, and
 * ClearFlug reports the clear once the door has turned past 95 degrees.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Stage15 : MonoBehaviour {
	
	//板状態//
	bool UnRockFlug = false;
	/// <summary>
	/// UnRockFlug above is set by KHanmetsu once all three signals are lit. This flag limits the
	/// door tween and its sound to a single run.
	/// </summary>
	bool DoorOpenFlug = false;
	
	//回転値//
	float kaitenhen = 0.0f;
	
	//シグナルフラグ//
	bool sig01 = false;
	/// <summary>
	/// Each signal lights only once, so a rod left inside its window does not replay the sound on
	/// later checks.
	/// </summary>
	bool sig02 = false;
	bool sig03 = false;
	
	//ドラムカン状態//
	bool dramuhen01 = false;
	/// <summary>
	/// Becomes true after a drum's first slide; every later call hops it instead. Dooor checks only
	/// drums 02 and 03.
	/// </summary>
	bool dramuhen02 = false;
	bool dramuhen03 = false;
	bool dramuhen04 = false;
	
	//アイテム//
	int Item01 = 1;
	int Item02 = 1;
	int Item03 = 1;
	int Item04 = 1;
	int Item05 = 1;

	// Use this for initialization
	void Start () {
		//重力を初期化//
		Physics.gravity = new Vector3(0,-9.81f,0);
		//ステージマネジメント//
		int stageInt = PlayerPrefs.GetInt("Stages");
		// Gravity was reset above because Physics.gravity is global and this stage's Update never
		// touches it, so a tilt left by an accelerometer stage would otherwise carry over.
		if(stageInt < 15)PlayerPrefs.SetInt("Stages",15); 
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	
	//クリア！//
	void ClearFlug () {
		// Dooor tweens the door to 102, so the 95 threshold is crossed near the end of its 0.3
		// second turn.
		GameObject Rotate = GameObject.Find("DoorRotate");
		
		//回転値が95より大きいなら//
		if(Rotate.transform.localEulerAngles.y > 95.0f){
			GameObject.Find("UIEventHandler").SendMessage("StageClear" ,"LoadStage16");
		}
	}
	
	void Dooor () {
		// Needs the rod unlock and drums 02 and 03 in place, in any order; drums 01 and 04 play no
		// part. If any one condition is missing, SE_005 plays.
		if(UnRockFlug == true && dramuhen02 == true && dramuhen03 == true){
			if(DoorOpenFlug == false){
				DoorOpenFlug = true;
				GameObject.Find("SoundManegers").SendMessage("SE_004");
				
				GameObject Rotate = GameObject.Find("DoorRotate");
				//回転//
				Rotate.transform.DORotate(new Vector3( 0, 102, 0 ), 0.3f) ;
			}
		}else{
			GameObject.Find("SoundManegers").SendMessage("SE_005");
		}
	}
	
	
	
	
	//ドラムカン01//
	void Doramkan01 () {
		// First call: slide to a fixed spot over 0.3 seconds and mark the drum as moved. Later
		// calls: switch off the collider, rise to y 0.06 in 0.1 seconds, and hand over to the
		// Chien methods for the fall.
		if(dramuhen01 == false){
			dramuhen01 = true;
			GameObject.Find("SoundManegers").SendMessage("SE_009");
			GameObject obj = GameObject.Find("Doramkan01");
			obj.transform.DOLocalMove(new Vector3(-2.52f, -0.083f, 2.2f), 0.3f, false) ;
		}else{
			
			GameObject.Find("SoundManegers").SendMessage("SE_006");
			GameObject.Find("Doramkan01").GetComponent<BoxCollider>().enabled = false;
			GameObject obj = GameObject.Find("Doramkan01");
			// Only y changes. x and z are read from the current position, so the hop happens
			// wherever the drum now sits.
			obj.transform.DOLocalMove(new Vector3(obj.transform.localPosition.x, 0.06f, obj.transform.localPosition.z), 0.1f, false) ;
			// A 0.15 second delay lets the 0.1 second rise finish before the fall begins. The 0.1
			// second fall and the next 0.1 second wait bring the collider back 0.25 seconds after
			// the press.
			Invoke("Doramkan01Chien01",0.15f);
		}
	}
	
	void Doramkan01Chien01 () {
			GameObject obj = GameObject.Find("Doramkan01");
			// Returns to -0.083, the same height the first slide set.
			obj.transform.DOLocalMove(new Vector3(obj.transform.localPosition.x, -0.083f, obj.transform.localPosition.z), 0.1f, false) ;
			Invoke("Doramkan01Chien02",0.1f);
	}
	void Doramkan01Chien02 () {
			// Turning the collider back on ends the hop. Until then, the disabled collider cannot
			// register contact that would restart it.
			GameObject.Find("Doramkan01").GetComponent<BoxCollider>().enabled = true;
	}
	
	
	//ドラムカン02//
	void Doramkan02 () {
		// Drums 02 to 04 repeat Doramkan01 with their own target x values of -1.15, 1.15 and 2.52,
		// all at the same y and z.
		if(dramuhen02 == false){
			dramuhen02 = true;
			GameObject.Find("SoundManegers").SendMessage("SE_009");
			GameObject obj = GameObject.Find("Doramkan02");
			obj.transform.DOLocalMove(new Vector3(-1.15f, -0.083f, 2.2f), 0.3f, false) ;
		}else{
			GameObject.Find("SoundManegers").SendMessage("SE_006");
			GameObject.Find("Doramkan02").GetComponent<BoxCollider>().enabled = false;
			GameObject obj = GameObject.Find("Doramkan02");
			obj.transform.DOLocalMove(new Vector3(obj.transform.localPosition.x, 0.06f, obj.transform.localPosition.z), 0.1f, false) ;
			Invoke("Doramkan02Chien01",0.15f);
		}
	}
	
	void Doramkan02Chien01 () {
			GameObject obj = GameObject.Find("Doramkan02");
			obj.transform.DOLocalMove(new Vector3(obj.transform.localPosition.x, -0.083f, obj.transform.localPosition.z), 0.1f, false) ;
			Invoke("Doramkan02Chien02",0.1f);
	}
	void Doramkan02Chien02 () {
			GameObject.Find("Doramkan02").GetComponent<BoxCollider>().enabled = true;
	}
	
	
	//ドラムカン03//
	void Doramkan03 () {
		if(dramuhen03 == false){
			dramuhen03 = true;
			GameObject.Find("SoundManegers").SendMessage("SE_009");
			GameObject obj = GameObject.Find("Doramkan03");
			obj.transform.DOLocalMove(new Vector3(1.15f, -0.083f, 2.2f), 0.3f, false) ;
		}else{
			GameObject.Find("SoundManegers").SendMessage("SE_006");
			GameObject.Find("Doramkan03").GetComponent<BoxCollider>().enabled = false;
			GameObject obj = GameObject.Find("Doramkan03");
			obj.transform.DOLocalMove(new Vector3(obj.transform.localPosition.x, 0.06f, obj.transform.localPosition.z), 0.1f, false) ;
			Invoke("Doramkan03Chien01",0.15f);
		}
	}
	
	void Doramkan03Chien01 () {
			GameObject obj = GameObject.Find("Doramkan03");
			obj.transform.DOLocalMove(new Vector3(obj.transform.localPosition.x, -0.083f, obj.transform.localPosition.z), 0.1f, false) ;
			Invoke("Doramkan03Chien02",0.1f);
	}
	void Doramkan03Chien02 () {
			GameObject.Find("Doramkan03").GetComponent<BoxCollider>().enabled = true;
	}
	
	//ドラムカン04//
	void Doramkan04 () {
		if(dramuhen04 == false){
			dramuhen04 = true;
			GameObject.Find("SoundManegers").SendMessage("SE_009");
			GameObject obj = GameObject.Find("Doramkan04");
			obj.transform.DOLocalMove(new Vector3(2.52f, -0.083f, 2.2f), 0.3f, false) ;
		}else{
			GameObject.Find("SoundManegers").SendMessage("SE_006");
			GameObject.Find("Doramkan04").GetComponent<BoxCollider>().enabled = false;
			GameObject obj = GameObject.Find("Doramkan04");
			obj.transform.DOLocalMove(new Vector3(obj.transform.localPosition.x, 0.06f, obj.transform.localPosition.z), 0.1f, false) ;
			Invoke("Doramkan04Chien01",0.15f);
		}
	}
	
	void Doramkan04Chien01 () {
			GameObject obj = GameObject.Find("Doramkan04");
			obj.transform.DOLocalMove(new Vector3(obj.transform.localPosition.x, -0.083f, obj.transform.localPosition.z), 0.1f, false) ;
			Invoke("Doramkan04Chien02",0.1f);
	}
	void Doramkan04Chien02 () {
			GameObject.Find("Doramkan04").GetComponent<BoxCollider>().enabled = true;
	}
	
	
	
	//棒の完成判断//
	public void KHanmetsu () {
		// Tests the rod's Z angle against three windows, each reaching 11 degrees either side of
		// 45, 225 and 315. Unity reports Euler angles from 0 to 360, so a rod set to -45 reads as
		// 315 and lights signal02, while 220 lights signal03. Signals can be lit in any order
		// across separate calls.
		GameObject obj = GameObject.Find("CylinderDama");
		kaitenhen = obj.transform.localEulerAngles.z;
		if(kaitenhen >= 34.0f && kaitenhen <= 56.0f && sig01 == false){
			sig01 = true;
			GameObject.Find("SoundManegers").SendMessage("SE_004");
			GameObject objs = GameObject.Find("signal01");
			objs.GetComponent<Renderer>().material.color = new Color(0.2f,0.4f,0.0f,1.0f);
		}
		if(kaitenhen >= 214.0f && kaitenhen <= 236.0f && sig03 == false){
			sig03 = true;
			GameObject.Find("SoundManegers").SendMessage("SE_004");
			GameObject objs = GameObject.Find("signal03");
			objs.GetComponent<Renderer>().material.color = new Color(0.2f,0.4f,0.0f,1.0f);
		}
		if(kaitenhen >= 304.0f && kaitenhen <= 326.0f && sig02 == false){
			sig02 = true;
			GameObject.Find("SoundManegers").SendMessage("SE_004");
			GameObject objs = GameObject.Find("signal02");
			objs.GetComponent<Renderer>().material.color = new Color(0.2f,0.4f,0.0f,1.0f);
		}
		
		//条件が満たされたら//
		if(sig01 == true && sig02 == true && sig03 == true){
			// The check runs on every call, so the unlock happens on the same call that lights the
			// last signal.
			UnRockFlug = true;
		}
	}
	
	
	
	
	//アイテム選択//
	public void ItemSelect01 () {
		// Same toggle as in Stage14: Sentakukaijyo clears the other slots before Item01 is set to
		// 2, so at most one slot is selected.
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
	/// Resets every selected slot without a sound; the caller's SE_001 covers it.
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
