/*
 * Runs the stage 32 puzzle. Four buttons each cycle through six colors, and when their states
 * match one combination a door can be opened; once the door turns past 100 degrees, ClearFlug
 * reports the stage clear. Separately, two targets hit by projectiles (reported by Stage32Hit)
 * count up in lazerhen, and the second hit destroys Toub01 and sets Item03 to 3. Five item slots
 * share a 1/2 selected state, where selecting one first deselects the others, and while Item03 is
 * selected, taps on several surfaces ask Pachinkodai to fire. All scene objects are reached by
 * name through GameObject.Find and SendMessage.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Stage32 : MonoBehaviour {

	/// <summary>
	/// Item selection states: 1 is unselected and 2 is selected. Item03 alone can also become 3 in
	/// BuletHitHantei, after which neither ItemSelect03 branch nor Sentakukaijyo changes it.
	/// </summary>
	private int Item01 = 1 ;
	private int Item02 = 1 ;
	private int Item03 = 1 ;
	private int Item04 = 1 ;
	private int Item05 = 1 ;
	/// <summary>
	/// True only while the four button states match the combination checked in ColorBtnhanbetsu;
	/// Dooor opens the door only when it is set.
	/// </summary>
	private bool UnRockFlug ;
	/// <summary>
	/// Button states, each kept in 1..6 by the wrap in its btn method and used to pick that
	/// button's color.
	/// </summary>
	private int btnhen01 = 1 ;
	private int btnhen02 = 1 ;
	private int btnhen03  = 1;
	private int btnhen04 = 1 ;
	/// <summary>
	/// Set once by Dooor so the open sound and rotation tween play a single time.
	/// </summary>
	private bool DoorOpenFlug ;

	// Use this for initialization
	void Start () {
	 	// Physics.gravity is a global setting, so this puts it back to the usual downward 9.81
	 	// whatever an earlier scene left.
	 	Physics.gravity = new Vector3(0f,-9.81f,0f);
		// Saved progress only rises: a stored 40 stays 40, while a stored 31, or a missing key
		// read as 0, becomes 32.
		int stageNumber = PlayerPrefs.GetInt("Stages");

		if( stageNumber < 32){
			PlayerPrefs.SetInt("Stages", 32);	
		}
	}
	
	// Update is called once per frame
	void Update () {
	 	
	}

	/// <summary>
	/// Reports clearance only once the door's local y rotation is past 100 degrees. Dooor tweens it
	/// toward 110 over 0.3 s, so a call before opening or early in that tween does nothing.
	/// </summary>
	void ClearFlug(){
		GameObject GaDoorRotate = GameObject.Find("DoorRotate");
		if( GaDoorRotate.transform.localEulerAngles.y > 100){
			GameObject.Find("UIEventHandler").SendMessage("StageClear","LoadStage33");
		}
	}

	/// <summary>
	/// With the combination matched, the first call plays SE_004, swings the door to 110 degrees
	/// and disables all four button colliders so the combination can no longer change; later calls
	/// do nothing. Without the match only SE_005 plays.
	/// </summary>
	void Dooor (){
		if( UnRockFlug){

			if( !DoorOpenFlug){
				DoorOpenFlug = true;
				GameObject.Find("SoundManegers").SendMessage("SE_004");
				GameObject GaDoorRotate = GameObject.Find("DoorRotate");
				GaDoorRotate.transform.DORotate(new Vector3(0f,110f,0f),0.3f);
				GameObject.Find("btn01").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("btn02").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("btn03").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("btn04").GetComponent<BoxCollider>().enabled = false;
			}
		}else{
			GameObject.Find("SoundManegers").SendMessage("SE_005");
		}
	}

	/// <summary>
	/// Bounces Plant02 only from its rest height: it rises to 1.3 in 0.1 s, and Plant02Chien01,
	/// invoked 0.2 s later, lowers it to 1.06. That is within the 1.07 threshold, so it can bounce
	/// again, while calls made during the raise are ignored.
	/// </summary>
	void Plant02 () {
		GameObject GaPlant02 = GameObject.Find("Plant02");
		if( GaPlant02.transform.localPosition.y <= 1.07f){
			GameObject.Find("SoundManegers").SendMessage("SE_006");
			GaPlant02.transform.DOLocalMove(new Vector3(GaPlant02.transform.localPosition.x,1.3f,GaPlant02.transform.localPosition.z),0.1f);
			Invoke("Plant02Chien01",0.2f);
		}
	}

	void Plant02Chien01 () {
		GameObject GaPlant02 = GameObject.Find("Plant02");
		GaPlant02.transform.DOLocalMove(new Vector3(GaPlant02.transform.localPosition.x,1.06f,GaPlant02.transform.localPosition.z),0.1f);
	}

	void btn01 () {
		GameObject.Find("SoundManegers").SendMessage("SE_010");
	 	GameObject Gabtn01 = GameObject.Find("btn01");
		// Advances the state and wraps 7 back to 1, so presses from 1 run 2,3,4,5,6,1. The new
		// state picks the color, and ColorBtnhanbetsu then rechecks the combination.
		btnhen01 ++;
		if( btnhen01 == 7){
			btnhen01 = 1;
		}
		switch( btnhen01 ) {
			case 1 :
				Gabtn01.GetComponent<Renderer>().material.color = new Color(0.8f, 0.8f, 0.8f, 1);
			break ;

			case 2 :
				Gabtn01.GetComponent<Renderer>().material.color = new Color(0.9f, 0f, 0f, 1);
			break ;

			case 3 :
				Gabtn01.GetComponent<Renderer>().material.color = new Color(0f, 0.4f, 0.9f, 1);
			break ;

			case 4 :
				Gabtn01.GetComponent<Renderer>().material.color = new Color(0f, 0.6f, 0f, 1);
			break ;

			case 5 :
				Gabtn01.GetComponent<Renderer>().material.color = new Color(1f, 0.7f, 0.1f,1);
			break ;

			case 6 :
				Gabtn01.GetComponent<Renderer>().material.color = new Color(0.13f, 0.13f, 0.13f, 1);
			break ;

			default :
			break ;
		}
		ColorBtnhanbetsu();
	}

	/// <summary>
	/// Same cycle as btn01, for the second button.
	/// </summary>
	void btn02 () {
		GameObject.Find("SoundManegers").SendMessage("SE_010");
	 	GameObject Gabtn02 = GameObject.Find("btn02");
		btnhen02 ++;
		if( btnhen02 == 7){
			btnhen02 = 1;
		}
		switch( btnhen02 ) {
			case 1 :
				Gabtn02.GetComponent<Renderer>().material.color = new Color(0.8f, 0.8f, 0.8f, 1);
			break ;

			case 2 :
				Gabtn02.GetComponent<Renderer>().material.color = new Color(0.9f, 0f, 0f, 1);
			break ;

			case 3 :
				Gabtn02.GetComponent<Renderer>().material.color = new Color(0f, 0.4f, 0.9f, 1);
			break ;

			case 4 :
				Gabtn02.GetComponent<Renderer>().material.color = new Color(0f, 0.6f, 0f, 1);
			break ;

			case 5 :
				Gabtn02.GetComponent<Renderer>().material.color = new Color(1f, 0.7f, 0.1f,1);
			break ;

			case 6 :
				Gabtn02.GetComponent<Renderer>().material.color = new Color(0.13f, 0.13f, 0.13f, 1);
			break ;

			default :
			break ;
		}
		ColorBtnhanbetsu();
	}

	/// <summary>
	/// Same cycle as btn01, for the third button.
	/// </summary>
	void btn03 () {
		GameObject.Find("SoundManegers").SendMessage("SE_010");
	 	GameObject Gabtn03 = GameObject.Find("btn03");
		btnhen03 ++;
		if( btnhen03 == 7){
			btnhen03 = 1;
		}
		switch( btnhen03 ) {
			case 1 :
				Gabtn03.GetComponent<Renderer>().material.color = new Color(0.8f, 0.8f, 0.8f, 1);
			break ;

			case 2 :
				Gabtn03.GetComponent<Renderer>().material.color = new Color(0.9f, 0f, 0f, 1);
			break ;

			case 3 :
				Gabtn03.GetComponent<Renderer>().material.color = new Color(0f, 0.4f, 0.9f, 1);
			break ;

			case 4 :
				Gabtn03.GetComponent<Renderer>().material.color = new Color(0f, 0.6f, 0f, 1);
			break ;

			case 5 :
				Gabtn03.GetComponent<Renderer>().material.color = new Color(1f, 0.7f, 0.1f,1);
			break ;

			case 6 :
				Gabtn03.GetComponent<Renderer>().material.color = new Color(0.13f, 0.13f, 0.13f, 1);
			break ;

			default :
			break ;
		}
		ColorBtnhanbetsu();
	}

	/// <summary>
	/// Same cycle as btn01, for the fourth button.
	/// </summary>
	void btn04 () {
		GameObject.Find("SoundManegers").SendMessage("SE_010");
	 	GameObject Gabtn04 = GameObject.Find("btn04");
		btnhen04 ++;
		if( btnhen04 == 7){
			btnhen04 = 1;
		}
		switch( btnhen04 ) {
			case 1 :
				Gabtn04.GetComponent<Renderer>().material.color = new Color(0.8f, 0.8f, 0.8f, 1);
			break ;

			case 2 :
				Gabtn04.GetComponent<Renderer>().material.color = new Color(0.9f, 0f, 0f, 1);
			break ;

			case 3 :
				Gabtn04.GetComponent<Renderer>().material.color = new Color(0f, 0.4f, 0.9f, 1);
			break ;

			case 4 :
				Gabtn04.GetComponent<Renderer>().material.color = new Color(0f, 0.6f, 0f, 1);
			break ;

			case 5 :
				Gabtn04.GetComponent<Renderer>().material.color = new Color(1f, 0.7f, 0.1f,1);
			break ;

			case 6 :
				Gabtn04.GetComponent<Renderer>().material.color = new Color(0.13f, 0.13f, 0.13f, 1);
			break ;

			default :
			break ;
		}
		ColorBtnhanbetsu();
	}

	/// <summary>
	/// Recomputes the lock after every button press. Only states 6, 3, 5, 2 for buttons one to four
	/// set UnRockFlug and recolor signal01; from the initial 1s that takes 5, 2, 4 and 1 presses.
	/// Any other mix clears the flag, so leaving the combination relocks the door unless Dooor
	/// already opened it.
	/// </summary>
	void ColorBtnhanbetsu () {
		if( btnhen01 == 6 && btnhen02 == 3 && btnhen03 ==5 && btnhen04 == 2 ){
			GameObject.Find("SoundManegers").SendMessage("SE_004");
			GameObject Gasignal01 = GameObject.Find("signal01");
		 	Gasignal01.GetComponent<Renderer>().material.color = new Color(0.2f, 0.4f, 0f, 1);
			UnRockFlug = true;
		}else{
			GameObject Gasignal01 = GameObject.Find("signal01");
		 	Gasignal01.GetComponent<Renderer>().material.color = new Color(0.8f, 0f, 0f, 1);
			UnRockFlug = false;
		}
	}
		/// <summary>
		/// Count of targets hit; BuletHitHantei acts when it equals 2.
		/// </summary>
		int lazerhen ;
	/// <summary>
	/// Reached when Stage32Hit sends BuletHit01. Removes Lazar01, darkens hasshakou01 and disables
	/// its collider so it stops registering hits, turns fffbx021a, then counts the hit.
	/// </summary>
	void BuletHit01 () {
		lazerhen ++ ;
		GameObject.Find("SoundManegers").SendMessage("SE_012");
		Destroy(GameObject.Find("Lazar01"));
		GameObject GaHasshakou01 = GameObject.Find("hasshakou01");
	 	GaHasshakou01.GetComponent<Renderer>().material.color = new Color(0f,0f,0f,1);
		GameObject.Find("hasshakou01").GetComponent<SphereCollider>().enabled = false;
		GameObject GaFffbx021a = GameObject.Find("fffbx021a");
		GaFffbx021a.transform.DORotate(new Vector3(0f,-180f,0f),0.1f);
		BuletHitHantei();	
	}
	/// <summary>
	/// Mirror of BuletHit01 for the second target, turning fffbx021b to y 0.
	/// </summary>
	void BuletHit02 () {
		lazerhen ++ ;
		GameObject.Find("SoundManegers").SendMessage("SE_012");
		Destroy(GameObject.Find("Lazar02"));
		GameObject GaHasshakou02 = GameObject.Find("hasshakou02");
	 	GaHasshakou02.GetComponent<Renderer>().material.color = new Color(0f,0f,0f,1);
		GameObject.Find("hasshakou02").GetComponent<SphereCollider>().enabled = false;
		GameObject GaFffbx021b = GameObject.Find("fffbx021b");
		GaFffbx021b.transform.DORotate(new Vector3(0f,-0f,0f),0.1f);
		BuletHitHantei();	
	}
	void BuletHitHantei () {
		// Exact equality makes the effect fire when the second hit lands, not again on further
		// hits. Setting Item03 to 3 takes it out of the 1/2 selection cycle, so PHassya no longer
		// fires.
		if( lazerhen == 2){
			Destroy(GameObject.Find("Toub01"));
			Item03  =3;
			GameObject.Find("Item03").SendMessage("ChangeSp03");
		}
	}

	/// <summary>
	/// Each of these handlers, like Tenjyo, hasshakou01, hasshakou02 and Toub01 below, only
	/// forwards to PHassya.
	/// </summary>
	void Kabeblocker01 () {
		PHassya();
	}

	void Kabeblocker02 () {
		PHassya();
	}

	void Kabeblocker03 () {
		PHassya();
	}
	
	void Tenjyo () {
		PHassya();
	}

	void hasshakou01 () {
		PHassya();
	}

	void hasshakou02 () {
		PHassya();
	}

	void Toub01 (){
		PHassya();
	}

	/// <summary>
	/// Fires only while Item03 is in the selected state 2.
	/// </summary>
	void PHassya () {
		if( Item03 == 2){
			GameObject.Find("Pachinkodai").SendMessage("Hassya");
		}
	}

	/// <summary>
	/// Toggles item one. From 1 it first clears every other selection and then selects; from 2 it
	/// deselects; any other state is left alone.
	/// </summary>
	public void ItemSelect01 () {
		if( Item01 == 1){
			Sentakukaijyo();
			Item01 = 2 ;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item01").SendMessage("ChangeSp02");
		}else if( Item01 == 2){
			Item01 = 1 ;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject GaItem01 = GameObject.Find("Item01");
			GaItem01.SendMessage("ChangeSp01");

		}
	}

	public void ItemSelect02 () {
		if( Item02 == 1){
			Sentakukaijyo();
			Item02 = 2 ;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item02").SendMessage("ChangeSp02");
		}else if( Item02 == 2){
			Item02 = 1 ;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject GaItem02 = GameObject.Find("Item02");
			GaItem02.SendMessage("ChangeSp01");
		}
	}

	/// <summary>
	/// Once BuletHitHantei has set Item03 to 3, neither branch runs, so this toggle stops
	/// responding.
	/// </summary>
	public void ItemSelect03 () {
		if( Item03 == 1){
			Sentakukaijyo();
			Item03 = 2 ;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item03").SendMessage("ChangeSp02");
		}else if( Item03 == 2){
			Item03 = 1 ;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject GaItem03 = GameObject.Find("Item03");
			GaItem03.SendMessage("ChangeSp01");
		}
	}

	public void ItemSelect04 () {
		if( Item04 == 1){
			Sentakukaijyo();
			Item04 = 2 ;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item04").SendMessage("ChangeSp02");
		}else if( Item04 == 2){
			Item04 = 1 ;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject GaItem04 = GameObject.Find("Item04");
			GaItem04.SendMessage("ChangeSp01");
		}
	}

	public void ItemSelect05 () {
		if( Item05 == 1){
			Sentakukaijyo();
			Item05 = 2 ;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject.Find("Item05").SendMessage("ChangeSp02");
		}else if( Item05 == 2){
			Item05 = 1 ;
			GameObject.Find("SoundManegers").SendMessage("SE_001");
			GameObject GaItem05 = GameObject.Find("Item05");
			GaItem05.SendMessage("ChangeSp01");
		}
	}
	/// <summary>
	/// Returns any selected item to 1 with its unselected sprite message. It runs before each new
	/// selection, so at most one item stays at 2.
	/// </summary>
	void Sentakukaijyo () {
		if( Item01 == 2){
			Item01 = 1 ;
			GameObject.Find("Item01").SendMessage("ChangeSp01");
		}
		if( Item02 == 2){
			Item02  = 1;
			GameObject.Find("Item02").SendMessage("ChangeSp01");
		}
		if( Item03 == 2){
			Item03 = 1 ;
			GameObject.Find("Item03").SendMessage("ChangeSp01");
		}
		if( Item04 == 2){
			Item04 = 1 ;
			GameObject.Find("Item04").SendMessage("ChangeSp01");
		}
		if( Item05 == 2){
			Item05 = 1 ;
			GameObject.Find("Item05").SendMessage("ChangeSp01");
		}
	}
}
