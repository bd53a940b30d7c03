using UnityEngine;
using System.Collections;

// keeps track of game state machine and other control
public partial class SkaterControl : MonoBehaviour {

	private void DoRandomTrick() {
		// Clearing the grind memory means the next random grind is not compared against an older
		// one.
		lastRandomGrind = -1;
		
		// randomly get a flat trick
		int theTrick = 0;
		if( GlobalSettings.useSkater ) {
			theTrick = randomSkaterFlatTricks[Random.Range(0,randomSkaterFlatTricks.Length)];
		} else {
			theTrick = randomBmxFlatTricks[Random.Range(0,randomBmxFlatTricks.Length)];
		}
		
		// if we are near a big jump, use a big jump trick
		bool useBigJumpTrick = false;
		// A big jump trick replaces the flat pick and skips the adjust and no-repeat loop, so it
		// can repeat.
		if( CanDoBigJumpTrick() ) {
			if( GlobalSettings.useSkater ) {
				theTrick = randomSkaterJumpTricks[Random.Range(0,randomSkaterJumpTricks.Length)];
			} else {
				theTrick = randomBmxJumpTricks[Random.Range(0,randomBmxJumpTricks.Length)];
			}
			useBigJumpTrick = true;
		}
		
		// Capped at 10 tries so a one-entry trick list cannot loop forever; after that a repeat is
		// accepted.
		for( int c=0; c<10; c++ ) {
			if( useBigJumpTrick ) {
				break;
			}
			
			// if we have to, change the trick so it's allowed
			if( GlobalSettings.useSkater ) {
				// Coming off a nose-first grind, flat tricks are turned into their nollie
				// versions; after tail-first grinds, nollies are turned back.
				if( currentTrick == TRICK_NOSESLIDE ||
					currentTrick == TRICK_NOSE_BLUNT ||
					currentTrick == TRICK_KROOKS ) {
					if( theTrick == TRICK_KICKFLIP ) {
						theTrick = TRICK_NOLLIEFLIP;
					} else if( theTrick == TRICK_POPSHUV ) {
						theTrick = TRICK_NOLLIE_POPSHUV;
					} else if( theTrick == TRICK_360_KICKFLIP ) {
						theTrick = TRICK_NOLLIE_360_KICKFLIP;
					} else if( theTrick == TRICK_360_OLLIE ) {
						theTrick = TRICK_NOLLIE_360_OLLIE;
					} else if( theTrick == TRICK_OLLIE ) {
						theTrick = TRICK_NOLLIE;
					}
				} else if( currentTrick == TRICK_SMITH_GRIND ||
						   currentTrick == TRICK_FIVE_O ||
						   currentTrick == TRICK_BACKLIP ||
						   currentTrick == TRICK_DARKSLIDE ) {
					if( theTrick == TRICK_NOLLIEFLIP ) {
						theTrick = TRICK_KICKFLIP;
					} else if( theTrick == TRICK_NOLLIE_POPSHUV ) {
						theTrick = TRICK_POPSHUV;
					} else if( theTrick == TRICK_NOLLIE_360_KICKFLIP ) {
						theTrick = TRICK_360_KICKFLIP;
					} else if( theTrick == TRICK_NOLLIE_360_OLLIE ) {
						theTrick = TRICK_360_OLLIE;
					} else if( theTrick == TRICK_NOLLIE ) {
						theTrick = TRICK_OLLIE;
					}
				}
			}
			
			// don't repeat a trick unless we have to
			if( theTrick != lastRandomTrick ) {
				break;
			} else {
				if( GlobalSettings.useSkater ) {
					theTrick = randomSkaterFlatTricks[Random.Range(0,randomSkaterFlatTricks.Length)];
				} else {
					theTrick = randomBmxFlatTricks[Random.Range(0,randomBmxFlatTricks.Length)];
				}
			}
		}
		
		// any trick that consumes a backflip or frontflip
		if( theTrick == TRICK_DOUBLE_BACKFLIP ) {
			numberOfBackflipRotations = 2;
			StartFlip(false);
		} else if( theTrick == TRICK_BACKFLIP || theTrick == TRICK_SKATER_BACKFLIP || theTrick == TRICK_NOHANDS_FLIP ) {
			numberOfBackflipRotations = 1;
			StartFlip(false);
		} else if( theTrick == TRICK_FRONTFLIP ) {
			numberOfBackflipRotations = 1;
			StartFlip(true);
		}
		
		DoTrick(theTrick);
		
		// Stored so the next random trick can avoid repeating it.
		lastRandomTrick = theTrick;
	}
	
	
	private void DoRandomGrind() {
		// Grinds reset the trick memory so the first trick after a grind may be any trick.
		lastRandomTrick = -1;
		
		if( GlobalSettings.useSkater ) {
			DoTrick(randomSkaterGrindTricks[Random.Range(0,randomSkaterGrindTricks.Length)]);
		} else {
			DoTrick(randomBmxGrindTricks[Random.Range(0,randomBmxGrindTricks.Length)]);
		}
	}
	
	
	private void ResetAutoModeButtons() {
		if( GlobalSettings.showControls ) {
			ShowGUIPart(GUI_buttonTrickUpTransform);
			HideGUIPart(GUI_buttonTrickDownTransform);
			ShowGUIPart(GUI_buttonPushUpTransform);
			HideGUIPart(GUI_buttonPushDownTransform);
		}
	}
	
	
	private void UpdateAutoModeButtons() {
		float xPos = 0;
		float yPos = 0;
		bool isPauseButton = false;
		
		// debounce any buttons that are down
		if( trickButtonDown ) {
			// Buttons stay drawn as pressed for buttonDownDelay seconds, then reset whether or not
			// the finger has lifted.
			trickButtonDownTimer += Time.deltaTime;
			if( trickButtonDownTimer > buttonDownDelay ) {
				trickButtonDown = false;
				trickButtonDownTimer = 0;
				
				if( GlobalSettings.showControls ) {
					ShowGUIPart(GUI_buttonTrickUpTransform);
					HideGUIPart(GUI_buttonTrickDownTransform);
				}
				trickButtonTouchID = -1;
			}
		}
		if( pushButtonDown ) {
			pushButtonDownTimer += Time.deltaTime;
			if( pushButtonDownTimer > buttonDownDelay ) {
				pushButtonDown = false;
				pushButtonDownTimer = 0;
				
				if( GlobalSettings.showControls ) {
					ShowGUIPart(GUI_buttonPushUpTransform);
					HideGUIPart(GUI_buttonPushDownTransform);
				}
				pushButtonTouchID = -1;
			}
		}
		
		if( Input.touchCount > 0 ) {
			for( int c=0; c<Input.touchCount; c++ ) {
				Touch touchVal = Input.GetTouch(c);
				xPos = touchVal.position.x;
				yPos = touchVal.position.y;
				
				if( touchVal.phase == TouchPhase.Began ) {
				
					// did we touch on our pause button
					isPauseButton = CheckButtonHit(GUI_pauseTransform,touchVal.position);
					if( isPauseButton ) {
						ShowEndgameMenu(MENU_PAUSE);
						// A pause tap skips the remaining touches in this frame.
						break;
					}
					
					// if we are in the push area
					if( IsPushArea(new Vector2(xPos,yPos)) && CanDoFirstLevelTrick() && currentMoveType != MOVE_GRINDING ) {
						if( currentTrick != TRICK_PEDAL && currentTrick != TRICK_PUSH ) {
							if( GlobalSettings.useSkater ) {
								if( currentMoveType == MOVE_ROLLING ) {
									DoTrick(TRICK_PUSH);
								}
							} else {
								if( currentMoveType == MOVE_ROLLING ) {
									DoTrick(TRICK_PEDAL);
								}
							}
							
							pushButtonDownTimer = 0;
							pushButtonDown = true;
							if( GlobalSettings.showControls ) {
								HideGUIPart(GUI_buttonPushUpTransform);
								ShowGUIPart(GUI_buttonPushDownTransform);
							}
							pushButtonTouchID = touchVal.fingerId;
						} else {
							pushButtonCached = true;
							pushButtonDownTimer = 0;
							pushButtonDown = true;
							if( GlobalSettings.showControls ) {
								HideGUIPart(GUI_buttonPushUpTransform);
								ShowGUIPart(GUI_buttonPushDownTransform);
							}
						}
					}
					
					// if we are in the swipe area
					if( IsSwipeArea(new Vector2(xPos,yPos)) ) {
						// The same swipe gives a trick on the ground or in the air and a grind
						// otherwise.
						if( CanDoFirstLevelTrick() ) {
							DoRandomTrick();
							trickButtonDownTimer = 0;
							trickButtonDown = true;
							
							if( GlobalSettings.showControls ) {
								HideGUIPart(GUI_buttonTrickUpTransform);
								ShowGUIPart(GUI_buttonTrickDownTransform);
							}
							trickButtonTouchID = touchVal.fingerId;
						} else {
							DoRandomGrind();
							trickButtonDownTimer = 0;
							trickButtonDown = true;
							
							if( GlobalSettings.showControls ) {
								HideGUIPart(GUI_buttonTrickUpTransform);
								ShowGUIPart(GUI_buttonTrickDownTransform);
							}
							
							trickButtonTouchID = touchVal.fingerId;
						}
					}
				} else if( touchVal.phase == TouchPhase.Ended || touchVal.phase == TouchPhase.Canceled ) {
					// A finger id tells which button this finger pressed, so lifting it only
					// restores that button.
					if( touchVal.fingerId == trickButtonTouchID ) {
						if( GlobalSettings.showControls ) {
							ShowGUIPart(GUI_buttonTrickUpTransform);
							HideGUIPart(GUI_buttonTrickDownTransform);
						}
					} else if( touchVal.fingerId == pushButtonTouchID ) {
						if( GlobalSettings.showControls ) {
							ShowGUIPart(GUI_buttonPushUpTransform);
							HideGUIPart(GUI_buttonPushDownTransform);
						}
					}
				}
			}
		}
	}
	
	
	private void UpdateControls() {
		// debounce any buttons that are down
		if( pushButtonDown ) {
			pushButtonDownTimer += Time.deltaTime;
			if( pushButtonDownTimer > buttonDownDelay ) {
				pushButtonDown = false;
				pushButtonDownTimer = 0;
				
				if( GlobalSettings.showControls ) {
					ShowGUIPart(GUI_buttonPushUpTransform);
					HideGUIPart(GUI_buttonPushDownTransform);
				}
				pushButtonTouchID = -1;
			}
		}
		
		// Push debounce still runs while slamming, but no new input is read.
		if( currentMoveType == MOVE_SLAMMING ) {
			return;
		}
		
		if( GlobalSettings.levelSelectAutoMode ) {
			UpdateAutoModeButtons();
		} else {
			UpdateJoystick();
		}
		
		// for debugging only
		if( Application.isEditor ) {
			if( Input.GetKeyDown(KeyCode.M) ) {
				// pause
				ShowEndgameMenu(MENU_PAUSE);
				return;
			}
			if( Input.GetKeyDown(KeyCode.O) ) {
				// slow motion
				Time.timeScale /= 2;
			}
			if( Input.GetKeyDown(KeyCode.P) ) {
				// fast motion
				Time.timeScale *= 2;
			}
			if( Input.GetKeyDown(KeyCode.A) ) { // back flip
				
				debugACount++;
				if( CanDoFirstLevelTrick() ) {
					if( GlobalSettings.levelSelectAutoMode ) {
						DoRandomTrick();
						trickButtonDown = true;
						if( GlobalSettings.showControls ) {
							HideGUIPart(GUI_buttonTrickUpTransform);
							ShowGUIPart(GUI_buttonTrickDownTransform);
						}
					} else {
						StartFlip(false);
						DoTrick(TRICK_BACKFLIP);
					}
                } else if( GlobalSettings.levelSelectAutoMode ) {
					DoRandomGrind();
					trickButtonDown = true;
					if( GlobalSettings.showControls ) {
						HideGUIPart(GUI_buttonTrickUpTransform);
						ShowGUIPart(GUI_buttonTrickDownTransform);
					}
                } else if( GlobalSettings.useSkater ) {
					// 50/50
					DoTrick(TRICK_5050_GRIND);
				} else {
					// peg
					DoTrick(TRICK_PEG_GRIND);
				}
            }
			if( Input.GetKeyDown(KeyCode.D) ) { // double back flip or grind
				debugACount++;
				if( CanDoFirstLevelTrick() ) {
					numberOfBackflipRotations = 2;
					StartFlip(false);
					DoTrick(TRICK_DOUBLE_BACKFLIP);
                } else if( GlobalSettings.levelSelectAutoMode ) {
					DoRandomGrind();
					trickButtonDown = true;
					if( GlobalSettings.showControls ) {
						HideGUIPart(GUI_buttonTrickUpTransform);
						ShowGUIPart(GUI_buttonTrickDownTransform);
					}
                } else if( GlobalSettings.useSkater ) {
					// 50/50
					DoTrick(TRICK_5050_GRIND);
				} else {
					// peg
					DoTrick(TRICK_PEG_GRIND);
				}
            }
			if( Input.GetKeyDown(KeyCode.S) ) { // push
				if( CanDoFirstLevelTrick() && currentMoveType != MOVE_GRINDING ) {
					if( currentTrick != TRICK_PEDAL && currentTrick != TRICK_PUSH ) {
						if( GlobalSettings.useSkater ) {
							if( currentMoveType == MOVE_ROLLING ) {
								DoTrick(TRICK_PUSH);
							}
						} else {
							if( currentMoveType == MOVE_ROLLING ) {
								DoTrick(TRICK_PEDAL);
							}
						}

						pushButtonDown = true;
						if( GlobalSettings.showControls ) {
							HideGUIPart(GUI_buttonPushUpTransform);
							ShowGUIPart(GUI_buttonPushDownTransform);
						}
					} else {
						pushButtonCached = true;
						pushButtonDownTimer = 0;
						pushButtonDown = true;
						if( GlobalSettings.showControls ) {
							HideGUIPart(GUI_buttonPushUpTransform);
							ShowGUIPart(GUI_buttonPushDownTransform);
						}
					}
				}
			}
			if( Input.GetKeyDown(KeyCode.LeftArrow) ) {
				if( CanDoFirstLevelTrick() ) {
					DoTrick(TRICK_360_JUMP);
					if( !GlobalSettings.levelSelectAutoMode ) {
						SetJoystickPosition(JOY_EAST);
					}
				} else {
					if( currentTrick != TRICK_ICEPICK ) {
						DoTrick(TRICK_ICEPICK);
						if( !GlobalSettings.levelSelectAutoMode ) {
							SetJoystickPosition(JOY_WEST);
						}
					}
				}
			} else if( Input.GetKeyDown(KeyCode.RightArrow) ) {
				if( CanDoFirstLevelTrick() ) {
					DoTrick(TRICK_TAILWHIP);
					if( !GlobalSettings.levelSelectAutoMode ) {
						SetJoystickPosition(JOY_SOUTH_EAST);
					}
				} else {
					if( currentTrick != TRICK_TOOTHPICK ) {
						DoTrick(TRICK_TOOTHPICK);
						if( !GlobalSettings.levelSelectAutoMode ) {
							SetJoystickPosition(JOY_SOUTH_WEST);
						}
					}
				}
			} else if( Input.GetKeyDown(KeyCode.UpArrow) ) {
				if( CanDoFirstLevelTrick() ) {
					DoTrick(TRICK_POPSHUV);
					if( !GlobalSettings.levelSelectAutoMode ) {
						SetJoystickPosition(JOY_SOUTH);
					}
				} else {
					if( currentTrick != TRICK_NOSE_BLUNT ) {
						DoTrick(TRICK_NOSE_BLUNT);
						if( !GlobalSettings.levelSelectAutoMode ) {
							SetJoystickPosition(JOY_NORTH_WEST);
						}
					}
				}
			} else if( Input.GetKeyDown(KeyCode.DownArrow) ) {
				if( CanDoFirstLevelTrick() ) {
					DoTrick(TRICK_BACKFLIP);
					numberOfBackflipRotations = 1;
					StartFlip(false);
					if( !GlobalSettings.levelSelectAutoMode ) {
						SetJoystickPosition(JOY_NORTH_EAST);
					}
				} else {
					if( GlobalSettings.useSkater ) {
						if( currentTrick != TRICK_SMITH_GRIND ) {
							DoTrick(TRICK_SMITH_GRIND);
							if( !GlobalSettings.levelSelectAutoMode ) {
								SetJoystickPosition(JOY_NORTH_EAST);
							}
						}
					} else {
						if( currentTrick != TRICK_BMX_SMITH ) {
							DoTrick(TRICK_BMX_SMITH);
							if( !GlobalSettings.levelSelectAutoMode ) {
								SetJoystickPosition(JOY_NORTH_EAST);
							}
						}
					}
				}
			}
		}
	}
	
	
	private void StartTrickCombo() {
		
		// flush the old tricks display
		FlushDisplayTricks();
		
		// change the color of the trick text to active
		tricksTextMesh.transform.renderer.material.color = guiTextColor;
		
		// now we are in a combo
		inTrickCombo = true;
	}
	
	
	private void AddTrickToCombo(int trickType) {
		
		// not all tricks add to a combo
		if( trickType == TRICK_VICTORY || trickType == TRICK_RACE_LOST || trickType == TRICK_PUSH_OFF ) {
			return;
		}
		
		// grabs and grinds depends on context
		if( IsFillerTrick(trickType) && currentMoveType != MOVE_GRINDING ) {
			fillerTrickInWaiting = trickType;
			return;
		}
		
		// The first trick of a combo is not scored here; each later trick's score is added when
		// the next arrives, and EndTrickCombo scores the final one.
		if( !inTrickCombo ) {
			StartTrickCombo();
		} else {
			currentComboScore += CalculateTrickScore(currentScoringTrick);
		}
		
		currentScoringTrick = trickType;
		
		// add it to things to display
		currentComboList.Add(trickType);
		
		// refresh the display
		RefreshTrickDisplay();
	}
	
	
	private float CalculateTrickScore(int trickType) {
		float score = 0;
		
		if( GlobalSettings.levelSelectAutoMode ) {
			if( trickType == TRICK_PEG_GRIND || trickType == TRICK_5050_GRIND ) {
				// In auto mode every trick scores the same flat amount, except basic grinds, which
				// get a quarter.
				score = autoModeTrickScore/4;
			} else {
				score = autoModeTrickScore;
			}
		} else if( trickType == TRICK_BUNNY_HOP ) { 
			score += 50;
		} else if( trickType == TRICK_360_JUMP ) {
			score += 250;
		} else if( trickType == TRICK_BARSPIN ) {
			score += 75;
		} else if( trickType == TRICK_TAILWHIP ) {
			score += 200;
		} else if( trickType == TRICK_NOHANDS ) {
			score += 75;
		} else if( trickType == TRICK_BACKFLIP ) {
			score += 100;
		} else if( trickType == TRICK_FRONTFLIP ) {
			score += 100;
		} else if( trickType == TRICK_SUPERMAN ) {
			score += 350;
		} else if( trickType == TRICK_NOHANDS_FLIP ) {
			score += 500;
		} else if( trickType == TRICK_TOOTHPICK ) {
			score += 250;
		} else if( trickType == TRICK_ICEPICK ) {
			score += 250;
		} else if( trickType == TRICK_BMX_FEEBLE ) {
			score += 250;
		} else if( trickType == TRICK_BMX_SMITH ) {
			score += 250;
		} else if( trickType == TRICK_DOUBLE_BACKFLIP ) {
			score += 1500;
		} else if( trickType == TRICK_360_KICKFLIP ) {
			score += 300;
		} else if( trickType == TRICK_360_OLLIE ) {
			score += 250;
		} else if( trickType == TRICK_NOLLIE_360_KICKFLIP ) {
			score += 400;
		} else if( trickType == TRICK_NOLLIE_360_OLLIE ) {
			score += 350;
		} else if( trickType == TRICK_POPSHUV ) {
			score += 150;
		} else if( trickType == TRICK_NOLLIE_POPSHUV ) {
			score += 250;
		} else if( trickType == TRICK_KICKFLIP ) {
			score += 300;
		} else if( trickType == TRICK_NOLLIEFLIP ) {
			score += 150;
		} else if( trickType == TRICK_BOARDSLIDE ) {
			score += 250;
		} else if( trickType == TRICK_FIVE_O ) {
			score += 200;
		} else if( trickType == TRICK_SMITH_GRIND ) {
			score += 200;
		} else if( trickType == TRICK_NOSESLIDE ) {
			score += 200;
		} else if( trickType == TRICK_BACKLIP ) {
			score += 200;
		} else if( trickType == TRICK_DARKSLIDE ) {
			score += 200;
		} else if( trickType == TRICK_KROOKS ) {
			score += 200;
		} else if( trickType == TRICK_NOSE_BLUNT ) {
			score += 350;
		} else if( trickType == TRICK_PEG_GRIND || trickType == TRICK_5050_GRIND ) {
			score += 100;
		}
		
		// this is where we determine if there is a bonus
		// for landing the big gap tricks; at the moment I
		// am using the accumulated off ground time to do this
		if( timeInAirSinceLastTrick >= bigGapHangTime ) {
			bigTrickBonus = true;
			score *= 1.5f;
			timeInAirSinceLastTrick = 0;
		}
		
		return score;
	}
	
	
	private void EndTrickCombo() {
		if( inTrickCombo ) {
			inTrickCombo = false;
			
			// The last trick's score is only added here, because AddTrickToCombo scores the
			// previous trick when a new one arrives and never scores the one that starts a combo.
			currentComboScore += CalculateTrickScore(currentScoringTrick);
		
			// change the color of the trick text to landed
			tricksTextMesh.transform.renderer.material.color = guiComboLandedColor;

			trickDisplayTimer = 0;

			// apply current combo points
			AddCurrentComboScore();
			RefreshTrickDisplay();
		
			// duplicate checking; we want to have a current combo list
			// and a combo list that we've done in the past; when we
			// end the combo we add that combo into the combo list for
			// the combo bonuses if there are any
			comboList.Add(ArrayListToString(currentComboList));

			// we want to clear the current combo list for counting
			// the next combo
			currentComboList.Clear();
		}
	}
	
	
	private string ArrayListToString(ArrayList theList) {
		string finalString = string.Empty;
		for( int c=0; c<theList.Count; c++ ) {
			// Each trick id is followed by "_" so sequences such as 1,12 and 11,2 give different
			// strings.
			finalString += string.Empty + theList[c] + "_";
		}
		return finalString;
	}
	
	
	private void AddCurrentComboScore() {
		
		// using the array of tricks list, check for duplicates, and
		// add a combo multiplier if need be
		string listToString = ArrayListToString(currentComboList);
		
		// Multiplier is half the combo length, floored at 1: a 5-trick combo gives 2.5, while 1 or
		// 2 tricks give 1. Bonus display only turns on once it exceeds 1.
		float duplicateComboMultiplier = currentComboList.Count;
		duplicateComboMultiplier /= 2;
		if( duplicateComboMultiplier < 1 ) {
			duplicateComboMultiplier = 1;
		}
		
		float timesSeenCount = 0;
		for( int c=0; c<comboList.Count; c++ ) {
			// if the combos are equal
			if( comboList[c].Equals(listToString) ) {
				timesSeenCount++;
			}
		}

		// divide it so we get the average
		currentComboScore /= (timesSeenCount+1);
		
		// apply the combo bonus to the points accumulated
		currentComboScore *= duplicateComboMultiplier;
		if( duplicateComboMultiplier > 1 ) {
			comboBonus = true;
			// The int cast truncates, so a 2.5 multiplier is stored as 2 even though the score
			// itself was scaled by 2.5.
			comboMultiplier = (int)duplicateComboMultiplier;
		}

		// apply the token multiplier if there are any, also we
		// don't want to multiple 1 byte 1
		if( tokenMultiplier > 0 ) {
			currentComboScore *= tokenMultiplier;
		}

		// if we're on a vehicle, up the combo score
		if( vehicleBonus ) {
			currentComboScore *= 1.5f;
		}
		
		// The score before this combo is kept so the extra-life check can compare which multiple
		// of extraLifeScore it crossed.
		float originalScore = 0;
		if( GlobalSettings.levelSelectMode ) {
			originalScore = GlobalSettings.levelSelectCurrentScore;
		}
		
		// if we're a level select mode, calculate our score in the cpu
		if( GlobalSettings.levelSelectMode ) {
			GlobalSettings.levelSelectCurrentScore += (int)currentComboScore;

			// for regular mode, we award extras lives based on score, so check our score here
			// and get an extra life if we get a certain amount of score
			int lastCheckValue = (int)(originalScore / extraLifeScore);
			int currentCheckValue = (int)(GlobalSettings.levelSelectCurrentScore / extraLifeScore);
			if( lastCheckValue < currentCheckValue )
			{
				AddLife();
			}
		}
		
		// update trick score on screen except in race mode
		UpdateCurrentScore();
	}
	
	
	private void UpdateCurrentScore() {
		if( GlobalSettings.raceMode ) {
			return;
		}
		
		if( GlobalSettings.levelSelectMode ) {
			scoreTextMesh.text = string.Empty+GlobalSettings.levelSelectCurrentScore;
		}
		
		// Location and level numbers are 1-based, hence the -1 on both table indices.
		float totalScoreForStar = GlobalSettings.levelScoresToBeat[GlobalSettings.levelSelectCurrentLocationNumber-1,
			GlobalSettings.levelSelectCurrentLevelNumber-1];
		if( GlobalSettings.liteMode ) {
			totalScoreForStar = GlobalSettings.levelScoresToBeatLITE[GlobalSettings.levelSelectCurrentLocationNumber-1,
				GlobalSettings.levelSelectCurrentLevelNumber-1];
		}
		float yourCurrentScore = GlobalSettings.levelSelectCurrentScore;
		
		// The star shown is chosen by eighths of the target score: below 0.125 shows star 1, and
		// reaching the target or beyond shows star 9. All stars are hidden first so exactly one
		// stays visible.
		float checkCurrentScore = yourCurrentScore / totalScoreForStar;
				
		HideGUIPart(GUI_star1);
		HideGUIPart(GUI_star2);
		HideGUIPart(GUI_star3);
		HideGUIPart(GUI_star4);
		HideGUIPart(GUI_star5);
		HideGUIPart(GUI_star6);
		HideGUIPart(GUI_star7);
		HideGUIPart(GUI_star8);
		HideGUIPart(GUI_star9);
		
		if( checkCurrentScore < 0.125f ) {
			ShowGUIPart(GUI_star1);
		} else if( checkCurrentScore < 0.25f ) {
			ShowGUIPart(GUI_star2);
		} else if( checkCurrentScore < 0.375f ) {
			ShowGUIPart(GUI_star3);
		} else if( checkCurrentScore < 0.5f ) {
			ShowGUIPart(GUI_star4);
		} else if( checkCurrentScore < 0.625f ) {
			ShowGUIPart(GUI_star5);
		} else if( checkCurrentScore < 0.75f ) {
			ShowGUIPart(GUI_star6);
		} else if( checkCurrentScore < 0.875f ) {
			ShowGUIPart(GUI_star7);
		} else if( checkCurrentScore < 1f ) {
			ShowGUIPart(GUI_star8);
		} else {
			ShowGUIPart(GUI_star9);
		}
	}
	
	
	private void UpdateScrollingTrickText() {
		// Eases toward the offset target at a rate of 5 per second of currentDelta instead of
		// jumping.
		tricksTextMesh.transform.localPosition = Vector3.Lerp(tricksTextMesh.transform.localPosition,
			new Vector3(tricksTextStartPosition.x,tricksTextStartPosition.y+trickDisplayOffsetY,tricksTextStartPosition.z),
			5*currentDelta);
	}
	
	
	private void RefreshTrickDisplay() {
		int trickCounter = 0;
		
		tricksDisplayText = string.Empty;
		for( int c=0; c<currentComboList.Count; c++ ) {
			int theTrickType = (int)currentComboList[c];
			
			tricksDisplayText += " + ";
			
			if( theTrickType == TRICK_BUNNY_HOP && boostingCombo ) {
				tricksDisplayText += "BOOST";
			} else {
				tricksDisplayText += trickDescriptions[theTrickType];
			}
			
			trickCounter++;
			
			tricksDisplayText += "\n";
		}
		
		// if we're more than two off the text, we want to display the offset
		int theLine = trickCounter;
		// Once the combo list grows past textRowsVisible lines, the text is shifted up by one row
		// height per extra line.
		if( theLine > textRowsVisible ) {
			float theOffset = (theLine-textRowsVisible);			
			trickDisplayOffsetY = theOffset * trickRowOffsetAmount;	
		}
		
		if( comboBonus ) {
			comboBonus = false;
			
			// trick a phantom trick
			comboMultiplier = 0;
			trickCounter++;
			
			// if it's even, we want to easily replace the + with an OUT.
			// otherwise, we have to add another
			if( trickCounter % 2 == 0 && tricksDisplayText.EndsWith("\n") ) {
				tricksDisplayText = tricksDisplayText.Trim();
				tricksDisplayText += " OUT.\n";
			}
		}
		
		// The points line is only shown once the combo has ended.
		if( !inTrickCombo ) {
			
			if( !tricksDisplayText.EndsWith("\n") ) {
				tricksDisplayText += "\n";
			}
			
			tricksDisplayText += "   "+((int)currentComboScore)+" pts";
		}
		
		// easier to debug
		tricksTextMesh.text = tricksDisplayText;
	}
	
	
	private void UpdateTrickDisplay() {
		
		if( inTrickCombo ) {
			// if we're in the air, record our air time
			if( currentMoveType != MOVE_GRINDING ) {
				timeInAirSinceLastTrick += currentDelta;
			} else {
				timeInAirSinceLastTrick = 0;
			}
			
			// if our filler trick in waiting is set, and we can do it; that is
			// if there is a filler trick and we're grinding, add the trick
			if( fillerTrickInWaiting != TRICK_NONE && currentMoveType == MOVE_GRINDING ) {
				AddTrickToCombo(fillerTrickInWaiting);
				fillerTrickInWaiting = TRICK_NONE;
			}
		} else {
			// we want to keep track of the amount of time we've been showing
			// the display after we stopped our trick combo
			trickDisplayTimer += currentDelta;
			// Landed or failed combo text stays on screen for trickDisplayDelay seconds before
			// being cleared.
			if( trickDisplayTimer >= trickDisplayDelay ) {
				trickDisplayTimer = 0;
				FlushDisplayTricks();
			}
		}
	}
	
	
	private bool CheckButtonHit(Transform buttonCheck,Vector2 touchPos) {
		// did we touch the giant fire button
		RaycastHit hit;
		// Only the nearest collider hit counts, so anything in front of the button stops the tap
		// from registering.
		if( Physics.Raycast(Camera.main.ScreenPointToRay(touchPos),out hit) ) {
			if( hit.transform.Equals(buttonCheck) ) {
				return true;
			}
		}
		return false;
	}
	
	
	private bool CheckButtonHit(Transform buttonCheck) {
		Vector2 touchPos = Input.mousePosition;
		
		// did we touch the giant fire button
		RaycastHit hit;
		if( Physics.Raycast(Camera.main.ScreenPointToRay(touchPos),out hit) ) {
			if( hit.transform.Equals(buttonCheck) ) {
				return true;
			}
		}
		return false;
	}
	
	
	private Vector2 GetCurrentRotation() {
		// slopes from our current spot and 2 tiles at a time
		rotationTilesAway = 0;
		
		Vector2 currentIndex = GetCurrentTileIndex();
		
		bool useFunkySlope = false;
		
		// Tiles are checked column by column ahead, and within each column downward; the first
		// sloped tile found wins and its depth is kept in rotationTilesAway.
		for( int c=0; c<tilesAheadToCheck; c++ ) {
			if( c == 0 ) {
				// Only the first column may use a curved tile; curved tiles further ahead are
				// skipped.
				useFunkySlope = true;
			} else {
				useFunkySlope = false;
			}
			bool tileIsRealFunky = false;
			
			for( int d=0; d<tilesBelowToCheck; d++ ) {
			
				float moveAmount = c*GlobalSettings.tileWidth;
				
				int tileX = (((int)currentIndex.x)+c);
				int tileY = (((int)currentIndex.y)+d);
				
				Tile checkTile = GetTileAtIndex(tileX,tileY,true);
				if( checkTile != null ) {
					float originalX = collisionPoint.position.x;
					// The collision point is moved temporarily to sample the slope at that column,
					// then put back.
					collisionPoint.position = new Vector3(collisionPoint.position.x+moveAmount,collisionPoint.position.y,
						collisionPoint.position.z);
					
					float slopeAngle = checkTile.GetSlopeAtCollisionPoint(collisionPoint);
					
					// don't allow "funky" slopes; we have to have a full three tile combo
					if( checkTile.IsCurvedTile() && !useFunkySlope ) {
						tileIsRealFunky = true;
					} else {
						tileIsRealFunky = false;
					}
					
					// reset
					collisionPoint.position = new Vector3(originalX,collisionPoint.position.y,collisionPoint.position.z);
					
					if( slopeAngle != 0 && !tileIsRealFunky ) {
						rotationTilesAway = d;
						return new Vector2(checkTile.GetTileID(),slopeAngle);
					}
				}
			}
		}
	
		// Returns (0,0) when no sloped tile is found: tile id 0, flat angle.
		return new Vector2(0f,0f);
	}
	
	
	/// <summary>
	/// Unlike FlushDisplayTricks, this leaves the text and its position on screen and shows the
	/// bailed graphic.
	/// </summary>
	private void CancelCombo() {
		// change the trick color to bummer
		tricksTextMesh.transform.renderer.material.color = guiComboFailedColor;
		ShowGUIPart(GUI_bailedTransform);
		
		tricksDisplayText = string.Empty;
		boostingCombo = false;
		fillerTrickInWaiting = TRICK_NONE;
		
		currentComboList.Clear();
		
		inTrickCombo = false;
		timeInAirSinceLastTrick = 0;
		currentComboScore = 0f;
		
		bigTrickBonus = false;
		vehicleBonus = false;
		comboBonus = false;
		comboMultiplier = 0;
		tokenMultiplier = 0;
		
		trickDisplayTimer = 0;

		currentScoringTrick = TRICK_NONE;
	}
	
	
	private void FlushDisplayTricks() {
		// clear the display tricks, the tricks stack and the score from the
		// accumulated combo
		tricksDisplayText = string.Empty;
		
		tricksTextMesh.text = string.Empty;
		tricksTextMesh.transform.localPosition = tricksTextStartPosition;
		trickDisplayOffsetY = 0;
		
		// Keeps the boost label while the boost is still going.
		if( !boosting ) {
			boostingCombo = false;
		}
		fillerTrickInWaiting = TRICK_NONE;
		
		currentComboList.Clear();

		inTrickCombo = false;
		timeInAirSinceLastTrick = 0;
		currentComboScore = 0f;

		bigTrickBonus = false;
		vehicleBonus = false;
		comboBonus = false;
		
		trickDisplayTimer = 0;

		comboMultiplier = 0;
		tokenMultiplier = 0;

		currentScoringTrick = TRICK_NONE;
	}
	
	
	private void UpdateTimer() {
		if( GlobalSettings.raceMode ) {
			scoreTextMesh.text = string.Empty+timeElapsed;
		}
		
		if( GlobalSettings.raceMode && gameStarted && !finishedLevel ) {
			displayTimeElapsed = Mathf.Round(timeElapsed*timerAccuracy)/timerAccuracy;
			// Whole seconds get ".0" added so the timer text keeps the same format.
			if( displayTimeElapsed == (int)displayTimeElapsed ) {
				scoreTextMesh.text = string.Empty+displayTimeElapsed+".0";
			} else {
				scoreTextMesh.text = string.Empty+displayTimeElapsed;
			}

			// Time is added after it is shown, so the display runs one frame behind.
			timeElapsed += currentDelta;
		}
	}
	
	
	private void UpdateRotation(Tile currentTile) {
		if( currentTile.ApplyRotation(theSkater) ) {
			float slopeAngle = currentTile.GetSlopeAtCollisionPoint(collisionPoint);
			UpdateRotation(slopeAngle,currentTile.GetTileID());
		} else {
			UpdateRotation(0,currentTile.GetTileID());
		}
	}
}
