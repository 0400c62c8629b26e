/*
 * Runs one stage's puzzle. Start resets gravity and raises the saved "Stages" value to at least
 * 24. The other methods react to messages by name, change shared fields and move scene objects
 * found with GameObject.Find. Toub01 and Toub02 step ichihen between 1 and 3 while sliding Kusaris
 * sideways, and Toub03 and PointerUp set and clear btnhen, which Update reads every frame to lower
 * or raise Kusaris. Lowering it at the right ichihen attaches fffbx013 and then rockkako01 to
 * Kusaris, bringing jisyakuhen to 2. Dooor needs jisyakuhen at 2 before it opens the door that
 * ClearFlug checks.
 */
using UnityEngine;

using DG.Tweening;

public class Stage24 : MonoBehaviour {

	//Item//////////////
	private int Item02;
	
	/// <summary>
	/// Each item field holds 1 when unselected and 2 when selected; the ItemSelect methods call
	/// Sentakukaijyo first, so at most one of them is 2.
	/// </summary>
	private int Item01 = 1;
	private int Item03 = 1;
	private int Item04 = 1;
	private int Item05 = 1;
	//////////////
	
	private int ichihen = 1;
	
	/// <summary>
	/// Set once when Dooor opens the door; Toub01Chi and Toub02Chi read it so they don't turn back
	/// on colliders that Dooor switched off.
	/// </summary>
	private bool DoorOpenFlug;

	/// <summary>
	/// True while the Toub03 press is held and cleared by PointerUp; Update lowers Kusaris while it
	/// is set and raises it otherwise.
	/// </summary>
	private bool btnhen; 
	/// <summary>
	/// Counts pieces attached to Kusaris: 0 at start, 1 after fffbx013, 2 after rockkako01. It only
	/// goes up.
	/// </summary>
	private int jisyakuhen;
	/// <summary>
	/// Lower limit for Kusaris' local y; starts at 0 and becomes 0.67 once fffbx013 is attached.
	/// </summary>
	private float sagarihaba;
	/// <summary>
	/// Upper limit for Kusaris' local y; drops from 2.3 to 1.5 once rockkako01 is attached.
	/// </summary>
	private float agarihana= 2.3f;
	
	
	void Start () {
		// Physics.gravity is global across scenes, so it is set back to the usual downward value
		// when this stage starts.
		Physics.gravity = new Vector3(0,-9.81f,0);
		
		//20140706 stage_clear
		int stage_int =PlayerPrefs.GetInt("Stages");
		// Only ever raises the saved value, so a higher stage already reached stays recorded; a
		// missing key reads as 0.
		if(stage_int < 24)
		{
			PlayerPrefs.SetInt("Stages", 24);
		}	

	}

	void Update () {
		GameObject Kusaris = GameObject.Find ("Kusaris");
		if(btnhen == true){
			// Steps down 1 unit per second while y is still at or above the limit, so the last
			// step ends slightly below it. For example, with the limit at 0, a y of 0.01 and a
			// 1/60 s frame, y goes to about -0.0067 and then stops.
			if(Kusaris.transform.localPosition.y >= sagarihaba){
				Kusaris.transform.localPosition -= new Vector3(0f,1f*Time.deltaTime,0f);	
			}


			// First attachment happens only at ichihen 3 (x 1.8) once Kusaris is at or below y 0.
			// Raising sagarihaba to 0.67 keeps it from going that low again.
			if( Kusaris.transform.localPosition.y <= 0 && jisyakuhen == 0 && ichihen == 3 ){
				jisyakuhen = 1;
				sagarihaba = 0.67f;
				GameObject.Find ("SoundManegers").SendMessage("SE_004");
					GameObject Kusari01 = GameObject.Find ("fffbx013");
					Kusari01.transform.parent = GameObject.Find ("Kusaris").transform; 
			}
			// Second attachment needs the first (jisyakuhen 1) and ichihen 2 (x 0). Because the
			// limit is now 0.67, the small overshoot below it is what meets y <= 0.67.
			if( Kusaris.transform.localPosition.y <= 0.67f && jisyakuhen == 1 && ichihen == 2 ){
				jisyakuhen = 2;
				agarihana = 1.5f;
				GameObject.Find ("SoundManegers").SendMessage("SE_004");
					GameObject Kusari02 = GameObject.Find ("rockkako01");
					Kusari02.transform.parent = GameObject.Find ("Kusaris").transform; 
			}
		}else{
			// Rises at 3 units per second while at or below agarihana, again overshooting by up to
			// one frame's step.
			if(Kusaris.transform.localPosition.y <= agarihana){
				Kusaris.transform.localPosition += new Vector3(0f,3f*Time.deltaTime,0f);	
			}
			

			
		}
		
	}

	
	/// <summary>
	/// Completes the stage only once the door's local y rotation passes 100, which the 110-degree
	/// turn in Dooor reaches.
	/// </summary>
	void ClearFlug()
	{
		GameObject door_rotate = GameObject.Find ("DoorRotate");
		if(door_rotate.transform.localEulerAngles.y > 100){
			GameObject.Find ("UIEventHandler").SendMessage ("StageClear","LoadStage25");
		}
	}
	

	void Dooor(){
		// Opens only after both attachments and while Kusaris is not in the middle column.
		// Otherwise it sends SE_005; if the door is already open, it does nothing.
		if(ichihen != 2 && jisyakuhen == 2){
			if(DoorOpenFlug == false){
				DoorOpenFlug = true;
				GameObject.Find ("SoundManegers").SendMessage("SE_004");
				GameObject door_rotate = GameObject.Find ("DoorRotate");
				door_rotate.transform.DORotate(new Vector3(0,110,0.0f), 0.3f);
				// Turning off all three press colliders stops further presses once the door is
				// open.
				GameObject.Find ("Toub01").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find ("Toub02").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find ("Toub03").GetComponent<BoxCollider>().enabled = false;
			}
		}else{
			GameObject.Find ("SoundManegers").SendMessage("SE_005");
		}
	}

	//////////////////
	void kowarebox(){
		// With Item05 selected, it launches kowarebox with a velocity change and spin and makes
		// Toub02 pressable again.
		if(Item05 == 2){
			GameObject.Find ("SoundManegers").SendMessage("SE_008");
			GameObject kowarebox = GameObject.Find ("kowarebox");
			kowarebox.GetComponent<Rigidbody>().AddForce(1.8f,2.2f,0,ForceMode.VelocityChange);
			kowarebox.GetComponent<Rigidbody>().AddTorque(1f,0,-5f,ForceMode.VelocityChange);
			GameObject.Find ("Toub02").GetComponent<BoxCollider>().enabled = true;
		}else{
			GameObject.Find ("SoundManegers").SendMessage("SE_006");
			GameObject kowarebox = GameObject.Find ("kowarebox");
			// Removing all constraints lets the box move and turn freely; its collider stays off
			// for 0.2 seconds until kowareboxChi turns it back on.
			kowarebox.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None ;
			kowarebox.GetComponent<Rigidbody>().AddForce(0,1f,0,ForceMode.VelocityChange);
			kowarebox.GetComponent<Rigidbody>().AddTorque(0,0,0,ForceMode.VelocityChange);
			GameObject.Find ("kowarebox").GetComponent<BoxCollider>().enabled = false;
			Invoke ("kowareboxChi",0.2f);
		}

	}
	void kowareboxChi(){
		GameObject.Find ("kowarebox").GetComponent<BoxCollider>().enabled = true;
	}


	void Toub01(){
		GameObject.Find ("SoundManegers").SendMessage("SE_010");
		GameObject.Find ("Toub01").GetComponent<BoxCollider>().enabled = false;
		GameObject button01 = GameObject.Find ("btnfb001");
		// Turning off the collider while the button sits at y -0.07 blocks repeat presses until
		// Toub01Chi restores both 0.35 seconds later.
		button01.transform.DOLocalMove(new Vector3(button01.transform.localPosition.x,-0.07f,button01.transform.localPosition.z),0.05f);
		Invoke ("Toub01Chi",0.35f);
		// ichihen tracks Kusaris' column: 1 at x -1.8, 2 at x 0, 3 at x 1.8. Toub01 steps left,
		// and at 1 it only animates the button.
		if(ichihen == 2){
			ichihen -= 1;
			GameObject kusari01 = GameObject.Find("Kusaris");
			kusari01.transform.DOLocalMove(new Vector3( -1.8f,kusari01.transform.localPosition.y,kusari01.transform.localPosition.z),0.5f);
		}else if(ichihen == 3){
			ichihen -= 1;
			GameObject kusari01 = GameObject.Find ("Kusaris");
			kusari01.transform.DOLocalMove(new Vector3( 0f,kusari01.transform.localPosition.y,kusari01.transform.localPosition.z),0.5f);
		}
	}
	void Toub01Chi(){
		// Skips turning the collider back on once the door is open, because Dooor switched it off
		// for good.
		if(DoorOpenFlug == false){
			GameObject.Find ("Toub01").GetComponent<BoxCollider>().enabled = true;
		}
		GameObject button01 = GameObject.Find ("btnfb001");
		button01.transform.DOLocalMove(new Vector3(button01.transform.localPosition.x,0f,button01.transform.localPosition.z),0.05f);
	}
	
	void Toub02(){
		GameObject.Find ("SoundManegers").SendMessage("SE_010");
		GameObject.Find ("Toub02").GetComponent<BoxCollider>().enabled = false;
		GameObject button02 = GameObject.Find ("btnfb002");
		button02.transform.DOLocalMove(new Vector3(button02.transform.localPosition.x,-0.07f,button02.transform.localPosition.z),0.05f);
		Invoke ("Toub02Chi",0.35f);
		// Toub02 steps right: 1 to 2 moves Kusaris to x 0, 2 to 3 moves it to x 1.8, and at 3
		// nothing moves.
		if(ichihen == 1){
			ichihen += 1;
			GameObject kusari01 = GameObject.Find("Kusaris");
			kusari01.transform.DOLocalMove(new Vector3( 0f,kusari01.transform.localPosition.y,kusari01.transform.localPosition.z),0.5f);
		}else if(ichihen == 2){
			ichihen += 1;
			GameObject kusari01 = GameObject.Find ("Kusaris");
			kusari01.transform.DOLocalMove(new Vector3( 1.8f,kusari01.transform.localPosition.y,kusari01.transform.localPosition.z),0.5f);
		}
	}
	void Toub02Chi(){
		if(DoorOpenFlug == false){
			GameObject.Find ("Toub02").GetComponent<BoxCollider>().enabled = true;
		}
		GameObject button02 = GameObject.Find ("btnfb002");
		button02.transform.DOLocalMove(new Vector3(button02.transform.localPosition.x,0f,button02.transform.localPosition.z),0.05f);
	}
	void Toub03(){
		// Unlike the other presses, this one has no timer; it holds until PointerUp clears btnhen.
		btnhen = true;
		GameObject.Find ("SoundManegers").SendMessage("SE_010");
		GameObject button03 = GameObject.Find ("btnfb003");
		button03.transform.DOLocalMove(new Vector3(button03.transform.localPosition.x,-0.07f,button03.transform.localPosition.z),0.05f);
	}
	
	void PointerUp(){
		btnhen = false;
		GameObject button03 = GameObject.Find ("btnfb003");
		button03.transform.DOLocalMove(new Vector3(button03.transform.localPosition.x,0f,button03.transform.localPosition.z),0.05f);
	}
	
	///////////////////
	void Kabeblocker01(){
		PHassya ();
	}
	void Kabeblocker02(){
		PHassya ();
	}
	void Kabeblocker03(){
		PHassya ();
	}
	void Tenjyo(){
		PHassya ();
	}
	void fffbx013(){	
			PHassya ();
	}
	void rockkako01(){	
		PHassya ();
	}
	/// <summary>
	/// Several handlers above share this method; only with Item03 selected does it send Hassya to
	/// Pachinkodai.
	/// </summary>
	void PHassya(){
		if(Item03 == 2){
			GameObject.Find ("Pachinkodai").SendMessage("Hassya");
		}
	}
	
	///////////////
	public void ItemSelect01() {
		// Selecting first clears any other selection, and pressing an item that is already
		// selected deselects it. Each ItemSelect method follows this same pattern.
		if (Item01 == 1) {
			Sentakukaijyo ();
			Item01 = 2;
			GameObject.Find ("SoundManegers").SendMessage("SE_001");
			GameObject.Find ("Item01").SendMessage("ChangeSp02");
		}else if(Item01 == 2){
			Item01 = 1;
			GameObject.Find ("SoundManegers").SendMessage("SE_001");
			GameObject.Find ("Item01").SendMessage("ChangeSp01");
		}
	}
	public void ItemSelect03() {
		if (Item03 == 1) {
			Sentakukaijyo ();
			Item03 = 2;
			GameObject.Find ("SoundManegers").SendMessage("SE_001");
			GameObject.Find ("Item03").SendMessage("ChangeSp02");
		}else if(Item03 == 2){
			Item03 = 1;
			GameObject.Find ("SoundManegers").SendMessage("SE_001");
			GameObject.Find ("Item03").SendMessage("ChangeSp01");
		}
	}
	public void ItemSelect04() {
		if (Item04 == 1) {
			Sentakukaijyo ();
			Item04 = 2;
			GameObject.Find ("SoundManegers").SendMessage("SE_001");
			GameObject.Find ("Item04").SendMessage("ChangeSp02");
		}else if(Item04 == 2){
			Item04 = 1;
			GameObject.Find ("SoundManegers").SendMessage("SE_001");
			GameObject.Find ("Item04").SendMessage("ChangeSp01");
		}
	}
	public void ItemSelect05() {
		if (Item05 == 1) {
			Sentakukaijyo ();
			Item05 = 2;
			GameObject.Find ("SoundManegers").SendMessage("SE_001");
			GameObject.Find ("Item05").SendMessage("ChangeSp02");
		}else if(Item05 == 2){
			Item05 = 1;
			GameObject.Find ("SoundManegers").SendMessage("SE_001");
			GameObject.Find ("Item05").SendMessage("ChangeSp01");
		}
	}
	/// <summary>
	/// Puts every selected item back to 1 and sends ChangeSp01 to it, so only the item the caller
	/// selects next ends up at 2.
	/// </summary>
	void Sentakukaijyo(){
		if(Item01 == 2){
			Item01 = 1;
			GameObject.Find ("Item01").SendMessage("ChangeSp01");
		}
		if(Item03 == 2){
			Item03 = 1;
			GameObject.Find ("Item03").SendMessage("ChangeSp01");
		}
		if(Item04 == 2){
			Item04 = 1;
			GameObject.Find ("Item04").SendMessage("ChangeSp01");
		}
		if(Item05 == 2){
			Item05 = 1;
			GameObject.Find ("Item05").SendMessage("ChangeSp01");
		}
	}
	///////////////////

}
