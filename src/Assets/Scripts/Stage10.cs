/*
 * Runs stage 10: on start it resets gravity and raises the saved "Stages" progress to at least 10.
 * Four digit buttons each cycle 0 to 9, and after every press BtnHantei compares them with 6, 2,
 * 9, 4 to set the signal colour and the lock flag. Dooor reads that flag before it swings the door
 * and disables the digit buttons, and ClearFlug ends the stage once the door passes 100 degrees.
 * Side handlers turn a box by 30-degree steps, move a table in two steps that end by enabling a
 * light switch, toggle that light, and move the camera. The item buttons follow the same
 * one-selected-at-a-time rule as stage 9.
 */
using UnityEngine;
using DG.Tweening;

public class Stage10 : MonoBehaviour
{
	/// <summary>
	/// Set only by BtnHantei, so it always matches the digits shown at the last press.
	/// </summary>
	private bool UnRockFlug = false;
	private bool DoorOpenFlug = false;
	private int Item01;
    private int Item02 = 1;
    private int Item03 = 0;
    private int Item04 = 1;
    private int Item05 = 1;
    /// <summary>
    /// The four digits start at 1, so 5, 1, 8 and 3 presses on Btn01 to Btn04 reach 6, 2, 9, 4.
    /// </summary>
    private int btnhen01 = 1;
	private int btnhen02 = 1;
	private int btnhen03 = 1;
	private int btnhen04 = 1;
	/// <summary>
	/// Table step counter: 0 and 1 each allow one move, and at 2 tableMove does nothing.
	/// </summary>
	private int teblehen = 0;
	/// <summary>
	/// Light state toggled by SwitchBtn1: true puts the light object at the origin and false at y
	/// -10.
	/// </summary>
	private bool switchhen = false;

	// Use this for initialization
	void Start ()
	{
		// 重力設定
		Physics.gravity = new Vector3 (0, -9.81F, 0);
		// ステージバー
		int stage = PlayerPrefs.GetInt("Stages");
		if (stage < 10)
			PlayerPrefs.SetInt("Stages", 10);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

    // 扉の回転角度をチェック
    void ClearFlug(){
		GameObject Dr = GameObject.Find ("DoorRotate");
		// Same angle test as stage 9; the door turns to 110, so this passes only near the end of
		// that turn.
		if (Dr.transform.localEulerAngles.y > 100) {
			GameObject.Find ("UIEventHandler").SendMessage ("StageClear", "LoadStage11");
		}
	}

	// シグナルと扉の操作
	void Dooor(){
		if (UnRockFlug == true) { //ロック解除なら、
			// 扉を回転し、ボタンを押せなくする
			if (DoorOpenFlug == false) { //扉を開けたら、
				// Latch first, so repeat calls during the 0.3 s turn do nothing.
				DoorOpenFlug = true;
				GameObject.Find ("SoundManegers").SendMessage ("SE_004");
				GameObject Dr = GameObject.Find ("DoorRotate");
				Dr.transform.DORotate (new Vector3 (0, 110, 0), 0.3f);
				GameObject.Find ("Btn01").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find ("Btn02").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find ("Btn03").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find ("Btn04").GetComponent<BoxCollider>().enabled = false;
			}
		} else {
			GameObject.Find ("SoundManegers").SendMessage ("SE_005");
		}
	}

	/**
	 * 
	 ***スライド式ロック*************************************************
	 * 
	 */

	// RockToub02
	void Toub02(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_006");
		GameObject box = GameObject.Find ("Slideboxs");
		// LocalAxisAdd adds 30 degrees to the current angle rather than setting it, so one Toub02
		// followed by one Toub03 returns the box to where it started.
		box.transform.DOLocalRotate(new Vector3(0,30.0f,0),0.15f,RotateMode.LocalAxisAdd);
	}
	// RockToub03
	void Toub03(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_006");
		GameObject box = GameObject.Find ("Slideboxs");
		box.transform.DOLocalRotate(new Vector3(0,-30.0f,0),0.15f,RotateMode.LocalAxisAdd);
	}

	// TableMove
	void tableMove(){
		if (teblehen == 0) {
			teblehen++;
			// The collider is off during the 0.3 s move so the table can't be clicked mid-tween;
			// tableMoveChien1 turns it back on when the move ends.
			GameObject.Find ("tableMove").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find ("SoundManegers").SendMessage ("SE_009");
			GameObject whiteTables = GameObject.Find ("tableMove");
			whiteTables.transform.DOLocalMove (new Vector3 (1.65f, 0f, 0.2f), 0.3f);
			Invoke ("tableMoveChien1", 0.3f);
		}
		else if (teblehen == 1) {
			teblehen++;
			// After this second move nothing re-enables the table's collider; the delayed call
			// instead enables SwitchBtn1, so the switch can only be reached after both moves.
			GameObject.Find ("tableMove").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find ("SoundManegers").SendMessage ("SE_009");
			GameObject whiteTables = GameObject.Find ("tableMove");
			whiteTables.transform.DOLocalMove (new Vector3 (1.8f, 0f, 0.2f), 0.3f);
			Invoke ("tableMoveChien2", 0.3f);
		}
	}

	void tableMoveChien1(){
		GameObject.Find ("tableMove").GetComponent<BoxCollider>().enabled = true;
	}
	void tableMoveChien2(){
		// The only place in this class that turns SwitchBtn1's collider on.
		GameObject.Find ("SwitchBtn1").GetComponent<BoxCollider>().enabled = true;
	}

	// スイッチ１
	void SwitchBtn1(){
		// Each press flips the state. Off sends ShomeiTeru to world y -10 and tints the switch
		// white, on returns it to the origin and tints it yellow. Both paths play the same sound.
		if (switchhen == true) {
			switchhen = false;
			GameObject.Find ("SoundManegers").SendMessage ("SE_010");
			GameObject shome = GameObject.Find ("ShomeiTeru");
			shome.transform.position = new Vector3 (0, -10.0f, 0);
			GameObject swi = GameObject.Find ("lightswitchC");
			swi.GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f, 1f);
		}
		else {
			switchhen = true;
			GameObject.Find ("SoundManegers").SendMessage ("SE_010");
			GameObject shome = GameObject.Find ("ShomeiTeru");
			shome.transform.position = new Vector3 (0, 0, 0);
			GameObject swi = GameObject.Find ("lightswitchC");
			swi.GetComponent<Renderer> ().material.color = new Color (1f, 1f, 0f, 1f);
		}
	}


	// Btn01
	void Btn01(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		// The digit counts up and wraps after 9, e.g. 9 becomes 10 and is reset to 0, so the cycle
		// is 1 to 9 then 0. Each value sends the matching ChangeT message.
		btnhen01++;
		if (btnhen01 == 10) {
			btnhen01 = 0;
		}
		if (btnhen01 == 0) {
			GameObject.Find ("Btn01").SendMessage ("ChangeT00");
		} else if (btnhen01 == 1) {
			GameObject.Find ("Btn01").SendMessage ("ChangeT01");
		} else if (btnhen01 == 2) {
			GameObject.Find ("Btn01").SendMessage ("ChangeT02");
		} else if (btnhen01 == 3) {
			GameObject.Find ("Btn01").SendMessage ("ChangeT03");
		} else if (btnhen01 == 4) {
			GameObject.Find ("Btn01").SendMessage ("ChangeT04");
		} else if (btnhen01 == 5) {
			GameObject.Find ("Btn01").SendMessage ("ChangeT05");
		} else if (btnhen01 == 6) {
			GameObject.Find ("Btn01").SendMessage ("ChangeT06");
		} else if (btnhen01 == 7) {
			GameObject.Find ("Btn01").SendMessage ("ChangeT07");
		} else if (btnhen01 == 8) {
			GameObject.Find ("Btn01").SendMessage ("ChangeT08");
		} else if (btnhen01 == 9) {
			GameObject.Find ("Btn01").SendMessage ("ChangeT09");
		}
		// Checked after every press, so the lock closes again as soon as any digit moves off the
		// code.
		BtnHantei ();
	}
	// Btn02
	void Btn02(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		btnhen02++;
		if (btnhen02 == 10) {
			btnhen02 = 0;
		}
		if (btnhen02 == 0) {
			GameObject.Find ("Btn02").SendMessage ("ChangeT00");
		} else if (btnhen02 == 1) {
			GameObject.Find ("Btn02").SendMessage ("ChangeT01");
		} else if (btnhen02 == 2) {
			GameObject.Find ("Btn02").SendMessage ("ChangeT02");
		} else if (btnhen02 == 3) {
			GameObject.Find ("Btn02").SendMessage ("ChangeT03");
		} else if (btnhen02 == 4) {
			GameObject.Find ("Btn02").SendMessage ("ChangeT04");
		} else if (btnhen02 == 5) {
			GameObject.Find ("Btn02").SendMessage ("ChangeT05");
		} else if (btnhen02 == 6) {
			GameObject.Find ("Btn02").SendMessage ("ChangeT06");
		} else if (btnhen02 == 7) {
			GameObject.Find ("Btn02").SendMessage ("ChangeT07");
		} else if (btnhen02 == 8) {
			GameObject.Find ("Btn02").SendMessage ("ChangeT08");
		} else if (btnhen02 == 9) {
			GameObject.Find ("Btn02").SendMessage ("ChangeT09");
		}
		// Same increment, wrap and check as Btn01, applied to the second digit.
		BtnHantei ();
	}
	// Btn03
	void Btn03(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		btnhen03++;
		if (btnhen03 == 10) {
			btnhen03 = 0;
		}
		if (btnhen03 == 0) {
			GameObject.Find ("Btn03").SendMessage ("ChangeT00");
		} else if (btnhen03 == 1) {
			GameObject.Find ("Btn03").SendMessage ("ChangeT01");
		} else if (btnhen03 == 2) {
			GameObject.Find ("Btn03").SendMessage ("ChangeT02");
		} else if (btnhen03 == 3) {
			GameObject.Find ("Btn03").SendMessage ("ChangeT03");
		} else if (btnhen03 == 4) {
			GameObject.Find ("Btn03").SendMessage ("ChangeT04");
		} else if (btnhen03 == 5) {
			GameObject.Find ("Btn03").SendMessage ("ChangeT05");
		} else if (btnhen03 == 6) {
			GameObject.Find ("Btn03").SendMessage ("ChangeT06");
		} else if (btnhen03 == 7) {
			GameObject.Find ("Btn03").SendMessage ("ChangeT07");
		} else if (btnhen03 == 8) {
			GameObject.Find ("Btn03").SendMessage ("ChangeT08");
		} else if (btnhen03 == 9) {
			GameObject.Find ("Btn03").SendMessage ("ChangeT09");
		}
		// Same increment, wrap and check as Btn01, applied to the third digit.
		BtnHantei ();
	}
	// Btn04
	void Btn04(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		btnhen04++;
		if (btnhen04 == 10) {
			btnhen04 = 0;
		}
		if (btnhen04 == 0) {
			GameObject.Find ("Btn04").SendMessage ("ChangeT00");
		} else if (btnhen04 == 1) {
			GameObject.Find ("Btn04").SendMessage ("ChangeT01");
		} else if (btnhen04 == 2) {
			GameObject.Find ("Btn04").SendMessage ("ChangeT02");
		} else if (btnhen04 == 3) {
			GameObject.Find ("Btn04").SendMessage ("ChangeT03");
		} else if (btnhen04 == 4) {
			GameObject.Find ("Btn04").SendMessage ("ChangeT04");
		} else if (btnhen04 == 5) {
			GameObject.Find ("Btn04").SendMessage ("ChangeT05");
		} else if (btnhen04 == 6) {
			GameObject.Find ("Btn04").SendMessage ("ChangeT06");
		} else if (btnhen04 == 7) {
			GameObject.Find ("Btn04").SendMessage ("ChangeT07");
		} else if (btnhen04 == 8) {
			GameObject.Find ("Btn04").SendMessage ("ChangeT08");
		} else if (btnhen04 == 9) {
			GameObject.Find ("Btn04").SendMessage ("ChangeT09");
		}
		// Same increment, wrap and check as Btn01, applied to the fourth digit.
		BtnHantei ();
	}
	void BtnHantei(){
		// All four must match at once. With digits 6, 2, 9, 4 the signal turns green and the door
		// unlocks, and 6, 2, 9, 5 turns it red.
		if (btnhen01 == 6 && btnhen02 == 2 && btnhen03 == 9 && btnhen04 == 4) {
			GameObject.Find ("SoundManegers").SendMessage ("SE_004");
			GameObject s1 = GameObject.Find ("signal01");
			s1.GetComponent<Renderer> ().material.color = new Color (0.2f , 0.4f, 0f , 1.0f);
			UnRockFlug = true;
		} else {
			// The mismatch path only recolours the signal and clears the flag; it plays no sound.
			GameObject s1 = GameObject.Find ("signal01");
			s1.GetComponent<Renderer> ().material.color = new Color (0.8f, 0f, 0f, 1.0f);
			UnRockFlug = false;
		}
	}

	// ダイアル式ロック
	void Toub01(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_001");
		GameObject MainCamera = GameObject.Find ("MainCamera");
		// Position tweens in local space while rotation tweens to world angles (45, -20, 0), both
		// over 0.5 s.
		MainCamera.transform.DOLocalMove(new Vector3(-0.89f,1.5f,-1.2f),0.5f);
		MainCamera.transform.DORotate(new Vector3(45f,-20f,0f),0.5f);
		// YajiActive fires 0.3 s in, before the 0.5 s camera move finishes.
		Invoke ("YajiActive", 0.3f);
		}
	void YajiActive(){
		GameObject.Find ("UIEventHandler").SendMessage ("YajiActive");
	}

    // アイテムボタン
    public void ItemSelect02()
    {
        // Same toggle as stage 9: clear other selections, then select, or deselect if already
        // selected.
        if (Item02 == 1)
        {
            Sentakukaijyo();
            Item02 = 2;
            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject.Find("Item02").SendMessage("ChangeSp02");
        }
        else if (Item02 == 2)
        {
            Item02 = 1;
            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject.Find("Item02").SendMessage("ChangeSp01");
        }
    }
    public void ItemSelect04()
    {
        if (Item04 == 1)
        {
            // Runs before Item04 is set to 2 so this item isn't reset by its own call.
            Sentakukaijyo();
            Item04 = 2;
            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject.Find("Item04").SendMessage("ChangeSp02");
        }
        else if (Item04 == 2)
        {
            Item04 = 1;
            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject.Find("Item04").SendMessage("ChangeSp01");
        }
    }
    public void ItemSelect05()
    {
        if (Item05 == 1)
        {
            // Runs before Item05 is set to 2 so this item isn't reset by its own call.
            Sentakukaijyo();
            Item05 = 2;
            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject.Find("Item05").SendMessage("ChangeSp02");
        }
        else if(Item05 == 2)
        {
            Item05 = 1;
            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject.Find("Item05").SendMessage("ChangeSp01");
        }
    }
    /// <summary>
    /// Resets every selected item to 1 and restores its sprite silently; callers play the sound.
    /// </summary>
    void Sentakukaijyo()
    {
        if (Item02 == 2)
        {
            Item02 = 1;
            GameObject.Find("Item02").SendMessage("ChangeSp01");
        }
        if (Item04 == 2)
        {
            Item04 = 1;
            GameObject.Find("Item04").SendMessage("ChangeSp01");
        }
        if (Item05 == 2)
        {
            Item05 = 1;
            GameObject.Find("Item05").SendMessage("ChangeSp01");
        }
    }
}
