/*
 * Runs stage 9: on start it resets gravity to straight down and raises the saved "Stages" progress
 * to at least 9, and each frame it tilts gravity by the device accelerometer and, once the y tilt
 * passes 0.9, slides a door up once. The other methods react to scene events by playing sounds and
 * changing objects. hanteiOK and hanteiNG set the lock flag, which Dooor reads before it swings
 * the door to 110 degrees and disables four buttons. ClearFlug ends the stage once that door's
 * angle passes 100. Three item buttons share a rule that at most one item is in the selected state
 * 2 at a time.
 */
using UnityEngine;
using DG.Tweening; // DOTweenのネームスペース宣言。これがないと各関数が呼び出せません

public class Stage09 : MonoBehaviour
{
	/// <summary>
	/// Written only by hanteiOK and hanteiNG; Dooor plays the refusal sound while it is false.
	/// </summary>
	private bool UnRockFlug = false;
	/// <summary>
	/// One-shot latch so the door opens and the buttons are disabled only once.
	/// </summary>
	private bool DoorOpenFlug = false;
    private int Item01;
    /// <summary>
    /// Item02, Item04 and Item05 use 1 for not selected and 2 for selected; the ItemSelect methods
    /// ignore any other value.
    /// </summary>
    private int Item02 = 1;
    private int Item03 = 0;
    private int Item04 = 1;
    private int Item05 = 1;
    private float acx; // 加速度センサ x
	private float acy; // 加速度センサ y
	/// <summary>
	/// Latch for the tilt-triggered door; nothing here resets it, so the door moves once per scene
	/// load.
	/// </summary>
	private bool slidmove = false;
    private bool OyajiTouch;

    // Use this for initialization
	void Start ()
	{
		// 重力設定
		Physics.gravity = new Vector3 (0, -9.81F, 0);
        // ステージバー
        int stage = PlayerPrefs.GetInt("Stages");
        // GetInt returns 0 when the key is missing, so a first visit stores 9. A saved 5 becomes
        // 9, and a saved 12 is kept.
        if (stage < 9)
            PlayerPrefs.SetInt("Stages", 9);

    }
	
	// Update is called once per frame
	void Update ()
	{
		// 加速度センサ
		acx = Input.acceleration.x;
		acy = Input.acceleration.y;
		// Tilt is scaled by 3 into the horizontal axes while y stays at normal gravity, e.g. acx
		// 0.5 and acy -0.2 give (1.5, -9.81, -0.6).
		Physics.gravity = new Vector3 (acx*3, -9.81F, acy*3);
		// 90度で扉が開く処理
		if (acy > 0.9f && slidmove == false) {
			slidmove = true;
			GameObject Sdoor4 = GameObject.Find ("Slidedoor04");
			// Only local y changes, to 2.5 over 0.9 s; x and z are read back so the door rises in
			// place.
			Sdoor4.transform.DOLocalMove(new Vector3(Sdoor4.transform.localPosition.x,2.5f,Sdoor4.transform.localPosition.z),0.9f);
			GameObject.Find ("SoundManegers").SendMessage ("SE_009");
		}
	}
    /**
     * 
     ***カオっち操作*************************************************
     * 
     */
    // オヤジに触れた
    void OyajiT()
    {
        // Blocks repeated touches while the animation flag is on, so the sound and animation don't
        // restart within the 0.8 s window.
        if (OyajiTouch == false)
        {
            OyajiTouch = true;
            GameObject.Find("SoundManegers").SendMessage("SE_017");
            GameObject Goppachi = GameObject.Find("Goppachi");
            Goppachi.GetComponent<Animator>().SetBool("Touch01", true);
            // Invoke calls by method name, so Chien001a must keep that exact name; it clears both
            // the guard and the animator bool.
            Invoke("Chien001a", 0.8f);
        }
    }

    void Chien001a()
    {
        OyajiTouch = false;
        GameObject Goppachi = GameObject.Find("Goppachi");
        Goppachi.GetComponent<Animator>().SetBool("Touch01", false);
    }

    // 扉の回転角度をチェック
    void ClearFlug(){
		GameObject Dr = GameObject.Find ("DoorRotate");
		// localEulerAngles.y lies in [0, 360), so this passes only near the end of Dooor's 0.3 s
		// turn toward 110, and a call made before the door opens does nothing.
		if (Dr.transform.localEulerAngles.y > 100) {
			GameObject.Find ("UIEventHandler").SendMessage ("StageClear", "LoadStage10");
		}
	}

	// シグナルと扉の操作
	void Dooor(){
		if (UnRockFlug == true) { //ロック解除なら、
			// 扉を回転し、ボタンを押せなくする
			if (DoorOpenFlug == false) { //扉を開けたら、
				// Set before the tween starts, so calls made while the door turns don't restart it
				// or replay the sound.
				DoorOpenFlug = true;
				GameObject.Find ("SoundManegers").SendMessage ("SE_004");
				GameObject Dr = GameObject.Find ("DoorRotate");
				Dr.transform.DORotate (new Vector3 (0, 110, 0), 0.3f);
				GameObject.Find ("SlideBtn01").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find ("SlideBtn02").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find ("SlideBtn03").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find ("SlideBtn04").GetComponent<BoxCollider>().enabled = false;
			}
		} else {
			GameObject.Find ("SoundManegers").SendMessage ("SE_005");
		}
	}

	void Slidedoor04(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_011");
	}

	void hanteiOK(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_004");
		GameObject s1 = GameObject.Find ("signal01");
		s1.GetComponent<Renderer> ().material.color = new Color (0.2f , 0.4f, 0f , 1.0f);
		// The latest result wins: a later hanteiNG locks the door again, though once the door is
		// open Dooor does nothing more.
		UnRockFlug = true;
	}
	void hanteiNG(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		GameObject s1 = GameObject.Find ("signal01");
		s1.GetComponent<Renderer> ().material.color = new Color (0.8f , 0f, 0f , 1.0f);
		UnRockFlug = false;
	}

	// slideハンドルを落とす
	void Sphere01(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_013");
	}
	void Sphere02(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_013");
	}
	void Sphere03(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_013");
	}
	void Sphere04(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_013");
	}

    // アイテムボタン
    public void ItemSelect02()
    {
        // Pressing a not-selected item first clears any other selection, then selects it. Pressing
        // it again only deselects it, e.g. with Item02 selected, tapping Item04 resets Item02 to 1
        // and then sets Item04 to 2.
        if (Item02 == 1)
        {
            // Must run before Item02 is set to 2, or Sentakukaijyo would immediately reset this
            // item as well.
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
    /// Resets each selected item to 1 and restores its sprite, without a sound; callers play SE_001
    /// themselves.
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
