/*
 * Runs one puzzle stage. It records that stage 26 was reached, then reacts to handler methods that
 * this class does not call itself. Item fields use 1 for idle and 2 for selected, and at most one
 * is selected because each select first clears the rest. With Item05 selected, hitting the four
 * Tataki objects sets the hanmahen flags. After all four hits, each digit button tap checks the
 * four digits against a code to lock or unlock the door, and once Dooor swings it past 100 degrees
 * ClearFlug reports the clear.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Stage26 : MonoBehaviour {

	/// <summary>
	/// Set or cleared only by BtnHantei after all four hits; Dooor opens the door only while it is
	/// true.
	/// </summary>
	private bool UnRockFlug;
	/// <summary>
	/// Latches on the first successful open so the sound, tween and collider changes run once.
	/// </summary>
	private bool DoorOpenFlug;

	/// <summary>
	/// Item states: 1 is idle and 2 is selected. Item05 can also reach 3 after all four hits, a
	/// value neither ItemSelect05 nor Sentakukaijyo changes, so it drops out of selection for the
	/// rest of the stage.
	/// </summary>
	private int Item01=1;
	private int Item02;
	private int Item03=1;
	private int Item04=1;
	private int Item05=1;

	/// <summary>
	/// One flag per Tataki object, set on its first hit with Item05 selected and never cleared.
	/// </summary>
	private bool hanmahen01=false;
	private bool hanmahen02=false;
	private bool hanmahen03=false;
	private bool hanmahen04=false;
	/// <summary>
	/// Current digit of each button, 0 to 9; all start at 1, so the first tap shows 2.
	/// </summary>
	private int btnhen01=1;
	private int btnhen02=1;
	private int btnhen03=1;
	private int btnhen04=1;


	void Start () {
		// Physics.gravity is global and outlives the scene, and Stage27 rewrites it every frame
		// from the accelerometer, so it is set back to plain downward gravity here.
		Physics.gravity = new Vector3 (0f, -9.81f, 0f);
		
		// Saved progress only rises: a stored 30 is left alone, a stored 20 becomes 26, and a
		// missing key reads as 0 and also becomes 26.
		int Stages = PlayerPrefs.GetInt("Stages"); 
		if(Stages<26){PlayerPrefs.SetInt("Stages",26);}

	}
	
	void Update () {
		
	}

	void ClearFlug() {

		// Clear is reported only once the door has turned beyond 100 degrees about y; Dooor tweens
		// it to 110 over 0.3 seconds, so a call during the turn may still see a smaller angle and
		// do nothing.
		GameObject DoorRotate = GameObject.Find("DoorRotate");
		if(DoorRotate.transform.localEulerAngles.y >100f){
			GameObject.Find("UIEventHandler").SendMessage("StageClear","LoadStage27");
			}
	}

	void Dooor() {
		
		// While locked, only the other sound plays and no state changes.
		if(UnRockFlug){

			if(!DoorOpenFlug){

				// Set before the tween so repeated taps during the animation do nothing.
				DoorOpenFlug=true;

				GameObject.Find("SoundManegers").SendMessage("SE_004");

				GameObject DoorRotate = GameObject.Find("DoorRotate");
				DoorRotate.transform.DORotate (new Vector3(0, 110, 0), 0.3f, RotateMode.Fast);

				// The button colliders are turned off so the digits stay fixed once the door is
				// open.
				GameObject.Find("Btn01").GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("Btn02").GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("Btn03").GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("Btn04").GetComponent<BoxCollider>().enabled=false;

				}
		}else{GameObject.Find("SoundManegers").SendMessage("SE_005");}
	}
	
	void Btn01() {

		GameObject.Find("SoundManegers").SendMessage("SE_010");

		// The digit wraps from 9 to 0: 9 becomes 10 and is reset, so ChangeT00 is sent; from 1, a
		// tap gives 2 and ChangeT02.
		btnhen01++;
		if(btnhen01==10){btnhen01=0;}

		if(btnhen01==0){GameObject.Find("Btn01").SendMessage("ChangeT00");}
		else if(btnhen01==1){GameObject.Find("Btn01").SendMessage("ChangeT01");}
		else if(btnhen01==2){GameObject.Find("Btn01").SendMessage("ChangeT02");}
		else if(btnhen01==3){GameObject.Find("Btn01").SendMessage("ChangeT03");}
		else if(btnhen01==4){GameObject.Find("Btn01").SendMessage("ChangeT04");}
		else if(btnhen01==5){GameObject.Find("Btn01").SendMessage("ChangeT05");}
		else if(btnhen01==6){GameObject.Find("Btn01").SendMessage("ChangeT06");}
		else if(btnhen01==7){GameObject.Find("Btn01").SendMessage("ChangeT07");}
		else if(btnhen01==8){GameObject.Find("Btn01").SendMessage("ChangeT08");}
		else if(btnhen01==9){GameObject.Find("Btn01").SendMessage("ChangeT09");}

		// Checked after every tap, so once all four hits are done the lock follows the latest
		// digits.
		BtnHantei();
	}

	void Btn02() {

		GameObject.Find("SoundManegers").SendMessage("SE_010");

		// Same 0 to 9 cycle and check as Btn01, for the second digit.
		btnhen02++;
		if(btnhen02==10){btnhen02=0;}

		if(btnhen02==0){GameObject.Find("Btn02").SendMessage("ChangeT00");}
		else if(btnhen02==1){GameObject.Find("Btn02").SendMessage("ChangeT01");}
		else if(btnhen02==2){GameObject.Find("Btn02").SendMessage("ChangeT02");}
		else if(btnhen02==3){GameObject.Find("Btn02").SendMessage("ChangeT03");}
		else if(btnhen02==4){GameObject.Find("Btn02").SendMessage("ChangeT04");}
		else if(btnhen02==5){GameObject.Find("Btn02").SendMessage("ChangeT05");}
		else if(btnhen02==6){GameObject.Find("Btn02").SendMessage("ChangeT06");}
		else if(btnhen02==7){GameObject.Find("Btn02").SendMessage("ChangeT07");}
		else if(btnhen02==8){GameObject.Find("Btn02").SendMessage("ChangeT08");}
		else if(btnhen02==9){GameObject.Find("Btn02").SendMessage("ChangeT09");}

		
		BtnHantei();
	}

	void Btn03() {

		GameObject.Find("SoundManegers").SendMessage("SE_010");
		
		// Same cycle and check, for the third digit.
		btnhen03++;
		if(btnhen03==10){btnhen03=0;}
		
		if(btnhen03==0){GameObject.Find("Btn03").SendMessage("ChangeT00");}
		else if(btnhen03==1){GameObject.Find("Btn03").SendMessage("ChangeT01");}
		else if(btnhen03==2){GameObject.Find("Btn03").SendMessage("ChangeT02");}
		else if(btnhen03==3){GameObject.Find("Btn03").SendMessage("ChangeT03");}
		else if(btnhen03==4){GameObject.Find("Btn03").SendMessage("ChangeT04");}
		else if(btnhen03==5){GameObject.Find("Btn03").SendMessage("ChangeT05");}
		else if(btnhen03==6){GameObject.Find("Btn03").SendMessage("ChangeT06");}
		else if(btnhen03==7){GameObject.Find("Btn03").SendMessage("ChangeT07");}
		else if(btnhen03==8){GameObject.Find("Btn03").SendMessage("ChangeT08");}
		else if(btnhen03==9){GameObject.Find("Btn03").SendMessage("ChangeT09");}

		BtnHantei();
	}

	void Btn04() {

		GameObject.Find("SoundManegers").SendMessage("SE_010");
		
		// Same cycle and check, for the fourth digit.
		btnhen04++;
		if(btnhen04==10){btnhen04=0;}
		
		if(btnhen04==0){GameObject.Find("Btn04").SendMessage("ChangeT00");}
		else if(btnhen04==1){GameObject.Find("Btn04").SendMessage("ChangeT01");}
		else if(btnhen04==2){GameObject.Find("Btn04").SendMessage("ChangeT02");}
		else if(btnhen04==3){GameObject.Find("Btn04").SendMessage("ChangeT03");}
		else if(btnhen04==4){GameObject.Find("Btn04").SendMessage("ChangeT04");}
		else if(btnhen04==5){GameObject.Find("Btn04").SendMessage("ChangeT05");}
		else if(btnhen04==6){GameObject.Find("Btn04").SendMessage("ChangeT06");}
		else if(btnhen04==7){GameObject.Find("Btn04").SendMessage("ChangeT07");}
		else if(btnhen04==8){GameObject.Find("Btn04").SendMessage("ChangeT08");}
		else if(btnhen04==9){GameObject.Find("Btn04").SendMessage("ChangeT09");}
		
		BtnHantei();
	}
	

	void BtnHantei() {
		// Nothing happens until all four Tataki objects are hit. Because the code is checked only
		// on a button tap, the last hit does not unlock the door by itself even if the digits
		// already match.
		if(hanmahen01 && hanmahen02 && hanmahen03 && hanmahen04){
			// A match turns signal01 green and unlocks; any other combination turns it red and
			// locks again, so stepping past the right digit relocks the door before it is opened.
			if(btnhen01==7 && btnhen02==0 && btnhen03==8 && btnhen04==1){

				GameObject.Find("SoundManegers").SendMessage("SE_004");
				
				GameObject signal01 = GameObject.Find("signal01");
				signal01.GetComponent<Renderer>().material.color = new Color (0.2f,0.4f,0,1f);
				
				UnRockFlug=true;}
			
			else {
				
				GameObject signal01 = GameObject.Find("signal01");
				signal01.GetComponent<Renderer>().material.color = new Color (0.8f,0,0,1f);
				
				UnRockFlug=false;}
			              
			}
	}

	/// <summary>
	/// Acts only when Item05 is selected and this object was not hit yet; otherwise the tap goes to
	/// PHassya, which fires only if Item03 is selected.
	/// </summary>
	void Tataki01() {
		if(Item05==2 && !hanmahen01){

			hanmahen01=true;

			GameObject.Find("SoundManegers").SendMessage("SE_008");

			// The collider is turned off so the object cannot be hit again. Only the height is
			// tweened, to -0.42 over 0.2 seconds, and Lights001 is raised to 2.3 the same way.
			GameObject.Find("Tataki01").GetComponent<BoxCollider>().enabled=false;
			GameObject Tataki01 = GameObject.Find("Tataki01");
			Tataki01.transform.DOLocalMove(new Vector3(Tataki01.transform.localPosition.x,-0.42f,Tataki01.transform.localPosition.z), 0.2f, false);
			GameObject Lights001 = GameObject.Find("Lights001");
			Lights001.transform.DOLocalMove(new Vector3(Lights001.transform.localPosition.x,2.3f,Lights001.transform.localPosition.z), 0.2f, false);
			// Every hit asks Tatakihan whether all four are done.
			Tatakihan();
		}else{PHassya();}
	}
	/// <summary>
	/// Same as Tataki01, but it moves no light.
	/// </summary>
	void Tataki02() {
		if(Item05==2 && !hanmahen02){

			hanmahen02=true;
			
			GameObject.Find("SoundManegers").SendMessage("SE_008");

			GameObject.Find("Tataki02").GetComponent<BoxCollider>().enabled=false;
			GameObject Tataki02 = GameObject.Find("Tataki02");
			Tataki02.transform.DOLocalMove(new Vector3(Tataki02.transform.localPosition.x,-0.42f,Tataki02.transform.localPosition.z), 0.2f, false);
			Tatakihan();
		}else{PHassya();}
	}
	/// <summary>
	/// Same as Tataki01, raising Lights003 to 3.1 instead.
	/// </summary>
	void Tataki03() {
		if(Item05==2 && !hanmahen03){
			
			hanmahen03=true;
			
			GameObject.Find("SoundManegers").SendMessage("SE_008");
			
			GameObject.Find("Tataki03").GetComponent<BoxCollider>().enabled=false;
			GameObject Tataki03 = GameObject.Find("Tataki03");
			Tataki03.transform.DOLocalMove(new Vector3(Tataki03.transform.localPosition.x,-0.42f,Tataki03.transform.localPosition.z), 0.2f, false);
			GameObject Lights003 = GameObject.Find("Lights003");
			Lights003.transform.DOLocalMove(new Vector3(Lights003.transform.localPosition.x,3.1f,Lights003.transform.localPosition.z), 0.2f, false);
			Tatakihan();
		}else{PHassya();}
	}
	/// <summary>
	/// Same as Tataki01, raising Lights004 to 2.7 instead.
	/// </summary>
	void Tataki04() {
		if(Item05==2 && !hanmahen04){
			
			hanmahen04=true;
			
			GameObject.Find("SoundManegers").SendMessage("SE_008");
			
			GameObject.Find("Tataki04").GetComponent<BoxCollider>().enabled=false;
			GameObject Tataki04 = GameObject.Find("Tataki04");
			Tataki04.transform.DOLocalMove(new Vector3(Tataki04.transform.localPosition.x,-0.42f,Tataki04.transform.localPosition.z), 0.2f, false);
			GameObject Lights004 = GameObject.Find("Lights004");
			Lights004.transform.DOLocalMove(new Vector3(Lights004.transform.localPosition.x,2.7f,Lights004.transform.localPosition.z), 0.2f, false);
			Tatakihan();
		}else{PHassya();}
	}
	                                
	/// <summary>
	/// After the fourth hit, in any order, Item05 becomes 3 and its icon gets ChangeSp03; earlier
	/// hits leave it at 2, so it stays selected until then.
	/// </summary>
	void Tatakihan() {
		if(hanmahen01 && hanmahen02 && hanmahen03 && hanmahen04){
			Item05=3;
			GameObject.Find("Item05").SendMessage("ChangeSp03");
		}
				             
	}

	/// <summary>
	/// Moves the camera to a fixed close view in 0.5 seconds and, 0.3 seconds in, forwards
	/// YajiActive to UIEventHandler; Invoke finds YajiActive by its name string, so renaming the
	/// method breaks the call.
	/// </summary>
	void Toub01() {
		
		GameObject.Find("SoundManegers").SendMessage("SE_001");

		GameObject MainCamera = GameObject.Find("MainCamera");
		MainCamera.transform.DOLocalMove(new Vector3(0, 1.8f, -2.4f), 0.5f, false);
		MainCamera.transform.DORotate(new Vector3(45, 0, 0), 0.5f, RotateMode.Fast);
		Invoke ("YajiActive", 0.3f);
	}
	void YajiActive () {
		GameObject.Find("UIEventHandler").SendMessage("YajiActive");
	}

	/// <summary>
	/// Taps on these walls and the ceiling only pass to PHassya.
	/// </summary>
	void Kabeblocker01 () {PHassya();}
	void Kabeblocker02 () {PHassya();}
	void Kabeblocker03 () {PHassya();}
	void Tenjyo () {PHassya();}
	/// <summary>
	/// Fires the Pachinkodai only while Item03 is selected.
	/// </summary>
	void PHassya () {
		if(Item03==2){
			GameObject.Find("Pachinkodai").SendMessage("Hassya");}
	}
	
	/// <summary>
	/// Toggles Item01: from 1 it first clears every other selection through Sentakukaijyo and
	/// becomes 2; from 2 it returns to 1. Any other value is ignored.
	/// </summary>
	public void ItemSelect01() {
		if(Item01==1){

			Sentakukaijyo();

			Item01 = 2;


			GameObject.Find("SoundManegers").SendMessage("SE_001");

			GameObject.Find("Item01").SendMessage("ChangeSp02");

		}else if(Item01==2){

			Item01 = 1;


			GameObject.Find("SoundManegers").SendMessage("SE_001");

			GameObject.Find("Item01").SendMessage("ChangeSp01");
		}
	}

	/// <summary>
	/// Same toggle for Item03, which arms PHassya while selected.
	/// </summary>
	public void ItemSelect03() {
		if(Item03==1){
			
			Sentakukaijyo();
			
			Item03 = 2;
			
			
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			
			GameObject.Find("Item03").SendMessage("ChangeSp02");
			
		}else if(Item03==2){
			
			Item03 = 1;
			
			
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			
			GameObject.Find("Item03").SendMessage("ChangeSp01");
		}
	}

	/// <summary>
	/// Same toggle for Item04.
	/// </summary>
	public void ItemSelect04() {
		if(Item04==1){
			
			Sentakukaijyo();
			
			Item04 = 2;
			
			
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			
			GameObject.Find("Item04").SendMessage("ChangeSp02");
			
		}else if(Item04==2){
			
			Item04 = 1;
			
			
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			
			GameObject.Find("Item04").SendMessage("ChangeSp01");
		}
	}

	/// <summary>
	/// Same toggle for Item05, which the Tataki handlers need; once Tatakihan sets it to 3, neither
	/// branch matches and taps do nothing.
	/// </summary>
	public void ItemSelect05() {//kanazutib
		if(Item05==1){
			
			Sentakukaijyo();
			
			Item05 = 2;
			
			
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			
			GameObject.Find("Item05").SendMessage("ChangeSp02");
			
		}else if(Item05==2){
			
			Item05 = 1;
			
			
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			
			GameObject.Find("Item05").SendMessage("ChangeSp01");
		}
	}


	/// <summary>
	/// Resets each selected item to 1 with icon ChangeSp01 and leaves items at 3 alone. It runs
	/// before a new selection, while the item being chosen is still 1, so that item is untouched.
	/// </summary>
	void Sentakukaijyo() {
		if(Item01==2){
			Item01 = 1;
			GameObject.Find("Item01").SendMessage("ChangeSp01");
		}
		if(Item03==2){
			Item03 = 1;
			GameObject.Find("Item03").SendMessage("ChangeSp01");
		}
		if(Item04==2){
			Item04 = 1;
			GameObject.Find("Item04").SendMessage("ChangeSp01");
		}
		if(Item05==2){
			Item05 = 1;
			GameObject.Find("Item05").SendMessage("ChangeSp01");
		}
	}
	
}
