/*
 * Runs the stage's puzzle state in private fields, through parameterless methods that are mostly
 * not called inside the class and so are entered from outside by name; ACd01 and ACd02 match the
 * messages Stage40Drag01 sends. The handler flag, set by ACd01 and cleared by ACd02, gates nearly
 * every action. Items move from state 1 (idle) to 2 (selected) to 3 (spent), and only one can be
 * selected at a time. Placing items in the Toub boxes enables the digit buttons, whose combination
 * sets UnRockFlug. Dooor then opens the door, and ClearFlug reports the clear once the door has
 * turned past 100 degrees.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Stage40 : MonoBehaviour {

	/// <summary>
	/// Set only by BtnHantei when all four digits match and cleared on any other combination; Dooor
	/// opens the door only while it is true.
	/// </summary>
	bool UnRockFlug;
	/// <summary>
	/// Latches the door open so the sound, rotation and collider changes in Dooor happen once.
	/// </summary>
	bool DoorOpenFlug;
	/// <summary>
	/// Per-item state: 1 idle, 2 selected, 3 spent; ItemSelect toggles 1 and 2, and using the item
	/// sets 3, which no later call accepts.
	/// </summary>
	int Item01= 1;
	int Item02= 1;
	int Item03= 1;
	int Item04= 1;
	int Item05;
	/// <summary>
	/// While false, the boxes, buttons, door, tape, clear check and slide-door sounds all ignore
	/// their calls.
	/// </summary>
	bool handler;
	/// <summary>
	/// Set when an item is placed in Toub01, Toub02 or Toub03; 01 enables Btn01 and Btn02, 03
	/// enables Btn03 and Btn04, and 02 is required by the door, tape and clear checks.
	/// </summary>
	bool gasukeshi01;
	bool gasukeshi02;
	bool gasukeshi03;

	/// <summary>
	/// Current digit per button, 0 to 9, starting at 1.
	/// </summary>
	int btnhen01= 1;
	int btnhen02= 1;
	int btnhen03= 1;
	int btnhen04= 1;

	// Use this for initialization
	void Start () {

		// Physics.gravity is global and outlives scene loads, so this puts it back to the standard
		// downward value on entry.
		Physics.gravity = new Vector3 (0, -9.81f, 0);		//重力調整

		//クリア時の更新処理
		int Stages = PlayerPrefs.GetInt("Stages");	//Stages変数にいれてる
		// Progress is only raised: a stored 12, or the 0 GetInt returns for a missing key, becomes
		// 40, while 45 stays 45.
		if (Stages < 40) {
			PlayerPrefs.SetInt ("Stages", 40);
		}
	}

	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Needs the same slide-door and flag conditions as Dooor plus a turned door; it does not test
	/// UnRockFlug, relying on the door angle, which in this class only changes in Dooor after
	/// unlocking.
	/// </summary>
	void ClearFlug () {

		// The gate below requires the three slide doors at world x below -1.92, x above 1.94 and y
		// above 1.72; Dooor and TapeCut repeat it exactly.
		GameObject Slidedoor02 = GameObject.Find ("Slidedoor02");
		GameObject Slidedoor03 = GameObject.Find ("Slidedoor03");
		GameObject Slidedoor04 = GameObject.Find ("Slidedoor04");


		//ロック解除した時脱出判定
		if (Slidedoor02.transform.position.x < -1.92f) {
			if (Slidedoor03.transform.position.x > 1.94f) {
				if (Slidedoor04.transform.position.y > 1.72f) {
					if (gasukeshi02) {
						if (handler) {
							
							// Dooor tweens the door to 110 degrees over 0.3 s, so this passes only
							// once the tween is past 100, not at the moment Dooor is called.
							GameObject DoorRotate = GameObject.Find ("DoorRotate");

							//ドアが開いた時脱出判定
							if (DoorRotate.transform.localEulerAngles.y > 100) {
								GameObject.Find ("UIEventHandler").SendMessage ("StageClear", "Ending");
							}

						}
					}
				}
			}
		}

	}


	/// <summary>
	/// With the slide doors and flags in place, a correct code opens the door once, and a wrong
	/// code plays SE_005 instead.
	/// </summary>
	void Dooor () {

		GameObject Slidedoor02 = GameObject.Find ("Slidedoor02");
		GameObject Slidedoor03 = GameObject.Find ("Slidedoor03");
		GameObject Slidedoor04 = GameObject.Find ("Slidedoor04");

		//スライドドアが通り場所にあった時
		if (Slidedoor02.transform.position.x < -1.92f) {
			if (Slidedoor03.transform.position.x > 1.94f) {
				if (Slidedoor04.transform.position.y > 1.72f) {
					if (gasukeshi02) {
						if (handler) {
							//ボタンが解除出来ていた時
							if (UnRockFlug) {

								// After opening, further calls do nothing, so the sound and tween
								// never restart.
								if (DoorOpenFlug == false) {

									DoorOpenFlug = true;

									GameObject.Find ("SoundManegers").SendMessage ("SE_004");

									GameObject DoorRotate = GameObject.Find ("DoorRotate");
									// Rotates to an absolute 110 degrees on y, so repeated or late
									// calls cannot overshoot.
									DoorRotate.transform.DORotate (new Vector3 (0f, 110f, 0f), 0.3f);

									GameObject Btn01 = GameObject.Find ("Btn01");
									Btn01.GetComponent<BoxCollider> ().enabled = false;
									GameObject Btn02 = GameObject.Find ("Btn02");
									Btn02.GetComponent<BoxCollider> ().enabled = false;
									GameObject Btn03 = GameObject.Find ("Btn03");
									Btn03.GetComponent<BoxCollider> ().enabled = false;
									GameObject Btn04 = GameObject.Find ("Btn04");
									Btn04.GetComponent<BoxCollider> ().enabled = false;


								}

							} else {
								GameObject.Find ("SoundManegers").SendMessage ("SE_005");
							}
						}
					}
				}
			}
		}

	}

	/// <summary>
	/// Spends item 4 when it is selected and the slide-door gate passes: the tape fades over 1 s,
	/// Fire003 spawns at (0, 1, 3.5), and the collider goes off 0.8 s later. Unlike Dooor, no code
	/// is needed.
	/// </summary>
	void TapeCut () {
		
		GameObject Slidedoor02 = GameObject.Find ("Slidedoor02");
		GameObject Slidedoor03 = GameObject.Find ("Slidedoor03");
		GameObject Slidedoor04 = GameObject.Find ("Slidedoor04");

		//スライドドアが通り場所にあった時
		if (Slidedoor02.transform.position.x < -1.92f) {
			if (Slidedoor03.transform.position.x > 1.94f) {
				if (Slidedoor04.transform.position.y > 1.72f) {
					if (gasukeshi02) {
						if (handler) {
							// Setting state 3 right away makes a second call a no-op.
							if (Item04 == 2) {

								Item04 = 3;
								GameObject.Find ("Item04").SendMessage ("ChangeSp03");

								GameObject.Find ("SoundManegers").SendMessage ("SE_007");

								GameObject TapeCut = GameObject.Find ("TapeCut");
								TapeCut.GetComponent<Renderer> ().material.DOFade (0,1);

								// Resources.Load returns a plain Object, hence the cast; the
								// prefab must lie under a Resources folder.
								GameObject fire = (GameObject)Resources.Load ("Fire003");
								Instantiate (fire, new Vector3 (0, 1f, 3.5f), Quaternion.identity);
								Invoke ("TapeCutChi", 0.8f);

							}
						}
					}
				}
			}
		}

	}

	/// <summary>
	/// Reached only through the Invoke string in TapeCut, so a rename must change that string too.
	/// </summary>
	void TapeCutChi () {
		GameObject TapeCut = GameObject.Find ("TapeCut");
		TapeCut.GetComponent<BoxCollider> ().enabled = false;
	}

	void Slidedoor02 () {
		if (handler) {
			GameObject.Find ("SoundManegers").SendMessage ("SE_011");
		}
	}
	void Slidedoor03 () {
		if (handler) {
			GameObject.Find ("SoundManegers").SendMessage ("SE_011");
		}
	}
	void Slidedoor04 () {
		if (handler) {
			GameObject.Find ("SoundManegers").SendMessage ("SE_011");
		}
	}

	/// <summary>
	/// Stage40Drag01 sends ACd01 on release below y -1.2 and ACd02 otherwise.
	/// </summary>
	void ACd01 () {
		handler = true;
	}
	void ACd02 () {
		handler = false;
	}

	//ボックス微調整
	void Slideboxs () {

		// Each accepted call nudges Slideboxs 0.1 right in local x and forces local z to 0.6, with
		// no upper limit.
		if (handler) {
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");

			GameObject Slideboxs = GameObject.Find ("Slideboxs");

			//移動
			Slideboxs.transform.DOLocalMove (new Vector3 (Slideboxs.transform.localPosition.x + 0.1f, Slideboxs.transform.localPosition.y, 0.6f), 0.1f);

			// The test reads the position from before this call's 0.1 s tween finishes, so it lags
			// one step: from x 1.0, the fifth call sees 1.4 and enables Toub03's collider.
			if (Slideboxs.transform.localPosition.x > 1.35f) {
				GameObject Toub03 = GameObject.Find ("Toub03");
				Toub03.GetComponent<BoxCollider> ().enabled = true;
			}
		}

	}

	/// <summary>
	/// Mirror of Slideboxs: moves left by 0.1 and enables Toub01's collider once local x reads
	/// below -1.35.
	/// </summary>
	void Slideboxs2 () {

		if (handler) {
			GameObject.Find ("SoundManegers").SendMessage ("SE_006");

			GameObject Slideboxs = GameObject.Find ("Slideboxs2");

			//移動
			Slideboxs.transform.DOLocalMove (new Vector3 (Slideboxs.transform.localPosition.x - 0.1f, Slideboxs.transform.localPosition.y, 0.6f), 0.1f);

			if (Slideboxs.transform.localPosition.x < -1.35f) {
				GameObject Toub01 = GameObject.Find ("Toub01");
				Toub01.GetComponent<BoxCollider> ().enabled = true;
			}
		}

	}

	//ボックス1-1
	void Toub01 () {

		if (handler) {
			// Items are checked in order 1, 2, 3, but only one can be in state 2, so the selected
			// one wins; item 4 is never accepted here.
			if (Item01 == 2) {

				// Spends the item and parks its object in this box at x -1.1, Driber at y 0.1 and
				// the others at y 0, then destroys the Toub01 object.
				Item01 = 3;
				GameObject.Find ("Item01").SendMessage ("ChangeSp03");
				GameObject.Find ("SoundManegers").SendMessage ("SE_006");

				GameObject Driber = GameObject.Find ("Driber");
				Driber.transform.position = new Vector3 (-1.1f, 0.1f, 1.5f);
				gasukeshi01 = true;
				Destroy (GameObject.Find ("Toub01"));
				
			} else if (Item02 == 2) {

				Item02 = 3;
				GameObject.Find ("Item02").SendMessage ("ChangeSp03");
				GameObject.Find ("SoundManegers").SendMessage ("SE_006");

				GameObject Futa = GameObject.Find ("Futa");
				Futa.transform.position = new Vector3 (-1.1f, 0f, 1.5f);
				gasukeshi01 = true;
				Destroy (GameObject.Find ("Toub01"));
				
			}  else if (Item03 == 2) {

				Item03 = 3;
				GameObject.Find ("Item03").SendMessage ("ChangeSp03");
				GameObject.Find ("SoundManegers").SendMessage ("SE_006");

				GameObject Sankakucoon = GameObject.Find ("Sankakucoon");
				Sankakucoon.transform.position = new Vector3 (-1.1f, 0f, 1.5f);
				gasukeshi01 = true;
				Destroy (GameObject.Find ("Toub01"));
				
			} 

		}
	}

	//ボックス1-2
	void Toub02 () {

		// Same as Toub01, but items go to x 0 and gasukeshi02 is set.
		if (handler) {
			if (Item01 == 2) {

				Item01 = 3;
				GameObject.Find ("Item01").SendMessage ("ChangeSp03");
				GameObject.Find ("SoundManegers").SendMessage ("SE_006");

				GameObject Driber = GameObject.Find ("Driber");
				Driber.transform.position = new Vector3 (0f, 0.1f, 1.5f);
				gasukeshi02 = true;
				Destroy (GameObject.Find ("Toub02"));
				
			} else if (Item02 == 2) {

				Item02 = 3;
				GameObject.Find ("Item02").SendMessage ("ChangeSp03");
				GameObject.Find ("SoundManegers").SendMessage ("SE_006");
				
				GameObject Futa = GameObject.Find ("Futa");
				Futa.transform.position = new Vector3 (0f, 0f, 1.5f);
				gasukeshi02 = true;
				Destroy(GameObject.Find ("Toub02"));
				
			}  else if (Item03 == 2) {
				
				Item03 = 3;
				GameObject.Find ("Item03").SendMessage ("ChangeSp03");
				GameObject.Find ("SoundManegers").SendMessage ("SE_006");
				
				GameObject Sankakucoon = GameObject.Find ("Sankakucoon");
				Sankakucoon.transform.position = new Vector3 (0f, 0f, 1.5f);
				gasukeshi02 = true;
				Destroy(GameObject.Find ("Toub02"));
				
			} 

		}
	}

	//ボックス1-3
	void Toub03 () {

		// Same as Toub01 at x 1.1, setting gasukeshi03; Slideboxs enables the Toub03 collider.
		if (handler) {
			if (Item01 == 2) {

				Item01 = 3;
				GameObject.Find ("Item01").SendMessage ("ChangeSp03");
				GameObject.Find ("SoundManegers").SendMessage ("SE_006");

				GameObject Driber = GameObject.Find ("Driber");
				Driber.transform.position = new Vector3 (1.1f, 0.1f, 1.5f);
				gasukeshi03 = true;
				Destroy(GameObject.Find ("Toub03"));
				
			} else if (Item02 == 2) {

				Item02 = 3;
				GameObject.Find ("Item02").SendMessage ("ChangeSp03");
				GameObject.Find ("SoundManegers").SendMessage ("SE_006");
				
				GameObject Futa = GameObject.Find ("Futa");
				Futa.transform.position = new Vector3 (1.1f, 0f, 1.5f);
				gasukeshi03 = true;
				Destroy(GameObject.Find ("Toub03"));
				
			}  else if (Item03 == 2) {
				
				Item03 = 3;
				GameObject.Find ("Item03").SendMessage ("ChangeSp03");
				GameObject.Find ("SoundManegers").SendMessage ("SE_006");
				
				GameObject Sankakucoon = GameObject.Find ("Sankakucoon");
				Sankakucoon.transform.position = new Vector3 (1.1f, 0f, 1.5f);
				gasukeshi03 = true;
				Destroy(GameObject.Find ("Toub03"));
				
			} 

		}
	}

	/// <summary>
	/// Advances the first digit, wrapping 9 to 0, shows it through a ChangeT message to Btn01, then
	/// rechecks the code.
	/// </summary>
	void Btn01 () {

		if (gasukeshi01) {
			if (handler) {

				GameObject.Find ("SoundManegers").SendMessage ("SE_010");

				// From the start value 1, the first press shows 2; a press at 9 gives 10, which
				// becomes 0 below.
				btnhen01++;

				if (btnhen01 == 10) {
					btnhen01 = 0;
				}

				// The chain maps digit d to the message "ChangeT0" + d.
				if (btnhen01 == 0) {
					GameObject Btn01 = GameObject.Find ("Btn01");
					Btn01.SendMessage ("ChangeT00");
				} else if (btnhen01 == 1) {
					GameObject Btn01 = GameObject.Find ("Btn01");
					Btn01.SendMessage ("ChangeT01");
				} else if (btnhen01 == 2) {
					GameObject Btn01 = GameObject.Find ("Btn01");
					Btn01.SendMessage ("ChangeT02");
				} else if (btnhen01 == 3) {
					GameObject Btn01 = GameObject.Find ("Btn01");
					Btn01.SendMessage ("ChangeT03");
				} else if (btnhen01 == 4) {
					GameObject Btn01 = GameObject.Find ("Btn01");
					Btn01.SendMessage ("ChangeT04");
				} else if (btnhen01 == 5) {
					GameObject Btn01 = GameObject.Find ("Btn01");
					Btn01.SendMessage ("ChangeT05");
				} else if (btnhen01 == 6) {
					GameObject Btn01 = GameObject.Find ("Btn01");
					Btn01.SendMessage ("ChangeT06");
				} else if (btnhen01 == 7) {
					GameObject Btn01 = GameObject.Find ("Btn01");
					Btn01.SendMessage ("ChangeT07");
				} else if (btnhen01 == 8) {
					GameObject Btn01 = GameObject.Find ("Btn01");
					Btn01.SendMessage ("ChangeT08");
				} else if (btnhen01 == 9) {
					GameObject Btn01 = GameObject.Find ("Btn01");
					Btn01.SendMessage ("ChangeT09");
				}

				// Every press rechecks the whole code, so moving any digit off the combination
				// locks the door again.
				BtnHantei ();
			}
		}

	}
	//ボタン変化2
	void Btn02 () {

		// Same cycle for the second digit, also gated by gasukeshi01; reaching 0 from 1 takes nine
		// presses.
		if (gasukeshi01) {
			if (handler) {

				GameObject.Find ("SoundManegers").SendMessage ("SE_010");

				btnhen02++;

				if (btnhen02 == 10) {
					btnhen02 = 0;
				}

				if (btnhen02 == 0) {
					GameObject Btn02 = GameObject.Find ("Btn02");
					Btn02.SendMessage ("ChangeT00");
				} else if (btnhen02 == 1) {
					GameObject Btn02 = GameObject.Find ("Btn02");
					Btn02.SendMessage ("ChangeT01");
				} else if (btnhen02 == 2) {
					GameObject Btn02 = GameObject.Find ("Btn02");
					Btn02.SendMessage ("ChangeT02");
				} else if (btnhen02 == 3) {
					GameObject Btn02 = GameObject.Find ("Btn02");
					Btn02.SendMessage ("ChangeT03");
				} else if (btnhen02 == 4) {
					GameObject Btn02 = GameObject.Find ("Btn02");
					Btn02.SendMessage ("ChangeT04");
				} else if (btnhen02 == 5) {
					GameObject Btn02 = GameObject.Find ("Btn02");
					Btn02.SendMessage ("ChangeT05");
				} else if (btnhen02 == 6) {
					GameObject Btn02 = GameObject.Find ("Btn02");
					Btn02.SendMessage ("ChangeT06");
				} else if (btnhen02 == 7) {
					GameObject Btn02 = GameObject.Find ("Btn02");
					Btn02.SendMessage ("ChangeT07");
				} else if (btnhen02 == 8) {
					GameObject Btn02 = GameObject.Find ("Btn02");
					Btn02.SendMessage ("ChangeT08");
				} else if (btnhen02 == 9) {
					GameObject Btn02 = GameObject.Find ("Btn02");
					Btn02.SendMessage ("ChangeT09");
				}

				BtnHantei ();
			}
		}

	}
	//ボタン変化3
	void Btn03 () {

		// Third digit, gated by gasukeshi03; three presses go from 1 to the target 4.
		if (gasukeshi03) {
			if (handler) {

				GameObject.Find ("SoundManegers").SendMessage ("SE_010");

				btnhen03++;

				if (btnhen03 == 10) {
					btnhen03 = 0;
				}

				if (btnhen03 == 0) {
					GameObject Btn03 = GameObject.Find ("Btn03");
					Btn03.SendMessage ("ChangeT00");
				} else if (btnhen03 == 1) {
					GameObject Btn03 = GameObject.Find ("Btn03");
					Btn03.SendMessage ("ChangeT01");
				} else if (btnhen03 == 2) {
					GameObject Btn03 = GameObject.Find ("Btn03");
					Btn03.SendMessage ("ChangeT02");
				} else if (btnhen03 == 3) {
					GameObject Btn03 = GameObject.Find ("Btn03");
					Btn03.SendMessage ("ChangeT03");
				} else if (btnhen03 == 4) {
					GameObject Btn03 = GameObject.Find ("Btn03");
					Btn03.SendMessage ("ChangeT04");
				} else if (btnhen03 == 5) {
					GameObject Btn03 = GameObject.Find ("Btn03");
					Btn03.SendMessage ("ChangeT05");
				} else if (btnhen03 == 6) {
					GameObject Btn03 = GameObject.Find ("Btn03");
					Btn03.SendMessage ("ChangeT06");
				} else if (btnhen03 == 7) {
					GameObject Btn03 = GameObject.Find ("Btn03");
					Btn03.SendMessage ("ChangeT07");
				} else if (btnhen03 == 8) {
					GameObject Btn03 = GameObject.Find ("Btn03");
					Btn03.SendMessage ("ChangeT08");
				} else if (btnhen03 == 9) {
					GameObject Btn03 = GameObject.Find ("Btn03");
					Btn03.SendMessage ("ChangeT09");
				}

				BtnHantei ();
			}
		}

	}
	//ボタン変化4
	void Btn04 () {

		// Fourth digit, gated by gasukeshi03; four presses go from 1 to the target 5.
		if (gasukeshi03) {
			if (handler) {

				GameObject.Find ("SoundManegers").SendMessage ("SE_010");

				btnhen04++;

				if (btnhen04 == 10) {
					btnhen04 = 0;
				}

				if (btnhen04 == 0) {
					GameObject Btn04 = GameObject.Find ("Btn04");
					Btn04.SendMessage ("ChangeT00");
				} else if (btnhen04 == 1) {
					GameObject Btn04 = GameObject.Find ("Btn04");
					Btn04.SendMessage ("ChangeT01");
				} else if (btnhen04 == 2) {
					GameObject Btn04 = GameObject.Find ("Btn04");
					Btn04.SendMessage ("ChangeT02");
				} else if (btnhen04 == 3) {
					GameObject Btn04 = GameObject.Find ("Btn04");
					Btn04.SendMessage ("ChangeT03");
				} else if (btnhen04 == 4) {
					GameObject Btn04 = GameObject.Find ("Btn04");
					Btn04.SendMessage ("ChangeT04");
				} else if (btnhen04 == 5) {
					GameObject Btn04 = GameObject.Find ("Btn04");
					Btn04.SendMessage ("ChangeT05");
				} else if (btnhen04 == 6) {
					GameObject Btn04 = GameObject.Find ("Btn04");
					Btn04.SendMessage ("ChangeT06");
				} else if (btnhen04 == 7) {
					GameObject Btn04 = GameObject.Find ("Btn04");
					Btn04.SendMessage ("ChangeT07");
				} else if (btnhen04 == 8) {
					GameObject Btn04 = GameObject.Find ("Btn04");
					Btn04.SendMessage ("ChangeT08");
				} else if (btnhen04 == 9) {
					GameObject Btn04 = GameObject.Find ("Btn04");
					Btn04.SendMessage ("ChangeT09");
				}

				BtnHantei ();
			}
		}

	}

	//ボタン数字の正解判定
	void BtnHantei () {
		// The code is 9-0-4-5; from the starting 1-1-1-1 that takes 8, 9, 3 and 4 presses.
		if (btnhen01 == 9 && btnhen02 == 0 && btnhen03 == 4 && btnhen04 == 5) {

			GameObject.Find ("SoundManegers").SendMessage ("SE_004");
			GameObject signal01 = GameObject.Find ("signal01");

			// signal01's material turns dark green on a match and red otherwise.
			signal01.GetComponent<Renderer> ().material.color = new Color (0.2f, 0.4f, 0, 1);

			UnRockFlug = true;

		} else {

			GameObject signal01 = GameObject.Find ("signal01");
			signal01.GetComponent<Renderer> ().material.color = new Color (0.8f, 0, 0, 1);
			UnRockFlug = false;

		}
	}

	/// <summary>
	/// Selecting first calls Sentakukaijyo so no other item stays selected; a spent item (state 3)
	/// ignores the call.
	/// </summary>
	public void ItemSelect01 () {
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
	public void ItemSelect02 () {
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
	public void ItemSelect03 () {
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
	public void ItemSelect04 () {
		if (Item04 == 1) {
			Sentakukaijyo ();
			Item04 = 2; 
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item04").SendMessage ("ChangeSp02");
		} else if (Item04 == 2) {
			Item04 = 1; 
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
			GameObject.Find ("Item04").SendMessage ("ChangeSp01");
		}
	}

	/// <summary>
	/// Returns any item in state 2 to state 1 and resets its sprite, leaving idle and spent items
	/// as they are.
	/// </summary>
	void Sentakukaijyo () {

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
		if (Item04 == 2) {
			Item04 = 1; 
			GameObject.Find ("Item04").SendMessage ("ChangeSp01");
		} 

	}

}
