/*
 * Runs a puzzle room where an item is found, changed and then used to push an object until its x
 * reaches 1.19, which unlocks the door. Once the door passes 100 degrees, ClearFlug requests stage
 * 14. With Item05 selected, kowareita opens a box and enables Toub05, which gives Item04. Toub03
 * or Toub04 turns a selected Item04 into state 4, and Toub01 with state 4 pushes the object 0.3
 * along x. Selection uses the same held-1, selected-2 scheme, and Sentakukaijyo keeps at most one
 * item selected.
 */
using UnityEngine;
using DG.Tweening;

public class Stage13 : MonoBehaviour {
	private int Item01 = 1;
	private int Item02 = 1;
	private int Item03 = 1;
	private int Item05 = 1;
	private bool UnRockFlug;
	private bool DoorOpenFlug;
	/// <summary>
	/// Item04 states: 0 not obtained, 1 held, 2 selected, 3 changed and held, 4 changed and
	/// selected.
	/// </summary>
	private int Item04 = 0;
	/// <summary>
	/// Blocks Toub01 for the one second until Chien001 clears it.
	/// </summary>
	private bool OyajiTouch;
	private bool Fireflug;


	// Use this for initialization
	void Start () {
		Physics.gravity = new Vector3(0, -9.81f, 0);
		// Raises saved progress to 13 but never lowers it.
		int GetStage = PlayerPrefs.GetInt ("Stages");
		if (GetStage < 13) {
			PlayerPrefs.SetInt ("Stages", 13);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void ClearFlug()
	{
		GameObject DoorRotate = GameObject.Find("DoorRotate");
		if (DoorRotate.transform.localEulerAngles.y > 100) {
			GameObject.Find ("UIEventHandler").SendMessage("StageClear", "LoadStage14");
		}
	}

	void Dooor()
	{
		if (UnRockFlug) {
			if (!DoorOpenFlug) {
				DoorOpenFlug = true;
				GameObject.Find ("SoundManegers").SendMessage ("SE_004");
				GameObject DoorRotate = GameObject.Find("DoorRotate");
				DoorRotate.transform.DORotate (new Vector3(0,110,0), 0.3f);
			}
		} else {
			GameObject.Find ("SoundManegers").SendMessage ("SE_005");
		}
	}

	void Toub01()
	{
		if (!OyajiTouch) {
			OyajiTouch = true;
			// Only the changed item, while selected, moves the object; Item04 stays at 4, so each
			// later tap moves it again.
			if (Item04 == 4) {
				GameObject oyaji = GameObject.Find ("Yamada");
				// Adds 0.3 to x over one second, while y and z are set to 0 and 2 outright.
				oyaji.transform.DOLocalMove(new Vector3(oyaji.transform.localPosition.x + 0.3f, 0, 2), 1).SetEase(Ease.Linear);
				GameObject.Find ("SoundManegers").SendMessage ("SE_016");
				GameObject Goppachi = GameObject.Find("Goppachi");
				Goppachi.GetComponent<Animator> ().SetBool ("Touch02", true);
				GameObject Fire01 = (GameObject)Resources.Load ("Fire001");
				// The spawn x is taken from the position before this tween has moved the object.
				Instantiate (Fire01, new Vector3 (oyaji.transform.localPosition.x + 0.53f, 0.7f, 2), Quaternion.identity);
				Invoke ("Chien001", 1f);
			} else {
				GameObject.Find ("SoundManegers").SendMessage ("SE_017");
				GameObject Goppachi = GameObject.Find("Goppachi");
				Goppachi.GetComponent<Animator> ().SetBool ("Touch01", true);
				Invoke ("Chien001", 1f);
			}
		}
	}

	void Chien001()
	{
		// Clearing both flags returns the animator from either touch state.
		OyajiTouch = false;
		GameObject Goppachi = GameObject.Find("Goppachi");
		Goppachi.GetComponent<Animator> ().SetBool ("Touch01", false);
		Goppachi.GetComponent<Animator> ().SetBool ("Touch02", false);

		GameObject oyaji = GameObject.Find ("Yamada");
		// Checked when the delay ends; for example, starting from x 0, four pushes reach 1.2 and
		// unlock the door, while three reach only 0.9.
		if (oyaji.transform.localPosition.x >= 1.19f) {
			UnRockFlug = true;
		}
	}

	void kowareita()
	{
		if (Item05 == 2) {

			GameObject.Find ("SoundManegers").SendMessage ("SE_019");
			// Disabling this collider lets the box open only once.
			GameObject.Find ("kowareita").GetComponent<BoxCollider> ().enabled = false;
			GameObject kowareboxFuta = GameObject.Find("kowareboxFuta");
			kowareboxFuta.transform.DOLocalMove(new Vector3(-0.2f,0.28f,0) , 0.2f);
			kowareboxFuta.transform.DOLocalRotate(new Vector3(0,0,25) , 0.2f);
			// Toub05 becomes clickable after the 0.2 s lid tween.
			Invoke ("kowareitaChien", 0.2f);
		} else {
			GameObject.Find ("SoundManegers").SendMessage ("SE_011");
		}
	}

	void kowareitaChien()
	{
		GameObject.Find ("Toub05").GetComponent<BoxCollider> ().enabled = true;
	}

	void Toub05()
	{
		GameObject.Find ("SoundManegers").SendMessage ("SE_002");
		// Item04 becomes held, so ItemSelect04 can now select it.
		Item04 = 1;
		GameObject.Find ("Item04").SendMessage ("ChangeSp01");
		Destroy (GameObject.Find ("Toub05"));
		Destroy (GameObject.Find ("Itemgets"));
	}

	void Toub03()
	{
		// Acts only while Item04 is selected; destroying both targets makes the change a one-time
		// action.
		if (Item04 == 2) {
			GameObject.Find ("SoundManegers").SendMessage ("SE_007");
			Item04 = 4;
			GameObject.Find ("Item04").SendMessage ("ChangeSp04");
			Destroy (GameObject.Find ("Toub03"));
			Destroy (GameObject.Find ("Toub04"));
		}
	}

	void Toub04()
	{
		// Gives the second target the same behavior as Toub03.
		Toub03 ();
	}

	void Toub02()
	{
		GameObject.Find("SoundManegers").SendMessage("SE_001");
		GameObject MainCamera = GameObject.Find("MainCamera");
		MainCamera.transform.DOLocalMove(new Vector3(-0.85f, 1.5f, -1.76f), 0.5f);
		MainCamera.transform.DORotate(new Vector3(40, -25, 0), 0.5f);
		// The UI message is sent 0.3 s into the 0.5 s camera move.
		Invoke("YajiActive", 0.3f);
	}

	void YajiActive()
	{
		GameObject.Find("UIEventHandler").SendMessage("YajiActive");
	}

	public void ItemSelect01(){
		if (Item01 == 1) {
			Sentakukaijyo ();
			Item01 = 2;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item01").SendMessage ("ChangeSp02");
		} else if (Item01 == 2) {
			Item01 = 1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item01").SendMessage ("ChangeSp01");
		}
	}

	public void ItemSelect02(){
		if (Item02 == 1) {
			Sentakukaijyo ();
			Item02 = 2;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item02").SendMessage ("ChangeSp02");
		} else if (Item02 == 2) {
			Item02 = 1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item02").SendMessage ("ChangeSp01");
		}
	}

	public void ItemSelect03(){
		if (Item03 == 1) {
			Sentakukaijyo ();
			Item03 = 2;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item03").SendMessage ("ChangeSp02");
		} else if (Item03 == 2) {
			Item03 = 1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item03").SendMessage ("ChangeSp01");
		}
	}

	public void ItemSelect04(){
		if (Item04 == 1) {
			Sentakukaijyo ();
			Item04 = 2;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item04").SendMessage ("ChangeSp02");
		} else if (Item04 == 2) {
			Item04 = 1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item04").SendMessage ("ChangeSp01");
		}else if (Item04 == 3) {
			Sentakukaijyo ();
			Item04 = 4;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item04").SendMessage ("ChangeSp04");
		} else if (Item04 == 4) {
			Item04 = 3;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item04").SendMessage ("ChangeSp03");
		}
	}

	public void ItemSelect05(){
		if (Item05 == 1) {
			Sentakukaijyo ();
			Item05 = 2;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item05").SendMessage ("ChangeSp02");
		} else if (Item05 == 2) {
			Item05 = 1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item05").SendMessage ("ChangeSp01");
		}
	}

	void Sentakukaijyo()
	{
		if (Item01 == 2) {
			Item01 = 1;
			GameObject.Find ("Item01").SendMessage ("ChangeSp01");
		}
		if (Item02 == 2) {
			Item02 = 1;
			GameObject.Find ("Item02").SendMessage ("ChangeSp01");
		}
		if (Item03 == 2) {
			Item03 = 1;
			GameObject.Find ("Item03").SendMessage ("ChangeSp01");
		}
		if (Item04 == 2) {
			Item04 = 1;
			GameObject.Find ("Item04").SendMessage ("ChangeSp01");
		} else if (Item04 == 4) {
			Item04 = 3;
			GameObject.Find ("Item04").SendMessage ("ChangeSp03");
		}
		if (Item05 == 2) {
			Item05 = 1;
			GameObject.Find ("Item05").SendMessage ("ChangeSp01");
		}

	}
}
