/*
 * Runs a tilt puzzle stage. Update reads the accelerometer and, depending on the phase held in
 * rotatehen, turns one of three signals green or red, and each door method only acts while its
 * matching signal flag is set. The phases advance in a fixed chain: Dooor02 sets 1, Kintama01Chi
 * 2, Dooor03 3, Kintama02Chi 4 and Dooor 5. Each Kintama step only works once its door has swung
 * past 90 degrees. ClearFlug ends the stage after the main door passes 100 degrees, and the
 * ItemSelect methods keep at most one inventory slot highlighted.
 */
using UnityEngine;
using DG.Tweening; //追記が必要

public class Stage20 : MonoBehaviour
{

    /// <summary>
    /// Set once the main door starts opening, so a repeated Dooor call neither replays the sound
    /// nor restarts the tween.
    /// </summary>
    bool DoorOpenFlug;
    /// <summary>
    /// Inventory slot states: 1 shows the plain sprite and 2 the highlighted one; any other value
    /// makes the matching ItemSelect do nothing.
    /// </summary>
    int Item01 = 1;
    int Item02 = 1;
    int Item03;
    int Item04 = 1;
    int Item05 = 1;
    /// <summary>
    /// Latest accelerometer reading, overwritten on every Update.
    /// </summary>
    float acx;
    float acy;
    float acz;
    /// <summary>
    /// Puzzle phase. Update only reads 0, 2 and 4, so in the odd phases set by the door methods and
    /// in phase 5 the signal flags stay frozen at their last value.
    /// </summary>
    int rotatehen;
    /// <summary>
    /// Tilt flags for signals 01 to 03; each is true while its signal is green and gates Dooor02,
    /// Dooor03 and Dooor respectively.
    /// </summary>
    bool dooropenhen01;
    bool dooropenhen02;
    bool dooropenhen03;

    void Start()
    {
        // Physics.gravity is global across scenes, so setting it here replaces any value left by
        // an earlier scene.
        Physics.gravity = new Vector3(0, -9.81f, 0);
        // Progress only moves forward: a stored 25 is left alone, while 12 or a missing key (read
        // as 0) becomes 20.
        int Stages = PlayerPrefs.GetInt("Stages");
        if (Stages < 20)
        {
            PlayerPrefs.SetInt("Stages", 20);
        }

    }

    void Update()
    {


        acx = Input.acceleration.x;
        acy = Input.acceleration.y;
        acz = Input.acceleration.z;


        // Each phase listens for a different tilt. An acz within ±0.4 means the device is held
        // roughly upright; outside that band neither branch runs, so the flag and colour keep
        // their last state.
        if (rotatehen == 0)
        {
            if (acz > -0.4f && acz < 0.4f)
            {
                // Example: acx 0.5 turns signal01 green once. Drifting to 0.8 or 0.2 while acz
                // stays in band turns it red and clears the flag. The flag check makes the sound
                // play only on the change, not every frame.
                if (acx > 0.35f && acx < 0.75f)
                {
                    if (!dooropenhen01)
                    {
                        dooropenhen01 = true;
                        GameObject.Find("SoundManegers").SendMessage("SE_004");
                        GameObject signal01 = GameObject.Find("signal01");
                        signal01.GetComponent<Renderer>().material.color = new Color(0.2f, 0.4f, 0, 1);
                    }

                }
                else if (dooropenhen01)
                {
                    dooropenhen01 = false;
                    GameObject signal01 = GameObject.Find("signal01");
                    signal01.GetComponent<Renderer>().material.color = new Color(0.8f, 0, 0, 1);
                }

            }
        }
        else if (rotatehen == 2)
        {
            if (acz > -0.4f && acz < 0.4f)
            {
                // Phase 2 follows the 180-degree camera roll in Kintama01Chi and needs acy above
                // 0.9.
                if (acy > 0.9f)
                {
                    if (!dooropenhen02)
                    {
                        dooropenhen02 = true;
                        GameObject.Find("SoundManegers").SendMessage("SE_004");
                        GameObject signal02 = GameObject.Find("signal02");
                        signal02.GetComponent<Renderer>().material.color = new Color(0.2f, 0.4f, 0, 1);
                    }

                }
                else if (dooropenhen02)
                {
                    dooropenhen02 = false;
                    GameObject signal02 = GameObject.Find("signal02");
                    signal02.GetComponent<Renderer>().material.color = new Color(0.8f, 0, 0, 1);
                }

            }

        }
        else if (rotatehen == 4)
        {

            if (acz > -0.4f && acz < 0.4f)
            {
                // Phase 4 comes after Kintama02Chi turns the camera back upright and needs acy
                // below -0.9, the opposite tilt to phase 2.
                if (acy < -0.9f)
                {
                    if (!dooropenhen03)
                    {
                        dooropenhen03 = true;
                        GameObject.Find("SoundManegers").SendMessage("SE_004");
                        GameObject signal03 = GameObject.Find("signal03");
                        signal03.GetComponent<Renderer>().material.color = new Color(0.2f, 0.4f, 0, 1);
                    }

                }
                else if (dooropenhen03)
                {
                    dooropenhen03 = false;
                    GameObject signal03 = GameObject.Find("signal03");
                    signal03.GetComponent<Renderer>().material.color = new Color(0.8f, 0, 0, 1);
                }

            }
        }
    }

    void ClearFlug()
    {
        GameObject DoorRotate = GameObject.Find("DoorRotate");
        // The door is tweened to 110 degrees over 0.3 s, so this call has no effect until the
        // tween passes 100; an early call at, say, 60 degrees does nothing.
        if (DoorRotate.transform.localEulerAngles.y > 100f)
        {

            GameObject.Find("UIEventHandler").SendMessage("StageClear", "LoadStage21");

        }
    }



    void Dooor()
    {
        // Without signal03 green this only plays SE_005. With it, the first call opens the door
        // and sets phase 5, which stops Update from changing any signal.
        if (dooropenhen03)
        {
            if (!DoorOpenFlug)
            {

                DoorOpenFlug = true;
                GameObject.Find("SoundManegers").SendMessage("SE_004");
                GameObject DoorRotate = GameObject.Find("DoorRotate");
                DoorRotate.transform.DORotate(new Vector3(0f, 110, 0f), 0.3f);



                rotatehen = 5;

            }
        }
        else
        {

            GameObject.Find("SoundManegers").SendMessage("SE_005");
        }
    }

    void Dooor02()
    {
        // Opening this door also disables the Dooor02 collider and moves to phase 1, so Update
        // stops watching acx and signal01 keeps its state.
        if (dooropenhen01)
        {

            GameObject.Find("SoundManegers").SendMessage("SE_004");
            GameObject DoorRotate02 = GameObject.Find("DoorRotate02");
            DoorRotate02.transform.DORotate(new Vector3(0, 110, 0), 0.3f);

            GameObject.Find("Dooor02").GetComponent<BoxCollider>().enabled = false;
            rotatehen = 1;
        }
        else
        {

            GameObject.Find("SoundManegers").SendMessage("SE_005");
        }
    }

    void Dooor03()
    {
        // Same pattern for the third door: it needs signal02 green, disables Dooor03's collider
        // and sets phase 3.
        if (dooropenhen02)
        {

            GameObject.Find("SoundManegers").SendMessage("SE_004");
            GameObject DoorRotate03 = GameObject.Find("DoorRotate03");
            DoorRotate03.transform.DORotate(new Vector3(0, 110, 0), 0.3f);
            GameObject.Find("Dooor03").GetComponent<BoxCollider>().enabled = false;
            rotatehen = 3;
        }
        else
        {

            GameObject.Find("SoundManegers").SendMessage("SE_005");
        }
    }

    void Kintama01()
    {

        GameObject DoorRotate02 = GameObject.Find("DoorRotate02");
        // DoorRotate02 only passes 90 degrees once most of Dooor02's 0.3 s tween has run, so this
        // check ties the ball to the opened door; below 90 the call is silently ignored.
        if (DoorRotate02.transform.localEulerAngles.y > 90f)
        {

            GameObject.Find("SoundManegers").SendMessage("SE_004");
            GameObject Kintama01 = GameObject.Find("Kintama01");
            Kintama01.GetComponent<BoxCollider>().enabled = false;
            Kintama01.transform.DOLocalMove(new Vector3(Kintama01.transform.localPosition.x, 0.65f, Kintama01.transform.localPosition.z), 0.3f);
            // The 0.5 s delay lets the 0.3 s rise finish before the camera roll in Kintama01Chi.
            Invoke("Kintama01Chi", 0.5f);

        }


    }

    void Kintama01Chi()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_006");
        GameObject MainCamera = GameObject.Find("MainCamera");
        // Rolling the camera to 180 on z flips the view, and phase 2 then reads acy instead of
        // acx.
        MainCamera.transform.DORotate(new Vector3(0, 0, 180), 0.5f);
        rotatehen = 2;
    }

    void Kintama02()
    {

        GameObject DoorRotate03 = GameObject.Find("DoorRotate03");
        // Mirrors Kintama01 for the third door: DoorRotate03 must be past 90 degrees.
        if (DoorRotate03.transform.localEulerAngles.y > 90f)
        {

            GameObject.Find("SoundManegers").SendMessage("SE_004");
            GameObject Kintama02 = GameObject.Find("Kintama02");
            Kintama02.GetComponent<BoxCollider>().enabled = false;
            Kintama02.transform.DOLocalMove(new Vector3(Kintama02.transform.localPosition.x, 0.65f, Kintama02.transform.localPosition.z), 0.3f);
            Invoke("Kintama02Chi", 0.5f);

        }


    }
    void Kintama02Chi()
    {
        GameObject.Find("SoundManegers").SendMessage("SE_006");
        GameObject MainCamera = GameObject.Find("MainCamera");
        // Returns the camera roll to 0 and moves to phase 4, the last tilt check.
        MainCamera.transform.DORotate(new Vector3(0, 0, 0), 0.5f);
        rotatehen = 4;

    }


    public void ItemSelect01()
    {

        // Selecting first clears every other highlighted slot through Sentakukaijyo, which keeps
        // at most one slot at 2. Pressing a highlighted slot again just turns it back to 1.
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

        // Same toggle as ItemSelect01, for slot 02.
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

    public void ItemSelect04()
    {

        // Same toggle as ItemSelect01, for slot 04.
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

        // Same toggle as ItemSelect01, for slot 05.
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
    /// Resets each highlighted slot to 1 and sends ChangeSp01 without sound, so the caller's own
    /// SE_001 is the only one heard. Item03 is not touched here.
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
