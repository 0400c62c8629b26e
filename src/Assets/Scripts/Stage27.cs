/*
 * Runs a tilt puzzle stage: each frame the device accelerometer steers physics gravity, and
 * triggers report an object named Sphere01. The fifth SensourTouch call lights signal02, sends
 * Nejihazuahi to Dooor03 and sets senflug, while senflug2 tracks whether Sphere01 sits in the
 * second sensor. With both set, Update unlocks or relocks the door from the height of Dooor03;
 * then Dooor opens it and ClearFlug reports the clear. Items 01, 03 and 04 use the same 1 idle, 2
 * selected toggle, and Item03 arms the Pachinkodai on taps.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Stage27 : MonoBehaviour {

	private bool UnRockFlug;
	private bool DoorOpenFlug;
	private int Item01=1;
	private int Item02;
	private int Item03=1;
	private int Item04=1;
	private int Item05;

	private float acx=0;
	private float acy=0;

	private int sensourhen=0;
	private bool senflug=false;
	private bool senflug2=false;

	void Start () {
		Physics.gravity = new Vector3 (0f, -9.81f, 0f);	
		
		int Stages = PlayerPrefs.GetInt("Stages"); 
		// Progress only rises, as in Stage26.
		if(Stages<27){PlayerPrefs.SetInt("Stages",27);}
	}
	
	void Update () {

		acx = Input.acceleration.x;
		acy = Input.acceleration.y;
		
		// Tilt is scaled by 3 on x and z while y stays -9.81; a sideways reading of 0.5 gives 1.5
		// along x. Physics.gravity is global, so the next stage has to reset it.
		Physics.gravity = new Vector3(acx *3, -9.81f, acy *3);

		// The lock is updated only before the door opens and while both sensor flags hold; if
		// Sphere01 leaves the second sensor, the current lock state is kept.
		if(!DoorOpenFlug && senflug && senflug2){
		
			GameObject Dooor03 = GameObject.Find("Dooor03");
			
			// Unlocks at height 0.01 or below and relocks at 0.02 or above; between them nothing
			// changes, so small jitter does not flip the signal. The UnRockFlug checks make each
			// change run once.
			if(Dooor03.transform.localPosition.y <= 0.01f && !UnRockFlug){

				GameObject.Find("SoundManegers").SendMessage("SE_004");

				GameObject signal01 = GameObject.Find("signal01");
				signal01.GetComponent<Renderer>().material.color = new Color (0.2f,0.4f,0,1f);
				
				UnRockFlug=true;
				              
			}else if(Dooor03.transform.localPosition.y >= 0.02f && UnRockFlug){

				GameObject signal01 = GameObject.Find("signal01");
				signal01.GetComponent<Renderer>().material.color = new Color (0.8f,0,0,1f);
				
				UnRockFlug=false;
				              
			}
		
		}
	}

	void ClearFlug() {
		
		GameObject DoorRotate = GameObject.Find("DoorRotate");
		if(DoorRotate.transform.localEulerAngles.y >100f){
			GameObject.Find("UIEventHandler").SendMessage("StageClear","LoadStage28");
		}
	}
	

	
	void Dooor() {
		if(UnRockFlug){

			if(!DoorOpenFlug){

				DoorOpenFlug=true;
				
				GameObject.Find("SoundManegers").SendMessage("SE_004");
				
				GameObject DoorRotate = GameObject.Find("DoorRotate");
				DoorRotate.transform.DORotate (new Vector3(0, 110, 0), 0.3f, RotateMode.Fast);
			}
		}else{

			GameObject.Find("SoundManegers").SendMessage("SE_005");
		}
	}

	/// <summary>
	/// Sent when Sphere01 enters a Stage27sensour2 trigger; SensourTouch02 clears it on exit.
	/// </summary>
	void SensourTouch01() {
		senflug2=true;
	}


	void SensourTouch02() {
		senflug2=false;
	}




	void Sphere01() {
		GameObject.Find("SoundManegers").SendMessage("SE_013");
	}

	/// <summary>
	/// Counts sensor hits; only the fifth call exactly lights signal02 and sends Nejihazuahi, and
	/// later calls only play the sound. Each Stage27sensour sends it at most once.
	/// </summary>
	void SensourTouch() {

		GameObject.Find("SoundManegers").SendMessage("SE_004");

		sensourhen++;
		
		if(sensourhen==5){
			
			GameObject signal02 = GameObject.Find("signal02");
			signal02.GetComponent<Renderer>().material.color = new Color (0.2f,0.4f,0,1f);
			
			GameObject.Find("Dooor03").SendMessage("Nejihazuahi");

			senflug=true;
			
		}
	}


	/// <summary>
	/// When Item03 is selected the Pachinkodai also fires. The box steps 0.1 along local x in 0.1
	/// seconds while z is set outright to 1, so repeated taps keep moving x but z stays put.
	/// </summary>
	void Slideboxs01() {
		if( Item03==2 ){PHassya();}

		GameObject.Find("SoundManegers").SendMessage("SE_006");

		GameObject Slideboxs01 = GameObject.Find("Slideboxs01");
		Slideboxs01.transform.DOLocalMove(new Vector3(Slideboxs01.transform.localPosition.x+0.1f,Slideboxs01.transform.localPosition.y,1), 0.1f, false);
	}
	/// <summary>
	/// Same, stepping +x with z set to -1.
	/// </summary>
	void Slideboxs02() {

		if( Item03==2 ){PHassya();}

		GameObject.Find("SoundManegers").SendMessage("SE_006");

		GameObject Slideboxs02 = GameObject.Find("Slideboxs02");
		Slideboxs02.transform.DOLocalMove(new Vector3(Slideboxs02.transform.localPosition.x+0.1f,Slideboxs02.transform.localPosition.y,-1), 0.1f, false);
	}

	/// <summary>
	/// Same, stepping -x with z set to 1.
	/// </summary>
	void Slideboxs03() {
		
		if( Item03==2 ){PHassya();}

		GameObject.Find("SoundManegers").SendMessage("SE_006");
		
		GameObject Slideboxs03 = GameObject.Find("Slideboxs03");
		Slideboxs03.transform.DOLocalMove(new Vector3(Slideboxs03.transform.localPosition.x-0.1f,Slideboxs03.transform.localPosition.y,1), 0.1f, false);
	}
	
	/// <summary>
	/// Same, stepping -x with z set to -1.
	/// </summary>
	void Slideboxs04() {
		
		if( Item03==2 ){PHassya();}

		GameObject.Find("SoundManegers").SendMessage("SE_006");
		
		GameObject Slideboxs04 = GameObject.Find("Slideboxs04");
		Slideboxs04.transform.DOLocalMove(new Vector3(Slideboxs04.transform.localPosition.x-0.1f,Slideboxs04.transform.localPosition.y,-1), 0.1f, false);
	}

	/// <summary>
	/// Taps on these parts only pass to PHassya.
	/// </summary>
	void Kabeblocker01 () {PHassya();}
	void Kabeblocker02 () {PHassya();}
	void Kabeblocker03 () {PHassya();}
	void Kabeblocker04 () {PHassya();}
	void Kabeblocker05 () {PHassya();}
	void Kabeblocker06 () {PHassya();}
	void Kabeblocker07 () {PHassya();}
	void Kabeblocker08 () {PHassya();}
	void Kabeblocker09 () {PHassya();}
	void Tenjyo () {PHassya();}

	void Dooor02 () {PHassya();}
	void Dooor03 () {PHassya();}
	void Sensourtama () {PHassya();}
	
	void PHassya () {
		if(Item03==2){
			GameObject.Find("Pachinkodai").SendMessage("Hassya");}
	}

	/// <summary>
	/// Same toggle as in Stage26: selecting clears the others first, and a second tap deselects.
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
	/// Clears only Items 01, 03 and 04, the only ones this stage can select.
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
	}
	
}
