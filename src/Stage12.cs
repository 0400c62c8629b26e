/*
 * Runs one puzzle room in which four buttons each cycle through six faces, and only the
 * combination 4-2-5-1 lets the door open. Once the door has swung past 100 degrees, ClearFlug
 * requests the next stage. Each handler finds its targets with GameObject.Find, plays sounds
 * through SoundManegers and animates with DOTween. Down and up flicks step the camera between six
 * fixed stops on the z axis, and the last two steps are gated by flags that Toub02 and Toub01Chien
 * set. The item fields hold per-item selection state, and Sentakukaijyo keeps at most one item
 * selected.
 */
using UnityEngine;
using DG.Tweening;

public class Stage12 : MonoBehaviour
{
	/// <summary>
	/// Item states: 1 means held but not selected and 2 means selected; Item01, Item02 and Item05
	/// start held.
	/// </summary>
	private int Item01 = 1;
	private int Item02 = 1;
	private int Item05 = 1;
	/// <summary>
	/// True only while the buttons show the correct combination; Dooor opens the door only when it
	/// is set.
	/// </summary>
	private bool UnRockFlug;
	/// <summary>
	/// Keeps the door from being opened, and its sound replayed, more than once.
	/// </summary>
	private bool DoorOpenFlug;
	/// <summary>
	/// Item03 starts at 0, not yet obtained, so ItemSelect03 ignores it until Toub03 sets it to 1.
	/// </summary>
	private int Item03 = 0;
	private int Item04 = 0;
	/// <summary>
	/// Camera stop index from 1 to 6; stop n sits at z = -36 + 6*(n-1), so the starting stop 2 is
	/// at z -30 and stop 6 is at z -6.
	/// </summary>
	private int CamPosi = 2;
	/// <summary>
	/// True from the start of a camera move until chien01 runs; flicks in that window are ignored.
	/// </summary>
	private bool SwipFlug;
	/// <summary>
	/// Current face of each of the four buttons, always in the range 1 to 6, and every button
	/// starts at 1.
	/// </summary>
	private int btnhen01 = 1;
	private int btnhen02 =1;
	private int btnhen03 = 1;
	private int btnhen04 = 1;
	/// <summary>
	/// Camera gates: unlocker01 allows the move from stop 4 to 5, and unlocker02 allows the move
	/// from 5 to 6.
	/// </summary>
	private bool unlocker01 ,unlocker02;

	// Use this for initialization
	void Start () {
		// Gravity is a global physics setting shared by every scene, so it is reset to the
		// standard value on entry.
		Physics.gravity = new Vector3(0, -9.81f, 0);
		int GetStage = PlayerPrefs.GetInt ("Stages");
		// Saved progress only ever rises: replaying an earlier stage leaves a higher value
		// untouched.
		if (GetStage < 12) {
			PlayerPrefs.SetInt ("Stages", 12);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void ClearFlug()
	{
		GameObject DoorRotate = GameObject.Find("DoorRotate");
		// The door tween ends at 110 degrees, so this passes only after the door has swung past
		// 100; before that the call does nothing.
		if (DoorRotate.transform.localEulerAngles.y > 100) {
			GameObject.Find ("UIEventHandler").SendMessage("StageClear", "LoadStage13");
		}
	}

	void Dooor()
	{
		// With a wrong combination only SE_005 plays and the door stays put.
		if (UnRockFlug) {
			if (!DoorOpenFlug) {
				DoorOpenFlug = true;
				GameObject.Find ("SoundManegers").SendMessage ("SE_004");
				GameObject DoorRotate = GameObject.Find("DoorRotate");
				DoorRotate.transform.DORotate (new Vector3(0,110,0), 0.3f);
				// Turning off the button colliders freezes the combination, so UnRockFlug cannot
				// be cleared after the door opens.
				GameObject.Find("Btn01").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("Btn02").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("Btn03").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("Btn04").GetComponent<BoxCollider>().enabled = false;
			}
		} else {
			GameObject.Find ("SoundManegers").SendMessage ("SE_005");
		}
	}

	void Btn01(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		// Advances the face 1→2→…→6 and wraps 7 back to 1; face n is sent as ChangeT0(n-1), so
		// going from 6 to 1 sends ChangeT00.
		btnhen01 += 1;
		if (btnhen01 == 7) {
			btnhen01 = 1;
		}
		switch (btnhen01) {

		case 1:
			GameObject.Find ("Btn01").SendMessage ("ChangeT00");
			break;

		case 2:
			GameObject.Find ("Btn01").SendMessage ("ChangeT01");
			break;
		case 3:
			GameObject.Find ("Btn01").SendMessage ("ChangeT02");
			break;
		case 4:
			GameObject.Find ("Btn01").SendMessage ("ChangeT03");
			break;
		case 5:
			GameObject.Find ("Btn01").SendMessage ("ChangeT04");
			break;
		case 6:
			GameObject.Find ("Btn01").SendMessage ("ChangeT05");
			break;
		}
		// The full combination is re-checked after every press, so moving off a correct face
		// relocks the door.
		Btnhanbetsu ();
	}

	/// <summary>
	/// Same cycle as Btn01, applied to the second button.
	/// </summary>
	void Btn02(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		btnhen02 += 1;
		if (btnhen02 == 7) {
			btnhen02 = 1;
		}
		switch (btnhen02) {

		case 1:
			GameObject.Find ("Btn02").SendMessage ("ChangeT00");
			break;

		case 2:
			GameObject.Find ("Btn02").SendMessage ("ChangeT01");
			break;
		case 3:
			GameObject.Find ("Btn02").SendMessage ("ChangeT02");
			break;
		case 4:
			GameObject.Find ("Btn02").SendMessage ("ChangeT03");
			break;
		case 5:
			GameObject.Find ("Btn02").SendMessage ("ChangeT04");
			break;
		case 6:
			GameObject.Find ("Btn02").SendMessage ("ChangeT05");
			break;
		}
		Btnhanbetsu ();
	}

	/// <summary>
	/// Same cycle as Btn01, applied to the third button.
	/// </summary>
	void Btn03(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		btnhen03 += 1;
		if (btnhen03 == 7) {
			btnhen03 = 1;
		}
		switch (btnhen03) {

		case 1:
			GameObject.Find ("Btn03").SendMessage ("ChangeT00");
			break;

		case 2:
			GameObject.Find ("Btn03").SendMessage ("ChangeT01");
			break;
		case 3:
			GameObject.Find ("Btn03").SendMessage ("ChangeT02");
			break;
		case 4:
			GameObject.Find ("Btn03").SendMessage ("ChangeT03");
			break;
		case 5:
			GameObject.Find ("Btn03").SendMessage ("ChangeT04");
			break;
		case 6:
			GameObject.Find ("Btn03").SendMessage ("ChangeT05");
			break;
		}
		Btnhanbetsu ();
	}

	/// <summary>
	/// Same cycle as Btn01, applied to the fourth button.
	/// </summary>
	void Btn04(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		btnhen04 += 1;
		if (btnhen04 == 7) {
			btnhen04 = 1;
		}
		switch (btnhen04) {

		case 1:
			GameObject.Find ("Btn04").SendMessage ("ChangeT00");
			break;

		case 2:
			GameObject.Find ("Btn04").SendMessage ("ChangeT01");
			break;
		case 3:
			GameObject.Find ("Btn04").SendMessage ("ChangeT02");
			break;
		case 4:
			GameObject.Find ("Btn04").SendMessage ("ChangeT03");
			break;
		case 5:
			GameObject.Find ("Btn04").SendMessage ("ChangeT04");
			break;
		case 6:
			GameObject.Find ("Btn04").SendMessage ("ChangeT05");
			break;
		}
		Btnhanbetsu ();
	}

	void Btnhanbetsu()
	{
		// From the starting faces of 1, the solution takes three presses of Btn01, one of Btn02,
		// four of Btn03, and none or six of Btn04.
		if (btnhen01 == 4 && btnhen02 == 2 && btnhen03 == 5 && btnhen04 == 1) {
			GameObject.Find ("SoundManegers").SendMessage ("SE_004");
			GameObject signal = GameObject.Find("signal01");
			signal.GetComponent<Renderer>().material.color = new Color(0.2f, 0.4f, 0f, 1f);
			UnRockFlug = true;
		} else {
			GameObject signal = GameObject.Find("signal01");
			signal.GetComponent<Renderer>().material.color = new Color(0.8f, 0f, 0f, 1f);
			UnRockFlug = false;
		}
	}

	void Testugoushi()
	{
		GameObject.Find ("SoundManegers").SendMessage ("SE_012");
	}

	/// <summary>
	/// This can only be clicked after Toub03 enables its collider.
	/// </summary>
	void Toub01()
	{
		GameObject.Find ("SoundManegers").SendMessage ("SE_004");
		GameObject ST02kintama = GameObject.Find("ST02kintama");
		ST02kintama.transform.DOLocalMove(new Vector3(-1.38f,0.55f,-29.5f) , 0.3f);
		// Destroying the trigger makes this a one-time action.
		Destroy (GameObject.Find("Toub01"));
		// The second step waits 0.3 s, the same length as the tween above.
		Invoke ("Toub01Chien", 0.3f);
	}

	void Toub01Chien()
	{
		GameObject.Find ("SoundManegers").SendMessage ("SE_009");
		GameObject Testugoushi = GameObject.Find("Testugoushi");
		Testugoushi.transform.DOLocalMove(new Vector3(-0.62f,1f,-7.1f) , 0.5f);
		// Opens the camera path from stop 5 to stop 6.
		unlocker02 = true;
	}

	void Toub02()
	{
		// Works only while Item05 is the selected item, and the item stays selected afterwards.
		if (Item05 == 2) {
			unlocker01 = true;
			Destroy (GameObject.Find ("Toub02"));
			// Loads the BlockBlake prefab from a Resources folder and spawns it at z -13.5,
			// between camera stops 4 (z -18) and 5 (z -12).
			GameObject Blake = (GameObject)Resources.Load ("BlockBlake");
			Instantiate (Blake, new Vector3 (0, 1.5f, -13.5f), Quaternion.identity);
		} else {
			GameObject.Find ("SoundManegers").SendMessage ("SE_008");
		}
	}

	void Toub03()
	{
		GameObject.Find ("SoundManegers").SendMessage ("SE_002");
		// Marks Item03 as obtained so that ItemSelect03 can select it.
		Item03 = 1;
		GameObject.Find ("Item03").SendMessage ("ChangeSp01");
		// Makes Toub01 clickable.
		GameObject.Find("Toub01").GetComponent<BoxCollider>().enabled = true;
		Destroy (GameObject.Find ("Toub03"));
	}

	void OnEnable()
	{
		// These subscriptions are paired with OnDisable so the singleton's events stop calling
		// this stage once it is disabled.
		TouchManager.Instance.Drag += OnDrag;
		TouchManager.Instance.TouchStart += OnTouchStart;
		TouchManager.Instance.TouchEnd += OnTouchEnd;
		TouchManager.Instance.FlickStart += OnFlickStart;
		TouchManager.Instance.FlickComplete += OnFlickComplete;
	}

	void OnDisable()
	{
		// Unsubscribing is skipped when no TouchManager instance is present.
		if (TouchManager.Instance != null) {
			TouchManager.Instance.Drag -= OnDrag;
			TouchManager.Instance.TouchStart -= OnTouchStart;
			TouchManager.Instance.TouchEnd -= OnTouchEnd;
			TouchManager.Instance.FlickStart -= OnFlickStart;
			TouchManager.Instance.FlickComplete -= OnFlickComplete;
		}
	}

	private void OnTouchStart(object sender, CustomInputEventArgs e)
	{
	}

	private void OnTouchEnd(object sender, CustomInputEventArgs e)
	{
	}

	private void OnDrag(object sender, CustomInputEventArgs e)
	{
	}

	private void OnFlickStart(object sender, FlickEventArgs e)
	{
	}

	private void OnFlickComplete(object sender, FlickEventArgs e)
	{

		// The direction is compared by its string form, so only the names Down and Up have any
		// effect.
		string senni = string.Format ("{0}", e.Direction);
		if (senni == "Down") {
			// Down moves the camera one stop forward, toward +z.
			if (!SwipFlug) {
				GameObject MainCamera = GameObject.Find("MainCamera");
				if (CamPosi == 1) {
					CamPosi = CamPosi+1;
					GameObject.Find ("SoundManegers").SendMessage ("SE_009");
					SwipFlug = true;
					MainCamera.transform.DOLocalMove(new Vector3(0f,1.3f,-30f) , 0.7f);
					// chien01 fires at 0.5 s, before the 0.7 s tween ends, so a new flick can
					// start the next move while the last one is finishing.
					Invoke ("chien01", 0.5f);
				} else if (CamPosi == 2) {
					CamPosi = CamPosi+1;
					GameObject.Find ("SoundManegers").SendMessage ("SE_009");
					SwipFlug = true;
					MainCamera.transform.DOLocalMove(new Vector3(0f,1.3f,-24f) , 0.7f);
					Invoke ("chien01", 0.5f);
				}

				else if (CamPosi == 3) {
					CamPosi = CamPosi+1;
					GameObject.Find ("SoundManegers").SendMessage ("SE_009");
					SwipFlug = true;
					MainCamera.transform.DOLocalMove(new Vector3(0f,1.3f,-18f) , 0.7f);
					Invoke ("chien01", 0.5f);
				}
				else if (CamPosi == 4&& unlocker01) {
					CamPosi = CamPosi+1;
					GameObject.Find ("SoundManegers").SendMessage ("SE_009");
					SwipFlug = true;
					MainCamera.transform.DOLocalMove(new Vector3(0f,1.3f,-12f) , 0.7f);
					Invoke ("chien01", 0.5f);
				}
				else if (CamPosi == 5&& unlocker02) {
					CamPosi = CamPosi+1;
					GameObject.Find ("SoundManegers").SendMessage ("SE_009");
					SwipFlug = true;
					MainCamera.transform.DOLocalMove(new Vector3(0f,1.3f,-6f) , 0.7f);
					Invoke ("chien01", 0.5f);
				}
			}

		} else if (senni == "Up") {
			// Up mirrors Down and steps back toward stop 1 without any gates; at stop 1 it does
			// nothing.
			if (!SwipFlug) {
				GameObject MainCamera = GameObject.Find("MainCamera");
				if (CamPosi == 2) {
					CamPosi = CamPosi-1;
					GameObject.Find ("SoundManegers").SendMessage ("SE_009");
					SwipFlug = true;
					MainCamera.transform.DOLocalMove(new Vector3(0f,1.3f,-36f) , 0.7f);
					Invoke ("chien01", 0.5f);
				} else if (CamPosi == 3) {
					CamPosi = CamPosi-1;
					GameObject.Find ("SoundManegers").SendMessage ("SE_009");
					SwipFlug = true;
					MainCamera.transform.DOLocalMove(new Vector3(0f,1.3f,-30f) , 0.7f);
					Invoke ("chien01", 0.5f);
				}

				else if (CamPosi == 4) {
					CamPosi = CamPosi-1;
					GameObject.Find ("SoundManegers").SendMessage ("SE_009");
					SwipFlug = true;
					MainCamera.transform.DOLocalMove(new Vector3(0f,1.3f,-24f) , 0.7f);
					Invoke ("chien01", 0.5f);
				}
				else if (CamPosi == 5) {
					CamPosi = CamPosi-1;
					GameObject.Find ("SoundManegers").SendMessage ("SE_009");
					SwipFlug = true;
					MainCamera.transform.DOLocalMove(new Vector3(0f,1.3f,-18f) , 0.7f);
					Invoke ("chien01", 0.5f);
				}
				else if (CamPosi == 6) {
					CamPosi = CamPosi-1;
					GameObject.Find ("SoundManegers").SendMessage ("SE_009");
					SwipFlug = true;
					MainCamera.transform.DOLocalMove(new Vector3(0f,1.3f,-12f) , 0.7f);
					Invoke ("chien01", 0.5f);
				}
			}
		}
	}

	void chien01()
	{
		// Reopens flick input after a camera move.
		SwipFlug = false;
	}





	/// <summary>
	/// Toggles Item01: selecting it first clears any other selection, and selecting it again
	/// deselects it.
	/// </summary>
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

	/// <summary>
	/// While Item03 is still 0 neither branch matches, so the tap is ignored.
	/// </summary>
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

	/// <summary>
	/// Returns every selected item (2) to held (1) and resets its sprite; items still at 0 are left
	/// alone.
	/// </summary>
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
			if (Item05 == 2) {
				Item05 = 1;
				GameObject.Find ("Item05").SendMessage ("ChangeSp01");
			}

	}

}
