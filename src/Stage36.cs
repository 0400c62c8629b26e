/*
 * Runs the puzzle logic of one stage: each handler finds scene objects by name, tweens them with
 * DOTween, plays a sound by messaging SoundManegers, and advances progress kept in this object's
 * fields. Item01 to Item05 hold inventory states that the ItemSelect methods toggle and the scene
 * handlers test, so an action succeeds only while the right item is selected. Progress is chained:
 * neji001 sets nejihen, which lets Slideboxs2 move far enough to enable Toub03; using Item03 there
 * enables Toub04; using Item04 at Toub04 sets firehen, which arms the four-button code. The
 * finished code opens Slider01 and Itemget03, whose item unlocks the door, and ClearFlug ends the
 * stage once the door has turned.
 */
using UnityEngine;
using DG.Tweening;

public class Stage36 : MonoBehaviour
{
    /// <summary>
    /// Set once Item03 has been used on the door; without it Dooor only plays the locked sound.
    /// </summary>
    bool UnRockFlug;
    /// <summary>
    /// Limits the door's opening tween and its sound to a single run.
    /// </summary>
    bool DoorOpenFlug;

    /// <summary>
    /// Item states as used across the class: 0 not yet held, 1 held, 2 selected. Item01, Item04 and
    /// Item05 start held. Item03 has further states: 3 after Toub03, 4 held again after Itemget03,
    /// 5 selected in that form, 6 spent on the door.
    /// </summary>
    int Item01 = 1;
    int Item02;
    int Item03;
    int Item04 = 1;
    int Item05 = 1;

    /// <summary>
    /// Progress through the button code, from 0 to 8; presses change it only while firehen is set.
    /// </summary>
    int btnhen;
    /// <summary>
    /// Set by Toub04; until then the buttons only animate and btnhen stays unchanged.
    /// </summary>
    bool firehen;
    /// <summary>
    /// Set by neji001; Slideboxs2 does nothing without it.
    /// </summary>
    bool nejihen;
    /// <summary>
    /// Keeps Toub03's collider from being enabled more than once.
    /// </summary>
    bool idohen;

    void Start()
    {
        // Physics.gravity is global, so a value changed elsewhere would otherwise carry into this
        // stage.
        Physics.gravity = new Vector3(0, -9.81f, 0);
        // Saved progress only grows: reaching this stage after a later one keeps the higher
        // number.
        int Stages = PlayerPrefs.GetInt("Stages");
        if (Stages < 36)
        {
            PlayerPrefs.SetInt("Stages", 36);
        }
    }

    void Update()
    {
    }

    void ClearFlug()
    {
        // The door counts as open once its local y angle passes 100, which happens near the end of
        // Dooor's turn to 110.
        GameObject Door = GameObject.Find("DoorRotate");
        if (Door.transform.localEulerAngles.y > 100)
        {
            // The string argument names the stage to load next.
            GameObject.Find("UIEventHandler").SendMessage("StageClear", "LoadStage37");
        }
    }

    void Dooor()
    {
        // Using Item03 in state 5 on the door consumes it (state 6) and unlocks the door for good.
        if (Item03 == 5)
        {
            Item03 = 6;
            GameObject.Find("Item03").SendMessage("ChangeSp06");
            UnRockFlug = true;
        }

        // Once unlocked and opened, further calls do nothing, not even the locked sound.
        if (UnRockFlug)
        {
            if (!DoorOpenFlug)
            {
                DoorOpenFlug = true;
                GameObject.Find("SoundManegers").SendMessage("SE_004");
                GameObject Door = GameObject.Find("DoorRotate");
                // Turns the door to 110 degrees in 0.3 s; ClearFlug's test passes once the angle
                // exceeds 100.
                Door.transform.DORotate(new Vector3(0, 110, 0), 0.3f, RotateMode.Fast);
            }
        }
        else
        {
            GameObject.Find("SoundManegers").SendMessage("SE_005");
        }
    }

    void Yajibtn01()
    {
        // The code is Yajibtn02, 01, 04, 02, 03, 04, 01, 03: each button advances btnhen only from
        // the steps where it comes next. Here 01 is step 2 (from 1) and step 7 (from 6); any other
        // press restarts at 0.
        if (firehen)
        {
            if (btnhen == 1 || btnhen == 6)
            {
                btnhen++;
            }
            else
            {
                btnhen = 0;
            }
        }

        GameObject.Find("SoundManegers").SendMessage("SE_010");
        // The collider stays off until Yajibtn01Chi, so clicks during the 0.2 s press animation
        // are ignored.
        GameObject.Find("Yajibtn01").GetComponent<BoxCollider>().enabled = false;
        GameObject BtnYaji = GameObject.Find("Yajibtn01");
        // Pushes the button in to local z 3.025 over 0.1 s; the matching Chi method returns it to
        // z 3.
        BtnYaji.transform.DOLocalMove(new Vector3(BtnYaji.transform.localPosition.x, BtnYaji.transform.localPosition.y, 3.025f), 0.1f);
        Invoke("Yajibtn01Chi", 0.2f);
    }

    void Yajibtn01Chi()
    {
        GameObject BtnYaji = GameObject.Find("Yajibtn01");
        BtnYaji.transform.DOLocalMove(new Vector3(BtnYaji.transform.localPosition.x, BtnYaji.transform.localPosition.y, 3f), 0.1f);
        GameObject.Find("Yajibtn01").GetComponent<BoxCollider>().enabled = true;
    }

    void Yajibtn02()
    {
        if (firehen)
        {
            // 02 begins the code, so a wrong press sets btnhen to 1 rather than 0, counting the
            // press itself as step 1. Example: at btnhen 5, pressing 02 gives 1, and 01 then
            // continues to 2.
            if (btnhen == 0 || btnhen == 3)
            {
                btnhen++;
            }
            else
            {
                btnhen = 1;
            }
        }

        GameObject.Find("SoundManegers").SendMessage("SE_010");
        GameObject.Find("Yajibtn02").GetComponent<BoxCollider>().enabled = false;
        GameObject BtnYaji = GameObject.Find("Yajibtn02");
        BtnYaji.transform.DOLocalMove(new Vector3(BtnYaji.transform.localPosition.x, BtnYaji.transform.localPosition.y, 3.025f), 0.1f);
        Invoke("Yajibtn02Chi", 0.2f);
    }

    void Yajibtn02Chi()
    {
        GameObject BtnYaji = GameObject.Find("Yajibtn02");
        BtnYaji.transform.DOLocalMove(new Vector3(BtnYaji.transform.localPosition.x, BtnYaji.transform.localPosition.y, 3f), 0.1f);
        GameObject.Find("Yajibtn02").GetComponent<BoxCollider>().enabled = true;
    }

    void Yajibtn03()
    {
        if (firehen)
        {
            // 03 is step 5 (from 4) and the final step 8 (from 7).
            if (btnhen == 4 || btnhen == 7)
            {
                btnhen++;
            }
            else
            {
                btnhen = 0;
            }

            // Code complete: all four buttons are disabled and opener01 runs after 0.3 s.
            if (btnhen == 8)
            {
                GameObject.Find("SoundManegers").SendMessage("SE_004");
                GameObject.Find("Yajibtn01").GetComponent<BoxCollider>().enabled = false;
                GameObject.Find("Yajibtn02").GetComponent<BoxCollider>().enabled = false;
                GameObject.Find("Yajibtn03").GetComponent<BoxCollider>().enabled = false;
                GameObject.Find("Yajibtn04").GetComponent<BoxCollider>().enabled = false;
                Invoke("opener01", 0.3f);
            }
        }

        GameObject.Find("SoundManegers").SendMessage("SE_010");
        GameObject.Find("Yajibtn03").GetComponent<BoxCollider>().enabled = false;
        GameObject BtnYaji = GameObject.Find("Yajibtn03");
        BtnYaji.transform.DOLocalMove(new Vector3(BtnYaji.transform.localPosition.x, BtnYaji.transform.localPosition.y, 3.025f), 0.1f);
        Invoke("Yajibtn03Chi", 0.2f);
    }

    void Yajibtn03Chi()
    {
        GameObject BtnYaji = GameObject.Find("Yajibtn03");
        BtnYaji.transform.DOLocalMove(new Vector3(BtnYaji.transform.localPosition.x, BtnYaji.transform.localPosition.y, 3f), 0.1f);
        // At step 8 this button stays disabled after its press animation.
        if (btnhen != 8)
        {
            GameObject.Find("Yajibtn03").GetComponent<BoxCollider>().enabled = true;
        }
    }

    void Yajibtn04()
    {
        if (firehen)
        {
            // 04 is step 3 (from 2) and step 6 (from 5).
            if (btnhen == 2 || btnhen == 5)
            {
                btnhen++;
            }
            else
            {
                btnhen = 0;
            }
        }

        GameObject.Find("SoundManegers").SendMessage("SE_010");
        GameObject.Find("Yajibtn04").GetComponent<BoxCollider>().enabled = false;
        GameObject BtnYaji = GameObject.Find("Yajibtn04");
        BtnYaji.transform.DOLocalMove(new Vector3(BtnYaji.transform.localPosition.x, BtnYaji.transform.localPosition.y, 3.025f), 0.1f);
        Invoke("Yajibtn04Chi", 0.2f);
    }

    void Yajibtn04Chi()
    {
        GameObject BtnYaji = GameObject.Find("Yajibtn04");
        BtnYaji.transform.DOLocalMove(new Vector3(BtnYaji.transform.localPosition.x, BtnYaji.transform.localPosition.y, 3f), 0.1f);
        GameObject.Find("Yajibtn04").GetComponent<BoxCollider>().enabled = true;
    }

    void opener01()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_009");
        GameObject Slider01 = GameObject.Find("Slider01");
        // Raises Slider01 to local y 1.8 over 0.5 s; Itemget03 becomes clickable only from here
        // on.
        Slider01.transform.DOLocalMove(new Vector3(Slider01.transform.localPosition.x, 1.8f, Slider01.transform.localPosition.z), 0.5f);
        GameObject.Find("Itemget03").GetComponent<BoxCollider>().enabled = true;
    }

    void Itemget01()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_002");
        // Item02 becomes held; Itemget02's collider is enabled only after this pickup, so the two
        // pickups happen in order.
        Item02 = 1;
        GameObject.Find("Item02").SendMessage("ChangeSp01");
        Destroy(GameObject.Find("Itemget01"));
        GameObject.Find("Itemget02").GetComponent<BoxCollider>().enabled = true;
    }

    void Itemget02()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_002");
        // Item03 becomes held in its first form, which ItemSelect03 toggles between 1 and 2.
        Item03 = 1;
        GameObject.Find("Item03").SendMessage("ChangeSp01");
        Destroy(GameObject.Find("Itemget02"));
        Destroy(GameObject.Find("Toub01"));
    }

    void Itemget03()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_002");
        // Sets Item03 to 4 whatever its state; ItemSelect03 then toggles it with 5.
        Item03 = 4;
        GameObject.Find("Item03").SendMessage("ChangeSp04");
        Destroy(GameObject.Find("Itemget03"));
    }

    void Slideboxs()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_006");
        GameObject Slideboxs = GameObject.Find("Slideboxs");
        // Each call moves the box 0.1 toward +x and pins local z to -0.23; Toub01 checks its world
        // x against 1.3.
        Slideboxs.transform.DOLocalMove(new Vector3(Slideboxs.transform.localPosition.x + 0.1f, Slideboxs.transform.localPosition.y, -0.23f), 0.1f);
    }

    void Slideboxs2()
    {
        if (nejihen)
        {
            GameObject.Find("SoundManegers").SendMessage("SE_006");
            GameObject Slideboxs = GameObject.Find("Slideboxs2");
            Slideboxs.transform.DOLocalMove(new Vector3(Slideboxs.transform.localPosition.x - 0.1f, Slideboxs.transform.localPosition.y, -0.23f), 0.1f);
            // Once the box is left of local x -1.25, Toub03's collider is enabled, a single time
            // thanks to idohen.
            if (Slideboxs.transform.localPosition.x < -1.25f && !idohen)
            {
                idohen = true;
                GameObject.Find("Toub03").GetComponent<BoxCollider>().enabled = true;
            }
        }
    }

    void Toub03()
    {
        // Needs Item03 selected; it becomes 3, which ItemSelect03 ignores until Itemget03 sets 4.
        if (Item03 == 2)
        {
            Item03 = 3;
            GameObject.Find("SoundManegers").SendMessage("SE_006");
            GameObject.Find("Item03").SendMessage("ChangeSp03");
            GameObject.Find("Toub04").GetComponent<BoxCollider>().enabled = true;
            GameObject Itemset01 = GameObject.Find("Itemset01");
            // Sets Itemset01's world y to 1.035 directly rather than with a tween.
            Itemset01.transform.position = new Vector3(Itemset01.transform.position.x, 1.035f, Itemset01.transform.position.z);
            Destroy(GameObject.Find("Toub03"));
        }
    }

    void Toub04()
    {
        // Needs Item04 selected; Item04 itself is left in state 2.
        if (Item04 == 2)
        {
            GameObject.Find("SoundManegers").SendMessage("SE_007");
            GameObject FireMobile = (GameObject)Resources.Load("FireMobile001");
            Instantiate(FireMobile, new Vector3(-1.3f, 1.7f, 2.45f), Quaternion.identity);
            Invoke("Toub04Chi", 0.5f);
            // Arms the button code checked in the Yajibtn handlers.
            firehen = true;

            Destroy(GameObject.Find("Toub04"));
        }
    }

    void Toub04Chi()
    {
        GameObject Hint001 = GameObject.Find("Hint001");
        // Fades the hint's material alpha to 1 over 5 seconds, starting 0.5 s after the fire
        // prefab appears.
        Hint001.GetComponent<Renderer>().material.DOFade(1, 5);
    }

    void neji001()
    {
        // Needs Item01 selected; Item01 keeps state 2 afterwards.
        if (Item01 == 2)
        {
            nejihen = true;
            GameObject.Find("SoundManegers").SendMessage("SE_014");
            Destroy(GameObject.Find("neji001"));
            GameObject nejiBig = (GameObject)Resources.Load("nejiochisan");
            Instantiate(nejiBig, new Vector3(-0.7f, 0.1f, -0.545f), Quaternion.identity);
            Destroy(GameObject.Find("Toub05"));
        }
    }

    void Toub01()
    {
        GameObject Slideboxs = GameObject.Find("Slideboxs");
        // Tests world x, while Slideboxs moves local x; the view opens only once the box reaches
        // 1.3 or beyond.
        if (Slideboxs.transform.position.x >= 1.3f)
        {
            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject cameraObj = GameObject.Find("MainCamera");
            cameraObj.transform.DOLocalMove(new Vector3(0.93f, 1.3f, 0.86f), 0.5f);
            cameraObj.transform.DORotate(new Vector3(40, 10, 0), 0.5f);
            // YajiActive messages UIEventHandler after 0.3 s, partway through the 0.5 s camera
            // move.
            Invoke("YajiActive", 0.3f);
        }
    }

    void Toub02()
    {
        // Unlike Toub01, this camera move has no condition.
        GameObject.Find("SoundManegers").SendMessage("SE_001");
        GameObject cameraObj = GameObject.Find("MainCamera");
        cameraObj.transform.DOLocalMove(new Vector3(1.5f, 1.45f, 0.8f), 0.5f);
        cameraObj.transform.DORotate(new Vector3(0, 0, 0), 0.5f);
        Invoke("YajiActive", 0.3f);
    }

    void Toub05()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_001");
        GameObject cameraObj = GameObject.Find("MainCamera");
        cameraObj.transform.DOLocalMove(new Vector3(-0.26f, 1f, -1.7f), 0.5f);
        cameraObj.transform.DORotate(new Vector3(40, -20, 0), 0.5f);
        Invoke("YajiActive", 0.3f);
    }

    void YajiActive()
    {
        GameObject.Find("UIEventHandler").SendMessage("YajiActive");
    }

    /// <summary>
    /// Toggles between held (1) and selected (2); in state 0 nothing happens. Sentakukaijyo runs
    /// before selecting, so at most one item is selected at a time.
    /// </summary>
    public void ItemSelect01()
    {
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
    /// Item03 has two toggle pairs, 1 with 2 and 4 with 5; in states 0, 3 and 6 the call does
    /// nothing.
    /// </summary>
    public void ItemSelect03()
    {
        if (Item03 == 1)
        {
            Sentakukaijyo();
            Item03 = 2;
            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject.Find("Item03").SendMessage("ChangeSp02");
        }
        else if (Item03 == 2)
        {
            Item03 = 1;
            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject.Find("Item03").SendMessage("ChangeSp01");
        }
        else if (Item03 == 4)
        {
            Sentakukaijyo();
            Item03 = 5;
            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject.Find("Item03").SendMessage("ChangeSp05");
        }
        else if (Item03 == 5)
        {
            Item03 = 4;
            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject.Find("Item03").SendMessage("ChangeSp04");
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
        else if (Item05 == 2)
        {
            Item05 = 1;
            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject.Find("Item05").SendMessage("ChangeSp01");
        }
    }

    /// <summary>
    /// Returns every selected item to its held state and sprite without a sound; Item03 is reset
    /// from both selected forms, 2 back to 1 and 5 back to 4.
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
        if (Item03 == 2)
        {
            Item03 = 1;
            GameObject.Find("Item03").SendMessage("ChangeSp01");
        }
        else if (Item03 == 5)
        {
            Item03 = 4;
            GameObject.Find("Item03").SendMessage("ChangeSp04");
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
