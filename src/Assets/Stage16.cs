/*
 * Sets gravity and saves stage progress at start, then runs the stage 16 puzzle. Four buttons each
 * cycle through six color states, and every press re-checks whether the four states match one
 * code. A match sets UnRockFlug, which Dooor needs before it will swing the door open, and only
 * once Slidedoor01 has slid past x 1.77. ClearFlug reports the clear with "LoadStage17" once that
 * slide door is past the same point and the door has turned past 100 degrees. The item handlers
 * keep at most one of five items selected (value 2) at a time.
 */
using UnityEngine;
using DG.Tweening;

public class Stage16 : MonoBehaviour {
	/// <summary>
	/// Set only by ColorBtnhanbetsu: true while the four button states match the code, false after
	/// any other press.
	/// </summary>
	bool UnRockFlug;
	/// <summary>
	/// Turns true on the first successful open, so the sound, rotate tween and collider disabling
	/// in Dooor happen only once.
	/// </summary>
	bool DoorOpenFlug;
	/// <summary>
	/// Each btnhen field holds a button state from 1 to 6 and starts at 1; its press handler
	/// advances it and wraps it.
	/// </summary>
	int btnhen01=1;
	int btnhen02=1;
	int btnhen03=1;
	int btnhen04=1;
	/// <summary>
	/// 1 means the item is not selected and 2 means selected; only ItemSelect01-05 and
	/// Sentakukaijyo change these.
	/// </summary>
	int Item01=1;int Item02=1;int Item03=1;int Item04=1;int Item05=1;



	/// <summary>
	/// Physics.gravity is a project-wide setting, so it is set again each time this stage starts.
	/// </summary>
	void Start () {
		//重力設定
		Physics.gravity = new Vector3(0f, -9.81f, 0f);
		//ステージ情報取得
		int StagesHome = PlayerPrefs.GetInt("Stages");
		// Progress is only raised, never lowered, so replaying this stage keeps a higher saved
		// stage; GetInt returns 0 for a missing key, so the first run stores 16.
		if(StagesHome<16){PlayerPrefs.SetInt("Stages", 16);}

	}
	
	void Update () {

	}

	/// <summary>
	/// Both checks must pass: the slide door past x 1.77 and the door's local y angle over 100.
	/// Dooor tweens it toward 110, so this passes only near the end of that 0.3 s turn.
	/// </summary>
	void ClearFlug(){
		GameObject Slidedoor01 = GameObject.Find("Slidedoor01");
		if(Slidedoor01.transform.position.x>1.77f){
			//キーの回転を確認
			GameObject DoorRotate =GameObject.Find("DoorRotate");
			if(DoorRotate.transform.localEulerAngles.y>100.0f){ 
				GameObject.Find("UIEventHandler").SendMessage("StageClear","LoadStage17");
			}
		}
	}

	/// <summary>
	/// Does nothing at all, not even a sound, until the slide door is past x 1.77. After that, a
	/// locked door plays SE_005. An unlocked door plays SE_004 and turns to y 110 the first time,
	/// and later calls do nothing.
	/// </summary>
	void Dooor(){
		//チャック
		GameObject Slidedoor01 = GameObject.Find("Slidedoor01");
		if(Slidedoor01.transform.position.x>1.77f){
			if(UnRockFlug){
				if(DoorOpenFlug==false){
					DoorOpenFlug=true;
					GameObject.Find("SoundManegers").SendMessage("SE_004");
					GameObject DoorRotate =GameObject.Find("DoorRotate");
					DoorRotate.transform.DORotate(new Vector3(0.0f,110.0f,0.0f),0.3f);
					// With the button colliders off, the btnhen values can no longer change, so
					// the match (and UnRockFlug) stays in place after the door opens.
					GameObject.Find("btn01").GetComponent<BoxCollider>().enabled=false;
					GameObject.Find("btn02").GetComponent<BoxCollider>().enabled=false;
					GameObject.Find("btn03").GetComponent<BoxCollider>().enabled=false;
					GameObject.Find("btn04").GetComponent<BoxCollider>().enabled=false;
				}
			}else{
				GameObject.Find("SoundManegers").SendMessage("SE_005");
			}
		}
	}

	/// <summary>
	/// Advances the state, wrapping 6+1=7 back to 1, and sets the matching color. It then re-checks
	/// the code, so UnRockFlug always follows the newest state.
	/// </summary>
	void btn01(){
		GameObject.Find("SoundManegers").SendMessage("SE_010");
		GameObject  BtnEvent =GameObject.Find("btn01");
		btnhen01=btnhen01+1;
		if(btnhen01==7){btnhen01=1;}
		switch (btnhen01){
		case 1:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(0.8f,0.8f,0.8f,1.0f);
			break;
		case 2:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(0.85f,0.0f,0.0f,1.0f);
			break;
		case 3:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(0f,0.4f,0.9f,1.0f);
			break;
		case 4:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(0.0f,0.7f,0.0f,1.0f);
			break;
		case 5:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(1.0f,0.7f,0.1f,1.0f);
			break;
		case 6:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(0.13f,0.13f,0.13f,1.0f);
			break;
		}
		ColorBtnhanbetsu();
	}//btn01

	/// <summary>
	/// Same cycle as btn01, for the second button and btnhen02.
	/// </summary>
	void btn02(){
		GameObject.Find("SoundManegers").SendMessage("SE_010");
		GameObject  BtnEvent =GameObject.Find("btn02");
		btnhen02=btnhen02+1;
		if(btnhen02==7){btnhen02=1;}
		switch (btnhen02){
		case 1:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(0.8f,0.8f,0.8f,1.0f);
			break;
		case 2:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(0.85f,0.0f,0.0f,1.0f);
			break;
		case 3:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(0f,0.4f,0.9f,1.0f);
			break;
		case 4:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(0.0f,0.7f,0.0f,1.0f);
			break;
		case 5:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(1.0f,0.7f,0.1f,1.0f);
			break;
		case 6:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(0.13f,0.13f,0.13f,1.0f);
			break;
		}
		ColorBtnhanbetsu();
	}//btn02

	/// <summary>
	/// Same cycle as btn01, for the third button and btnhen03.
	/// </summary>
	void btn03(){
		GameObject.Find("SoundManegers").SendMessage("SE_010");
		GameObject  BtnEvent =GameObject.Find("btn03");
		btnhen03=btnhen03+1;
		if(btnhen03==7){btnhen03=1;}
		switch (btnhen03){
		case 1:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(0.8f,0.8f,0.8f,1.0f);
			break;
		case 2:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(0.85f,0.0f,0.0f,1.0f);
			break;
		case 3:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(0f,0.4f,0.9f,1.0f);
			break;
		case 4:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(0.0f,0.7f,0.0f,1.0f);
			break;
		case 5:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(1.0f,0.7f,0.1f,1.0f);
			break;
		case 6:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(0.13f,0.13f,0.13f,1.0f);
			break;
		}
		ColorBtnhanbetsu();
	}//btn03

	/// <summary>
	/// Same cycle as btn01, for the fourth button and btnhen04.
	/// </summary>
	void btn04(){
		GameObject.Find("SoundManegers").SendMessage("SE_010");
		GameObject  BtnEvent =GameObject.Find("btn04");
		btnhen04=btnhen04+1;
		if(btnhen04==7){btnhen04=1;}
		switch (btnhen04){
		case 1:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(0.8f,0.8f,0.8f,1.0f);
			break;
		case 2:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(0.85f,0.0f,0.0f,1.0f);
			break;
		case 3:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(0f,0.4f,0.9f,1.0f);
			break;
		case 4:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(0.0f,0.7f,0.0f,1.0f);
			break;
		case 5:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(1.0f,0.7f,0.1f,1.0f);
			break;
		case 6:
			BtnEvent.GetComponent<Renderer>().material.color=new Color(0.13f,0.13f,0.13f,1.0f);
			break;
		}
		ColorBtnhanbetsu();
	}//btn04

	/// <summary>
	/// The code is btn01=3, btn02=2, btn03=5, btn04=6. From the starting 1s, that takes 2, 1, 4 and
	/// 5 presses, for example. Every press causes a fresh check: a match plays SE_004 and changes
	/// signal01's color, and anything else sets the signal back and relocks.
	/// </summary>
	void ColorBtnhanbetsu(){
		if(btnhen01==3 && btnhen02==2 && btnhen03==5 && btnhen04==6){
			GameObject.Find("SoundManegers").SendMessage("SE_004");
			GameObject signal01 = GameObject.Find("signal01");
			signal01.GetComponent<Renderer>().material.color = new Color(0.2f, 0.4f,0.0f, 1.0f);
			UnRockFlug=true;
		}else{
			GameObject signal01 = GameObject.Find("signal01");
			signal01.GetComponent<Renderer>().material.color = new Color(0.8f, 0.0f,0.0f, 1.0f);
			UnRockFlug=false;
		}
	}//ColorBtnhanbetsu

	/// <summary>
	/// Turning the collider off ignores repeat clicks. Freezing the Rigidbody keeps physics from
	/// fighting the 0.1 s lift of 0.1 units. Chien001 undoes both 0.4 s later.
	/// </summary>
	void UgoBooks01() {
		GameObject.Find("SoundManegers").SendMessage("SE_006");
		GameObject.Find("UgoBooks01").GetComponent<BoxCollider>().enabled=false;
		GameObject Box =GameObject.Find("UgoBooks01");
		Box.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		Box.transform.DOLocalMove(new Vector3(Box.transform.localPosition.x, Box.transform.localPosition.y+0.1f, Box.transform.localPosition.z), 0.1f);
		Invoke("Chien001",0.4f);
	}//UgoBooks01

	/// <summary>
	/// Same nudge as UgoBooks01 for the second book, undone by Chien002.
	/// </summary>
	void UgoBooks02() {
		GameObject.Find("SoundManegers").SendMessage("SE_006");
		GameObject.Find("UgoBooks02").GetComponent<BoxCollider>().enabled=false;
		GameObject Box =GameObject.Find("UgoBooks02");
		Box.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		Box.transform.DOLocalMove(new Vector3(Box.transform.localPosition.x, Box.transform.localPosition.y+0.1f, Box.transform.localPosition.z), 0.1f);
		Invoke("Chien002",0.4f);
	}//UgoBooks02


	/// <summary>
	/// Turns the collider back on and leaves only Y position free, so the book falls straight back
	/// down under gravity and cannot drift or tip.
	/// </summary>
	void Chien001() {
		GameObject.Find("UgoBooks01").GetComponent<BoxCollider>().enabled=true;
		GameObject Box =GameObject.Find("UgoBooks01");
		Box.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None; //Freezeを解除
		Box.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
	}
	/// <summary>
	/// Same restore as Chien001 for the second book.
	/// </summary>
	void Chien002() {
		GameObject.Find("UgoBooks02").GetComponent<BoxCollider>().enabled=true;
		GameObject Box =GameObject.Find("UgoBooks02");
		Box.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None; //Freezeを解除
		Box.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
	}

	/// <summary>
	/// Needs the slide door past x 2.36, farther than the door's 1.77 threshold. It moves and
	/// rotates the camera to a close-up over 0.5 s, and 0.3 s later tells UIEventHandler to run
	/// YajiActive.
	/// </summary>
	void Toub02() { //Slidedoor寄り道
		GameObject Slidedoor01 = GameObject.Find("Slidedoor01");
		if(Slidedoor01.transform.position.x>2.36f){
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject Main =GameObject.Find("MainCamera");
			Main.transform.DOLocalMove(new Vector3(0.68f,2.0f,1.15f),0.5f);
			Main.transform.DORotate(new Vector3(40.0f,25.0f,0.0f),0.5f);
			Invoke("YajiActive", 0.3f);
		}
	}//Toub02 寄り道

	void YajiActive() {
		GameObject.Find("UIEventHandler").SendMessage("YajiActive");
	}

	/// <summary>
	/// Selecting clears every other selection first through Sentakukaijyo. If item 2 is selected
	/// and item 1 is picked, item 2 goes back to 1 and item 1 becomes 2. Deselecting skips that
	/// clear.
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

	/// <summary>
	/// Same toggle as ItemSelect01 for Item02.
	/// </summary>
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
	/// Same toggle as ItemSelect01 for Item03.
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
		}
	}//ItemSelect03

	/// <summary>
	/// Same toggle as ItemSelect01 for Item04.
	/// </summary>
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

	/// <summary>
	/// Same toggle as ItemSelect01 for Item05.
	/// </summary>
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
	/// Resets every selected item to 1 and shows its ChangeSp01 sprite. The caller sets its own
	/// item to 2 afterwards, so clearing its own field here does no harm.
	/// </summary>
	void Sentakukaijyo(){
		if(Item01==2){Item01=1;GameObject.Find("Item01").SendMessage("ChangeSp01");}
		if(Item02==2){Item02=1;GameObject.Find("Item02").SendMessage("ChangeSp01");}
		if(Item03==2){
			Item03=1;
			GameObject.Find("Item03").SendMessage("ChangeSp01");
		}
		if(Item04==2){Item04=1;GameObject.Find("Item04").SendMessage("ChangeSp01");}
		if(Item05==2){Item05=1;GameObject.Find("Item05").SendMessage("ChangeSp01");}
	}//Sentakukaijyo
	
}
