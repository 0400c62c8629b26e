/*
 * Runs a stage where a four-digit dial, a green meter and a two-part item lead to the exit door.
 * Item03 tracks the item: Itemget01 sets it to 1, and Itemget02 upgrades it to 3 or 4. Only while
 * it is 4 do the wall, ceiling, tank and target methods forward a Hassya message to Pachinkodai.
 * Each BuletHit grows the signalGreen bar by 0.1 until it nears 2, which sets UnRockFlug so Dooor
 * can open the door and ClearFlug can load the next stage. Entering 3-7-5-3 on the four dials
 * sends Rotaten to RopoliShirindakaiten.
 */
using UnityEngine;
using DG.Tweening; //追記が必要

public class Stage21 : MonoBehaviour
{

    /// <summary>
    /// Set by BuletHit when the green bar is full; until then Dooor only plays SE_005.
    /// </summary>
    bool UnRockFlug;
    bool DoorOpenFlug;
    int Item01 = 1;
    int Item02 = 1;
    /// <summary>
    /// Item03 states: 0 means not yet picked up, 1 or 2 the first form unselected or selected, and
    /// 3 or 4 the combined form unselected or selected.
    /// </summary>
    int Item03;
    int Item04 = 1;
    int Item05 = 1;
    /// <summary>
    /// Dial digits 0 to 9, each starting at 1. The Btn methods advance them and BtnHantei compares
    /// them with the code.
    /// </summary>
    int btnhen01 = 1;
    int btnhen02 = 1;
    int btnhen03 = 1;
    int btnhen04 = 1;
    /// <summary>
    /// Width of the green meter. It starts at 0 and grows by 0.1 per hit up to about 2.
    /// </summary>
    float greenbar;

    // Use this for initialization
    void Start()
    {

        // Same global gravity reset as Stage20, replacing any value set by an earlier scene.
        Physics.gravity = new Vector3(0, -9.81f, 0);


        // Forward-only progress save, raising Stages to at least 21.
        int Stages = PlayerPrefs.GetInt("Stages");
        if (Stages < 21)
        {
            PlayerPrefs.SetInt("Stages", 21);
        }
    }

    // Update is called once per frame
    void Update()
    {


    }

    void ClearFlug()
    {
        GameObject DoorRotate = GameObject.Find("DoorRotate");
        // Dooor tweens DoorRotate to 110 degrees over 0.3 s, so only calls made after it passes
        // 100 load the next stage.
        if (DoorRotate.transform.localEulerAngles.y > 100f)
        {
            GameObject.Find("UIEventHandler").SendMessage("StageClear", "LoadStage22");
        }
    }

    void Dooor()
    {
        // DoorOpenFlug makes the opening one-shot; later calls while unlocked do nothing at all,
        // not even play a sound.
        if (UnRockFlug)
        {
            if (!DoorOpenFlug)
            {

                DoorOpenFlug = true;
                GameObject.Find("SoundManegers").SendMessage("SE_004");
                GameObject DoorRotate = GameObject.Find("DoorRotate");
                DoorRotate.transform.DORotate(new Vector3(0f, 110, 0f), 0.3f);
            }
        }
        else
        {

            GameObject.Find("SoundManegers").SendMessage("SE_005");
        }
    }


    /// <summary>
    /// Each of these hit-area methods does the same thing: it hands off to PHassya, which decides
    /// whether anything fires.
    /// </summary>
    void Kabeblocker01()
    {
        PHassya();
    }

    void Kabeblocker02()
    {
        PHassya();
    }


    void Kabeblocker03()
    {
        PHassya();
    }


    void Tenjyo()
    {
        PHassya();

    }
    void Tank001()
    {
        PHassya();
    }

    void Tank002()
    {
        PHassya();


    }
    void Tank003()
    {
        PHassya();


    }

    void St21mato01()
    {
        PHassya();

    }
    void St21mato02()
    {
        PHassya();


    }
    void PHassya()
    {
        // Only the selected combined item (state 4) fires; in states 0 to 3 the call is ignored
        // without sound. The message name matches Stage21Dangan.Hassya.
        if (Item03 == 4)
        {
            GameObject.Find("Pachinkodai").SendMessage("Hassya");

        }
    }


    void BuletHit()
    {

        // The hit sound plays on every call, even after the bar is full.
        GameObject.Find("SoundManegers").SendMessage("SE_012");

        // Worked example: 19 hits give about 1.9, still below 1.95; the 20th gives about 2.0,
        // passes 1.95 and unlocks. Comparing with 1.95 rather than 2 keeps the unlock independent
        // of float rounding in the repeated 0.1 additions.
        if (greenbar < 2)
        {
            greenbar += 0.1f;

            GameObject signalGreen = GameObject.Find("signalGreen");
            // Only the x scale grows, so the bar widens from 0 toward twice its base width.
            signalGreen.transform.localScale = new Vector3(greenbar, 1, 1);

            if (greenbar > 1.95f)
            {
                GameObject.Find("SoundManegers").SendMessage("SE_004");
                UnRockFlug = true;

            }
        }

    }

    void Itemget01()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_002");
        // Picking up the first part always sets state 1 (unselected) and removes the pickup
        // object.
        Item03 = 1;

        GameObject Item = GameObject.Find("Item03");
        Item.SendMessage("ChangeSp01");
        Destroy(GameObject.Find("Itemget01"));
    }
    void Itemget02()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_002");
        // The upgrade keeps the selection: 1 becomes 3 and 2 becomes 4, so a selected item is
        // ready to fire at once. In state 0 nothing changes, but the pickup is still destroyed.
        if (Item03 == 1)
        {
            Item03 = 3;

            GameObject Item = GameObject.Find("Item03");
            Item.SendMessage("ChangeSp03");
        }
        else if (Item03 == 2)
        {
            Item03 = 4;

            GameObject Item = GameObject.Find("Item03");
            Item.SendMessage("ChangeSp04");
        }
        Destroy(GameObject.Find("Itemget02"));
    }


    void Sokobuta()
    {
        // Any state but 0 means the first part has been picked up. The collider stays off from the
        // start of the lift until SokobutaChien02, about 2.2 s later, after the lid has dropped
        // back.
        if (Item03 != 0)
        {

            GameObject.Find("SoundManegers").SendMessage("SE_006");
            GameObject Sokobuta = GameObject.Find("Sokobuta");
            Sokobuta.GetComponent<BoxCollider>().enabled = false;
            Sokobuta.transform.DOLocalMove(new Vector3(Sokobuta.transform.localPosition.x, 0.9f, Sokobuta.transform.localPosition.z), 0.3f);
            Invoke("SokobutaChien01", 2f);
        }
    }

    void SokobutaChien01()
    {
        GameObject Sokobuta = GameObject.Find("Sokobuta");
        // Drops the lid to 0.09 over 0.2 s. The next step is timed to that same 0.2 s, so the
        // collider returns only once the lid has landed.
        Sokobuta.transform.DOLocalMove(new Vector3(Sokobuta.transform.localPosition.x, 0.09f, Sokobuta.transform.localPosition.z), 0.2f);
        Invoke("SokobutaChien02", 0.2f);
    }

    void SokobutaChien02()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_008");
        GameObject.Find("Sokobuta").GetComponent<BoxCollider>().enabled = true;

    }

    void Btn01()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_010");

        // Digits wrap from 9 to 0. From the start value 1, the first press shows 2 and the tenth
        // press returns to 1.
        btnhen01++;
        if (btnhen01 == 10)
        {
            btnhen01 = 0;
        }

        // Each digit maps to a ChangeT00 to ChangeT09 message on the button object. The count is
        // always 0 to 9 here, so exactly one branch runs.
        if (btnhen01 == 0)
        {
            GameObject Btn01 = GameObject.Find("Btn01");
            Btn01.SendMessage("ChangeT00");
        }
        else if (btnhen01 == 1)
        {
            GameObject Btn01 = GameObject.Find("Btn01");
            Btn01.SendMessage("ChangeT01");
        }
        else if (btnhen01 == 2)
        {
            GameObject Btn01 = GameObject.Find("Btn01");
            Btn01.SendMessage("ChangeT02");
        }
        else if (btnhen01 == 3)
        {
            GameObject Btn01 = GameObject.Find("Btn01");
            Btn01.SendMessage("ChangeT03");
        }
        else if (btnhen01 == 4)
        {
            GameObject Btn01 = GameObject.Find("Btn01");
            Btn01.SendMessage("ChangeT04");
        }
        else if (btnhen01 == 5)
        {
            GameObject Btn01 = GameObject.Find("Btn01");
            Btn01.SendMessage("ChangeT05");
        }
        else if (btnhen01 == 6)
        {
            GameObject Btn01 = GameObject.Find("Btn01");
            Btn01.SendMessage("ChangeT06");
        }
        else if (btnhen01 == 7)
        {
            GameObject Btn01 = GameObject.Find("Btn01");
            Btn01.SendMessage("ChangeT07");
        }
        else if (btnhen01 == 8)
        {
            GameObject Btn01 = GameObject.Find("Btn01");
            Btn01.SendMessage("ChangeT08");
        }
        else if (btnhen01 == 9)
        {
            GameObject Btn01 = GameObject.Find("Btn01");
            Btn01.SendMessage("ChangeT09");
        }
        // Checked after every press, so the lock opens on whichever press completes the code.
        BtnHantei();
    }
    /// <summary>
    /// Btn02, Btn03 and Btn04 repeat Btn01, each for its own digit and object.
    /// </summary>
    void Btn02()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_010");

        btnhen02++;
        if (btnhen02 == 10)
        {
            btnhen02 = 0;
        }

        if (btnhen02 == 0)
        {
            GameObject Btn02 = GameObject.Find("Btn02");
            Btn02.SendMessage("ChangeT00");
        }
        else if (btnhen02 == 1)
        {
            GameObject Btn02 = GameObject.Find("Btn02");
            Btn02.SendMessage("ChangeT01");
        }
        else if (btnhen02 == 2)
        {
            GameObject Btn02 = GameObject.Find("Btn02");
            Btn02.SendMessage("ChangeT02");
        }
        else if (btnhen02 == 3)
        {
            GameObject Btn02 = GameObject.Find("Btn02");
            Btn02.SendMessage("ChangeT03");
        }
        else if (btnhen02 == 4)
        {
            GameObject Btn02 = GameObject.Find("Btn02");
            Btn02.SendMessage("ChangeT04");
        }
        else if (btnhen02 == 5)
        {
            GameObject Btn02 = GameObject.Find("Btn02");
            Btn02.SendMessage("ChangeT05");
        }
        else if (btnhen02 == 6)
        {
            GameObject Btn02 = GameObject.Find("Btn02");
            Btn02.SendMessage("ChangeT06");
        }
        else if (btnhen02 == 7)
        {
            GameObject Btn02 = GameObject.Find("Btn02");
            Btn02.SendMessage("ChangeT07");
        }
        else if (btnhen02 == 8)
        {
            GameObject Btn02 = GameObject.Find("Btn02");
            Btn02.SendMessage("ChangeT08");
        }
        else if (btnhen02 == 9)
        {
            GameObject Btn02 = GameObject.Find("Btn02");
            Btn02.SendMessage("ChangeT09");
        }
        BtnHantei();
    }
    void Btn03()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_010");

        btnhen03++;
        if (btnhen03 == 10)
        {
            btnhen03 = 0;
        }

        if (btnhen03 == 0)
        {
            GameObject Btn03 = GameObject.Find("Btn03");
            Btn03.SendMessage("ChangeT00");
        }
        else if (btnhen03 == 1)
        {
            GameObject Btn03 = GameObject.Find("Btn03");
            Btn03.SendMessage("ChangeT01");
        }
        else if (btnhen03 == 2)
        {
            GameObject Btn03 = GameObject.Find("Btn03");
            Btn03.SendMessage("ChangeT02");
        }
        else if (btnhen03 == 3)
        {
            GameObject Btn03 = GameObject.Find("Btn03");
            Btn03.SendMessage("ChangeT03");
        }
        else if (btnhen03 == 4)
        {
            GameObject Btn03 = GameObject.Find("Btn03");
            Btn03.SendMessage("ChangeT04");
        }
        else if (btnhen03 == 5)
        {
            GameObject Btn03 = GameObject.Find("Btn03");
            Btn03.SendMessage("ChangeT05");
        }
        else if (btnhen03 == 6)
        {
            GameObject Btn03 = GameObject.Find("Btn03");
            Btn03.SendMessage("ChangeT06");
        }
        else if (btnhen03 == 7)
        {
            GameObject Btn03 = GameObject.Find("Btn03");
            Btn03.SendMessage("ChangeT07");
        }
        else if (btnhen03 == 8)
        {
            GameObject Btn03 = GameObject.Find("Btn03");
            Btn03.SendMessage("ChangeT08");
        }
        else if (btnhen03 == 9)
        {
            GameObject Btn03 = GameObject.Find("Btn03");
            Btn03.SendMessage("ChangeT09");
        }
        BtnHantei();
    }
    void Btn04()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_010");

        btnhen04++;
        if (btnhen04 == 10)
        {
            btnhen04 = 0;
        }

        if (btnhen04 == 0)
        {
            GameObject Btn04 = GameObject.Find("Btn04");
            Btn04.SendMessage("ChangeT00");
        }
        else if (btnhen04 == 1)
        {
            GameObject Btn04 = GameObject.Find("Btn04");
            Btn04.SendMessage("ChangeT01");
        }
        else if (btnhen04 == 2)
        {
            GameObject Btn04 = GameObject.Find("Btn04");
            Btn04.SendMessage("ChangeT02");
        }
        else if (btnhen04 == 3)
        {
            GameObject Btn04 = GameObject.Find("Btn04");
            Btn04.SendMessage("ChangeT03");
        }
        else if (btnhen04 == 4)
        {
            GameObject Btn04 = GameObject.Find("Btn04");
            Btn04.SendMessage("ChangeT04");
        }
        else if (btnhen04 == 5)
        {
            GameObject Btn04 = GameObject.Find("Btn04");
            Btn04.SendMessage("ChangeT05");
        }
        else if (btnhen04 == 6)
        {
            GameObject Btn04 = GameObject.Find("Btn04");
            Btn04.SendMessage("ChangeT06");
        }
        else if (btnhen04 == 7)
        {
            GameObject Btn04 = GameObject.Find("Btn04");
            Btn04.SendMessage("ChangeT07");
        }
        else if (btnhen04 == 8)
        {
            GameObject Btn04 = GameObject.Find("Btn04");
            Btn04.SendMessage("ChangeT08");
        }
        else if (btnhen04 == 9)
        {
            GameObject Btn04 = GameObject.Find("Btn04");
            Btn04.SendMessage("ChangeT09");
        }
        BtnHantei();
    }


    void BtnHantei()
    {
        // The code is 3-7-5-3; from the starting 1-1-1-1 that takes 2, 6, 4 and 2 presses. On a
        // match the four button colliders are disabled, and Rotaten matches the name of
        // Stage21Rotation's method.
        if (btnhen01 == 3 && btnhen02 == 7 && btnhen03 == 5 && btnhen04 == 3)
        {
            GameObject.Find("SoundManegers").SendMessage("SE_004");
            GameObject.Find("Btn01").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("Btn02").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("Btn03").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("Btn04").GetComponent<BoxCollider>().enabled = false;


            GameObject RopoliShirindakaiten = GameObject.Find("RopoliShirindakaiten");
            RopoliShirindakaiten.SendMessage("Rotaten");

        }
    }

    void Toub01()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_001");
        GameObject MainCamera = GameObject.Find("MainCamera");
        // Moves and tilts the camera together over 0.5 s; YajiActive fires 0.3 s in, before the
        // move finishes.
        MainCamera.transform.DOLocalMove(new Vector3(-0.48f, 1.8f, -1.7f), 0.5f);
        MainCamera.transform.DORotate(new Vector3(40f, -40, 0), 0.5f);
        Invoke("YajiActive", 0.3f);
    }

    void YajiActive()
    {

        GameObject.Find("UIEventHandler").SendMessage("YajiActive");
    }

    public void ItemSelect01()
    {

        // Same one-highlighted-slot toggle as in Stage20: selecting clears the other slots via
        // Sentakukaijyo, and pressing again unselects.
        if (Item01 == 1)
        {

            Sentakukaijyo();

            Item01 = 2;

            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject Item = GameObject.Find("Item01");
            Item.SendMessage("ChangeSp02");

        }
        else if (Item01 == 2)
        {

            Item01 = 1;

            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject Item = GameObject.Find("Item01");
            Item.SendMessage("ChangeSp01");
        }
    }


    public void ItemSelect02()
    {

        if (Item02 == 1)
        {

            Sentakukaijyo();

            Item02 = 2;

            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject Item = GameObject.Find("Item02");
            Item.SendMessage("ChangeSp02");
        }
        else if (Item02 == 2)
        {

            Item02 = 1;

            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject Item = GameObject.Find("Item02");
            Item.SendMessage("ChangeSp01");
        }
    }

    public void ItemSelect03()
    {

        // Two separate toggles: 1↔2 for the first form and 3↔4 for the combined form. Only the
        // selecting moves (1 to 2 and 3 to 4) clear the other slots, and state 0 does nothing.
        if (Item03 == 1)
        {

            Sentakukaijyo();

            Item03 = 2;

            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject Item = GameObject.Find("Item03");
            Item.SendMessage("ChangeSp02");
        }
        else if (Item03 == 2)
        {

            Item03 = 1;

            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject Item = GameObject.Find("Item03");
            Item.SendMessage("ChangeSp01");
        }
        else if (Item03 == 3)
        {
            Sentakukaijyo();
            Item03 = 4;

            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject Item = GameObject.Find("Item03");
            Item.SendMessage("ChangeSp04");
        }
        else if (Item03 == 4)
        {

            Item03 = 3;

            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject Item = GameObject.Find("Item03");
            Item.SendMessage("ChangeSp03");
        }
    }

    public void ItemSelect04()
    {

        if (Item04 == 1)
        {

            Sentakukaijyo();

            Item04 = 2;

            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject Item = GameObject.Find("Item04");
            Item.SendMessage("ChangeSp02");
        }
        else if (Item04 == 2)
        {

            Item04 = 1;

            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject Item = GameObject.Find("Item04");
            Item.SendMessage("ChangeSp01");
        }
    }

    public void ItemSelect05()
    {

        if (Item05 == 1)
        {

            Sentakukaijyo();

            Item05 = 2;

            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject Item = GameObject.Find("Item05");
            Item.SendMessage("ChangeSp02");
        }
        else if (Item05 == 2)
        {

            Item05 = 1;

            GameObject.Find("SoundManegers").SendMessage("SE_001");
            GameObject Item = GameObject.Find("Item05");
            Item.SendMessage("ChangeSp01");
        }
    }

    /// <summary>
    /// Resets every highlighted slot without sound, leaving only the caller's slot to be set
    /// afterwards.
    /// </summary>
    void Sentakukaijyo()
    {
        if (Item01 == 2)
        {
            Item01 = 1;

            GameObject Item = GameObject.Find("Item01");
            Item.SendMessage("ChangeSp01");
        }

        if (Item02 == 2)
        {
            Item02 = 1;

            GameObject Item = GameObject.Find("Item02");
            Item.SendMessage("ChangeSp01");
        }

        // Deselecting keeps the item's form, turning 2 back into 1 and 4 back into 3. As a result,
        // selecting any other slot also stops PHassya from firing.
        if (Item03 == 2)
        {
            Item03 = 1;

            GameObject Item = GameObject.Find("Item03");
            Item.SendMessage("ChangeSp01");
        }
        else if (Item03 == 4)
        {
            Item03 = 3;

            GameObject Item = GameObject.Find("Item03");
            Item.SendMessage("ChangeSp03");
        }

        if (Item04 == 2)
        {
            Item04 = 1;

            GameObject Item = GameObject.Find("Item04");
            Item.SendMessage("ChangeSp01");
        }
        if (Item05 == 2)
        {
            Item05 = 1;

            GameObject Item = GameObject.Find("Item05");
            Item.SendMessage("ChangeSp01");
        }



    }

}
