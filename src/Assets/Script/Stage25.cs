/*
 * Runs a stage built around a four-arrow combination lock. Start resets gravity and raises the
 * saved "Stages" value to at least 25. Each btn method moves its own counter through 1 to 8, turns
 * the matching arrow and calls BtnHantei. BtnHantei recolors signal01 and sets UnRockFlug only
 * while the counters read 3, 7, 7, 3. Dooor opens the door only with that flag set, after which
 * ClearFlug can finish the stage. Toub01 and BuletHit run timed sequences, guarded by sadouflug
 * and sensourflug, and several handlers forward to PHassya when Item03 is selected.
 */
using UnityEngine;
using DG.Tweening;

public class Stage25 : MonoBehaviour {

	//Item//////////////
	private int Item02;
	
	/// <summary>
	/// Each item field holds 1 when unselected and 2 when selected; at most one is 2, because
	/// selecting calls Sentakukaijyo first.
	/// </summary>
	private int Item01 = 1;
	private int Item03 = 1;
	private int Item04 = 1;
	private int Item05 = 1;
	//////////////
	
	private int btnhen01 = 1;
	/// <summary>
	/// Like btnhen01, each counter holds an arrow position from 1 to 8 and starts at 1.
	/// </summary>
	private int btnhen02 = 1;
	private int btnhen03 = 1;
	private int btnhen04 = 1;
	
	/// <summary>
	/// Holds the result of the last BtnHantei call, so turning any arrow away from the combination
	/// locks the door again until it is opened.
	/// </summary>
	private bool UnRockFlug;
	
	/// <summary>
	/// Set once the door opens, at the same moment the button colliders are switched off, so the
	/// combination can no longer change.
	/// </summary>
	private bool DoorOpenFlug;
	/// <summary>
	/// True for about 0.8 seconds while the saku01/saku02 sequence from Toub01 runs; presses during
	/// that time are ignored.
	/// </summary>
	private bool sadouflug; 
	/// <summary>
	/// True for the 8 seconds between BuletHit and BuletHitChi; a second hit during that time only
	/// sends SE_011.
	/// </summary>
	private bool sensourflug; 

	
	void Start () {
		Physics.gravity = new Vector3(0,-9.81f,0);
		
		//20140706 stage_clear
		int stage_int =PlayerPrefs.GetInt("Stages");
		if(stage_int < 25)
		{
			PlayerPrefs.SetInt("Stages", 25);
		}
		
	}
	
	/// <summary>
	/// Nothing runs per frame; every change comes from the message handlers below.
	/// </summary>
	void Update () {
		
	}
	void ClearFlug()
	{
		GameObject door_rotate = GameObject.Find ("DoorRotate");
		// Finishes only once the door's local y rotation is past 100, which the 110-degree turn in
		// Dooor reaches.
		if(door_rotate.transform.localEulerAngles.y > 100){
			GameObject.Find ("UIEventHandler").SendMessage ("StageClear","LoadStage26");
		}
	}
	
	void Dooor(){
		// Without the combination this only sends SE_005; with it, the door opens once and later
		// calls do nothing.
		if(UnRockFlug == true){
			if(DoorOpenFlug == false){
				DoorOpenFlug = true;
				GameObject.Find ("SoundManegers").SendMessage("SE_004");
				GameObject door_rotate = GameObject.Find ("DoorRotate");
				door_rotate.transform.DORotate(new Vector3(0,110,0.0f), 0.3f);
				// Turning off the four buttons freezes the combination, so UnRockFlug can't be
				// cleared after the door opens.
				GameObject.Find ("btn01").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find ("btn02").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find ("btn03").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find ("btn04").GetComponent<BoxCollider>().enabled = false;
			}
		}else{
			GameObject.Find ("SoundManegers").SendMessage("SE_005");
		}
	}
	/////////////////
	void btn01(){
		GameObject.Find ("SoundManegers").SendMessage("SE_010");
		// Wraps 9 back to 1, so the counter cycles through 1 to 8 over eight presses.
		btnhen01 += 1;
		if(btnhen01 == 9){
			btnhen01 = 1;
		}
		GameObject Yajirushi01 = GameObject.Find ("Yajirushi01");
		// Position n turns the arrow to z = 45 + 45n degrees: 1 gives 90, 3 gives 180 and 7 gives
		// 360. Position 8 wraps around to 45.
		if(btnhen01 == 1){
			Yajirushi01.transform.DORotate(new Vector3(0f,0f,90f),0.1f);
		}else if(btnhen01 == 2){	
			Yajirushi01.transform.DORotate(new Vector3(0f,0f,135f),0.1f);
		}else if(btnhen01 == 3){	
			Yajirushi01.transform.DORotate(new Vector3(0f,0f,180f),0.1f);
		}else if(btnhen01 == 4){	
			Yajirushi01.transform.DORotate(new Vector3(0f,0f,225f),0.1f);
		}else if(btnhen01 == 5){	
			Yajirushi01.transform.DORotate(new Vector3(0f,0f,270f),0.1f);
		}else if(btnhen01 == 6){	
			Yajirushi01.transform.DORotate(new Vector3(0f,0f,315f),0.1f);
		}else if(btnhen01 == 7){	
			Yajirushi01.transform.DORotate(new Vector3(0f,0f,360f),0.1f);
		}else if(btnhen01 == 8){		
			Yajirushi01.transform.DORotate(new Vector3(0f,0f,45f),0.1f);
		}
		// Checked after every press, so the lock state always matches the current four positions.
		BtnHantei();
	}
	
	/// <summary>
	/// Uses the same cycle and angle table as btn01, for btnhen02 and Yajirushi02; btn03 and btn04
	/// repeat it for their own arrows.
	/// </summary>
	void btn02(){
		GameObject.Find ("SoundManegers").SendMessage("SE_010");
		btnhen02 += 1;
		if(btnhen02 == 9){
			btnhen02 = 1;
		}
		GameObject Yajirushi02 = GameObject.Find ("Yajirushi02");
		if(btnhen02 == 1){
			Yajirushi02.transform.DORotate(new Vector3(0f,0f,90f),0.1f);
		}else if(btnhen02 == 2){	
			Yajirushi02.transform.DORotate(new Vector3(0f,0f,135f),0.1f);
		}else if(btnhen02 == 3){	
			Yajirushi02.transform.DORotate(new Vector3(0f,0f,180f),0.1f);
		}else if(btnhen02 == 4){	
			Yajirushi02.transform.DORotate(new Vector3(0f,0f,225f),0.1f);
		}else if(btnhen02 == 5){	
			Yajirushi02.transform.DORotate(new Vector3(0f,0f,270f),0.1f);
		}else if(btnhen02 == 6){	
			Yajirushi02.transform.DORotate(new Vector3(0f,0f,315f),0.1f);
		}else if(btnhen02 == 7){	
			Yajirushi02.transform.DORotate(new Vector3(0f,0f,360f),0.1f);
		}else if(btnhen02 == 8){		
			Yajirushi02.transform.DORotate(new Vector3(0f,0f,45f),0.1f);
		}
		BtnHantei();
	}
	void btn03(){
		GameObject.Find ("SoundManegers").SendMessage("SE_010");
		btnhen03 += 1;
		if(btnhen03 == 9){
			btnhen03 = 1;
		}
		GameObject Yajirushi03 = GameObject.Find ("Yajirushi03");
		if(btnhen03 == 1){
			Yajirushi03.transform.DORotate(new Vector3(0f,0f,90f),0.1f);
		}else if(btnhen03 == 2){	
			Yajirushi03.transform.DORotate(new Vector3(0f,0f,135f),0.1f);
		}else if(btnhen03 == 3){	
			Yajirushi03.transform.DORotate(new Vector3(0f,0f,180f),0.1f);
		}else if(btnhen03 == 4){	
			Yajirushi03.transform.DORotate(new Vector3(0f,0f,225f),0.1f);
		}else if(btnhen03 == 5){	
			Yajirushi03.transform.DORotate(new Vector3(0f,0f,270f),0.1f);
		}else if(btnhen03 == 6){	
			Yajirushi03.transform.DORotate(new Vector3(0f,0f,315f),0.1f);
		}else if(btnhen03 == 7){	
			Yajirushi03.transform.DORotate(new Vector3(0f,0f,360f),0.1f);
		}else if(btnhen03 == 8){		
			Yajirushi03.transform.DORotate(new Vector3(0f,0f,45f),0.1f);
		}
		BtnHantei();
	}
	void btn04(){
		GameObject.Find ("SoundManegers").SendMessage("SE_010");
		btnhen04 += 1;
		if(btnhen04 == 9){
			btnhen04 = 1;
		}
		GameObject Yajirushi04 = GameObject.Find ("Yajirushi04");
		if(btnhen04 == 1){
			Yajirushi04.transform.DORotate(new Vector3(0f,0f,90f),0.1f);
		}else if(btnhen04 == 2){	
			Yajirushi04.transform.DORotate(new Vector3(0f,0f,135f),0.1f);
		}else if(btnhen04 == 3){	
			Yajirushi04.transform.DORotate(new Vector3(0f,0f,180f),0.1f);
		}else if(btnhen04 == 4){	
			Yajirushi04.transform.DORotate(new Vector3(0f,0f,225f),0.1f);
		}else if(btnhen04 == 5){	
			Yajirushi04.transform.DORotate(new Vector3(0f,0f,270f),0.1f);
		}else if(btnhen04 == 6){	
			Yajirushi04.transform.DORotate(new Vector3(0f,0f,315f),0.1f);
		}else if(btnhen04 == 7){	
			Yajirushi04.transform.DORotate(new Vector3(0f,0f,360f),0.1f);
		}else if(btnhen04 == 8){		
			Yajirushi04.transform.DORotate(new Vector3(0f,0f,45f),0.1f);
		}
		BtnHantei();
	}
	
	void BtnHantei(){
		// Unlocks at arrow angles 180, 360, 360 and 180; starting from all 1s, that takes 2, 6, 6
		// and 2 presses.
		if(btnhen01 == 3 && btnhen02 == 7 && btnhen03 == 7 && btnhen04 == 3){
			GameObject.Find ("SoundManegers").SendMessage("SE_004");
			GameObject signal01 = GameObject.Find ("signal01");
			signal01.GetComponent<Renderer>().material.color = new Color(0.2f,0.4f,0.0f,1.0f);
			UnRockFlug = true;
		}else{
			GameObject signal01 = GameObject.Find ("signal01");
			// Any other combination turns signal01 red and locks the door again.
			signal01.GetComponent<Renderer>().material.color = new Color(0.8f,0.0f,0.0f,1.0f);
			UnRockFlug = false;
		}
	}
	


	////////////////
	void Toub01(){
		// With Item03 selected, the press goes to PHassya instead of moving the saku objects.
		if(Item03 == 2){
			PHassya();
		}else{
			if(sadouflug == false){
				sadouflug = true;
				GameObject.Find ("SoundManegers").SendMessage("SE_009");
				GameObject kabebokkusu01 = GameObject.Find ("saku01");
				// saku01 and saku02 move in to x -1.75 and 1.75 over 0.3 seconds, then Toub01Chi1
				// moves them back out after 0.5 seconds.
				kabebokkusu01.transform.DOLocalMove(new Vector3(-1.75f,0.5f,-1f),0.3f);
				
				GameObject kabebokkusu02 = GameObject.Find ("saku02");
				kabebokkusu02.transform.DOLocalMove(new Vector3(1.75f,0.5f,-1f),0.3f);
				Invoke ("Toub01Chi1",0.5f);
			}
		}
	}
	void Toub01Chi1(){
		GameObject kabebokkusu01 = GameObject.Find ("saku01");
		// Moves them back out to x -2.6 and 2.6. Toub01Chi2 fires 0.3 seconds later, as this tween
		// ends, so the whole run lasts 0.8 seconds before Toub01 accepts a press again.
		kabebokkusu01.transform.DOLocalMove(new Vector3(-2.6f,0.5f,-1f),0.3f);
		
		GameObject kabebokkusu02 = GameObject.Find ("saku02");
		kabebokkusu02.transform.DOLocalMove(new Vector3(2.6f,0.5f,-1f),0.3f);
		Invoke ("Toub01Chi2",0.3f);
	}
	void Toub01Chi2(){
		sadouflug = false;
	}
	void BuletHit(){
		if(sensourflug == false){
			sensourflug = true;	
			GameObject.Find ("SoundManegers").SendMessage("SE_004");
			GameObject sensourG = GameObject.Find ("Sensour01");
			// The sensor turns 180 degrees and Toub01 moves to world y -10; both stay that way
			// until BuletHitChi runs 8 seconds later.
			sensourG.transform.DORotate(new Vector3(0,180,0),0.3f);
			GameObject hootaru01 = GameObject.Find ("Toub01");
			hootaru01.transform.position= new Vector3(0f,-10,-0.6f);
			Invoke ("BuletHitChi",8f);
		}else{
			GameObject.Find ("SoundManegers").SendMessage("SE_011");
		}
	}
	
	void BuletHitChi(){
		GameObject.Find ("SoundManegers").SendMessage("SE_006");
		GameObject hootaru01 = GameObject.Find ("Toub01");
		// Puts Toub01 back at world y 1.98 and turns the sensor back before clearing sensourflug,
		// so a new hit counts only after the reset.
		hootaru01.transform.position= new Vector3(0f,1.98f,-0.6f);
		GameObject sensourG = GameObject.Find ("Sensour01");
		sensourG.transform.DORotate(new Vector3(0,0,0),0.3f);
		sensourflug = false;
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
	void Sensour01(){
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
