/*
 * Drives menu navigation from two controller signals. Each call reads left and right from
 * XBikeEventReceiver and turns them into a single one-shot dpad code, then acts on the screen
 * selected by menu_id. Left (code 2) moves focus_index through the current screen's buttons, and
 * Right (code 5) activates the focused button. Every screen also repaints its buttons on each
 * call, enlarging the focused one to 1.1 times and giving it a pulsing gray. Activations swap
 * visible button groups through ShowButts, set menu_id and focus_index together, and call other
 * menu methods such as GoChallenge, InstanCar or SaveOptions. Because dpad_pressed and the pulse
 * depend on successive calls, the method has to run repeatedly, such as once per frame.
 */
using UnityEngine;

public partial class menus : MonoBehaviour
{

    /// <summary>
    /// Reads input once, then runs exactly one branch of the menu_id chain, so a single call can
    /// change screens at most once.
    /// </summary>
    public virtual void DpadControl() {
		int i;
		// Stays 0 unless a new press arrives this call. Only 2 (left) and 5 (right) are assigned
		// from input here, and both are never set in the same call, so one press cannot both move
		// focus and activate.
		int dpad=0;
		float flash;
		Color highlight;
		// Two dim grays for buttons that are not focused: notlight is lighter than deselect, and
		// both are half transparent.
		Color notlight = new Color(0.5f,0.5f,0.5f,0.5f);
		Color deselect = new Color(0.3f,0.3f,0.3f,0.5f);
		
		// Pulse for the focused button. 6.28 times time gives about one full sine cycle per
		// second, so flash swings between 0.4 and 0.6; for example, at time 0.25 the sine of 1.57
		// is about 1, giving 0.6.
		flash = 0.5f + 0.1f * Mathf.Sin(Time.time * 6.28f);
		highlight = new Color(flash,flash,flash,0.5f);
		// Edge detection. A press yields a code only when dpad_pressed is still false, so holding
		// the button produces one event, and releasing both buttons clears the flag for the next
		// press.
		if (XBikeEventReceiver.Left) {
			if (!dpad_pressed) {dpad = 2; dpad_pressed = true;}
		} else if (XBikeEventReceiver.Right) {
			// Right has the same one-shot rule; if both buttons are held, Left wins because it is
			// tested first.
			if (!dpad_pressed) {dpad = 5; dpad_pressed = true;}
		} else {dpad = 0; dpad_pressed = false;}
		
		// main menu, 5 buttons
		if (menu_id == 0) {
			// Every main button is reset to the normal size and dim color first, so only the
			// focused one ends up enlarged and pulsing after the chain below.
			main_butt[0].transform.localScale = new Vector3(0.36f,0.15f,1);
			main_butt[1].transform.localScale = new Vector3(0.36f,0.15f,1);
			main_butt[2].transform.localScale = new Vector3(0.36f,0.15f,1);
			main_butt[3].transform.localScale = new Vector3(0.36f,0.15f,1);
			main_butt[4].transform.localScale = new Vector3(0.36f,0.15f,1);
			main_butt[0].guiTexture.color = deselect;
			main_butt[1].guiTexture.color = deselect;
			main_butt[2].guiTexture.color = deselect;
			main_butt[3].guiTexture.color = deselect;
			main_butt[4].guiTexture.color = notlight;
			// The focused size is 1.1 times normal: 0.36 by 0.15 becomes 0.396 by 0.165.
			if 		(focus_index == 0) {main_butt[0].transform.localScale = new Vector3(0.396f,0.165f,1);
										main_butt[0].guiTexture.color = highlight;}
			else if	(focus_index == 1) {main_butt[1].transform.localScale = new Vector3(0.396f,0.165f,1);
										main_butt[1].guiTexture.color = highlight;}
			else if	(focus_index == 2) {main_butt[2].transform.localScale = new Vector3(0.396f,0.165f,1);
										main_butt[2].guiTexture.color = highlight;}
			else if	(focus_index == 3) {main_butt[3].transform.localScale = new Vector3(0.396f,0.165f,1);
										main_butt[3].guiTexture.color = highlight;}
			else if	(focus_index == 4) {main_butt[4].transform.localScale = new Vector3(0.396f,0.165f,1);
										main_butt[4].guiTexture.color = highlight;}
			// Activation by slot: 0 opens challenge, 1 single race, 2 options, 3 credits and 4 the
			// quit dialog. For the first three, focus_index is set to 0 before the Go method runs.
			if 		(dpad == 5 && focus_index == 0) {menu_sound.Play(); focus_index = 0; GoChallenge();}
			else if	(dpad == 5 && focus_index == 1) {menu_sound.Play(); focus_index = 0; GoSingleRace();}
			else if	(dpad == 5 && focus_index == 2) {menu_sound.Play(); focus_index = 0; GoOptions();}
			else if	(dpad == 5 && focus_index == 3) {menu_sound.Play(); ShowButts(main_butt,false);
									// The credits element at index 1 is placed at y -0.8 when
									// credits open; the credits branch sets the same value again
									// on exit.
									Vector3 position = credits_butt[1].position; position.y = -0.8f; credits_butt[1].position = position;
									// focus_index is left at 3, so returning from credits lands
									// back on the credits entry.
									ShowButts(credits_butt,true); menu_id = 5;}
			else if	(dpad == 5 && focus_index == 4) {menu_sound.Play(); ShowButts(quit_butt,true); menu_id = 4; focus_index = 2;}
			else {
				// Left only moves forward. The wrap turns 4 plus 1, which is 5, back to 0, so
				// focus cycles 0, 1, 2, 3, 4, 0.
				if 		(dpad == 2) {focus_index++; menu_sound.Play();}
				// Guards against a negative focus_index left by another screen, since this branch
				// never decrements it.
				if 		(focus_index < 0) {focus_index = 0;}
				if		(focus_index > 4) {focus_index = 0;}
			}
		
		// Challenge menu
		} else if (menu_id == 2) {
			// Challenge screen buttons are dimmed first, then the focused slot repaints them
			// below.
			challenge_butt[1].guiTexture.color = notlight;
			challenge_butt[2].guiTexture.color = notlight;
			challenge_butt[4].guiTexture.color = notlight;
			challenge_butt[5].guiTexture.color = notlight;
			challenge_butt[1].transform.localScale = new Vector3(0.36f,0.15f,1);
			challenge_butt[2].transform.localScale = new Vector3(0.36f,0.15f,1);
			// Left cycles focus 0, 2, 1, 0. Repainting happens after input handling, so a focus
			// change made here shows on the next call.
			if 		(focus_index == 0) {
				// Buttons 4 and 5 light up together as one control for slot 0; Right on it calls
				// ChallengeRight.
				if (dpad == 5) {menu_sound.Play(); ChallengeRight();}
				if (dpad == 2) {menu_sound.Play(); focus_index = 2;}
				challenge_butt[1].guiTexture.color = notlight;
				challenge_butt[2].guiTexture.color = notlight;
				challenge_butt[4].guiTexture.color = highlight;
				challenge_butt[5].guiTexture.color = highlight;
				challenge_butt[1].transform.localScale = new Vector3(0.36f,0.15f,1);
				challenge_butt[2].transform.localScale = new Vector3(0.36f,0.15f,1);
			} else if 	(focus_index == 1) {
				if (dpad == 5) {menu_sound.Play();
				// Returning to the main menu destroys every dot object in dot_arr, then rebuilds
				// the car with InstanCar for the main screen.
				for (i=0; i<dot_arr.Length; i++) {Destroy(dot_arr[i].gameObject);}
					ShowButts(challenge_butt,false); ShowButts(main_butt,true);
					InstanCar(car_id); menu_id = 0; focus_index = 0;
				}
				if (dpad == 2) {menu_sound.Play(); focus_index = 0;}
				challenge_butt[1].guiTexture.color = highlight;
				challenge_butt[2].guiTexture.color = notlight;
				challenge_butt[4].guiTexture.color = notlight;
				challenge_butt[5].guiTexture.color = notlight;
				challenge_butt[1].transform.localScale = new Vector3(0.396f,0.165f,1);
				challenge_butt[2].transform.localScale = new Vector3(0.36f,0.15f,1);
			} else if 	(focus_index == 2) {
				// A level above ChallengePassed is refused: the negative sound plays and
				// challenge_butt[8] is resized to 0.18 by 0.29 instead of starting the level.
				if (dpad == 5) {if (ChallengeLevel > ChallengePassed) {neg_sound.Play();
					Vector3 scale = challenge_butt[8].localScale; scale.x = 0.18f; scale.y = 0.29f; challenge_butt[8].localScale = scale;
				} else {menu_sound.Play(); SetLevel(challengelist.levels[ChallengeLevel]);
					PlayerPrefs.SetInt("Replay",0); PlayerPrefs.SetInt("ChallengeLevel",ChallengeLevel);
					PlayerPrefs.SetInt("ChallengePassed",ChallengePassed);
					// menu_id 100 matches no branch in this method, so input here does nothing
					// while the scene change is pending.
					Application.LoadLevel(2); menu_id = 100;}
				}
				if (dpad == 2) {menu_sound.Play(); focus_index = 1;}
				challenge_butt[1].guiTexture.color = notlight;
				challenge_butt[2].guiTexture.color = highlight;
				challenge_butt[4].guiTexture.color = notlight;
				challenge_butt[5].guiTexture.color = notlight;
				challenge_butt[1].transform.localScale = new Vector3(0.36f,0.15f,1);
				challenge_butt[2].transform.localScale = new Vector3(0.396f,0.165f,1);
			}
		
		// Car view menu
		} else if (menu_id == 11) {
			// Car view: Left cycles focus 0, 2, 1, 0. Slot 0 steps to the next car, slot 1 goes
			// back and slot 2 continues.
			if 		(focus_index == 0) {
				if (dpad == 5) {menu_sound.Play();
					// The shown car is destroyed before car_id changes. The old car's dot gets
					// dot_tex[0] and the new one gets dot_tex[1], so exactly one dot is marked.
					Destroy(mycar.gameObject);
					((GUITexture)dot_arr[car_id].GetComponent(typeof(GUITexture))).texture = dot_tex[0];
					// The next index comes from CircleIndex, bounded by Cars.Length.
					car_id = CircleIndex(car_id + 1, Cars.Length);
					((GUITexture)dot_arr[car_id].GetComponent(typeof(GUITexture))).texture = dot_tex[1];
					InstanCar(car_id);
					// challenge_butt[8] is enabled when the newly shown car needs more passed
					// challenges than ChallengePassed, and disabled otherwise.
					if (cars_unlock[car_id] > ChallengePassed) {((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = true;
					} else {((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = false;}
				}
				if (dpad == 2) {menu_sound.Play(); focus_index = 2;}
				car_butt[1].guiTexture.color = notlight;
				car_butt[2].guiTexture.color = notlight;
				car_butt[3].guiTexture.color = highlight;
				car_butt[4].guiTexture.color = highlight;
				car_butt[1].transform.localScale = new Vector3(0.36f,0.15f,1);
				car_butt[2].transform.localScale = new Vector3(0.36f,0.15f,1);
			} else if	(focus_index == 1) {
				if (dpad == 5) {menu_sound.Play();
					ShowButts(car_butt,false); ShowButts(main_butt,true);
					for (i=0; i<dot_arr.Length; i++) {Destroy(dot_arr[i].gameObject);}
					// Leaving the car view restores the camera to angles 3, 350, 0 and field of
					// view 35. focus_index 1 lands on the main menu's single-race entry, the one
					// that led here.
					transform.localEulerAngles = new Vector3(3.0f,350.0f,0.0f); transform.camera.fov = 35;
					menu_id = 0; focus_index = 1;
				} else {
					if (dpad == 2) {menu_sound.Play(); focus_index = 0;}
					car_butt[1].guiTexture.color = highlight;
					car_butt[2].guiTexture.color = notlight;
					car_butt[3].guiTexture.color = notlight;
					car_butt[4].guiTexture.color = notlight;
					car_butt[1].transform.localScale = new Vector3(0.396f,0.165f,1);
					car_butt[2].transform.localScale = new Vector3(0.36f,0.15f,1);
				}
			} else if	(focus_index == 2) {
				// A locked car opens the unlock notice screen (menu 14), whose Right returns to
				// this car view. An unlocked car proceeds to GoTracks.
				if (dpad == 5) {if (cars_unlock[car_id] > ChallengePassed) {neg_sound.Play();
						Vector3 scale = challenge_butt[8].localScale; scale.x = 0.18f; scale.y = 0.29f; challenge_butt[8].localScale = scale;
						ShowButts(unlock_butt,true); menu_id = 14;
					} else {menu_sound.Play(); GoTracks(); focus_index = 0;}
				} else {
					if (dpad == 2) {menu_sound.Play(); focus_index = 1;}
					car_butt[1].guiTexture.color = notlight;
					car_butt[2].guiTexture.color = highlight;
					car_butt[3].guiTexture.color = notlight;
					car_butt[4].guiTexture.color = notlight;
					car_butt[1].transform.localScale = new Vector3(0.36f,0.15f,1);
					car_butt[2].transform.localScale = new Vector3(0.396f,0.165f,1);
				}
			}
		
		// Track view menu
		} else if (menu_id == 12) {
			// Track view: Left cycles focus 0, 2, 3, 1, 0. Slot 0 calls TracksRight, slot 1 goes
			// back to cars, slot 2 starts the race and slot 3 opens race setup.
			if 		(focus_index == 0) {
				if (dpad == 5) {menu_sound.Play(); TracksRight();
				}
				if (dpad == 2) {menu_sound.Play(); focus_index = 2;}
				track_butt[1].guiTexture.color = notlight;
				track_butt[2].guiTexture.color = notlight;
				track_butt[3].guiTexture.color = notlight;
				track_butt[4].guiTexture.color = highlight;
				track_butt[5].guiTexture.color = highlight;
				track_butt[1].transform.localScale = new Vector3(0.36f,0.15f,1);
				track_butt[2].transform.localScale = new Vector3(0.36f,0.15f,1);
				track_butt[3].transform.localScale = new Vector3(0.36f,0.15f,1);
			} else if	(focus_index == 1) {
				// GoBackCars handles the screen swap; focus_index 0 puts the car view on its
				// next-car slot.
				if (dpad == 5) {menu_sound.Play(); GoBackCars(); focus_index = 0;
				} else {
					if (dpad == 2) {menu_sound.Play(); focus_index = 0;}
					track_butt[1].guiTexture.color = highlight;
					track_butt[2].guiTexture.color = notlight;
					track_butt[3].guiTexture.color = notlight;
					track_butt[4].guiTexture.color = notlight;
					track_butt[5].guiTexture.color = notlight;
					track_butt[1].transform.localScale = new Vector3(0.396f,0.165f,1);
					track_butt[2].transform.localScale = new Vector3(0.36f,0.15f,1);
					track_butt[3].transform.localScale = new Vector3(0.36f,0.15f,1);
				}
			} else if	(focus_index == 2) {
				// Same lock test as the car view but with tracks_unlock[track_id]. A locked track
				// opens menu 15, whose Right returns here.
				if (dpad == 5) {if (tracks_unlock[track_id] > ChallengePassed) {neg_sound.Play();
						Vector3 scale = challenge_butt[8].localScale; scale.x = 0.18f; scale.y = 0.29f; challenge_butt[8].localScale = scale;
						ShowButts(unlock_butt,true); menu_id = 15;
					} else {menu_sound.Play(); GoStartSingle();}
				} else {
					if (dpad == 2) {menu_sound.Play(); focus_index = 3;}
					track_butt[1].guiTexture.color = notlight;
					track_butt[2].guiTexture.color = highlight;
					track_butt[3].guiTexture.color = notlight;
					track_butt[4].guiTexture.color = notlight;
					track_butt[5].guiTexture.color = notlight;
					track_butt[1].transform.localScale = new Vector3(0.36f,0.15f,1);
					track_butt[2].transform.localScale = new Vector3(0.396f,0.165f,1);
					track_butt[3].transform.localScale = new Vector3(0.36f,0.15f,1);
				}
			} else if	(focus_index == 3) {
				// Setup is blocked for a locked track just like starting the race.
				if (dpad == 5) {if (tracks_unlock[track_id] > ChallengePassed) {neg_sound.Play();
						Vector3 scale = challenge_butt[8].localScale; scale.x = 0.18f; scale.y = 0.29f; challenge_butt[8].localScale = scale;
						ShowButts(unlock_butt,true); menu_id = 15;
					} else {
						menu_sound.Play(); ShowButts(track_butt,false); ShowButts(setup_butt,true);
						// Dots are disabled here rather than destroyed so the setup screen's back
						// action can enable them again.
						for (i=0; i<dot_arr.Length; i++) {((GUITexture)dot_arr[i].GetComponent(typeof(GUITexture))).enabled = false;}
						menu_id = 13; focus_index = 0;
					}
				} else {
					if (dpad == 2) {menu_sound.Play(); focus_index = 1;}
					track_butt[1].guiTexture.color = notlight;
					track_butt[2].guiTexture.color = notlight;
					track_butt[3].guiTexture.color = highlight;
					track_butt[4].guiTexture.color = notlight;
					track_butt[5].guiTexture.color = notlight;
					track_butt[1].transform.localScale = new Vector3(0.36f,0.15f,1);
					track_butt[2].transform.localScale = new Vector3(0.36f,0.15f,1);
					track_butt[3].transform.localScale = new Vector3(0.396f,0.165f,1);
				}
			}
		
		// Setup race menu, n buttons
		} else if (menu_id == 13) {
			// Setup screen: slots 0 to 3 are value rows drawn by setup_butt[7] to [10]. Slot 4 is
			// back (setup_butt[1]) and slot 5 is start (setup_butt[2]).
			setup_butt[1].guiTexture.color = notlight;
			setup_butt[2].guiTexture.color = notlight;
			setup_butt[1].transform.localScale = new Vector3(0.36f,0.15f,1);
			setup_butt[2].transform.localScale = new Vector3(0.36f,0.15f,1);
			// All four row labels are dimmed first. Only a row slot re-highlights one of them, at
			// index focus_index plus 7.
			for (i=7; i<11; i++) {setup_butt[i].guiTexture.color = notlight;}
			
			// Left order is 0, 1, 2, 3, 5, 4, 0. Incrementing 3 gives 4, which is rewritten to 5,
			// and slot 5 moves to 4. Because this step runs before the action chain, the action
			// chain already sees the new focus.
			if (focus_index >= 0 && focus_index <= 3) {
				setup_butt[focus_index+7].guiTexture.color = highlight;
				if (dpad == 2) {menu_sound.Play(); focus_index++;}
				if 		(focus_index < 0) {focus_index = 0;}
				if		(focus_index == 4) {focus_index = 5;}
			} else if (focus_index == 4) {
				if (dpad == 2) {menu_sound.Play(); focus_index = 0;}
			} else if (focus_index == 5) {
				if (dpad == 2) {menu_sound.Play(); focus_index = 4;}
			}
			
			if (focus_index == 0) {
				// Right on a row cycles its value and updates that row's display.
				if (dpad == 5) {menu_sound.Play(); GameLaps++;
					// Laps cycle from 1 to 10: 10 plus 1 wraps to 1.
					if (GameLaps > 10) {GameLaps = 1;}
					((GUIText)setup_butt[3].GetComponent(typeof(GUIText))).text = GameLaps.ToString();
				}
			} else if (focus_index == 1) {
				if (dpad == 5) {menu_sound.Play(); SpeedP++;
					// SpeedP cycles 0 to 3 and indexes setup_speed, so setup_speed needs at least
					// 4 entries.
					if (SpeedP > 3) {SpeedP = 0;}
					((GUITexture)setup_butt[5].GetComponent(typeof(GUITexture))).texture = setup_speed[SpeedP];
				}
			} else if (focus_index == 2) {
				// CarCount cycles 1 to 4, but the text shows CarCount minus 1; for example,
				// CarCount 3 is displayed as 2.
				if (dpad == 5) {menu_sound.Play(); CarCount++;
					if (CarCount > 4) {CarCount = 1;}
					((GUIText)setup_butt[4].GetComponent(typeof(GUIText))).text = (CarCount - 1).ToString();
				}
			} else if (focus_index == 3) {
				// SpeedAI cycles 0 to 2, one value fewer than SpeedP, and uses the same
				// setup_speed textures.
				if (dpad == 5) {menu_sound.Play(); SpeedAI++;
					if (SpeedAI > 2) {SpeedAI = 0;}
					((GUITexture)setup_butt[6].GetComponent(typeof(GUITexture))).texture = setup_speed[SpeedAI];
				}
			} else if (focus_index == 4) {
				// Going back restores the track screen: the dots are re-enabled, track_butt[7]
				// shows the current lap count, and the lock indicator is recomputed for track_id.
				if (dpad == 5) {menu_sound.Play(); ShowButts(setup_butt,false); ShowButts(track_butt,true);
					for (i=0; i<dot_arr.Length; i++) {((GUITexture)dot_arr[i].GetComponent(typeof(GUITexture))).enabled = true;}
					((GUIText)track_butt[7].GetComponent(typeof(GUIText))).text = GameLaps.ToString();
					if (tracks_unlock[track_id] > ChallengePassed) {((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = true;
					} else {((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = false;}
					// focus_index 3 returns to the track screen's setup slot.
					menu_id = 12; focus_index = 3;
				} else {
					setup_butt[1].guiTexture.color = highlight;
					setup_butt[1].transform.localScale = new Vector3(0.396f,0.165f,1);
				}
			} else if (focus_index == 5) {
				// Starting from setup calls the same GoStartSingle as the track screen's start
				// slot.
				if (dpad == 5) {menu_sound.Play();  GoStartSingle();
				} else {
					setup_butt[2].guiTexture.color = highlight;
					setup_butt[2].transform.localScale = new Vector3(0.396f,0.165f,1);
				}
			}
		
		// Unlock track/car menu, 1 button
		} else if (menu_id == 14) {if (dpad == 5 || dpad == 6) {menu_sound.Play(); ShowButts(unlock_butt,false); menu_id = 11;
			} else {unlock_butt[1].transform.localScale = new Vector3(0.396f,0.165f,1); unlock_butt[1].guiTexture.color = highlight;}
		} else if (menu_id == 15) {if (dpad == 5 || dpad == 6) {menu_sound.Play(); ShowButts(unlock_butt,false); menu_id = 12;
			} else {unlock_butt[1].transform.localScale = new Vector3(0.396f,0.165f,1); unlock_butt[1].guiTexture.color = highlight;}
		} else if (menu_id == 29) {if (dpad == 5 || dpad == 6) {menu_sound.Play();
			// The notices for menu 29 and 30 hide their own group, re-enable challenge_butt 1, 2,
			// 4 and 5, and move to menu_id 28, which this method does not handle.
			ShowButts(unlockcar_butt,false); ((GUITexture)challenge_butt[1].GetComponent(typeof(GUITexture))).enabled = true;
			((GUITexture)challenge_butt[2].GetComponent(typeof(GUITexture))).enabled = true;
			((GUITexture)challenge_butt[4].GetComponent(typeof(GUITexture))).enabled = true;
			((GUITexture)challenge_butt[5].GetComponent(typeof(GUITexture))).enabled = true;
			menu_id = 28;
			} else {unlockcar_butt[1].transform.localScale = new Vector3(0.396f,0.165f,1); unlockcar_butt[1].guiTexture.color = highlight;}
		} else if (menu_id == 30) {if (dpad == 5 || dpad == 6) {menu_sound.Play();
			ShowButts(unlocktrk_butt,false);  ((GUITexture)challenge_butt[1].GetComponent(typeof(GUITexture))).enabled = true;
			((GUITexture)challenge_butt[2].GetComponent(typeof(GUITexture))).enabled = true;
			((GUITexture)challenge_butt[4].GetComponent(typeof(GUITexture))).enabled = true;
			((GUITexture)challenge_butt[5].GetComponent(typeof(GUITexture))).enabled = true;
			menu_id = 28;
			} else {unlocktrk_butt[1].transform.localScale = new Vector3(0.396f,0.165f,1); unlocktrk_butt[1].guiTexture.color = highlight;}
			
		// Options menu
		} else if (menu_id == 31) {
			// First options page: only slots 0 and 2 are handled, and Left toggles between them.
			options_buttA[0].guiTexture.color = notlight;
			options_buttA[1].guiTexture.color = notlight;
			options_buttA[3].guiTexture.color = notlight;
			options_buttA[4].guiTexture.color = notlight;
			options_buttA[7].guiTexture.color = notlight;
			options_buttA[8].guiTexture.color = notlight;
			options_buttA[9].guiTexture.color = notlight;
			options_buttA[10].guiTexture.color = notlight;
			options_buttA[1].transform.localScale = new Vector3(0.36f,0.15f,1);
			if (focus_index == 0) {
				options_buttA[0].guiTexture.color = highlight;
				if (dpad == 5) {
					menu_sound.Play();
					((GUITexture)options_buttA[0].GetComponent(typeof(GUITexture))).texture = option_menu[1];
					ShowButts(options_buttA,false); ShowButts(options_buttB,true);
					menu_id = 32;
				} else if (dpad == 2) {menu_sound.Play(); focus_index = 2;}
			} else if (focus_index == 2) {
				options_buttA[1].guiTexture.color = highlight;
				options_buttA[1].transform.localScale = new Vector3(0.396f,0.165f,1);
				if (dpad == 2) {menu_sound.Play(); focus_index = 0;
				} else if (dpad == 5) {
					menu_sound.Play();
					ShowButts(options_buttA,false); ShowButts(main_butt,true);
					// Every exit to the main menu from the options pages rebuilds the car and
					// calls SaveOptions. focus_index 2 lands on the main options entry.
					InstanCar(car_id); SaveOptions();
					menu_id = 0; focus_index = 2;
				} else {}
			}
			
		// Options menu, camera page
		} else if (menu_id == 32) {
			// Camera page: Left cycles focus 0, 1, 2, 0.
			options_buttB[0].guiTexture.color = notlight;
			options_buttB[1].guiTexture.color = notlight;
			options_buttB[3].guiTexture.color = notlight;
			options_buttB[4].guiTexture.color = notlight;
			options_buttB[1].transform.localScale = new Vector3(0.36f,0.15f,1);
			if (focus_index == 0) {
				options_buttB[0].guiTexture.color = highlight;
				if (dpad == 5) {
					menu_sound.Play();
					((GUITexture)options_buttB[0].GetComponent(typeof(GUITexture))).texture = option_menu[2];
					ShowButts(options_buttB,false); ShowButts(options_buttC,true);
					menu_id = 33;
				} else if (dpad == 2) {menu_sound.Play(); focus_index = 1;}
			} else if (focus_index == 1) {
				options_buttB[3].guiTexture.color = highlight;
				options_buttB[4].guiTexture.color = highlight;
				if (dpad == 5) {menu_sound.Play();
					// CameraMode advances through CircleIndex, bounded by camera_menu.Length. The
					// same index also reads camera_tex, so camera_tex must be at least as long as
					// camera_menu.
					CameraMode = CircleIndex(CameraMode + 1,camera_menu.Length);
					((GUITexture)options_buttB[2].GetComponent(typeof(GUITexture))).texture = camera_menu[CameraMode];
					((GUITexture)options_buttB[5].GetComponent(typeof(GUITexture))).texture = camera_tex[CameraMode];
				} else if (dpad == 2) {menu_sound.Play(); focus_index = 2;}
			} else if (focus_index == 2) {
				options_buttB[1].guiTexture.color = highlight;
				options_buttB[1].transform.localScale = new Vector3(0.396f,0.165f,1);
				if (dpad == 2) {menu_sound.Play(); focus_index = 0;
				} else if (dpad == 5) {
					menu_sound.Play();
					ShowButts(options_buttB,false); ShowButts(main_butt,true);
					InstanCar(car_id); SaveOptions();
					menu_id = 0; focus_index = 2;
				} else {}
			}
			
		// Options menu, sound page
		} else if (menu_id == 33) {
			// Sound page: buttons 3 and 4 are slider knobs, sized 0.045 normally and 0.0495 when
			// focused. Buttons 5 and 6 are checkboxes, sized 0.09 and 0.099.
			options_buttC[0].guiTexture.color = notlight;
			options_buttC[1].guiTexture.color = notlight;
			options_buttC[3].guiTexture.color = notlight;
			options_buttC[4].guiTexture.color = notlight;
			options_buttC[5].guiTexture.color = notlight;
			options_buttC[6].guiTexture.color = notlight;
			options_buttC[7].guiTexture.color = notlight;
			options_buttC[9].guiTexture.color = notlight;
			options_buttC[1].transform.localScale = new Vector3(0.36f,0.15f,1);
			options_buttC[3].transform.localScale = new Vector3(0.045f,0.15f,1);
			options_buttC[4].transform.localScale = new Vector3(0.045f,0.15f,1);
			options_buttC[5].transform.localScale = new Vector3(0.09f,0.15f,1);
			options_buttC[6].transform.localScale = new Vector3(0.09f,0.15f,1);
			// Left cycles focus 0, 3, 4, 5, 6, 2, 0. Slot 0 returns to the first options page.
			if (focus_index == 0) {
				options_buttC[0].guiTexture.color = highlight;
				if (dpad == 5) {
					menu_sound.Play();
					((GUITexture)options_buttC[0].GetComponent(typeof(GUITexture))).texture = option_menu[0];
					ShowButts(options_buttC,false); ShowButts(options_buttA,true);
					menu_id = 31;
				} else if (dpad == 2) {menu_sound.Play(); focus_index = 3;}
			} else if (focus_index == 3) {
				options_buttC[3].guiTexture.color = highlight;
				options_buttC[3].transform.localScale = new Vector3(0.0495f,0.165f,1);
				if (dpad == 5) {
					// Each Right adds 0.05. Once the sum exceeds 1.05 it wraps to 0, so repeated
					// presses cycle the volume from silent through full and back. Right here plays
					// no menu sound.
					volume_sfx = volume_sfx + 0.05f;
					if (volume_sfx <= 1.05f) {} else {volume_sfx = 0;}
					Vector3 knob = options_buttC[3].position;
					// The knob spans 0.52 around the track at options_buttC[2]: volume 0 puts it
					// 0.26 left of the track, 1 puts it 0.26 right, and 0.5 puts it centered.
					knob.x = options_buttC[2].position.x - 0.26f + volume_sfx * 0.52f; options_buttC[3].position = knob;
					// The effects volume drives all three one-shot sources.
					menu_sound.volume = volume_sfx; neg_sound.volume = volume_sfx; stamp_sound.volume = volume_sfx;
				} else if (dpad == 2) {menu_sound.Play(); focus_index = 4;}
			} else if (focus_index == 4) {
				options_buttC[4].guiTexture.color = highlight;
				options_buttC[4].transform.localScale = new Vector3(0.0495f,0.165f,1);
				if (dpad == 5) {
					volume_music = volume_music + 0.05f;
					if (volume_music <= 1.05f) {} else {volume_music = 0;}
					Vector3 knob = options_buttC[4].position;
					knob.x = options_buttC[2].position.x - 0.26f + volume_music * 0.52f; options_buttC[4].position = knob;
					// The music volume only affects menu_music.
					menu_music.volume = volume_music;
				} else if (dpad == 2) {menu_sound.Play(); focus_index = 5;}
			} else if (focus_index == 5) {
				options_buttC[5].guiTexture.color = highlight;
				options_buttC[7].guiTexture.color = highlight;
				options_buttC[5].transform.localScale = new Vector3(0.099f,0.165f,1);
				if (dpad == 2) {menu_sound.Play(); focus_index = 6;
				} else if (dpad == 5) {menu_sound.Play();
					// IGM toggles between 0 and 1. Any nonzero value counts as on and becomes 0,
					// and the checkbox shows check_tex[0] for off and check_tex[1] for on.
					if (IGM != 0) {
						IGM = 0; ((GUITexture)options_buttC[5].GetComponent(typeof(GUITexture))).texture = check_tex[0];
					} else {IGM = 1; ((GUITexture)options_buttC[5].GetComponent(typeof(GUITexture))).texture = check_tex[1];}
				}
			} else if (focus_index == 6) {
				options_buttC[6].guiTexture.color = highlight;
				options_buttC[9].guiTexture.color = highlight;
				options_buttC[6].transform.localScale = new Vector3(0.099f,0.165f,1);
				if (dpad == 2) {menu_sound.Play(); focus_index = 2;
				} else if (dpad == 5) {menu_sound.Play();
					// RPM uses the same on/off toggle and textures as IGM.
					if (RPM != 0) {
						RPM = 0; ((GUITexture)options_buttC[6].GetComponent(typeof(GUITexture))).texture = check_tex[0];
					} else {RPM = 1; ((GUITexture)options_buttC[6].GetComponent(typeof(GUITexture))).texture = check_tex[1];}
				}
			} else if (focus_index == 2) {
				options_buttC[1].guiTexture.color = highlight;
				options_buttC[1].transform.localScale = new Vector3(0.396f,0.165f,1);
				if (dpad == 2) {menu_sound.Play(); focus_index = 0;
				} else if (dpad == 5) {
					menu_sound.Play();
					ShowButts(options_buttC,false); ShowButts(main_butt,true);
					InstanCar(car_id); SaveOptions();
					menu_id = 0; focus_index = 2;
				} else {}
			}
			
		// Gamepad customize
		} else if (menu_id == 34) {
			// Gamepad screen: all eight buttons are reset each call before the focused one is
			// highlighted.
			for (i=0; i<8; i++) {
				gamepad_butt[i].guiTexture.color = notlight;
				gamepad_butt[i].transform.localScale = new Vector3(0.36f,0.15f,1);
			}
			// Code 6 leaves from any slot, returning to the first options page with focus_index 1.
			if (dpad == 6) {menu_sound.Play(); ShowButts(gamepad_butt,false); ShowButts(options_buttA,true);
				menu_id = 31; focus_index = 1;
			} else if (focus_index == 0) {
				gamepad_butt[0].guiTexture.color = highlight;
				gamepad_butt[0].transform.localScale = new Vector3(0.396f,0.165f,1);
				if (dpad == 1) {menu_sound.Play(); focus_index = 4;
				} else if (dpad == 5) {menu_sound.Play(); ShowButts(gamepad_butt,false); ShowButts(options_buttA,true);
				menu_id = 31; focus_index = 1;
				} else {}
			} else if (focus_index >= 1 && focus_index <= 7) {
				// Slots 1 to 4 form one row and 5 to 7 another, offset by 4. Slot 0 is the back
				// button, reached by Left from either row end (4 or 7).
				gamepad_butt[focus_index].guiTexture.color = highlight;
				gamepad_butt[focus_index].transform.localScale = new Vector3(0.396f,0.165f,1);
				// Code 1 steps back within a row but stops at row starts 1 and 5. Every navigation
				// code still plays the sound, even when focus does not move.
				if (dpad == 1) {if (focus_index == 1 || focus_index == 5) {menu_sound.Play();} else {menu_sound.Play(); focus_index--;}
				} else if (dpad == 2) {if (focus_index == 4 || focus_index == 7) {menu_sound.Play(); focus_index = 0;} else {menu_sound.Play(); focus_index++;}
				} else if (dpad == 3) {if (focus_index >= 5 && focus_index <= 7) {menu_sound.Play(); focus_index-=4;} else menu_sound.Play();
				} else if (dpad == 4) {if (focus_index >= 1 && focus_index <= 3) {menu_sound.Play(); focus_index+=4;} else menu_sound.Play();
				} else if (dpad == 5) {
					// GetInit runs before the slot is stored in Control_index, and the screen
					// changes to menu 35.
					menu_sound.Play(); ShowButts(gamepadset_butt,true); GetInit();
					// Clearing dpad_pressed makes a still-held button count as a fresh press on
					// the next call, when menu 35 is active.
					Control_index = focus_index; dpad = 0; dpad_pressed = false; menu_id = 35;
					}
			}
		
		// Tilt menu, 2 buttons
		} else if (menu_id == 36) {
			// Tilt screen: slot 0 is the sensitivity knob on tilt_butt[1]'s track, and slot 1 is
			// the back button tilt_butt[0].
			tilt_butt[0].guiTexture.color = notlight;
			tilt_butt[2].guiTexture.color = notlight;
			tilt_butt[0].transform.localScale = new Vector3(0.36f,0.15f,1);
			tilt_butt[2].transform.localScale = new Vector3(0.045f,0.15f,1);
			if (dpad == 6) {menu_sound.Play(); ShowButts(tilt_butt,false); ShowButts(options_buttA,true);
				menu_id = 31; focus_index = 1;
			} else if (focus_index == 0) {
				tilt_butt[2].guiTexture.color = highlight;
				tilt_butt[2].transform.localScale = new Vector3(0.0495f,0.165f,1);
				// Codes 3 and 4 move sensitivity by 0.05 within 0 to 1; unlike the volume sliders
				// it clamps instead of wrapping, and plays no sound.
				if (dpad == 3) {
					Control_tiltSen = Control_tiltSen - 0.05f;
					if (Control_tiltSen >= 0) {} else {Control_tiltSen = 0;}
					Vector3 knob = tilt_butt[2].position;
					// Uses the same 0.52-wide mapping as the sound sliders: 0 puts the knob 0.26
					// left of the track and 1 puts it 0.26 right.
					knob.x = tilt_butt[1].position.x - 0.26f + Control_tiltSen * 0.52f; tilt_butt[2].position = knob;
				} else if (dpad == 4) {
					Control_tiltSen = Control_tiltSen + 0.05f;
					if (Control_tiltSen <= 1) {} else {Control_tiltSen = 1;}
					Vector3 knob = tilt_butt[2].position;
					knob.x = tilt_butt[1].position.x - 0.26f + Control_tiltSen * 0.52f; tilt_butt[2].position = knob;
				} else if (dpad == 2) {menu_sound.Play(); focus_index = 1;
				} else if (dpad == 5) {menu_sound.Play(); focus_index = 1;
				} else {}
			} else if (focus_index == 1) {
				tilt_butt[0].guiTexture.color = highlight;
				tilt_butt[0].transform.localScale = new Vector3(0.396f,0.165f,1);
				if (dpad == 1 || dpad == 4) {menu_sound.Play(); focus_index = 0;
				} else if (dpad == 5) {
					menu_sound.Play();
					ShowButts(tilt_butt,false); ShowButts(options_buttA,true);
					menu_id = 31; focus_index = 1;
				} else {}
			}
			
		// Quit menu, 2 buttons
		} else if (menu_id == 4) {
			// Quit dialog: slot 1 quits and slot 2 cancels. It opens on slot 2, and cancelling
			// restores main focus to 4, the quit entry.
			if (dpad == 5 && focus_index == 2) {menu_sound.Play(); ShowButts(quit_butt,false); menu_id = 0; focus_index = 4;
			} else {
				// Application.Quit runs on Right with slot 1; the rest of this block still
				// executes in the same call.
				if (dpad == 5 && focus_index == 1) {menu_sound.Play(); Application.Quit();}
				// Left increments focus, and the two checks wrap it inside 1 and 2, so it
				// alternates 1, 2, 1; a focus_index below 1 is forced to 2.
				if (dpad == 2) {focus_index++; menu_sound.Play();}
				if (focus_index < 1) {focus_index = 2;}
				if (focus_index > 2) {focus_index = 1;}
				if (focus_index == 1) {
					quit_butt[1].transform.localScale = new Vector3(0.396f,0.165f,1);
					quit_butt[2].transform.localScale = new Vector3(0.36f,0.15f,1);
					quit_butt[1].guiTexture.color = highlight;
					quit_butt[2].guiTexture.color = deselect;
				} else if (focus_index == 2) {
					quit_butt[1].transform.localScale = new Vector3(0.36f,0.15f,1);
					quit_butt[2].transform.localScale = new Vector3(0.396f,0.165f,1);
					quit_butt[1].guiTexture.color = deselect;
					quit_butt[2].guiTexture.color = highlight;
				}
			}
		
		// Credits
		} else if (menu_id == 5) {
			// Right (or code 6) closes credits, sets credits_butt[1] back to y -0.8, and shows the
			// main menu. focus_index is still 3, the credits entry.
			if (dpad == 5 || dpad == 6) {menu_sound.Play();
				ShowButts(credits_butt,false);
				Vector3 position = credits_butt[1].position; position.y = -0.8f; credits_butt[1].position = position;
				ShowButts(main_butt,true); menu_id = 0;
			} else {
				// While credits are open, only credits_butt[2] is drawn enlarged and pulsing.
				credits_butt[2].transform.localScale = new Vector3(0.396f,0.165f,1);
				credits_butt[2].guiTexture.color = highlight;
			}
		}
	}
}
