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
		
		int m_Str = PlayerPrefs.GetInt("Stages"); 
		if(m_Str<27){PlayerPrefs.SetInt("Stages",27);}
	}
	
	void Update () {

		acx = Input.acceleration.x;
		acy = Input.acceleration.y;
		
		Physics.gravity = new Vector3(acx *3, -9.81f, acy *3);

		if(!DoorOpenFlug && senflug && senflug2){
		
			GameObject hanse = GameObject.Find("Dooor03");
			
			if(hanse.transform.localPosition.y <= 0.01f && !UnRockFlug){

				GameObject.Find("SoundManegers").SendMessage("SE_004");

				GameObject tenhijyou = GameObject.Find("signal01");
				tenhijyou.GetComponent<Renderer>().material.color = new Color (0.2f,0.4f,0,1f);
				
				UnRockFlug=true;
				              
			}else if(hanse.transform.localPosition.y >= 0.02f && UnRockFlug){

				GameObject tenhijyou = GameObject.Find("signal01");
				tenhijyou.GetComponent<Renderer>().material.color = new Color (0.8f,0,0,1f);
				
				UnRockFlug=false;
				              
			}
		
		}
	}

	void ClearFlug() {
		
		GameObject hambericles = GameObject.Find("DoorRotate");
		if(hambericles.transform.localEulerAngles.y >100f){
			GameObject.Find("UIEventHandler").SendMessage("StageClear","LoadStage28");
		}
	}
	

	
	void Dooor() {
		if(UnRockFlug){

			if(!DoorOpenFlug){

				DoorOpenFlug=true;
				
				GameObject.Find("SoundManegers").SendMessage("SE_004");
				
				GameObject hambericles2 = GameObject.Find("DoorRotate");
				hambericles2.transform.DORotate (new Vector3(0, 110, 0), 0.3f, RotateMode.Fast);
			}
		}else{

			GameObject.Find("SoundManegers").SendMessage("SE_005");
		}
	}

	void SensourTouch01() {
		senflug2=true;
	}


	void SensourTouch02() {
		senflug2=false;
	}




	void Sphere01() {
		GameObject.Find("SoundManegers").SendMessage("SE_013");
	}

	void SensourTouch() {

		GameObject.Find("SoundManegers").SendMessage("SE_004");

		sensourhen++;
		
		if(sensourhen==5){
			
			GameObject tenhijyou = GameObject.Find("signal02");
			tenhijyou.GetComponent<Renderer>().material.color = new Color (0.2f,0.4f,0,1f);
			
			GameObject.Find("Dooor03").SendMessage("Nejihazuahi");

			senflug=true;
			
		}
	}


	void Slideboxs01() {
		if( Item03==2 ){PHassya();}

		GameObject.Find("SoundManegers").SendMessage("SE_006");

		GameObject hambericles = GameObject.Find("Slideboxs01");
		hambericles.transform.DOLocalMove(new Vector3(hambericles.transform.localPosition.x+0.1f,hambericles.transform.localPosition.y,1), 0.1f, false);
	}
	void Slideboxs02() {

		if( Item03==2 ){PHassya();}

		GameObject.Find("SoundManegers").SendMessage("SE_006");

		GameObject hambericles = GameObject.Find("Slideboxs02");
		hambericles.transform.DOLocalMove(new Vector3(hambericles.transform.localPosition.x+0.1f,hambericles.transform.localPosition.y,-1), 0.1f, false);
	}

	void Slideboxs03() {
		
		if( Item03==2 ){PHassya();}

		GameObject.Find("SoundManegers").SendMessage("SE_006");
		
		GameObject hambericles = GameObject.Find("Slideboxs03");
		hambericles.transform.DOLocalMove(new Vector3(hambericles.transform.localPosition.x-0.1f,hambericles.transform.localPosition.y,1), 0.1f, false);
	}
	
	void Slideboxs04() {
		
		if( Item03==2 ){PHassya();}

		GameObject.Find("SoundManegers").SendMessage("SE_006");
		
		GameObject hambericles = GameObject.Find("Slideboxs04");
		hambericles.transform.DOLocalMove(new Vector3(hambericles.transform.localPosition.x-0.1f,hambericles.transform.localPosition.y,-1), 0.1f, false);
	}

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
