/*
 * Runs the puzzle logic of stage 19. Its methods are reached by name through SendMessage or Invoke
 * from the scene's click handlers. Six pillars each step between raised, middle and lowered. The
 * pattern raised, lowered, raised, raised, lowered, raised lights a signal and unlocks Kaitenz,
 * whose turn enables Toub22 and removes ClickBlocker. With the first item selected, three screws
 * can then be removed, which lets the sliding door be dragged. Dragging it far enough opens the
 * hinged door, and the slide and hinge positions together decide the stage clear.
 */
using UnityEngine;
using DG.Tweening;

public class Stage19 : MonoBehaviour {

	/// <summary>
	/// Set once the hinged door has swung open, so the open sequence runs only once and the locked
	/// sound stops.
	/// </summary>
	private bool DoorOpenFlug;
	/// <summary>
	/// Item selection states: 1 means not selected and 2 means selected. Selecting an item through
	/// the ItemSelect methods first clears the other three, so at most one of Item01, 02, 04 and 05
	/// holds 2.
	/// </summary>
	int Item01 =1;
	int Item02 =1;
	int Item04 =1;
	int Item05 =1;
	int Item03;
	/// <summary>
	/// Pillar positions for Hashira01 to Hashira06: 0 is raised (local y 0.23), 1 is middle (y 0)
	/// and 2 is lowered (y -0.23). Every pillar starts in the middle.
	/// </summary>
	int Keyhen01 =1;
	int Keyhen02 =1;
	int Keyhen03 =1;
	int Keyhen04 =1;
	int Keyhen05 =1;
	int Keyhen06 =1;
	/// <summary>
	/// Count of screws removed. Reaching 3 frees the sliding door.
	/// </summary>
	int nejihazushihen;




	void Start () {
		// Physics.gravity is global, so resetting it here keeps a value changed elsewhere from
		// carrying into this stage.
		Physics.gravity = new Vector3(0,-9.81f,0);

		// The saved value only rises. For example, replaying stage 19 after reaching stage 25
		// leaves 25 stored.
		int Stages = PlayerPrefs.GetInt("Stages");
		if (Stages < 19) {
			PlayerPrefs.SetInt("Stages", 19);
		}
	}

	void Update () {
	
	}
	void ClearFlug(){
		GameObject Slidedoorz = GameObject.Find("Slidedoor");
		GameObject DoorRotatez = GameObject.Find("DoorRotate");
		// Clear needs both the hinge turned past 100 degrees (Dooor turns it to 110) and the slide
		// at local x 1.58 or beyond. It then sends StageClear with "LoadStage20" as its argument.
		if (DoorRotatez.transform.localEulerAngles.y > 100) {
			if (Slidedoorz.transform.localPosition.x >= 1.58f) {
				GameObject.Find ("UIEventHandler").SendMessage ("StageClear", "LoadStage20");
			}
		}
	}
	void Dooor(){
		GameObject Slidedoorz = GameObject.Find("Slidedoor");
		// The slide must be dragged to local x 1.86 before the hinged door can open.
		if (Slidedoorz.transform.localPosition.x >= 1.86f) {
			if (!DoorOpenFlug) {
				DoorOpenFlug = true;
				// DoorHiraki in Stage19Drug raises the drag lower bound to 0.89, so from now on
				// the slide cannot be dragged below that x.
				GameObject.Find ("Slidedoor").SendMessage ("DoorHiraki");
				GameObject.Find ("SoundManegers").SendMessage ("SE_004");
				GameObject DoorRotate = GameObject.Find ("DoorRotate");
				// DOTween turns the hinge to y 110 over 0.3 s. Because ClearFlug checks for more
				// than 100, it passes only once this turn is nearly done.
				DoorRotate.transform.DORotate (new Vector3 (0f, 110f, 0f), 0.3f);
			}
		}
		else{
			// Once the door is open, clicks made with the slide short of 1.86 stay silent.
			if(!DoorOpenFlug){
				GameObject.Find ("SoundManegers").SendMessage ("SE_005");
			}
		}
	}

	/// <summary>
	/// Toub01 moves Hashira01 one step down: raised goes to middle and middle goes to lowered. At
	/// the lowered end a press moves nothing but still rechecks the pattern. Pairs Toub03/04
	/// through Toub11/12 do the same for pillars 02 to 06.
	/// </summary>
	void Toub01(){
		if(Keyhen01 ==1){
			Keyhen01 =2;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira01z = GameObject.Find("Hashira01");
			// The target y is absolute rather than relative, so repeated or interrupted tweens
			// always settle on one of the three heights.
			Hashira01z.transform.DOLocalMove (new Vector3 (Hashira01z.transform.localPosition.x, -0.23f, Hashira01z.transform.localPosition.z), 0.15f);

		}
		else if(Keyhen01 ==0){
			Keyhen01 =1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira01z = GameObject.Find("Hashira01");
			Hashira01z.transform.DOLocalMove (new Vector3 (Hashira01z.transform.localPosition.x, 0, Hashira01z.transform.localPosition.z), 0.15f);
		}
		Hanbetsu001 ();
	}

	/// <summary>
	/// Mirror of Toub01: middle goes to raised (Keyhen01 0, y 0.23) and lowered goes back to
	/// middle. At the raised end nothing moves.
	/// </summary>
	void Toub02(){
		if(Keyhen01 ==1){
			Keyhen01 =0;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira01z = GameObject.Find("Hashira01");
			Hashira01z.transform.DOLocalMove (new Vector3 (Hashira01z.transform.localPosition.x, 0.23f, Hashira01z.transform.localPosition.z), 0.15f);

		}
		else if(Keyhen01 ==2){
			Keyhen01 =1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira01z = GameObject.Find("Hashira01");
			Hashira01z.transform.DOLocalMove (new Vector3 (Hashira01z.transform.localPosition.x, 0, Hashira01z.transform.localPosition.z), 0.15f);
		}
		Hanbetsu001 ();
	}



	void Toub03(){
		if(Keyhen02 ==1){
			Keyhen02 =2;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira02z = GameObject.Find("Hashira02");
			Hashira02z.transform.DOLocalMove (new Vector3 (Hashira02z.transform.localPosition.x, -0.23f, Hashira02z.transform.localPosition.z), 0.15f);

		}
		else if(Keyhen02 ==0){
			Keyhen02 =1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira02z = GameObject.Find("Hashira02");
			Hashira02z.transform.DOLocalMove (new Vector3 (Hashira02z.transform.localPosition.x, 0, Hashira02z.transform.localPosition.z), 0.15f);
		}
		Hanbetsu001 ();
	}

	void Toub04(){
		if(Keyhen02 ==1){
			Keyhen02 =0;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira02z = GameObject.Find("Hashira02");
			Hashira02z.transform.DOLocalMove (new Vector3 (Hashira02z.transform.localPosition.x, 0.23f, Hashira02z.transform.localPosition.z), 0.15f);

		}
		else if(Keyhen02 ==2){
			Keyhen02 =1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira02z = GameObject.Find("Hashira02");
			Hashira02z.transform.DOLocalMove (new Vector3 (Hashira02z.transform.localPosition.x, 0, Hashira02z.transform.localPosition.z), 0.15f);
		}
		Hanbetsu001 ();
	}



	void Toub05(){
		if(Keyhen03 ==1){
			Keyhen03 =2;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira03z = GameObject.Find("Hashira03");
			Hashira03z.transform.DOLocalMove (new Vector3 (Hashira03z.transform.localPosition.x, -0.23f, Hashira03z.transform.localPosition.z), 0.15f);

		}
		else if(Keyhen03 ==0){
			Keyhen03 =1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira03z = GameObject.Find("Hashira03");
			Hashira03z.transform.DOLocalMove (new Vector3 (Hashira03z.transform.localPosition.x, 0, Hashira03z.transform.localPosition.z), 0.15f);
		}
		Hanbetsu001 ();
	}

	void Toub06(){
		if(Keyhen03 ==1){
			Keyhen03 =0;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira03z = GameObject.Find("Hashira03");
			Hashira03z.transform.DOLocalMove (new Vector3 (Hashira03z.transform.localPosition.x, 0.23f, Hashira03z.transform.localPosition.z), 0.15f);

		}
		else if(Keyhen03 ==2){
			Keyhen03 =1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira03z = GameObject.Find("Hashira03");
			Hashira03z.transform.DOLocalMove (new Vector3 (Hashira03z.transform.localPosition.x, 0, Hashira03z.transform.localPosition.z), 0.15f);
		}
		Hanbetsu001 ();
	}




	void Toub07(){
		if(Keyhen04 ==1){
			Keyhen04 =2;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira04z = GameObject.Find("Hashira04");
			Hashira04z.transform.DOLocalMove (new Vector3 (Hashira04z.transform.localPosition.x, -0.23f, Hashira04z.transform.localPosition.z), 0.15f);

		}
		else if(Keyhen04 ==0){
			Keyhen04 =1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira04z = GameObject.Find("Hashira04");
			Hashira04z.transform.DOLocalMove (new Vector3 (Hashira04z.transform.localPosition.x, 0, Hashira04z.transform.localPosition.z), 0.15f);
		}
		Hanbetsu001 ();
	}

	void Toub08(){
		if(Keyhen04 ==1){
			Keyhen04 =0;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira04z = GameObject.Find("Hashira04");
			Hashira04z.transform.DOLocalMove (new Vector3 (Hashira04z.transform.localPosition.x, 0.23f, Hashira04z.transform.localPosition.z), 0.15f);

		}
		else if(Keyhen04 ==2){
			Keyhen04 =1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira04z = GameObject.Find("Hashira04");
			Hashira04z.transform.DOLocalMove (new Vector3 (Hashira04z.transform.localPosition.x, 0, Hashira04z.transform.localPosition.z), 0.15f);
		}
		Hanbetsu001 ();
	}






	void Toub09(){
		if(Keyhen05 ==1){
			Keyhen05 =2;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira05z = GameObject.Find("Hashira05");
			Hashira05z.transform.DOLocalMove (new Vector3 (Hashira05z.transform.localPosition.x, -0.23f, Hashira05z.transform.localPosition.z), 0.15f);

		}
		else if(Keyhen05 ==0){
			Keyhen05 =1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira05z = GameObject.Find("Hashira05");
			Hashira05z.transform.DOLocalMove (new Vector3 (Hashira05z.transform.localPosition.x, 0, Hashira05z.transform.localPosition.z), 0.15f);
		}
		Hanbetsu001 ();
	}

	void Toub10(){
		if(Keyhen05 ==1){
			Keyhen05 =0;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira05z = GameObject.Find("Hashira05");
			Hashira05z.transform.DOLocalMove (new Vector3 (Hashira05z.transform.localPosition.x, 0.23f, Hashira05z.transform.localPosition.z), 0.15f);

		}
		else if(Keyhen05 ==2){
			Keyhen05 =1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira05z = GameObject.Find("Hashira05");
			Hashira05z.transform.DOLocalMove (new Vector3 (Hashira05z.transform.localPosition.x, 0, Hashira05z.transform.localPosition.z), 0.15f);
		}
		Hanbetsu001 ();
	}




	void Toub11(){
		if(Keyhen06 ==1){
			Keyhen06 =2;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira06z = GameObject.Find("Hashira06");
			Hashira06z.transform.DOLocalMove (new Vector3 (Hashira06z.transform.localPosition.x, -0.23f, Hashira06z.transform.localPosition.z), 0.15f);

		}
		else if(Keyhen06 ==0){
			Keyhen06 =1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira06z = GameObject.Find("Hashira06");
			Hashira06z.transform.DOLocalMove (new Vector3 (Hashira06z.transform.localPosition.x, 0, Hashira06z.transform.localPosition.z), 0.15f);
		}
		Hanbetsu001 ();
	}

	void Toub12(){
		if(Keyhen06 ==1){
			Keyhen06 =0;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira06z = GameObject.Find("Hashira06");
			Hashira06z.transform.DOLocalMove (new Vector3 (Hashira06z.transform.localPosition.x, 0.23f, Hashira06z.transform.localPosition.z), 0.15f);

		}
		else if(Keyhen06 ==2){
			Keyhen06 =1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");
			GameObject Hashira06z = GameObject.Find("Hashira06");
			Hashira06z.transform.DOLocalMove (new Vector3 (Hashira06z.transform.localPosition.x, 0, Hashira06z.transform.localPosition.z), 0.15f);
		}
		Hanbetsu001 ();
	}



	/// <summary>
	/// Nested checks require exactly Keyhen 0, 2, 0, 0, 2, 0; any other combination does nothing.
	/// For example, from the start state, pressing Toub02, Toub03, Toub06, Toub08, Toub09 and
	/// Toub12 once each gives 0, 2, 0, 0, 2, 0 and matches.
	/// </summary>
	void Hanbetsu001(){
		if(Keyhen01 ==0){
			
			if(Keyhen02 ==2){
					
				if (Keyhen03 == 0) {

					if (Keyhen04 == 0) {
				
						if (Keyhen05 == 2) {
						
							if (Keyhen06 == 0) {

								GameObject.Find ("SoundManegers").SendMessage ("SE_004");
								// Removes Toubs01 and makes Toub21 clickable by turning on its
								// BoxCollider. The signal's material is set to a dark green.
								Destroy (GameObject.Find ("Toubs01"));
								GameObject.Find ("Toub21").GetComponent<BoxCollider> ().enabled = true;
								GameObject minisignal01z = GameObject.Find("minisignal01");
								minisignal01z.GetComponent<Renderer> ().material.color = new Color (0.2f, 0.4f, 0, 1);

							}
						}	
					}
				}

			}
		}
	}

	/// <summary>
	/// Turns Kaitenz to y -90 in 0.7 s and destroys the Toub21 object. Toub21Chien is invoked after
	/// the same 0.7 s, so it starts as this turn ends.
	/// </summary>
	void Toub21(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_006");
		GameObject Kaitenz = GameObject.Find ("Kaitenz");
		Kaitenz.transform.DORotate (new Vector3 (0, -90, 0), 0.7f);
		Destroy (GameObject.Find ("Toub21"));
		Invoke ("Toub21Chien", 0.7f);
	}

	void Toub21Chien(){
		GameObject Kaitenz = GameObject.Find ("Kaitenz");
		// Eases Kaitenz back to -85 over 10 s. Meanwhile it enables Toub22's collider and removes
		// ClickBlocker, so the next step can take clicks.
		Kaitenz.transform.DORotate (new Vector3 (0, -85, 0), 10f);
		GameObject.Find ("SoundManegers").SendMessage ("SE_011");
		GameObject.Find ("Toub22").GetComponent<BoxCollider> ().enabled = true;
		Destroy (GameObject.Find ("ClickBlocker"));
	}





	/// <summary>
	/// Neji001 to Neji003 each remove one screw only while Item01 is selected (state 2); otherwise
	/// the click is ignored.
	/// </summary>
	void Neji001(){
		if (Item01 == 2) {
			nejihazushihen = nejihazushihen +1 ;
			GameObject.Find ("SoundManegers").SendMessage ("SE_014");
			Destroy (GameObject.Find ("Neji001"));
			// Spawns the nejiochisan2 prefab from Resources at a fixed world point. The three
			// methods differ only in its y: 1, 0.75 and 0.5.
			GameObject nejiochisan2prds = (GameObject)Resources.Load ("nejiochisan2");
			Instantiate (nejiochisan2prds, new Vector3 (1.36f, 1f, 2.865f), Quaternion.identity);
			nejihantei ();
		}
	}

	void Neji002(){
		if (Item01 == 2) {
			nejihazushihen = nejihazushihen +1 ;
			GameObject.Find ("SoundManegers").SendMessage ("SE_014");
			Destroy (GameObject.Find ("Neji002"));
			GameObject nejiochisan2prds = (GameObject)Resources.Load ("nejiochisan2");
			Instantiate (nejiochisan2prds, new Vector3 (1.36f, 0.75f, 2.865f), Quaternion.identity);
			nejihantei ();
		}
	}
	void Neji003(){
		if (Item01 == 2) {
			nejihazushihen = nejihazushihen +1 ;
			GameObject.Find ("SoundManegers").SendMessage ("SE_014");
			Destroy (GameObject.Find ("Neji003"));
			GameObject nejiochisan2prds = (GameObject)Resources.Load ("nejiochisan2");
			Instantiate (nejiochisan2prds, new Vector3 (1.36f, 0.5f, 2.865f), Quaternion.identity);
			nejihantei ();
		}
	}

	void nejihantei(){
		// Fires only when the count is exactly 3, so the unlock happens once as the third screw
		// comes out. Nejihazuahi enables dragging in Stage19Drug.
		if (nejihazushihen ==3){
			
			Destroy(GameObject.Find("Toub22"));
			GameObject.Find("Slidedoor").SendMessage ("Nejihazuahi");
		}
	}
	void Slidedoor(){
		// Clicking the slide before all three screws are out plays the locked sound.
		if (nejihazushihen < 3) {
			GameObject.Find ("SoundManegers").SendMessage ("SE_011");
		}

	}










	//ボタンをタッチ ここから
	void Toub20(){
		// Toub20 and Toub22 move the main camera to fixed viewpoints over 0.5 s. YajiActive is
		// invoked 0.3 s in, so UIEventHandler receives it partway through the move.
		GameObject.Find ("SoundManegers").SendMessage ("SE_001");
		GameObject maincamera = GameObject.Find ("MainCamera");
		maincamera.transform.DOLocalMove (new Vector3 (0f, 1.5f, -3.2f), 0.5f);
		maincamera.transform.DORotate (new Vector3 (-30f, 0, 0f), 0.5f);
		Invoke("YajiActive", 0.3f);
	}
	void Toub22(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_001");
		GameObject maincamera = GameObject.Find ("MainCamera");
		maincamera.transform.DOLocalMove (new Vector3 (0.7f, 1.5f, 0.55f), 0.5f);
		maincamera.transform.DORotate (new Vector3 (20f, 20, 0f), 0.5f);
		Invoke("YajiActive", 0.3f);
	}
	void YajiActive(){
		GameObject.Find ("UIEventHandler").SendMessage("YajiActive");

	}
	//ボタンをタッチ ここまで



	//道具選択 ここから
	public void ItemSelect01(){
		// Selecting an item first clears every other selection via Sentakukaijyo, then marks this
		// one and swaps its sprite with ChangeSp02. Pressing an already selected item only
		// deselects it. ItemSelect02, 04 and 05 follow the same pattern.
		if(Item01 == 1){
			Sentakukaijyo ();
			Item01 =2;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find("Item01").SendMessage ("ChangeSp02");					
		}
		else if(Item01 == 2){
			Item01 =1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find("Item01").SendMessage ("ChangeSp01");
		}
	}
	public void ItemSelect02(){
		if(Item02 == 1){
			Sentakukaijyo ();
			Item02 =2;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find("Item02").SendMessage ("ChangeSp02");					
		}
		else if(Item02 == 2){
			Item02 =1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find("Item02").SendMessage ("ChangeSp01");
		}
	}



	public void ItemSelect04(){
		if(Item04 == 1){
			Sentakukaijyo ();
			Item04 =2;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find("Item04").SendMessage ("ChangeSp02");					
		}
		else if(Item04 == 2){
			Item04 =1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find("Item04").SendMessage ("ChangeSp01");
		}
	}

	public void ItemSelect05(){
		if(Item05 == 1){
			Sentakukaijyo ();
			Item05 =2;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find("Item05").SendMessage ("ChangeSp02");					
		}
		else if(Item05 == 2){
			Item05 =1;
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find("Item05").SendMessage ("ChangeSp01");
		}
	}






		/// <summary>
		/// Resets each selected item to state 1 and its sprite to ChangeSp01 without sound; the
		/// callers play SE_001 themselves.
		/// </summary>
		void Sentakukaijyo(){
			if (Item01 == 2) {
				Item01 = 1;
				GameObject.Find ("Item01").SendMessage ("ChangeSp01");
		}
			if (Item02 == 2) {
				Item02 = 1;
				GameObject.Find ("Item02").SendMessage ("ChangeSp01");
		}
			if (Item04 == 2) {
				Item04 = 1;
				GameObject.Find ("Item04").SendMessage ("ChangeSp01");
			}
			if (Item05 == 2) {
				Item05 = 1;
				GameObject.Find ("Item05").SendMessage ("ChangeSp01");
		}
	}

}
