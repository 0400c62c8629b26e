/*
 * Runs one puzzle stage. Six buttons each step through four colors, one per press, and `BtnHantei`
 * checks the whole set after every press. When all six match a fixed combination, the buttons are
 * frozen and two objects tween into place. Half a second later the signal is recolored and the
 * door unlocks. Door presses play one sound while locked and open the door once after unlocking,
 * and `ClearFlug` reports the clear only once the door has turned far enough. Separately, four
 * items toggle so that at most one is selected at a time. Every other object is reached by scene
 * name through `GameObject.Find` and `SendMessage`.
 */
using UnityEngine;
using DG.Tweening;

public class Stage37 : MonoBehaviour {

    /// <summary>
    /// Set true only by `BtnHanteiChi`, which runs 0.5 s after the correct combination; until then
    /// `Dooor` only plays the locked sound.
    /// </summary>
    bool UnRockFlug;

    /// <summary>
    /// Makes the open sound and rotation happen once, so repeated presses on an unlocked door do
    /// nothing.
    /// </summary>
    bool DoorOpenFlug;

	// Use this for initialization
	void Start () {
        // `Physics.gravity` is a global setting that outlasts scene loads, so it is reset here to
        // the usual downward value.
        Physics.gravity = new Vector3(0, -9.81f, 0);

        // Saved progress only ever rises: with a stored 40 nothing changes, with 12 it becomes 37.
        int i = PlayerPrefs.GetInt("Stages");
        if (i < 37) {
            PlayerPrefs.SetInt("Stages", 37);
        }

	}
	// Update is called once per frame
	void Update () {

	}

    void ClearFlug()
    {
        GameObject DoorRotate = GameObject.Find("DoorRotate");

        // The door starts near 0 and is tweened to 110, so this passes only after the opening
        // tween has carried it past 100.
        if (DoorRotate.transform.localEulerAngles.y > 100)
        {
        
            // `LoadStage38` is passed as the argument to the handler's `StageClear` method.
            GameObject.Find("UIEventHandler").SendMessage("StageClear", "LoadStage38");
        }
    }

    void Dooor()
    {
        if (UnRockFlug)
        {
            if (DoorOpenFlug == false)
            {
                DoorOpenFlug = true;
                // Marked open before starting the tween, so presses during the 0.3 s rotation
                // cannot restart it.
                GameObject.Find("SoundManegers").SendMessage("SE_004");

                GameObject Door = GameObject.Find("DoorRotate");
                // Rotates to 110 degrees about Y over 0.3 s, which is what lets `ClearFlug` pass
                // later.
                Door.transform.DORotate(new Vector3(0, 110, 0), 0.3f, RotateMode.Fast);
            }
        }
        else
        {
            // Played on every press while locked, including presses made after the combination is
            // set but within the 0.5 s delay.
            GameObject.Find("SoundManegers").SendMessage("SE_005");
        }

    }

    /// <summary>
    /// Color state of `Btn01`, ranging from 1 to 4, where 1 is the starting white; `BtnHantei`
    /// reads it.
    /// </summary>
    int btnhen01 = 1;
    void Btn01()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_010");


        GameObject Touch = GameObject.Find("Btn01");

        // Increment then wrap: states go 1→2→3→4→1, because 5 is folded back to 1, so four presses
        // return the button to white.
        btnhen01++;
        if (btnhen01 == 5)
        {
            btnhen01 = 1;
        }

        // Each state has a fixed RGB color; the same four colors and order are used by all six
        // buttons.
        if (btnhen01 == 1)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 1f);
        }
        else if(btnhen01 == 2)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(0.94f, 0.58f, 0.22f, 1f);
        }
        else if (btnhen01 == 3)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(0.54f, 0.66f, 0.85f, 1f);
        }
        else if (btnhen01 == 4)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(0.11f, 0.51f, 0.23f, 1f);
        }

        // The combination is checked after every single press, so it triggers as soon as the last
        // button reaches its state.
        BtnHantei();
    }

    /// <summary>
    /// Same four-state cycle as `Btn01`, for `Btn02`.
    /// </summary>
    int btnhen02 = 1;
    void Btn02()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_010");

        GameObject Touch = GameObject.Find("Btn02");

        btnhen02++;
        if (btnhen02 == 5)
        {
            btnhen02 = 1;
        }

        if (btnhen02 == 1)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 1f);
        }
        else if (btnhen02 == 2)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(0.94f, 0.58f, 0.22f, 1f);
        }
        else if (btnhen02 == 3)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(0.54f, 0.66f, 0.85f, 1f);
        }
        else if (btnhen02 == 4)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(0.11f, 0.51f, 0.23f, 1f);
        }

        BtnHantei();
    }

    /// <summary>
    /// Same four-state cycle, for `Btn03`.
    /// </summary>
    int btnhen03 = 1;
    void Btn03()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_010");


        GameObject Touch = GameObject.Find("Btn03");

        btnhen03++;
        if (btnhen03 == 5)
        {
            btnhen03 = 1;
        }

        if (btnhen03 == 1)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 1f);
        }
        else if (btnhen03 == 2)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(0.94f, 0.58f, 0.22f, 1f);
        }
        else if (btnhen03 == 3)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(0.54f, 0.66f, 0.85f, 1f);
        }
        else if (btnhen03 == 4)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(0.11f, 0.51f, 0.23f, 1f);
        }

        BtnHantei();
    }

    /// <summary>
    /// Same four-state cycle, for `Btn04`.
    /// </summary>
    int btnhen04 = 1;
    void Btn04()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_010");

        GameObject Touch = GameObject.Find("Btn04");

        btnhen04++;
        if (btnhen04 == 5)
        {
            btnhen04 = 1;
        }

        if (btnhen04 == 1)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 1f);
        }
        else if (btnhen04 == 2)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(0.94f, 0.58f, 0.22f, 1f);
        }
        else if (btnhen04 == 3)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(0.54f, 0.66f, 0.85f, 1f);
        }
        else if (btnhen04 == 4)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(0.11f, 0.51f, 0.23f, 1f);
        }

        BtnHantei();
    }

    /// <summary>
    /// Same four-state cycle, for `Btn05`.
    /// </summary>
    int btnhen05 = 1;
    void Btn05()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_010");

        GameObject Touch = GameObject.Find("Btn05");

        btnhen05++;
        if (btnhen05 == 5)
        {
            btnhen05 = 1;
        }

        if (btnhen05 == 1)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 1f);
        }
        else if (btnhen05 == 2)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(0.94f, 0.58f, 0.22f, 1f);
        }
        else if (btnhen05 == 3)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(0.54f, 0.66f, 0.85f, 1f);
        }
        else if (btnhen05 == 4)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(0.11f, 0.51f, 0.23f, 1f);
        }

        BtnHantei();
    }

    /// <summary>
    /// Same four-state cycle, for `Btn06`.
    /// </summary>
    int btnhen06 = 1;
    void Btn06()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_010");

        GameObject Touch = GameObject.Find("Btn06");

        btnhen06++;
        if (btnhen06 == 5)
        {
            btnhen06 = 1;
        }

        if (btnhen06 == 1)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 1f);
        }
        else if (btnhen06 == 2)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(0.94f, 0.58f, 0.22f, 1f);
        }
        else if (btnhen06 == 3)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(0.54f, 0.66f, 0.85f, 1f);
        }
        else if (btnhen06 == 4)
        {
            Touch.GetComponent<Renderer>().material.color = new Color(0.11f, 0.51f, 0.23f, 1f);
        }

        BtnHantei();
    }

    void BtnHantei()
    {
        // From the start, this needs `Btn01` pressed once, `Btn03` three times, `Btn04` and
        // `Btn06` twice each, and `Btn02` and `Btn05` zero times or any multiple of four.
        if (btnhen01 == 2 && btnhen02 == 1 && btnhen03 == 4 && btnhen04 == 3 && btnhen05 == 1 && btnhen06 == 3)
        {
            GameObject.Find("SoundManegers").SendMessage("SE_004");
            // Disabling the colliders stops further presses, so the states stay fixed and this
            // block cannot run a second time.
            GameObject.Find("Btn01").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("Btn02").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("Btn03").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("Btn04").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("Btn05").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("Btn06").GetComponent<BoxCollider>().enabled = false;

            GameObject Chikyu = GameObject.Find("Chikyu");
            GameObject st35fbxciecle = GameObject.Find("st35fbxciecle");

            // Both moves are in local space; `Chikyu` takes 1 s while the circle takes 0.5 s.
            Chikyu.transform.DOLocalMove(new Vector3(0f, 0.2f, -1f), 1f);

            st35fbxciecle.transform.DOLocalMove(new Vector3(0f, -0.3f, -1f), 0.5f);

            // Unlocking is delayed by the circle's 0.5 s tween; the door stays locked until
            // `BtnHanteiChi` runs.
            Invoke("BtnHanteiChi", 0.5f);

        }
    }

    void BtnHanteiChi()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_004");
        GameObject SignaltChi = GameObject.Find("signal01");

        // Recoloring the signal is the visible cue that the door is now unlocked.
        SignaltChi.GetComponent<Renderer>().material.color = new Color(0.2f, 0.4f, 0f, 1f);

        UnRockFlug = true;
    }

    /// <summary>
    /// Item state is 1 for unselected and 2 for selected.
    /// </summary>
    int Item03;
    int Item01 = 1;
    int Item02 = 1;
    int Item04 = 1;
    int Item05 = 1;

    public void ItemSelect01()
    {
        // Pressing an unselected item first clears any other selection, then selects this one,
        // which keeps at most one item selected.
        if (Item01 == 1)
        {
            Sentakukaijyo();

            Item01 = 2;
            GameObject.Find("SoundManegers").SendMessage("SE_001");

            GameObject.Find("Item01").SendMessage("ChangeSp02");
        }
        else if (Item01 == 2)
        {
            Item01 = 1;
            GameObject.Find("SoundManegers").SendMessage("SE_001");

            GameObject.Find("Item01").SendMessage("ChangeSp01");
        }
    }

    /// <summary>
    /// Same toggle as `ItemSelect01`, for `Item02`.
    /// </summary>
    public void ItemSelect02()
    {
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

    /// <summary>
    /// Same toggle, for `Item04`.
    /// </summary>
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

    /// <summary>
    /// Same toggle, for `Item05`.
    /// </summary>
    public void ItemSelect05()
    {
        if (Item05 == 1)
        {
            Sentakukaijyo();

            Item05 = 2;
            GameObject.Find("SoundManegers").SendMessage("SE_001");

            GameObject.Find("Item05").SendMessage("ChangeSp02");
        }
        else if (Item05 == 2)
        {
            Item05 = 1;
            GameObject.Find("SoundManegers").SendMessage("SE_001");

            GameObject.Find("Item05").SendMessage("ChangeSp01");
        }
    }

    /// <summary>
    /// Deselects every item whose state is 2 and switches its sprite back. It plays no sound,
    /// because the calling select method plays its own.
    /// </summary>
    void Sentakukaijyo()
    {
        if (Item01 == 2)
        {
            Item01 = 1;
            GameObject.Find("Item01").SendMessage("ChangeSp01");
        }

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
