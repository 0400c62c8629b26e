/*
 * Runs a stage where six held buttons slide a ball, Slideball, around a rectangular track. The
 * ball must pass four corner checkpoints in a set order to unlock a door. Each ToubNN sets btnhen
 * and PointerUp clears it, and Update moves the ball only while btnhen is nonzero. Each checkpoint
 * passed in order raises signalhen, recolors that corner's signal and plays a sound; the fourth
 * sets UnRockFlug so that Dooor swings the door open, and ClearFlug sends StageClear once the door
 * has turned past 100 degrees. A separate group of four items toggles between selected and
 * unselected, with at most one selected.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Stage18 : MonoBehaviour {
	/// <summary>
	/// UnRockFlug is set only when the fourth checkpoint is reached; DoorOpenFlug keeps the door
	/// tween and its sound to a single run.
	/// </summary>
	bool UnRockFlug;
	bool DoorOpenFlug;
	/// <summary>
	/// Item states are 1 for unselected and 2 for selected.
	/// </summary>
	int Item01 = 1;
	int Item02 = 1;
	int Item03 = 0;
	int Item04 = 1;
	int Item05 = 1;
	/// <summary>
	/// btnhen is 0 when no button is held, or 1 to 6 for the held button, matching Toub01 to
	/// Toub06.
	/// </summary>
	int btnhen = 0;
	/// <summary>
	/// signalhen counts checkpoints passed in order, from 0 to 4; each check below fires only at
	/// its own count, so an out-of-order corner does nothing.
	/// </summary>
	int signalhen = 0;


	// Use this for initialization
	void Start () {
		// Resets gravity to the standard downward value for this scene.
		Physics.gravity = new Vector3(0, -9.81f, 0);
		//現在のデータの退避
		int Stages = PlayerPrefs.GetInt("Stages");
		// The saved value is only ever raised: a stored 17 becomes 18, and a stored 20 stays 20. A
		// missing key reads as 0.
		if (Stages < 18){
			PlayerPrefs.SetInt ("Stages", 18);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		// Button 1 moves the ball up the left column, from y 1 to y 2.85.
		if (btnhen == 1) {
			GameObject Slideball = GameObject.Find ("Slideball");
				// These exact float comparisons work because every stop below writes the exact
				// coordinate back. This keeps the ball on one track segment, so it can only turn
				// at a snapped corner.
				if (Slideball.transform.localPosition.x == -1.9f) {
					Slideball.transform.localPosition += new Vector3 (0, 1.5f * Time.deltaTime, 0);
					// At 1.5 units per second, climbing from y 1 to y 2.85 takes about 1.23
					// seconds.
					if (Slideball.transform.localPosition.y >= 2.85f) {
					// First checkpoint, at the top-left corner.
					if (signalhen == 0) {
						signalhen +=1;
						GameObject.Find ("SoundManegers").SendMessage ("SE_004");
						GameObject signal01 = GameObject.Find ("signal01");
						signal01.GetComponent<Renderer> ().material.color = new Color (0.2f, 0.4f, 0,1);
					}
						Slideball.transform.localPosition = new Vector3 (-1.9f, 2.85f, 2.97f);
					}
				}
		} else if (btnhen == 2) {
			// Button 2 moves the ball down the left column, stopping at y 1; no checkpoint is tied
			// to this move.
			GameObject Slideball = GameObject.Find ("Slideball");
			if (Slideball.transform.localPosition.x == -1.9f) {
				Slideball.transform.localPosition -= new Vector3 (0, 1.5f * Time.deltaTime, 0);
				if (Slideball.transform.localPosition.y <= 1f) {
					Slideball.transform.localPosition = new Vector3 (-1.9f, 1f, 2.97f);
				}
			}
		} else if (btnhen == 3) {
			// Button 3 moves the ball left along the top row (y 2.85) or the bottom row (y 0.45),
			// depending on which row it is on.
			GameObject Slideball = GameObject.Find ("Slideball");
			if (Slideball.transform.localPosition.y == 2.85f) {
				Slideball.transform.localPosition -= new Vector3 (1.5f * Time.deltaTime, 0,0);
				if (Slideball.transform.localPosition.x <= -1.9f) {
					Slideball.transform.localPosition = new Vector3 (-1.9f , 2.85f, 2.97f);
				}
			} else if (Slideball.transform.localPosition.y == 0.45f) {
				// The bottom row stops at x 0.8 rather than -1.9, so the ball can never come back
				// down into the left column this way.
				Slideball.transform.localPosition -= new Vector3 (1.5f * Time.deltaTime, 0,0);
				if (Slideball.transform.localPosition.x <= 0.8f) {
					// Fourth and last checkpoint, which unlocks the door.
					if (signalhen == 3) {
						signalhen +=1;
						UnRockFlug = true;
						GameObject.Find ("SoundManegers").SendMessage ("SE_004");
						GameObject signal04 = GameObject.Find ("signal04");
						signal04.GetComponent<Renderer> ().material.color = new Color (0.2f, 0.4f, 0,1);
					}
					Slideball.transform.localPosition = new Vector3 (0.8f, 0.45f, 2.97f);
				}
			}
		} else if (btnhen == 4) {
			// Button 4 moves the ball right along either row, up to x 1.9.
			GameObject Slideball = GameObject.Find ("Slideball");
			if (Slideball.transform.localPosition.y == 2.85f) {
				Slideball.transform.localPosition += new Vector3 (1.5f * Time.deltaTime, 0,0);
				if (Slideball.transform.localPosition.x >= 1.9f) {
					// Second checkpoint, at the top-right corner; it counts only when reached
					// along the top row.
					if (signalhen == 1) {
						signalhen +=1;
						GameObject.Find ("SoundManegers").SendMessage ("SE_004");
						GameObject signal02 = GameObject.Find ("signal02");
						signal02.GetComponent<Renderer> ().material.color = new Color (0.2f, 0.4f, 0,1);
					}
					Slideball.transform.localPosition = new Vector3 (1.9f, 2.85f, 2.97f);
				}
			} else if (Slideball.transform.localPosition.y == 0.45f) {
				Slideball.transform.localPosition += new Vector3 (1.5f * Time.deltaTime, 0,0);
				if (Slideball.transform.localPosition.x >= 1.9f) {
					Slideball.transform.localPosition = new Vector3 (1.9f , 0.45f, 2.97f);
				}
			}
		} else if (btnhen == 5) {
			// Button 5 moves the ball up the right column to y 2.85.
			GameObject Slideball = GameObject.Find ("Slideball");
			if (Slideball.transform.localPosition.x == 1.9f) {
				Slideball.transform.localPosition += new Vector3 (0, 1.5f * Time.deltaTime, 0);
				if (Slideball.transform.localPosition.y >= 2.85f) {
					Slideball.transform.localPosition = new Vector3 (1.9f, 2.85f, 2.97f);
				}
			}
		} else if (btnhen == 6) {
			// Button 6 moves the ball down the right column to y 0.45, the height of the bottom
			// row, so that button 3 can then move it left.
			GameObject Slideball = GameObject.Find ("Slideball");
			if (Slideball.transform.localPosition.x == 1.9f) {
				Slideball.transform.localPosition -= new Vector3 (0, 1.5f * Time.deltaTime, 0);
				if (Slideball.transform.localPosition.y <= 0.45f) {
					// Third checkpoint, at the bottom-right corner.
					if (signalhen == 2) {
						signalhen +=1;
						GameObject.Find ("SoundManegers").SendMessage ("SE_004");
						GameObject signal03 = GameObject.Find ("signal03");
						signal03.GetComponent<Renderer> ().material.color = new Color (0.2f, 0.4f, 0,1);
					}
					Slideball.transform.localPosition = new Vector3 (1.9f, 0.45f, 2.97f);
				}
			}
		}
	}
	/// <summary>
	/// The door tweens to 110 degrees, so this check passes only once the open rotation is nearly
	/// done; before that, a call does nothing.
	/// </summary>
	private void ClearFlug () {
		GameObject DoorRotate = GameObject.Find ("DoorRotate");
		if (DoorRotate.transform.localEulerAngles.y > 100) {
			GameObject.Find("UIEventHandler").SendMessage("StageClear","LoadStage19");
		}
	}
	/// <summary>
	/// Before unlock, each call only plays SE_005. After unlock, the first call opens the door over
	/// 0.3 seconds, and later calls do nothing.
	/// </summary>
	private void Dooor () {
		if (UnRockFlug) {
			if (!DoorOpenFlug) {
				DoorOpenFlug = true;
				GameObject.Find ("SoundManegers").SendMessage ("SE_004");
				GameObject DoorRotate = GameObject.Find ("DoorRotate");
				DoorRotate.transform.DORotate (new Vector3 (0, 110, 0), 0.3f);
			}
		} else {
			GameObject.Find ("SoundManegers").SendMessage ("SE_005");
		}
	}

	/// <summary>
	/// Each ToubNN press picks the ball's direction and sinks its button to local y -0.07. It stays
	/// pressed until PointerUp.
	/// </summary>
	private void Toub01 () {
		btnhen = 1;
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		GameObject btn = GameObject.Find ("btnfb001");
		btn.transform.DOLocalMove (new Vector3 (btn.transform.localPosition.x, -0.07f, btn.transform.localPosition.z), 0.05f);
	}
	private void Toub02 () {
		btnhen = 2;
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		GameObject btn = GameObject.Find ("btnfb002");
		btn.transform.DOLocalMove (new Vector3 (btn.transform.localPosition.x, -0.07f, btn.transform.localPosition.z), 0.05f);
	}
	private void Toub03 () {
		btnhen = 3;
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		GameObject btn = GameObject.Find ("btnfb003");
		btn.transform.DOLocalMove (new Vector3 (btn.transform.localPosition.x, -0.07f, btn.transform.localPosition.z), 0.05f);
	}
	private void Toub04 () {
		btnhen = 4;
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		GameObject btn = GameObject.Find ("btnfb004");
		btn.transform.DOLocalMove (new Vector3 (btn.transform.localPosition.x, -0.07f, btn.transform.localPosition.z), 0.05f);
	}
	private void Toub05 () {
		btnhen = 5;
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		GameObject btn = GameObject.Find ("btnfb005");
		btn.transform.DOLocalMove (new Vector3 (btn.transform.localPosition.x, -0.07f, btn.transform.localPosition.z), 0.05f);
	}
	private void Toub06 () {
		btnhen = 6;
		GameObject.Find ("SoundManegers").SendMessage ("SE_010");
		GameObject btn = GameObject.Find ("btnfb006");
		btn.transform.DOLocalMove (new Vector3 (btn.transform.localPosition.x, -0.07f, btn.transform.localPosition.z), 0.05f);
	}
	/// <summary>
	/// Releasing any button stops the ball wherever it is, because Update skips every move when
	/// btnhen is 0. All six buttons are raised back to y 0, not only the pressed one.
	/// </summary>
	private void PointerUp () {
		btnhen = 0;
		GameObject btn001 = GameObject.Find ("btnfb001");
		btn001.transform.DOLocalMove (new Vector3 (btn001.transform.localPosition.x, 0f, btn001.transform.localPosition.z), 0.05f);
		GameObject btn002 = GameObject.Find ("btnfb002");
		btn002.transform.DOLocalMove (new Vector3 (btn002.transform.localPosition.x, 0f, btn002.transform.localPosition.z), 0.05f);
		GameObject btn003 = GameObject.Find ("btnfb003");
		btn003.transform.DOLocalMove (new Vector3 (btn003.transform.localPosition.x, 0f, btn003.transform.localPosition.z), 0.05f);
		GameObject btn004 = GameObject.Find ("btnfb004");
		btn004.transform.DOLocalMove (new Vector3 (btn004.transform.localPosition.x, 0f, btn004.transform.localPosition.z), 0.05f);
		GameObject btn005 = GameObject.Find ("btnfb005");
		btn005.transform.DOLocalMove (new Vector3 (btn005.transform.localPosition.x, 0f, btn005.transform.localPosition.z), 0.05f);
		GameObject btn006 = GameObject.Find ("btnfb006");
		btn006.transform.DOLocalMove (new Vector3 (btn006.transform.localPosition.x, 0f, btn006.transform.localPosition.z), 0.05f);
	}

		/// <summary>
		/// Selecting first clears every other selection, so at most one of items 01, 02, 04 and 05
		/// is selected. Tapping the item that is already selected deselects it.
		/// </summary>
		public void ItemSelect01 (){
			if (Item01 == 1) {
				Sentakukaijyo();
				Item01 = 2;
				GameObject.Find ("SoundManegers").SendMessage ("SE_001");
				GameObject.Find ("Item01").SendMessage ("ChangeSp02");
			} else if (Item01 == 2) {
				Item01 = 1;
				GameObject.Find ("SoundManegers").SendMessage ("SE_001");
				GameObject.Find ("Item01").SendMessage ("ChangeSp01");
			}

		}		public void ItemSelect02 (){
			if (Item02 == 1) {
				Sentakukaijyo();
				Item02 = 2;
				GameObject.Find ("SoundManegers").SendMessage ("SE_001");
				GameObject.Find ("Item02").SendMessage ("ChangeSp02");
			} else if (Item02 == 2) {
				Item02 = 1;
				GameObject.Find ("SoundManegers").SendMessage ("SE_001");
				GameObject.Find ("Item02").SendMessage ("ChangeSp01");
			}
			
		}		public void ItemSelect04 (){
			if (Item04 == 1) {
				Sentakukaijyo();
				Item04 = 2;
				GameObject.Find ("SoundManegers").SendMessage ("SE_001");
				GameObject.Find ("Item04").SendMessage ("ChangeSp02");
			} else if (Item04 == 2) {
				Item04 = 1;
				GameObject.Find ("SoundManegers").SendMessage ("SE_001");
				GameObject.Find ("Item04").SendMessage ("ChangeSp01");
			}
			
		}		public void ItemSelect05 (){
			if (Item05 == 1) {
				Sentakukaijyo();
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
		/// Resets each selected item to unselected and swaps its sprite back. No sound is played
		/// here, so a selection plays only the one SE_001.
		/// </summary>
		void Sentakukaijyo () {
			if (Item01 == 2) {
				Item01 = 1;
				GameObject.Find ("Item01").SendMessage ("ChangeSp01");
			}			if (Item02 == 2) {
				Item02 = 1;
				GameObject.Find ("Item02").SendMessage ("ChangeSp01");
			}			if (Item04 == 2) {
				Item04 = 1;
				GameObject.Find ("Item04").SendMessage ("ChangeSp01");
			}			if (Item05 == 2) {
				Item05 = 1;
				GameObject.Find ("Item05").SendMessage ("ChangeSp01");
			}			
		}

}
