/*
 * Runs the popup menus shown at level end, on game over and on pause, and keeps the lives count,
 * token count and collected-token state. ShowEndgameMenu hides every popup part, shows the set for
 * the requested mode and sets currentMenuMode. UpdateEndgameMenu uses Time.deltaTime, so it
 * expects one call per frame: it pins the popup to the camera, reveals newly earned flags or
 * achievements one at a time, and runs a clicked button's action once menuPressedDelay has passed.
 * HideEndgameMenu moves the popup far off-screen and restarts movement sounds. A collected token
 * is moved 99999 units away and its level map cell lowered by 999, and ResetTokens undoes both
 * through the index-aligned hiddenTokens and hiddenTokenMapCoords lists.
 */
using UnityEngine;

public partial class SkaterControl : MonoBehaviour
{
	/// <summary>
	/// Per-frame menu step with three stages: mode-specific reveals, the deferred action for an
	/// earlier click, and the handling of a new click. A click sets menuItemPressed and the pressed
	/// colour right away, but the action runs only on a later frame, after menuPressedTimer has
	/// built up.
	/// </summary>
	private void UpdateEndgameMenu()
	{
		// Repositions the popup against the camera on every call, so it follows the camera and
		// also comes back after HideEndgameMenu has moved it away; z is taken from the camera.
		endgameMenuParent.position = new Vector3(mainCamera.position.x + endgameMenuParentCameraOffsetX,
												 mainCamera.position.y + endgameMenuParentCameraOffsetY,
												 mainCamera.position.z);

		// Nothing happens per frame for a lost race; its earlier flags were shown once by
		// ShowEndgameMenu.
		if (currentMenuMode == MENU_RACE_LOST)
		{
		}
		else if (currentMenuMode == MENU_RACE_WON)
		{
			//HANDLE PREVIOUS COLLECTED FLAGS
			if (prevFlagCount == 1)
			{
				// Earlier-earned flags are shown at once and without sound on every call; marking
				// them shown makes the reveal chain below skip them.
				ShowGUIPart(popupRaceFlag1);
				shownFlag1 = true;
			}
			else if (prevFlagCount == 2)
			{
				ShowGUIPart(popupRaceFlag1);
				ShowGUIPart(popupRaceFlag2);
				shownFlag1 = true;
				shownFlag2 = true;
			}
			else if (prevFlagCount == 3)
			{
				ShowGUIPart(popupRaceFlag1);
				ShowGUIPart(popupRaceFlag2);
				ShowGUIPart(popupRaceFlag3);
				shownFlag1 = true;
				shownFlag2 = true;
				shownFlag3 = true;
			}
			
			//HANDLE CURRENT COLLECTED FLAG
			if (flagCount > 0)
			{
				// The else-if chain reveals at most one flag per call, and each must wait for the
				// shared revealTimer to exceed revealDelay before the timer resets. Example:
				// prevFlagCount 1 and flagCount 3 shows flag 1 at once, flag 2 after revealDelay,
				// and flag 3 after another revealDelay.
				if (!shownFlag1 && flagCount >= 1)
				{
					revealTimer += Time.deltaTime;

					if (revealTimer > revealDelay)
					{
						revealTimer = 0.0f;
						ShowGUIPart(popupRaceFlag1);
						PlaySound(soundAchievement);
						shownFlag1 = true;
					}
				}
				else if (!shownFlag2 && flagCount >= 2)
				{
					revealTimer += Time.deltaTime;

					if (revealTimer > revealDelay)
					{
						revealTimer = 0.0f;
						ShowGUIPart(popupRaceFlag2);
						PlaySound(soundAchievement);
						shownFlag2 = true;
					}
				}
				else if (!shownFlag3 && flagCount >= 3)
				{
					revealTimer += Time.deltaTime;
					
					if (revealTimer > revealDelay)
					{
						revealTimer = 0.0f;
						ShowGUIPart(popupRaceFlag3);
						Debug.Log("POPPING UP FLAG 3 HERE 1");
						PlaySound(soundAchievement);
						shownFlag3 = true;
					}
				}
			}
		}
		else if (currentMenuMode == MENU_ENDGAME_WIN)
		{

			// Achievements held from earlier runs are shown at once; ones first earned in this run
			// are revealed below with a sound, one per revealDelay, in the order lives, tokens,
			// score.
			if (alreadyHadLives)
			{
				ShowGUIPart(popupLevelCompleteNoSlamsAchievement);
			}

			if (alreadyHadTokens)
			{
				ShowGUIPart(popupLevelCompleteAllTokensAchievement);
			}

			if (alreadyHadScore)
			{
				ShowGUIPart(popupLevelCompleteHighScoreAchievement);
			}


			// If lives was not achieved, or is already shown, the chain goes on to tokens and then
			// score; each reveal waits for the timer to pass revealDelay after the previous one.
			if (achievedLives && !alreadyHadLives && !shownLives)
			{
				revealTimer += Time.deltaTime;
				
				if (revealTimer > revealDelay)
				{
					revealTimer = 0.0f;
					ShowGUIPart(popupLevelCompleteNoSlamsAchievement);
					PlaySound(soundAchievement);
					shownLives = true;
				}
			}
			else if (achievedTokens && !alreadyHadTokens && !shownTokens)
			{
				revealTimer += Time.deltaTime;
				
				if (revealTimer > revealDelay)
				{
					revealTimer = 0.0f;
					ShowGUIPart(popupLevelCompleteAllTokensAchievement);
					PlaySound(soundAchievement);
					shownTokens = true;
				}
			}
			else if (achievedScore && !alreadyHadScore && !shownScore)
			{
				revealTimer += Time.deltaTime;
				
				if (revealTimer > revealDelay)
				{
					revealTimer = 0.0f;
					ShowGUIPart(popupLevelCompleteHighScoreAchievement);
					PlaySound(soundAchievement);
					shownScore = true;
				}
			}
		}
		
		
		// Each branch that loads a scene returns before menuItemPressed is cleared at the end of
		// this block; Resume, Continue outside race mode and the two sound toggles fall through
		// and are cleared.
		if (menuItemPressed != MENU_ITEM_NONE)
		{
			menuPressedTimer += Time.deltaTime;
			
			if (menuPressedTimer >= menuPressedDelay)
			{
				menuPressedTimer = 0.0f;
				
				if (menuItemPressed == INGAME_MENU_ITEM_REPLAY)
				{
					ShowGUIPart(loadingIcon);

					// Restores the level and location recorded at level start before the
					// level-select reset, then reloads the in-game scene.
					GlobalSettings.levelSelectCurrentLevelNumber = levelNumberAtStart;
					GlobalSettings.levelSelectCurrentLocationNumber = locationNumberAtStart;
					GlobalSettings.ResetLevelSelectGame();
					
					Application.LoadLevel(GlobalSettings.SCENE_INGAME);
					return;
				}
				else if (menuItemPressed == INGAME_MENU_ITEM_MAIN_MENU)
				{
					ShowGUIPart(loadingIcon);
					
					// Credits are tried only when the flag is set and GlobalSettings agrees;
					// showRaceCredits is checked only when showCredits is false. If neither leads
					// to the endgame scene, control falls through to the normal menu return.
					if (showCredits)
					{
						if (GlobalSettings.DisplayCreditsOnFinish())
						{
							Application.LoadLevel(GlobalSettings.SCENE_ENDGAME);
							return;
						}
					}
					else if (showRaceCredits)
					{
						if (GlobalSettings.DisplayRaceCreditsOnFinish())
						{
							Application.LoadLevel(GlobalSettings.SCENE_ENDGAME);
							return;
						}
					}
					
					GlobalSettings.levelSelectCurrentLocationNumber = locationNumberAtStart;
					
					// The full game outside race mode reopens the menu on this level's location
					// panel; race or lite mode reopens backToMenuPanel.
					if (!GlobalSettings.raceMode && !GlobalSettings.liteMode)
					{
						GlobalSettings.SaveMenuCurrentPanel(locationNumberAtStart);
					}
					else
					{
						GlobalSettings.SaveMenuCurrentPanel(backToMenuPanel);
					}
					
					GlobalSettings.ResetLevelSelectGame();
					
					if (GlobalSettings.raceMode && !GlobalSettings.liteMode)
					{
						// Race levels above 15 land on race page 2: level 16 gives page 2, level
						// 15 gives page 1. The value is read as it stands after
						// ResetLevelSelectGame.
						if (GlobalSettings.levelSelectCurrentLevelNumber > 15)
						{
							GlobalSettings.currentRacePageNumber = 2;
						}
						else
						{
							GlobalSettings.currentRacePageNumber = 1;
						}
					}
					
					Application.LoadLevel(GlobalSettings.SCENE_MENU_B);
					return;
				}
				else if (menuItemPressed == INGAME_MENU_ITEM_NEXT)
				{
					ShowGUIPart(loadingIcon);
					
					if (showCredits)
					{
						if (GlobalSettings.DisplayCreditsOnFinish())
						{
							Application.LoadLevel(GlobalSettings.SCENE_ENDGAME);
							return;
						}
					}
					else if (showRaceCredits)
					{
						if (GlobalSettings.DisplayRaceCreditsOnFinish())
						{
							Application.LoadLevel(GlobalSettings.SCENE_ENDGAME);
							return;
						}
					}
					
					// Next has three outcomes: back to a menu scene when nextBackToMenu is set
					// (menu A when showBuyNowFullScreen is on, else menu B), menu B after the last
					// race, or else the in-game scene for the next level.
					if (nextBackToMenu)
					{
						GlobalSettings.menuCurrentPanelNumber = backToMenuPanel;
						
						GlobalSettings.SaveMenuCurrentPanel(backToMenuPanel);

						GlobalSettings.ResetLevelSelectGame();

						if (GlobalSettings.showBuyNowFullScreen)
						{
							Application.LoadLevel(GlobalSettings.SCENE_MENU_A);
						}
						else
						{
							Application.LoadLevel(GlobalSettings.SCENE_MENU_B);
						}
					}
					else if (GlobalSettings.raceMode && levelNumberAtStart == GlobalSettings.numberOfRaces)
					{
						ShowGUIPart(loadingIcon);
						Application.LoadLevel(GlobalSettings.SCENE_MENU_B);
					}
					else
					{
						ShowGUIPart(loadingIcon);
						
						// In lite mode, race mode and skater use for the next level come from the
						// LITE_ fields before the reset and reload.
						if (GlobalSettings.liteMode)
						{
							GlobalSettings.raceMode = LITE_nextLevelIsRace;
							GlobalSettings.useSkater = LITE_nextLevelIsSkate;
						}
						
						GlobalSettings.ResetLevelSelectGame();
						
						Application.LoadLevel(GlobalSettings.SCENE_INGAME);
					}

					// Every path through Next loads a scene, so this return skips clearing
					// menuItemPressed.
					return;
				}
				else if (menuItemPressed == INGAME_MENU_ITEM_RESUME)
				{
					// Resume loads nothing; the menu hides and play goes on from where it stopped.
					HideEndgameMenu();
				}
				else if (menuItemPressed == INGAME_MENU_ITEM_TRY_AGAIN)
				{
					ShowGUIPart(loadingIcon);

					GlobalSettings.levelSelectCurrentLevelNumber = levelNumberAtStart;
					GlobalSettings.ResetLevelSelectGame();
					
					Application.LoadLevel(GlobalSettings.SCENE_INGAME);
					return;
				}
				else if (menuItemPressed == INGAME_MENU_ITEM_CONTINUE)
				{
					// In race mode Continue restarts the same race. Otherwise it restores the
					// starting lives, zeroes score and level tokens, saves them, refreshes the HUD
					// and hides the menu.
					if (GlobalSettings.raceMode)
					{
						ShowGUIPart(loadingIcon);
						GlobalSettings.levelSelectCurrentLevelNumber = levelNumberAtStart;
						GlobalSettings.ResetLevelSelectGame();
						Application.LoadLevel(GlobalSettings.SCENE_INGAME);
						return;
					}
					
					GlobalSettings.levelSelectNumberOfLives = GlobalSettings.initNumberOfLives;
					GlobalSettings.levelSelectCurrentScore = 0.0f;
					GlobalSettings.levelSelectTokensCollectedLevel = 0;
					
					GlobalSettings.SaveLevelSelectUserLives();
					GlobalSettings.SaveLevelSelectScore();

					UpdateCurrentScore();
					RefreshLives();
					RefreshTokenDisplay();

					GlobalSettings.SaveLevelSelectUserData();
					HideEndgameMenu();

					// ShowEndgameMenu moved the in-game HUD to x -99999, so it is placed back
					// under the camera, keeping its own z.
					inGameGuiParent.position = new Vector3(mainCamera.position.x,
														   mainCamera.position.y,
														   inGameGuiParent.position.z);
				}
				else if (menuItemPressed == INGAME_MENU_ITEM_SOUND_ON)
				{
					// The Sound On button stands for sound being on, so pressing it turns sound
					// off, saves that, stops playing sounds and puts the Sound Off button in slot
					// 2.
					GlobalSettings.soundEnabled = false;
					GlobalSettings.SaveSoundSettings();
					
					StopAllSounds();
					StopAllMovingObjectSounds();
					
					ResetEndgameButtonColors();
					HideGUIPart(popupButtonSoundOn);
					popupButtonSoundOff.localPosition = popupButton2Pos;
					ShowGUIPart(popupButtonSoundOff);
				}
				else if (menuItemPressed == INGAME_MENU_ITEM_SOUND_OFF)
				{
					// The reverse toggle; soundEnabled was already set to true when the button was
					// clicked, and the setting is saved only here.
					GlobalSettings.soundEnabled = true;
					GlobalSettings.SaveSoundSettings();

					ResetEndgameButtonColors();
					HideGUIPart(popupButtonSoundOff);
					popupButtonSoundOn.localPosition = popupButton2Pos;
					ShowGUIPart(popupButtonSoundOn);
				}
				
				menuItemPressed = MENU_ITEM_NONE;
			}
		}
		
		
		// Buttons are tested in a fixed order and the first hit wins. Clicks count only in the
		// four endgame modes; pause also qualifies, because ShowEndgameMenu maps it to
		// MENU_ENDGAME_LOSE.
		if (Input.GetButtonDown("Fire1"))
		{
			if (currentMenuMode == MENU_ENDGAME_WIN || currentMenuMode == MENU_ENDGAME_LOSE || currentMenuMode == MENU_RACE_WON || currentMenuMode == MENU_RACE_LOST)
			{
				if (CheckButtonHit(popupButtonResume))
				{
					menuItemPressed = INGAME_MENU_ITEM_RESUME;
					PlaySound(soundMenuButtonHit);
					popupButtonResume.renderer.material.color = buttonPressedColor;
				}
				else if (CheckButtonHit(popupButtonReplay))
				{
					menuItemPressed = INGAME_MENU_ITEM_REPLAY;
					PlaySound(soundMenuButtonHit);
					popupButtonReplay.renderer.material.color = buttonPressedColor;
				}
				else if (CheckButtonHit(popupButtonNext))
				{
					menuItemPressed = INGAME_MENU_ITEM_NEXT;
					PlaySound(soundMenuButtonHit);
					popupButtonNext.renderer.material.color = buttonPressedColor;
				}
				else if (CheckButtonHit(popupButtonContinue))
				{
					menuItemPressed = INGAME_MENU_ITEM_CONTINUE;
					PlaySound(soundMenuButtonHit);
					popupButtonContinue.renderer.material.color = buttonPressedColor;
				}
				else if (CheckButtonHit(popupButtonTryAgain))
				{
					menuItemPressed = INGAME_MENU_ITEM_TRY_AGAIN;
					PlaySound(soundMenuButtonHit);
					popupButtonTryAgain.renderer.material.color = buttonPressedColor;
				}
				else if (CheckButtonHit(popupButtonMainMenu))
				{
					menuItemPressed = INGAME_MENU_ITEM_MAIN_MENU;
					PlaySound(soundMenuButtonHit);
					popupButtonMainMenu.renderer.material.color = buttonPressedColor;
				}
				else if (CheckButtonHit(popupButtonSoundOn))
				{
					// The Sound On click plays no click sound, because the action about to run
					// turns sound off.
					menuItemPressed = INGAME_MENU_ITEM_SOUND_ON;
					popupButtonSoundOn.renderer.material.color = buttonPressedColor;
				}
				else if (CheckButtonHit(popupButtonSoundOff))
				{
					menuItemPressed = INGAME_MENU_ITEM_SOUND_OFF;
					// Sound is enabled at click time, before PlaySound is called for the click.
					GlobalSettings.soundEnabled = true;
					PlaySound(soundMenuButtonHit);
					popupButtonSoundOff.renderer.material.color = buttonPressedColor;
				}
			}
		}
	}
	
	
	/// <summary>
	/// Builds the popup for one display mode. All popup parts are hidden first, so parts from an
	/// earlier mode never carry over. Only the requested set is then shown, and buttons are placed
	/// in slots popupButton1Pos to popupButton3Pos. The popup parent itself is placed by
	/// UpdateEndgameMenu.
	/// </summary>
	private void ShowEndgameMenu(int displayMenuMode)
	{
		if (GlobalSettings.INIT_liteMode)
		{
			ShowMobclixBanner();
		}

		StopAllSounds();
		StopAllMovingObjectSounds();
		
		// Moves the in-game HUD far off to the left while the popup is up; Continue moves it back.
		inGameGuiParent.position = new Vector3(-99999.0f, inGameGuiParent.localPosition.y, inGameGuiParent.localPosition.z);

		HideGUIPart(popupRaceFlag1);
		HideGUIPart(popupRaceFlag2);
		HideGUIPart(popupRaceFlag3);

		HideGUIPart(popupRaceBackPanelLHS);
		HideGUIPart(popupRaceBackPanelRHS);
		HideGUIPart(popupLevelCompleteBackPanelLHS);
		HideGUIPart(popupLevelCompleteBackPanelRHS);
		HideGUIPart(popupLevelCompleteNoSlamsAchievement);
		HideGUIPart(popupLevelCompleteHighScoreAchievement);
		HideGUIPart(popupLevelCompleteAllTokensAchievement);
		HideGUIPart(popupButtonContinue);
		HideGUIPart(popupButtonTryAgain);
		HideGUIPart(popupButtonResume);
		HideGUIPart(popupButtonNext);
		HideGUIPart(popupButtonMainMenu);
		HideGUIPart(popupButtonSoundOn);
		HideGUIPart(popupButtonSoundOff);
		HideGUIPart(popupButtonReplay);
		HideGUIPart(popupTitle);
		HideGUIPart(popupTitleShadow);
		HideGUIPart(popupTextScore);
		HideGUIPart(popupTextHighScore);
		HideGUIPart(popupTextScoreShadow);
		HideGUIPart(popupTextHighScoreShadow);
		
		if (displayMenuMode == MENU_LEVEL_COMPLETE)
		{
			ShowGUIPart(popupTitle);
			ShowGUIPart(popupTitleShadow);
			
			if (!GlobalSettings.liteMode)
			{
				SetPopupTitleText("LEVEL " + locationNumberAtStart + "-" + levelNumberAtStart + " COMPLETE!");
			}
			else
			{
				if (GlobalSettings.useSkater)
				{
					SetPopupTitleText("SKATEBOARD COMPLETE!");
				}
				else if (GlobalSettings.liteMode)
				{
					// Lite mode numbers levels across locations: if
					// numberOfLevelsPerLocation_ANDROID_LITE were 5, location 2 level 3 would show
					// as level (2-1)*5+3 = 8.
					int liteLevelNumber = (locationNumberAtStart - 1) * GlobalSettings.numberOfLevelsPerLocation_ANDROID_LITE + levelNumberAtStart;
					SetPopupTitleText("LEVEL " + liteLevelNumber + " COMPLETE!");
				}
				else
				{
					SetPopupTitleText("LEVEL " + locationNumberAtStart + " COMPLETE!");
				}
			}
			
			ShowGUIPart(popupLevelCompleteBackPanelLHS);
			ShowGUIPart(popupLevelCompleteBackPanelRHS);		
			ShowGUIPart(popupButtonMainMenu);
			ShowGUIPart(popupButtonReplay);
			ShowGUIPart(popupButtonNext);
			ShowGUIPart(popupTextScore);
			ShowGUIPart(popupTextHighScore);
			ShowGUIPart(popupTextScoreShadow);
			ShowGUIPart(popupTextHighScoreShadow);
			popupButtonMainMenu.localPosition = popupButton1Pos;
			popupButtonReplay.localPosition = popupButton2Pos;
			popupButtonNext.localPosition = popupButton3Pos;
		}
		else if (displayMenuMode == MENU_GAME_OVER)
		{
			ShowGUIPart(popupTitle);
			ShowGUIPart(popupTitleShadow);
			SetPopupTitleText("GAME OVER");

			// Game over layout: Main Menu in slot 1, the sound toggle matching the current setting
			// in slot 2, Replay in slot 3.
			ShowGUIPart(popupButtonContinue);
			if (GlobalSettings.soundEnabled)
			{
				ShowGUIPart(popupButtonSoundOn);
			}
			else
			{
				ShowGUIPart(popupButtonSoundOff);
			}
			ShowGUIPart(popupButtonMainMenu);
			ShowGUIPart(popupButtonReplay);
			popupButtonMainMenu.localPosition = popupButton1Pos;
			popupButtonReplay.localPosition = popupButton3Pos;
			if (GlobalSettings.soundEnabled)
			{
				popupButtonSoundOn.localPosition = popupButton2Pos;
				ShowGUIPart(popupButtonSoundOn);
			}
			else
			{
				popupButtonSoundOff.localPosition = popupButton2Pos;
				ShowGUIPart(popupButtonSoundOff);
			}
			
			// Race mode shows the flags earned before this attempt; other modes show the
			// achievements already held.
			if (GlobalSettings.raceMode)
			{
				Debug.Log("SHOWING FLAGS HERE 1");
				ShowGUIPart(popupRaceBackPanelRHS);

				if (prevFlagCount == 1)
				{	
					ShowGUIPart(popupRaceFlag1);
				}
				else if (prevFlagCount == 2)
				{
					ShowGUIPart(popupRaceFlag1);
					ShowGUIPart(popupRaceFlag2);
				}
				else if (prevFlagCount == 3)
				{
					ShowGUIPart(popupRaceFlag1);
					ShowGUIPart(popupRaceFlag2);
					ShowGUIPart(popupRaceFlag3);
					Debug.Log("POPPING UP FLAG 3 HERE 2");
				}
			}
			else
			{
				ShowGUIPart(popupLevelCompleteBackPanelRHS);

				if (alreadyHadLives)
				{
					ShowGUIPart(popupLevelCompleteNoSlamsAchievement);
				}

				if (alreadyHadTokens)
				{
					ShowGUIPart(popupLevelCompleteAllTokensAchievement);
				}

				if (alreadyHadScore)
				{
					ShowGUIPart(popupLevelCompleteHighScoreAchievement);
				}
			}
		}
		else if (displayMenuMode == MENU_PAUSE)
		{
			ShowGUIPart(popupTitle);
			ShowGUIPart(popupTitleShadow);
			SetPopupTitleText("GAME PAUSED");
			
			// Pause uses the same slot layout as game over, with Resume in place of Continue.
			ShowGUIPart(popupButtonResume);
			if (GlobalSettings.soundEnabled)
			{
				ShowGUIPart(popupButtonSoundOn);
			}
			else
			{
				ShowGUIPart(popupButtonSoundOff);
			}
			ShowGUIPart(popupButtonMainMenu);
			ShowGUIPart(popupButtonReplay);
			
			if (GlobalSettings.raceMode)
			{
				ShowGUIPart(popupRaceBackPanelRHS);

				if (prevFlagCount == 1)
				{	
					ShowGUIPart(popupRaceFlag1);
				}
				else if (prevFlagCount == 2)
				{
					ShowGUIPart(popupRaceFlag1);
					ShowGUIPart(popupRaceFlag2);
				}
				else if (prevFlagCount == 3)
				{
					ShowGUIPart(popupRaceFlag1);
					ShowGUIPart(popupRaceFlag2);
					ShowGUIPart(popupRaceFlag3);
				}
			}
			else
			{
				ShowGUIPart(popupLevelCompleteBackPanelRHS);

				if (alreadyHadLives)
				{
					ShowGUIPart(popupLevelCompleteNoSlamsAchievement);
				}

				if (alreadyHadTokens)
				{
					ShowGUIPart(popupLevelCompleteAllTokensAchievement);
				}

				if (alreadyHadScore)
				{
					ShowGUIPart(popupLevelCompleteHighScoreAchievement);
				}
			}
			
			popupButtonMainMenu.localPosition = popupButton1Pos;
			popupButtonReplay.localPosition = popupButton3Pos;
			if (GlobalSettings.soundEnabled)
			{
				popupButtonSoundOn.localPosition = popupButton2Pos;
				ShowGUIPart(popupButtonSoundOn);
			}
			else
			{
				popupButtonSoundOff.localPosition = popupButton2Pos;
				ShowGUIPart(popupButtonSoundOff);
			}
		}
		else if (displayMenuMode == MENU_RACE_WON)
		{
			// Race won layout matches level complete: Main Menu, Replay, Next in slots 1 to 3.
			// Flags are revealed later by UpdateEndgameMenu.
			ShowGUIPart(popupTitle);
			ShowGUIPart(popupTitleShadow);
			
			if (!GlobalSettings.liteMode)
			{
				SetPopupTitleText("RACE " + levelNumberAtStart + " WON!");
			}
			else
			{
				SetPopupTitleText("RACE LEVEL WON!");
			}
			
			ShowGUIPart(popupRaceBackPanelLHS);
			ShowGUIPart(popupRaceBackPanelRHS);
			ShowGUIPart(popupButtonMainMenu);
			ShowGUIPart(popupButtonReplay);
			ShowGUIPart(popupButtonNext);
			ShowGUIPart(popupTextScore);
			ShowGUIPart(popupTextHighScore);
			ShowGUIPart(popupTextScoreShadow);
			ShowGUIPart(popupTextHighScoreShadow);
			popupButtonMainMenu.localPosition = popupButton1Pos;
			popupButtonReplay.localPosition = popupButton2Pos;
			popupButtonNext.localPosition = popupButton3Pos;
		}
		else if (displayMenuMode == MENU_RACE_LOST)
		{
			ShowGUIPart(popupTitle);
			ShowGUIPart(popupTitleShadow);

			// Race lost shows only flags from earlier attempts; UpdateEndgameMenu reveals none for
			// this mode.
			ShowGUIPart(popupRaceBackPanelLHS);
			ShowGUIPart(popupRaceBackPanelRHS);

			if (prevFlagCount == 1)
			{	
				ShowGUIPart(popupRaceFlag1);
			}
			else if (prevFlagCount == 2)
			{
				ShowGUIPart(popupRaceFlag1);
				ShowGUIPart(popupRaceFlag2);
			}
			else if (prevFlagCount == 3)
			{
				ShowGUIPart(popupRaceFlag1);
				ShowGUIPart(popupRaceFlag2);
				ShowGUIPart(popupRaceFlag3);
			}

			SetPopupTitleText("RACE " + levelNumberAtStart + " LOST");
			
			ShowGUIPart(popupButtonTryAgain);

			ShowGUIPart(popupTextScore);
			ShowGUIPart(popupTextHighScore);
			ShowGUIPart(popupTextScoreShadow);
			ShowGUIPart(popupTextHighScoreShadow);

			if (GlobalSettings.soundEnabled)
			{
				ShowGUIPart(popupButtonSoundOn);
				popupButtonSoundOn.localPosition = popupButton2Pos;
			}
			else
			{
				ShowGUIPart(popupButtonSoundOff);
				popupButtonSoundOff.localPosition = popupButton2Pos;
			}
			
			ShowGUIPart(popupButtonMainMenu);
			ShowGUIPart(popupButtonReplay);
			popupButtonMainMenu.localPosition = popupButton1Pos;
			popupButtonReplay.localPosition = popupButton3Pos;
		}

		
		PlaySound(soundMenuButtonHit);
		
		// Maps the display mode to the mode UpdateEndgameMenu checks: level complete becomes
		// MENU_ENDGAME_WIN, race won and race lost keep their value, and any other mode, including
		// game over and pause, becomes MENU_ENDGAME_LOSE.
		if (displayMenuMode == MENU_LEVEL_COMPLETE)
		{
			currentMenuMode = MENU_ENDGAME_WIN;
		}
		else if (displayMenuMode == MENU_RACE_WON)
		{
			currentMenuMode = MENU_RACE_WON;
		}
		else if (displayMenuMode == MENU_RACE_LOST)
		{
			currentMenuMode = MENU_RACE_LOST;
		}
		else
		{
			currentMenuMode = MENU_ENDGAME_LOSE;
		}
		
		showEndgameMenu = true;
	}
	
	
	/// <summary>
	/// Clears the menu mode, restarts the sound for the current move type, and moves the popup to x
	/// -99999; the next UpdateEndgameMenu call would pin it to the camera again.
	/// </summary>
	private void HideEndgameMenu()
	{
		if (GlobalSettings.INIT_liteMode)
		{
			HideMobclixBanner();
		}

		currentMenuMode = MENU_NONE;
		showEndgameMenu = false;
		
		ResumeSounds();
		
		//move main GUI part out of the way
		endgameMenuParent.localPosition = new Vector3(-99999.0f, endgameMenuParent.localPosition.y, endgameMenuParent.localPosition.z);

		//reset color of button in case it was pressed
		ResetEndgameButtonColors();
	}
	
	
	/// <summary>
	/// Returns all eight popup buttons to resetButtonColor, undoing the pressed colour set at click
	/// time.
	/// </summary>
	private void ResetEndgameButtonColors()
	{
		popupButtonResume.renderer.material.color = resetButtonColor;
		popupButtonReplay.renderer.material.color = resetButtonColor;
		popupButtonNext.renderer.material.color = resetButtonColor;
		popupButtonContinue.renderer.material.color = resetButtonColor;
		popupButtonTryAgain.renderer.material.color = resetButtonColor;
		popupButtonMainMenu.renderer.material.color = resetButtonColor;
		popupButtonSoundOn.renderer.material.color = resetButtonColor;
		popupButtonSoundOff.renderer.material.color = resetButtonColor;
	}
	

	/// <summary>
	/// Only clears the mode and flag and resumes sounds; this method moves no GUI parent.
	/// </summary>
	private void HideIngameMenu()
	{
		currentMenuMode = MENU_NONE;
		showIngameMenu = false;
		
		ResumeSounds();
	}
	
	
	/// <summary>
	/// Restarts the loop sound for the current move type. The free hub sound plays only when not
	/// using the skater, and the slam sound only when screaming is enabled.
	/// </summary>
	private void ResumeSounds()
	{
		if (currentMoveType == MOVE_ROLLING)
		{
			PlaySound(soundRolling);
		}
		else if (currentMoveType == MOVE_JUMPING || currentMoveType == MOVE_FALLING)
		{
			if (!GlobalSettings.useSkater)
			{
				PlaySound(soundFreeHub);
			}
		}
		else if (currentMoveType == MOVE_SLAMMING)
		{
			if (GlobalSettings.screamEnabled)
			{
				PlaySound(soundSlam);
			}
		}
		else if (currentMoveType == MOVE_GRINDING)
		{
			// The ledge grind sound plays on ledge tiles, or on rails when useLedgeSoundOnRails is
			// set; otherwise the rail grind sound plays.
			if (currTile.IsLedge(theSkater) || useLedgeSoundOnRails)
			{
				PlaySound(soundLedgeGrind);
				
				if (!GlobalSettings.useSkater)
				{
					PlaySound(soundFreeHub);
				}
			}
			else
			{
				PlaySound(soundRailGrind);

				if (!GlobalSettings.useSkater)
				{
					PlaySound(soundFreeHub);
				}
			}
		}
	}
	
	
	/// <summary>
	/// The lives text is written only in level-select mode; in other modes it is left unchanged.
	/// </summary>
	private void RefreshLives()
	{
		if (GlobalSettings.levelSelectMode)
		{
			livesTextMesh.text = "" + GlobalSettings.levelSelectNumberOfLives;
		}
	}
	
	
	/// <summary>
	/// The count and text change only in level-select mode, but the extra-life sound plays in every
	/// mode.
	/// </summary>
	private void AddLife()
	{		
		if (GlobalSettings.levelSelectMode)
		{
			GlobalSettings.levelSelectNumberOfLives++;
			livesTextMesh.text = "" + GlobalSettings.levelSelectNumberOfLives;
		}
		
		PlaySound(soundExtraLife);
	}
	
	
	/// <summary>
	/// Losing a life clears achievedLives only after the first checkpoint. In level-select mode the
	/// count never goes below zero, so at 0 the call returns and leaves the text as it is.
	/// </summary>
	private void SubtractLife()
	{
		if (passedFirstCheckpoint)
		{
			achievedLives = false;
		}
		
		if (GlobalSettings.levelSelectMode)
		{
			if (GlobalSettings.levelSelectNumberOfLives == 0)
			{
				return;
			}

			GlobalSettings.levelSelectNumberOfLives--;
			
			livesTextMesh.text = "" + GlobalSettings.levelSelectNumberOfLives;
		}
	}
	
	
	/// <summary>
	/// Restores each collected token by reversing the 99999 shift and the 999 map offset that
	/// TriggerTokenHit applied. The lists are not cleared, so the x &lt; 0 test is what keeps an
	/// already restored token from being shifted again on a later call.
	/// </summary>
	private void ResetTokens()
	{
		for (int i = 0; i < hiddenTokens.Count; i++)
		{
			Transform tokenTransform = (Transform)hiddenTokens[i];
			Vector2 tokenMapCoords = (Vector2)hiddenTokenMapCoords[i];
			
			if (tokenTransform.position.x < 0.0f)
			{
				tokenTransform.position = new Vector3(tokenTransform.position.x + 99999.0f,
					 			  					  tokenTransform.position.y + 99999.0f,
					 			  					  tokenTransform.position.z + 99999.0f);
				
				// The map is indexed [row, column], that is [y, x], matching TriggerTokenHit.
				levelSetupScript.levelMap[(int)tokenMapCoords.y, (int)tokenMapCoords.x] += 999;
			}
		}
		
		RefreshTokenDisplay();
	}
	
	
	/// <summary>
	/// A map cell with a value from collectTokenID to starTokenID counts as a token. Lowering it by
	/// 999 takes it out of that range unless ResetTokens adds the 999 back.
	/// </summary>
	private void TriggerTokenHit(int mapX, int mapY)
	{
		int hitTile = levelSetupScript.levelMap[mapY, mapX];
		
		if (hitTile >= GlobalSettings.collectTokenID && hitTile <= GlobalSettings.starTokenID)
		{
			levelSetupScript.levelMap[mapY, mapX] = hitTile - 999;
			
			// Token transforms are keyed "x_y"; map position 12,4 looks up "12_4".
			Transform tokenTransform = (Transform)levelSetupScript.tokenHash[string.Empty + mapX + "_" + mapY];
			
			// Every value in the range except the star ID uses the token particle effect.
			if (hitTile != GlobalSettings.starTokenID)
			{	
				tokenEmitter.transform.position = tokenTransform.position;
				tokenEmitter.Emit();
			}
			else
			{
				starEmitter.transform.position = tokenTransform.position;
				starEmitter.Emit();
			}
			
			tokenTransform.position = new Vector3(tokenTransform.position.x - 99999.0f,
				  				  				  tokenTransform.position.y - 99999.0f,
				  				  				  tokenTransform.position.z - 99999.0f);
			
			hiddenTokens.Add(tokenTransform);
			hiddenTokenMapCoords.Add(new Vector2(mapX, mapY));
			
			// Only the exact collect ID adds to the level token count, and the count stops at 5;
			// the star ID adds 200 to the score. Other IDs in the range only hide the token and
			// play its effect.
			if (hitTile == GlobalSettings.collectTokenID)
			{
				if (GlobalSettings.levelSelectMode && GlobalSettings.levelSelectTokensCollectedLevel < 5)
				{
					GlobalSettings.levelSelectTokensCollectedLevel++;
				}
				
				PlaySound(soundToken);
				RefreshTokenDisplay();
			}
			else if (hitTile == GlobalSettings.starTokenID)
			{
				GlobalSettings.levelSelectCurrentScore += 200.0f;
				UpdateCurrentScore();
				PlaySound(soundStar);
			}
		}
	}
	
	
	/// <summary>
	/// Shows the level count out of a fixed 5, for example "3/5", and only in level-select mode.
	/// </summary>
	private void RefreshTokenDisplay()
	{
		if (GlobalSettings.levelSelectMode)
		{
			tokensTextMesh.text = "" + GlobalSettings.levelSelectTokensCollectedLevel + "/5";
		}
	}
	
	
	/// <summary>
	/// Decides whether a first-level trick may start. Never while already tricking. Always while
	/// rolling or grinding, or during soft or hard landing, pedal or push. While falling or
	/// jumping, only within trickTimeBuffer seconds of lastFallTime or lastJumpTime, and only once,
	/// because a true result clears trickBufferAllowed. Example: a 0.2 buffer and a jump 0.1
	/// seconds ago give true once, then false.
	/// </summary>
	private bool CanDoFirstLevelTrick()
	{
		if (!IsTricking())
		{
			if (currentMoveType == MOVE_ROLLING)
			{
				return true;
			}
			else if (currentMoveType == MOVE_FALLING)
			{
				if ((Time.time - lastFallTime) < trickTimeBuffer && trickBufferAllowed)
				{
					trickBufferAllowed = false;
					return true;
				}
				else
				{
					return false;
				}
			}
			else if (currentMoveType == MOVE_JUMPING)
			{
				if ((Time.time - lastJumpTime) < trickTimeBuffer && trickBufferAllowed)
				{
					trickBufferAllowed = false;
					return true;
				}
				else
				{
					return false;
				}
			}
			else if (currentMoveType == MOVE_GRINDING || currentTrick == TRICK_LAND_SOFT || currentTrick == TRICK_LAND_HARD || currentTrick == TRICK_PEDAL || currentTrick == TRICK_PUSH)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		else
		{
			return false;
		}
	}
	
	
	/// <summary>
	/// Returns true when another object tagged "car" in the boulder list lies behind theCar on x
	/// and within 18 units, measured in 3D. The test runs only in object locations 2 and 3. If
	/// theCar itself is in the list, it never matches itself, because its x is not greater than its
	/// own.
	/// </summary>
	private bool CheckHitOtherCar(Transform theCar)
	{
		Transform otherCar;

		for (int i = 0; i < GlobalSettings.boulderList.Count; i++)
		{
			otherCar = (Transform)GlobalSettings.boulderList[i];
			
			if (locationNumberForObjects == 2 || locationNumberForObjects == 3)
			{
				if (otherCar.tag.Equals("car"))
				{
					if (theCar.position.x > otherCar.position.x && Vector3.Distance(theCar.position, otherCar.position) < 18.0f)
					{
						return true;
					}
				}
			}
		}
		
		return false;
	}
}
