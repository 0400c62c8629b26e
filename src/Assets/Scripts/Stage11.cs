/*
 * Runs the puzzle logic for stage 11: scene objects send it messages by method name, and it
 * answers by changing item-slot states, playing sounds through SoundManegers, tweening objects
 * with DOTween and toggling colliders and physics. Item01 to Item05 hold a slot state that every
 * handler reads: 0 before it is obtained, 1 held, 2 selected, 3 used. The ItemSelect methods
 * toggle a slot between 1 and 2 and clear any other selection first. Items unlock in a chain: a
 * selected Item04 on Toub01 makes Item01 collectable, a selected Item01 removes the four neji
 * screws and frees Futa, and a selected Item03 unlocks the door. A six-button lock raises Slider
 * when the buttons are pressed in the right order and resets itself otherwise.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Stage11 : MonoBehaviour
{
    /// <summary>
    /// Set when the key is used on the door and never cleared, so later door clicks skip the locked
    /// sound.
    /// </summary>
    bool UnRockFlug;
    /// <summary>
    /// Keeps the open sound and rotation tween from running a second time.
    /// </summary>
    bool DoorOpenFlug;

    /// <summary>
    /// Item01 and Item03 start at 0 and are granted later by Itemget001 and KeyGet; the other slots
    /// start as held (1).
    /// </summary>
    int Item01;
    int Item02 = 1;
    int Item03;
    int Item04 = 1;
    int Item05 = 1;

    /// <summary>
    /// Number of screws removed so far; nejihantei acts only when it is exactly 4.
    /// </summary>
    int nejihazushihen;

    /// <summary>
    /// Progress through the correct button order, from 0 to 6; each Boxbtn handler advances it only
    /// when it equals that button's place in the order.
    /// </summary>
    int boxhen;
    /// <summary>
    /// Buttons pressed in the current round, from 0 to 6; reaching 6 triggers the check in
    /// Boxbtnhantei.
    /// </summary>
    int boxhen2;

    // Use this for initialization
    void Start()
    {
        // Physics.gravity is global and persists across scenes, so it is set here to the standard
        // downward value before Futa can be released.
        Physics.gravity = new Vector3(0f, -9.81f, 0f);

        //ステージ１１以上のリミット解除
        int Stages = PlayerPrefs.GetInt("Stages");
        // Only raises the saved progress: a saved value of 15 stays 15, while 5 becomes 11.
        if (Stages < 11)
        {
            PlayerPrefs.SetInt("Stages", 11);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    //ステージクリア
    void ClearFlug()
    {
        GameObject DoorRotate = GameObject.Find("DoorRotate");
        // Dooor tweens the door to 110 degrees, so the stage clears only once the rotation has
        // passed 100 degrees.
        if (DoorRotate.transform.localEulerAngles.y > 100f)
        {
            GameObject.Find("UIEventHandler").SendMessage("StageClear", "LoadStage12");
        }
    }

    void Dooor()
    {
        // Using the selected key marks it used (3) and unlocks in the same click, so the door
        // opens at once.
        if (Item03 == 2)
        {
            Item03 = 3;
            GameObject.Find("Item03").SendMessage("ChangeSp03");
            UnRockFlug = true;
        }

        if (UnRockFlug)
        {
            if (!DoorOpenFlug)
            {
                DoorOpenFlug = true;

                GameObject.Find("SoundManegers").SendMessage("SE_004");

               GameObject DoorRotate = GameObject.Find("DoorRotate");
               DoorRotate.transform.DORotate(new Vector3(0f, 110f, 0f), 0.3f);
            }
        }
        else
        {
            // Plays the locked sound when the door was never unlocked and no key is selected.
            GameObject.Find("SoundManegers").SendMessage("SE_005");
        }
    }

    //締め外し001
    void neji001()
    {
        // Only works while Item01 is selected; otherwise the click does nothing.
        if (Item01 == 2)
        {
            nejihazushihen++;
            GameObject.Find("SoundManegers").SendMessage("SE_014");
            Destroy(GameObject.Find("neji001"));

            // The prefab must exist under a Resources folder, or Load returns null and Instantiate
            // throws. The four spawn points form a 2x2 grid at x -2.05 or -1.25 and y 1.85 or
            // 0.75.
            GameObject nejiochisan = (GameObject)Resources.Load("nejiochisan");
            Instantiate(nejiochisan, new Vector3(-2.05f, 1.85f, 2.92f), Quaternion.identity);
            nejihantei();
        }
    }

    //締め外し002
    void neji002()
    {
        if (Item01 == 2)
        {
            nejihazushihen++;
            GameObject.Find("SoundManegers").SendMessage("SE_014");
            Destroy(GameObject.Find("neji002"));

            GameObject nejiochisan = (GameObject)Resources.Load("nejiochisan");
            Instantiate(nejiochisan, new Vector3(-1.25f, 1.85f, 2.92f), Quaternion.identity);
            nejihantei();
        }
    }

    //締め外し003
    void neji003()
    {
        if (Item01 == 2)
        {
            nejihazushihen++;
            GameObject.Find("SoundManegers").SendMessage("SE_014");
            Destroy(GameObject.Find("neji003"));

            GameObject nejiochisan = (GameObject)Resources.Load("nejiochisan");
            Instantiate(nejiochisan, new Vector3(-2.05f, 0.75f, 2.92f), Quaternion.identity);
            nejihantei();
        }
    }

    //締め外し004
    void neji004()
    {
        if (Item01 == 2)
        {
            nejihazushihen++;
            GameObject.Find("SoundManegers").SendMessage("SE_014");
            Destroy(GameObject.Find("neji004"));

            GameObject nejiochisan = (GameObject)Resources.Load("nejiochisan");
            Instantiate(nejiochisan, new Vector3(-1.25f, 0.75f, 2.92f), Quaternion.identity);
            nejihantei();
        }
    }

    //締め外し判定
    void nejihantei()
    {
        // Exact equality, so this fires only on the fourth removal.
        if (nejihazushihen == 4)
        {
            // Called by name after 0.2 s, so renaming nejihantei2 breaks the release of Futa.
            Invoke("nejihantei2",0.2f);
        }
    }

    void nejihantei2()
    {
        GameObject Futa = GameObject.Find("Futa");
        // Clearing every constraint lets Futa move and rotate freely under gravity.
        Futa.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
    }

    void Boxbtn01()
    {
        // The correct order is Boxbtn02, 04, 01, 03, 06, 05, which takes boxhen from 0 to 6;
        // Boxbtn01 is third, so it advances only when boxhen is 2.
        boxhen2++;

        if(boxhen == 2)
        {
            boxhen++;
        }

        GameObject Boxbtn01 = GameObject.Find("Boxbtn01");

        GameObject.Find("SoundManegers").SendMessage("SE_010");
        Boxbtn01.transform.DOLocalMove(new Vector3(-0.54f, 0.3f, 0f), 0.2f);
        // Disabling the collider keeps the same button from counting twice in a round;
        // Boxbtnhantei3 enables it again.
        GameObject.Find("Boxbtn01").GetComponent<BoxCollider>().enabled = false;
        
        Boxbtnhantei();
    }
    void Boxbtn02()
    {
        boxhen2++;

        if (boxhen == 0)
        {
            boxhen++;
        }

        GameObject Boxbtn02 = GameObject.Find("Boxbtn02");
        GameObject.Find("SoundManegers").SendMessage("SE_010");
        Boxbtn02.transform.DOLocalMove(new Vector3(-0.54f, 0f, 0f), 0.2f);
        GameObject.Find("Boxbtn02").GetComponent<BoxCollider>().enabled = false;

        Boxbtnhantei();
    }
    void Boxbtn03()
    {
        boxhen2++;

        if (boxhen == 3)
        {
            boxhen++;
        }

        GameObject Boxbtn03 = GameObject.Find("Boxbtn03");
        GameObject.Find("SoundManegers").SendMessage("SE_010");
        Boxbtn03.transform.DOLocalMove(new Vector3(-0.54f, -0.3f, 0f), 0.2f);
        GameObject.Find("Boxbtn03").GetComponent<BoxCollider>().enabled = false;

        Boxbtnhantei();
    }
    void Boxbtn04()
    {
        boxhen2++;

        if (boxhen == 1)
        {
            boxhen++;
        }

        GameObject Boxbtn04 = GameObject.Find("Boxbtn04");
        GameObject.Find("SoundManegers").SendMessage("SE_010");
        Boxbtn04.transform.DOLocalMove(new Vector3(0.54f, 0.3f, 0f), 0.2f);
        GameObject.Find("Boxbtn04").GetComponent<BoxCollider>().enabled = false;

        Boxbtnhantei();
    }
    void Boxbtn05()
    {
        boxhen2++;

        if (boxhen == 5)
        {
            boxhen++;
        }

        GameObject Boxbtn05 = GameObject.Find("Boxbtn05");
        GameObject.Find("SoundManegers").SendMessage("SE_010");
        Boxbtn05.transform.DOLocalMove(new Vector3(0.54f, 0f, 0f), 0.2f);
        GameObject.Find("Boxbtn05").GetComponent<BoxCollider>().enabled = false;

        Boxbtnhantei();
    }
    void Boxbtn06()
    {
        boxhen2++;

        if (boxhen == 4)
        {
            boxhen++;
        }

        GameObject Boxbtn06 = GameObject.Find("Boxbtn06");
        GameObject.Find("SoundManegers").SendMessage("SE_010");
        Boxbtn06.transform.DOLocalMove(new Vector3(0.54f, -0.3f, 0f), 0.2f);
        GameObject.Find("Boxbtn06").GetComponent<BoxCollider>().enabled = false;

        Boxbtnhantei();
    }

    /// <summary>
    /// Example: pressing 02, 04, 01, 03, 06, 05 gives boxhen 6 and succeeds. Pressing 01 first
    /// leaves boxhen at 0, and since 01 is then disabled, boxhen can never pass 2, so the round
    /// fails on the sixth press.
    /// </summary>
    void Boxbtnhantei()
    {
        if (boxhen2 == 6)
        {
            
            if (boxhen == 6)
            {
                GameObject.Find("SoundManegers").SendMessage("SE_004");
                Invoke("BoxbtnhanteiChi",0.2f);
            }
            else
            {
                GameObject.Find("SoundManegers").SendMessage("SE_015");
                // A wrong order resets the buttons after 0.4 s.
                Invoke("Boxbtnhantei2",0.4f);
            }
        }
    }

    void BoxbtnhanteiChi()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_009");
        GameObject Slider = GameObject.Find("Slider");
        // Only y changes; x and z keep their current local values.
        Slider.transform.DOLocalMove(new Vector3(Slider.transform.localPosition.x, 2.28f, Slider.transform.localPosition.z), 0.5f);
    }
    void Boxbtnhantei2()
    {
        // Both counters go back to zero so the next round starts fresh.
        boxhen = 0;
        boxhen2 = 0;
        GameObject.Find("SoundManegers").SendMessage("SE_006");
        GameObject Boxbtn01 = GameObject.Find("Boxbtn01");
        GameObject Boxbtn02 = GameObject.Find("Boxbtn02");
        GameObject Boxbtn03 = GameObject.Find("Boxbtn03");
        GameObject Boxbtn04 = GameObject.Find("Boxbtn04");
        GameObject Boxbtn05 = GameObject.Find("Boxbtn05");
        GameObject Boxbtn06 = GameObject.Find("Boxbtn06");
        // Buttons return from their pressed x of ±0.54 to their rest x of ±0.35.
        Boxbtn01.transform.DOLocalMove(new Vector3(-0.35f, 0.3f, 0f), 0.2f);
        Boxbtn02.transform.DOLocalMove(new Vector3(-0.35f, 0f, 0f), 0.2f);
        Boxbtn03.transform.DOLocalMove(new Vector3(-0.35f, -0.3f, 0f), 0.2f);
        Boxbtn04.transform.DOLocalMove(new Vector3(0.35f, 0.3f, 0f), 0.2f);
        Boxbtn05.transform.DOLocalMove(new Vector3(0.35f, 0f, 0f), 0.2f);
        Boxbtn06.transform.DOLocalMove(new Vector3(0.35f, -0.3f, 0f), 0.2f);
        // The 0.2 s delay matches the return tween, so the buttons cannot be pressed while still
        // moving.
        Invoke("Boxbtnhantei3",0.2f);
    }

    void Boxbtnhantei3()
    {
        GameObject.Find("Boxbtn01").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("Boxbtn02").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("Boxbtn03").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("Boxbtn04").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("Boxbtn05").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("Boxbtn06").GetComponent<BoxCollider>().enabled = true;
    }

    void KeyGet()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_002");
        // There is no guard here: Item03 becomes held whatever its state was.
        Item03 = 1;
        GameObject.Find("Item03").SendMessage("ChangeSp01");
        Destroy(GameObject.Find("KeyGet"));
    }

    void Itemget001()
    {
        // Item01 can be picked up only after Item04 has been used on Toub01 (state 3).
        if(Item04==3)
        {
            GameObject.Find("SoundManegers").SendMessage("SE_002");
            Item01 = 1;
            GameObject.Find("Item01").SendMessage("ChangeSp01");
            Destroy(GameObject.Find("Itemget001"));
        }  
    }

    void Toub01()
    {
        if (Item04 == 2)
        {
            GameObject.Find("SoundManegers").SendMessage("SE_006");
            Item04 = 3;
            GameObject.Find("Item04").SendMessage("ChangeSp03");
            GameObject iteset = GameObject.Find("ItemSet001");
            // Moves ItemSet001 to a fixed world position.
            iteset.transform.position = new Vector3(1.3f, 1f, 2f);
            Destroy(GameObject.Find("Toub01"));
        }
    }

    void Toub02()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_001");

        GameObject camera = GameObject.Find("MainCamera");
        // The camera move takes 0.5 s, and the YajiActive message is sent after 0.3 s, before the
        // move ends.
        camera.transform.DOLocalMove(new Vector3(-1.65f, 1.2f, -0.2f), 0.5f);
        Invoke("YajiActive", 0.3f);

    }

    void YajiActive()
    {
        GameObject.Find("UIEventHandler").SendMessage("YajiActive");
    }

    //ItemSelect
    public void ItemSelect01()
    {
        // States 0 and 3 match neither branch, so an item not yet obtained or already used cannot
        // be selected.
        if (Item01 == 1)
        {
            // Clears first so that at most one slot is 2 at a time; this slot is 1 here, so it is
            // not affected.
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
    /// Puts any selected slot back to held without a sound; the callers play their own sound.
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
