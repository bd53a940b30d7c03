/*
 * Runs the skater's end-of-level flow and, each frame, its movement physics and looping sounds.
 * OnReachedFinish completes only on its second call: it grades a race against the ghost or checks
 * score, token and no-slam achievements, then writes the results to GlobalSettings and saves them.
 * After that it shows the result text, moves to the next level and clears the per-level values.
 * UpdateMovement changes moveVector by the current move type and the slope of the tile underneath,
 * moves the skater, and starts a jump or fall when the skater leaves a tile. OnGameOver and
 * UpdateGameOver reset the run and show the endgame menu once a delay has passed.
 */
using UnityEngine;
using System.Collections;

public partial class SkaterControl : MonoBehaviour
{
    /// <summary>
    /// Finishes the level in two calls: the first only sets flags and returns, and all the work
    /// below runs on a later call once lastFrameBeforeFinish is already true.
    /// </summary>
    void OnReachedFinish()
    {

        if (!lastFrameBeforeFinish)
        {
            lastFrameBeforeFinish = true;
            finishNextFrame = true;
            return;
        }


        // Finish work starts here; from this point the level counts as finished.
        FinishFlurryEvents();


        finishedLevel = true;

        if (GlobalSettings.raceMode)
        {
            // The skater loses the race when the ghost replay has already reached its finished
            // state.
            if (currentGhostPlayback == GHOST_PLAYBACK_FINISHED)
            {
                wonRace = false;
                lostTheRace = true;
            }
            else
            {
                wonRace = true;
                lostTheRace = false;
            }


            // Rounds the time to 1/finalTimerAccuracy; for example, with an accuracy of 100,
            // 12.3456 becomes 1234.56, which rounds to 1235, giving 12.35.
            displayTimeElapsed = Mathf.Round(timeElapsed * finalTimerAccuracy) / finalTimerAccuracy;

            // The absolute value of this gap is graded against the level's target. With a target
            // of 4, winning by 5 gives 3 flags, by 3 gives 2 (more than half of 4), and by 1 gives
            // 1. A lost race always gives 0.
            float raceTimeDifference = timeElapsed - GlobalSettings.ghostFinishTimeLoaded;

            //determine the flags

            if (wonRace && Mathf.Abs(raceTimeDifference) > GlobalSettings.raceTimesToBeat[GlobalSettings.levelSelectCurrentLevelNumber - 1])
            {
                //flame flags
                flagCount = 3;
            }
            else if (wonRace && Mathf.Abs(raceTimeDifference) > GlobalSettings.raceTimesToBeat[GlobalSettings.levelSelectCurrentLevelNumber - 1] / 2f)
            {
                //blue flags
                flagCount = 2;
            }
            else if (wonRace)
            {
                //white flags
                flagCount = 1;
            }
            else
            {
                //black flags = no flags
                flagCount = 0;
            }

            // The stored flag count only ever goes up, so a weaker result never lowers an earlier
            // best.
            if (flagCount > prevFlagCount)
            {
                //set the number of flags in the level select menu

                GlobalSettings.raceFlags[GlobalSettings.levelSelectCurrentLevelNumber - 1] = flagCount;

                GlobalSettings.SaveRaceFlags();

                // Race credits are unlocked when the total equals three flags for every race.
                if (GlobalSettings.totalFlags == GlobalSettings.numberOfRaces * 3)
                {
                    showRaceCredits = true;

                }
            }

            popupTextScoreMesh.text = "" + displayTimeElapsed;

            popupTextScoreShadowMesh.text = "" + displayTimeElapsed;

            // The stored best time is rounded the same way as the current time; a rounded value of
            // 99999 or more is shown as N/A.
            float raceTimeRounded = Mathf.Round(GlobalSettings.raceTimes[GlobalSettings.levelSelectCurrentLevelNumber - 1] * finalTimerAccuracy) / finalTimerAccuracy;

            if (raceTimeRounded < 99999f)
            {
                popupTextHighScoreMesh.text = "" + raceTimeRounded;
                popupTextHighScoreShadowMesh.text = popupTextHighScoreMesh.text;
            }
            else
            {
                popupTextHighScoreMesh.text = "N/A";
                popupTextHighScoreShadowMesh.text = popupTextHighScoreMesh.text;

            }

            // The unrounded time is compared with the stored best, but the rounded
            // displayTimeElapsed is what gets stored.
            if (timeElapsed < GlobalSettings.raceTimes[GlobalSettings.levelSelectCurrentLevelNumber - 1])
            {
                GlobalSettings.raceTimes[GlobalSettings.levelSelectCurrentLevelNumber - 1] = displayTimeElapsed;

                GlobalSettings.SaveRaceTimes();

            }
        }
        else
        {
            // Outside race mode the popup shows the running score and the stored high score for
            // this location and level; each main text and its shadow are kept the same.
            popupTextScoreMesh.text = "" + GlobalSettings.levelSelectCurrentScore;
            popupTextScoreShadowMesh.text = popupTextScoreMesh.text;

            popupTextHighScoreMesh.text = "" + GlobalSettings.GetHighScoreForLocationAndLevel(GlobalSettings.levelSelectCurrentLocationNumber, GlobalSettings.levelSelectCurrentLevelNumber);
            popupTextHighScoreShadowMesh.text = popupTextHighScoreMesh.text;




        }


        // Resets the input that matches the current control mode so no button or joystick state
        // carries over past the finish.
        if (GlobalSettings.levelSelectAutoMode)
        {
            ResetAutoModeButtons();
        }
        else
        {
            ResetManualModeButtons();
            ResetJoystick();
        }




        //update token count
        if (GlobalSettings.levelSelectMode)
        {
            // Copies this level's token count before it is added to the total and cleared below;
            // the token achievement check reads this copy.
            GlobalSettings.levelSelectLastTokenCount = GlobalSettings.levelSelectTokensCollectedLevel;
        }

        //check for high score if not in raceMode
        if (!GlobalSettings.raceMode && GlobalSettings.levelSelectCurrentScore > GlobalSettings.GetHighScoreForLocationAndLevel(GlobalSettings.levelSelectCurrentLocationNumber, GlobalSettings.levelSelectCurrentLevelNumber))
        {
            // The high score is stored only when the running score is greater than the saved one,
            // so it never decreases.
            GlobalSettings.SetHighScoreForLocationAndLevel(GlobalSettings.levelSelectCurrentLocationNumber, GlobalSettings.levelSelectCurrentLevelNumber, (int)GlobalSettings.levelSelectCurrentScore);

        }

        //check for score achievement
        if (GlobalSettings.levelSelectMode && !GlobalSettings.raceMode)
        {
            // The achievement uses only the points earned in this level: the running score minus
            // the score at level start. For example, 5200 - 4000 = 1200.
            int levelOnlyScore = (int)GlobalSettings.levelSelectCurrentScore - GlobalSettings.levelSelectLevelStartScore;

            // Targets are held in a table indexed by location and level, both one-based, so 1 is
            // subtracted from each; lite mode swaps in its own table.
            int levelScoreToBeat = GlobalSettings.levelScoresToBeat[GlobalSettings.levelSelectCurrentLocationNumber - 1, GlobalSettings.levelSelectCurrentLevelNumber - 1];

            if (GlobalSettings.liteMode)
                levelScoreToBeat = GlobalSettings.levelScoresToBeatLITE[GlobalSettings.levelSelectCurrentLocationNumber - 1, GlobalSettings.levelSelectCurrentLevelNumber - 1];

            if (levelOnlyScore >= levelScoreToBeat)
            {

                GlobalSettings.AddLevelAchievement(GlobalSettings.levelSelectCurrentLocationNumber, GlobalSettings.levelSelectCurrentLevelNumber, GlobalSettings.ACHIEVE_TYPE_SCORE);
                achievedScore = true;
            }


        }

        //update achievement for all tokens
        int finalLevelOnlyScore = 0;

        // Level-only score is kept for the level score record saved further down; it stays 0
        // outside level select mode.
        if (GlobalSettings.levelSelectMode)
        {
            finalLevelOnlyScore = (int)GlobalSettings.levelSelectCurrentScore - GlobalSettings.levelSelectLevelStartScore;
        }

        // Collecting 5 or more tokens in the level earns the tokens achievement.
        if (GlobalSettings.levelSelectMode && !GlobalSettings.raceMode && GlobalSettings.levelSelectLastTokenCount >= 5)
        {

            GlobalSettings.AddLevelAchievement(GlobalSettings.levelSelectCurrentLocationNumber, GlobalSettings.levelSelectCurrentLevelNumber, GlobalSettings.ACHIEVE_TYPE_TOKENS);
            achievedTokens = true;

            if (GlobalSettings.HasAchievement(1, 15, GlobalSettings.ACHIEVE_TYPE_TOKENS))
            {
               
            }

        }

        // This stays false and nothing below changes it, so the share message is always set.
        bool alreadyHadSameLive = false;

        // In level select mode, finishing gives one extra life, moves the level's tokens into the
        // running total and clears the checkpoint so the next level starts from its beginning.
        if (GlobalSettings.levelSelectMode)
        {
            //give a life if in level select mode
            GlobalSettings.levelSelectNumberOfLives++;

            GlobalSettings.levelSelectTokensCollectedTotal += GlobalSettings.levelSelectTokensCollectedLevel;

            GlobalSettings.levelSelectTokensCollectedLevel = 0;

            GlobalSettings.levelSelectCurrentCheckpointXPos = 0;
            GlobalSettings.levelSelectCurrentCheckpointYPos = 0;

            GlobalSettings.SaveLevelSelectScore();
        }





        // achievedLives is not set anywhere in this method; its earlier value decides the no-slams
        // achievement.
        if (achievedLives && !GlobalSettings.raceMode && GlobalSettings.levelSelectMode)
        {
            GlobalSettings.AddLevelAchievement(GlobalSettings.levelSelectCurrentLocationNumber, GlobalSettings.levelSelectCurrentLevelNumber, GlobalSettings.ACHIEVE_TYPE_LIVES);
        }

        // Other sounds are stopped first so that the finish sound plays alone.
        StopAllSounds();
        PlaySound(soundOllieHit);

        boosting = false;

        // The game state is set to finished before the finish tricks and text are started.
        currentGameState = GAME_STATE_LEVEL_FINISHED;

        TrickFinished();

        if (GlobalSettings.raceMode)
        {

         
            // Lite mode leaves the race number out of the result text.
            if (!GlobalSettings.liteMode)
            {
                if (wonRace)
                {
                    DoTrick(TRICK_VICTORY);
                    SetGuiLevelInfoText("RACE " + levelNumberAtStart + " WON!", "");
                }
                else
                {
                    DoTrick(TRICK_RACE_LOST);
                    SetGuiLevelInfoText("RACE " + levelNumberAtStart + " LOST!", "");
                }
            }
            else
            {
                if (wonRace)
                {
                    DoTrick(TRICK_VICTORY);
                    SetGuiLevelInfoText("RACE WON!", "");
                }
                else
                {
                    DoTrick(TRICK_RACE_LOST);
                    SetGuiLevelInfoText("RACE LOST!", "");
                }
            }

        }
        else
        {
            DoTrick(TRICK_VICTORY);
            SetGuiLevelInfoText("LEVEL COMPLETE!", "");
        }


        // The title and subtitle texts and their shadows are shown; each SetGuiLevelInfoText call
        // below also clears the subtitle.
        ShowGUIPart(levelInfoText.transform);
        ShowGUIPart(levelInfoShadowText.transform);
        ShowGUIPart(levelInfoSmallerText.transform);
        ShowGUIPart(levelInfoSmallerShadowText.transform);


        // The non-race title is set a second time, with the level number. In lite mode the number
        // counts on across locations: location 2, level 3, with 5 levels per location gives
        // (2-1)*5+3 = 8.
        if (!GlobalSettings.raceMode)
        {
            if (!GlobalSettings.liteMode)
            {
                SetGuiLevelInfoText("LEVEL " + locationNumberAtStart + "-" + levelNumberAtStart + " COMPLETE!", "");
            }
            else
            {
                int completedLevelNumber = (locationNumberAtStart - 1) * GlobalSettings.numberOfLevelsPerLocation_ANDROID_LITE + levelNumberAtStart;

                SetGuiLevelInfoText("LEVEL " + completedLevelNumber   + " COMPLETE!", "");
            }
        }

       

        
        //Credits for those who finished the game...
        if (!GlobalSettings.raceMode && levelNumberAtStart == GlobalSettings.numberOfLevelsPerLocation && locationNumberAtStart == GlobalSettings.numberOfLocations)
        {
            showCredits = true;
        }
        

  

        if (!alreadyHadSameLive)
        {
            // The share message names the location and level that were just finished; it is cut to
            // 140 characters further down.
            GlobalSettings.twitterMessage = "I just finished level " + locationNumberAtStart + "-" + levelNumberAtStart + " of the game Stick Rider http://game.example/getit ";
        }


        // Achievement lines are appended to the subtitle after the title calls above, because
        // those calls reset it. The achievement sound plays only for the first one, and the names
        // form a comma-separated list.
        int numberOfAchievements = 0;

        string achievementStr = "";
        
                   
        if (achievedScore && !GlobalSettings.raceMode)
        {
            SetGuiLevelInfoSubText("HIGH SCORE ACHIEVEMENT!\n", true);

            if (numberOfAchievements == 0)
            {
                PlaySound(soundAchievement);

            }

            // The last-play flag is set only when the achievement was not already held.
            if (!alreadyHadScore)
            {
                GlobalSettings.lastPlayGotScoreAchievement = true;
            }

            achievementStr += "Score";

            numberOfAchievements++;
        }

        if (achievedTokens && !GlobalSettings.raceMode)
        {
            SetGuiLevelInfoSubText("ALL TOKENS ACHIEVEMENT!\n", true);

            if (numberOfAchievements == 0)
            {
                PlaySound(soundAchievement);

                achievementStr += ("Tokens");
            }
            else
            {
                achievementStr += (",Tokens");
            }

            if (!alreadyHadTokens)
            {
                GlobalSettings.lastPlayGotTokensAchievement = true;
            }

            numberOfAchievements++;
        }

        if (achievedLives && !GlobalSettings.raceMode)
        {
            SetGuiLevelInfoSubText("NO SLAMS ACHIEVEMENT!\n", true);

            if (numberOfAchievements == 0)
            {
                PlaySound(soundAchievement);

                achievementStr += ("No Slams");
            }
            else
            {
                achievementStr += (",No Slams");

            }

            if (!alreadyHadLives)
            {
                GlobalSettings.lastPlayGotLivesAchievement = true;
            }

            numberOfAchievements++;
        }

        // Wraps the list in parentheses; for example, score plus no slams becomes " (Score,No
        // Slams)".
        if (numberOfAchievements > 0)
        {
            achievementStr = " (" + achievementStr + ")";
        }


        // Outside race mode, the level-only score and the achievement count of this play are
        // stored, and achievements and level scores are saved.
        if (!GlobalSettings.raceMode)
        {
            GlobalSettings.lastLevelOnlyScore = finalLevelOnlyScore;

            GlobalSettings.AddLevelScore(GlobalSettings.levelSelectCurrentLocationNumber, GlobalSettings.levelSelectCurrentLevelNumber, finalLevelOnlyScore);
           

            
            GlobalSettings.SaveAchievements();
            GlobalSettings.SaveLevelScores();

            GlobalSettings.lastPlayAchievementCount = numberOfAchievements;
        }

        if (GlobalSettings.twitterMessage.Length > 140)
        {
            GlobalSettings.twitterMessage = GlobalSettings.twitterMessage.Substring(0, 140);
        }

        // The next level is picked by the lite or full rule; only the full version synchronises
        // achievements after the move.
        if (GlobalSettings.liteMode)
        {
            MoveNextLevelLITE();
        }
        else
        {
            MoveNextLevel();
            GlobalSettings.SynchAchievements();
        }

        // Saves user data and the menu panel to return to, either the location panel or the race
        // panel, then clears the per-level values.
        if (GlobalSettings.levelSelectMode)
        {
            GlobalSettings.levelSelectTokensCollectedLevel = 0;

            GlobalSettings.SaveLevelSelectUserData();

            if (!GlobalSettings.raceMode)
            {
                GlobalSettings.SaveMenuCurrentPanel(GlobalSettings.levelSelectCurrentLocationNumber);
            }
            else
            {
                GlobalSettings.SaveMenuCurrentPanel(GlobalSettings.racePanelNumber);

            }

            GlobalSettings.ResetLevelSelectLevelValues();

        }


    }

    /// <summary>
    /// Ends the run: the score goes to zero, lives go back to the starting count and level tokens
    /// are cleared, then data, lives and score are each saved.
    /// </summary>
    void OnGameOver()
    {
        currentGameState = GAME_STATE_GAME_OVER;

        SetGuiLevelInfoText("GAME OVER!", "");

        ShowGUIPart(levelInfoText.transform);
        ShowGUIPart(levelInfoShadowText.transform);

        GlobalSettings.levelSelectCurrentScore = 0;
        GlobalSettings.levelSelectNumberOfLives = GlobalSettings.initNumberOfLives;

        GlobalSettings.levelSelectTokensCollectedLevel = 0;

        GlobalSettings.SaveLevelSelectUserData();
        GlobalSettings.SaveLevelSelectUserLives();
        GlobalSettings.SaveLevelSelectScore();




    }

    /// <summary>
    /// Called once per frame during game over. It adds the frame time, and on every call after
    /// gameOverDelay has passed it asks for the game over menu.
    /// </summary>
    void UpdateGameOver()
    {
        gameOverTimer += currentDelta;

        if (gameOverTimer > gameOverDelay)
        {
            ShowEndgameMenu(MENU_GAME_OVER);
        }
    }

    /// <summary>
    /// Sets or appends the subtitle, always on both the text and its shadow so the two stay the
    /// same.
    /// </summary>
    void SetGuiLevelInfoSubText(string subText, bool append)
    {
        if(append)
        {
            levelInfoSmallerText.text += subText;
            levelInfoSmallerShadowText.text += subText;
        }
        else
        {
            levelInfoSmallerText.text = subText;
            levelInfoSmallerShadowText.text = subText;
        }
    }

    /// <summary>
    /// Sets the title and replaces the subtitle, so any appended subtitle lines are lost.
    /// </summary>
    void SetGuiLevelInfoText(string theText, string subText)
    {
        levelInfoText.text = theText;
        levelInfoShadowText.text = theText;

        levelInfoSmallerText.text = subText;
        levelInfoSmallerShadowText.text = subText;
    }

    /// <summary>
    /// Changes only the title and its shadow and leaves the subtitle as it is.
    /// </summary>
    void SetGuiLevelInfoText(string theText, bool append)
    {
        if (append)
        {
            levelInfoText.text += theText;
            levelInfoShadowText.text += theText;
        }
        else
        {
            levelInfoText.text = theText;
            levelInfoShadowText.text = theText;

        }
    }

    /// <summary>
    /// Returns a readable name for a move type; an unknown value such as 7 gives "unknown7".
    /// </summary>
    string GetMoveTypeDesc(int moveType)
    {
        string desc = "";

        if (moveType == MOVE_ROLLING)
        {
            desc = "rolling";
        }
        else if (moveType == MOVE_JUMPING)
        {
            desc = "jumping";
        }
        else if (moveType == MOVE_FALLING)
        {
            desc = "falling";
        }
        else if (moveType == MOVE_GRINDING)
        {
            desc = "grinding";
        }
        else if (moveType == MOVE_SLAMMING)
        {
            desc = "slamming";
        }
        else
        {
            desc = "unknown" + moveType;
        }

        return desc;
    }

    /// <summary>
    /// Steps the skater's velocity and position for one frame. The order matters: boost and
    /// friction first, then gravity or the slam override, then the slope, then the speed clamps,
    /// then the move, and finally the state checks that read the result.
    /// </summary>
    void UpdateMovement()
    {
        // A skater standing still keeps both velocity and position.
        if (standingStill)
        {
            return;
        }

        //test friction on grinds
        if (currentMoveType == MOVE_GRINDING)
        {
              

            float slopeForGrind = currTile.GetSlopeAtCollisionPoint(collisionPoint);

            // Grinding loses half of frictionGrind per second of forward speed.
            moveVector.x -= frictionGrind * 0.5f * currentDelta;

        }

        if (currentMoveType == MOVE_FALLING || currentMoveType == MOVE_JUMPING)
        {
            // In the air the forward boost stops, and a push or pedal trick is cancelled with the
            // frame set back to rolling.
            forwardBoost = false;

            if (currentTrick == TRICK_PUSH || currentTrick == TRICK_PEDAL)
            {
                SetSkaterFrame(rollingFrame);
                currentTrick = TRICK_NONE;
            }

        }


        // The boost adds forwardBoostApplySpeed per second until the forward speed reaches
        // forwardBoostAmount, then switches itself off.
        if (forwardBoost)
        {
            if (moveVector.x < forwardBoostAmount)
            {
                moveVector.x += currentDelta * forwardBoostApplySpeed;
            }
            else
            {
                forwardBoost = false;
            }

        }

        if (currentMoveType == MOVE_ROLLING)
        {
            //apply friction effect
            moveVector.x -= (frictionRolling *  currentDelta);
        }



        // Gravity lowers vertical speed only while jumping or falling; a slam sets vertical speed
        // straight to slammingYSuck instead.
        if (currentMoveType == MOVE_FALLING || currentMoveType == MOVE_JUMPING)
        {
            moveVector.y -= (gravityForce * currentDelta);
        }

        if (currentMoveType == MOVE_SLAMMING)
        {
            moveVector.y = slammingYSuck;
        }


      

        // A slam fixes the forward speed at 30 before the clamps below.
        if(currentMoveType == MOVE_SLAMMING)
        {
            moveVector.x = 30;
        }

        float angle = 0;

        //skater should not be jumping as he will be going up
        if (currentMoveType != MOVE_JUMPING && currentMoveType != MOVE_SLAMMING)
        {

            //only reposition the skater when he's on the tile
            if (collisionLock)
            {
                // Slope handling applies only while the skater is locked to a tile. Angles are in
                // degrees; angles within 5 of zero, but not zero, count as flat and set vertical
                // speed to 0. An angle of exactly 0 leaves vertical speed unchanged.
                if (currTile != null)
                {

                    angle = currTile.GetSlopeAtCollisionPoint(collisionPoint);

                    if (angle != 0)
                    {
                        if (angle > 5)
                        {
                            //going down a hill...

                            float inverseSlope = 45 / angle;

                            // Going downhill adds speed in proportion to angle/45. The vertical
                            // speed is then set so the skater follows the slope: at 22.5 degrees,
                            // inverseSlope is 2, so y = -x/2.
                            moveVector.x += (downSlopeSpeedGain * (angle / 45) * currentDelta);

                            moveVector.y = moveVector.x / -inverseSlope;

                        }
                        else if (angle < -5)
                        {
                            //going up a hill...

                            float inverseSlope = 45 / angle;

                            // For a negative angle decreaseX is negative, so the skater slows. At
                            // -22.5 degrees, inverseSlope is -2, which gives y = x/2, upward along
                            // the hill.
                            float decreaseX = (upSlopeSpeedLoss * (angle / 45) * currentDelta);

                            moveVector.x += decreaseX;

                            moveVector.y = moveVector.x / -inverseSlope;

                        }
                        else //on flat
                        {
                            moveVector.y = 0;
                        }

                    }




                }
            }

        }

        if (currentMoveType == MOVE_JUMPING)
        {

        }
        else if (currentMoveType == MOVE_FALLING)
        {
            // While falling, forward speed drops as long as vertical speed is positive and grows
            // once it is negative, and it never goes below zero.
            float parabolic = moveVector.y * fallingParabolicSlowdown;

            moveVector.x -= parabolic * currentDelta;

            if (moveVector.x < 0)
            {
                moveVector.x = 0;
            }
        }
        else
        {
            // Outside jumping and falling, forward speed is kept between minimumSpeed and
            // maximumSpeed.
            if (moveVector.x < minimumSpeed)
            {
                moveVector.x = minimumSpeed;
            }
            else if (moveVector.x > maximumSpeed)
            {
                moveVector.x = maximumSpeed;
            }

        }



        //apply the speed limit
        if (moveVector.y < maxFallingSpeed)
        {
            // Vertical speed is never allowed below maxFallingSpeed, which limits how fast the
            // skater can drop.
            moveVector.y = maxFallingSpeed;
        }



        //move the skater
        theSkater.position = new Vector3(theSkater.position.x + (moveVector.x * currentDelta),
                                theSkater.position.y + (moveVector.y * currentDelta),
                                                 theSkater.position.z + (moveVector.z * currentDelta));


        //skater status check for state transitions
        //check for jump

        if (currentMoveType != MOVE_SLAMMING)
        {

            // Moving up with no tile contact starts a jump, unless the skater is already jumping;
            // the skater is also adjusted to the ledge.
            if (moveVector.y > 0 && !collisionLock)
            {
                if (currentMoveType != MOVE_JUMPING)
                {
                    bool adjustSkaterToLedge = true;

                    OnJumpStart(adjustSkaterToLedge);
                }
            }
            else if (moveVector.y < 0 && !collisionLock)
            {
                //make sure were not still falling from a jump
                if (currentMoveType != MOVE_FALLING && currentMoveType != MOVE_ROLLING && currentMoveType != MOVE_GRINDING)
                {

                    // Moving down with no tile contact starts a fall only from move types other
                    // than falling, rolling and grinding.
                    OnFallStart();

                }

            }
            else
            {
                if (collisionLock && moveVector.y > 0)
                {
                    //climbing a hill
                }
                else
                {
                    // A rolling skater that is not touching a tile and has zero vertical speed
                    // starts falling.
                    if (!collisionLock && currentMoveType == MOVE_ROLLING)
                    {
                        OnFallStart();
                    }
                }

            }
        }




        UpdateRollSoundPitch();
    }


    /// <summary>
    /// Restarts the looping sound for the current move type if it has stopped. All loops are
    /// stopped first so that only one set plays. The free hub sound is used only when
    /// GlobalSettings.useSkater is false, and while rolling it is skipped during a pedal trick.
    /// </summary>
    void CheckForSoundDropouts()
    {



        if (currentMoveType == MOVE_ROLLING)
        {
            if (!soundRolling.audio.isPlaying)
            {
                StopAllLoopingSounds();
                PlaySound(soundRolling);
            }


            if (currentTrick != TRICK_PEDAL && !soundFreeHub.audio.isPlaying && !GlobalSettings.useSkater)
            {
                PlaySound(soundFreeHub);
            }


        }
        else if (currentMoveType == MOVE_JUMPING || currentMoveType == MOVE_FALLING)
        {
            if (!soundFreeHub.audio.isPlaying)
            {
                StopAllLoopingSounds();

                if (!GlobalSettings.useSkater)
                {
                    PlaySound(soundFreeHub);
                }
            }
        }
        else if (currentMoveType == MOVE_GRINDING)
        {
            // Ledge tiles, or any grind when useLedgeSoundOnRails is set, use the ledge grind
            // loop; all other grinds use the rail loop.
            if (currTile.IsLedge(theSkater) || useLedgeSoundOnRails)
            {
                if (!soundLedgeGrind.audio.isPlaying)
                {
                    StopAllLoopingSounds();
                    PlaySound(soundLedgeGrind);
                    if (!GlobalSettings.useSkater)
                    {
                        PlaySound(soundFreeHub);
                    }
                }
            }
            else
            {
                if (!soundRailGrind.audio.isPlaying)
                {
                    StopAllLoopingSounds();
                    PlaySound(soundRailGrind);
                    if (!GlobalSettings.useSkater)
                    {
                        PlaySound(soundFreeHub);
                    }
                }
            }
        }
        
    }

    /// <summary>
    /// Moves the midground layer in proportion to how far the camera has travelled across the
    /// level. For example, with tileWidth 10 and maxTilesWide 100, a camera 250 to the right of its
    /// start gives a fraction of 0.25, so the layer sits a quarter of the way from midLayerStartX
    /// to midLayerEndX.
    /// </summary>
    void UpdateMidgroundLayerPosition()
    {
        mainCamStartX = cameraStartPos.x;

        mainCamStartY = cameraStartPos.y;

        mainCamEndX = cameraStartPos.x + (tileWidth * maxTilesWide);

        mainCamEndY = cameraStartPos.y - (tileWidth * maxTilesHigh);

        mainCamFractionX = 
            (mainCamera.position.x - cameraStartPos.x ) / (tileWidth * maxTilesWide);

        // The level extends downward from the camera start, so the Y fraction is negated to stay
        // positive; tileWidth is also used for the height here.
        mainCamFractionY =
           ((mainCamera.position.y - cameraStartPos.y) / (tileWidth * maxTilesHigh)) * -1;

        newLayerXPos = ((midLayerEndX - midLayerStartX) * mainCamFractionX) + midLayerStartX;
        
        newLayerYPos = ((midLayerEndY - midLayerStartY) * mainCamFractionY) + midLayerStartY;

       
        // The layer is placed relative to the camera, so the offset computed above is added to the
        // camera position.
        midgroundLayer.position = new Vector3(mainCamera.position.x + newLayerXPos, mainCamera.position.y + newLayerYPos, midgroundLayer.position.z);

    }

    void DeleteAllPriorCheckpointsInclusive()
    {
        // Turns the saved checkpoint position into tile units by dividing by tile width and
        // height. For example, x 320 with tileWidth 32 gives 10.
        Vector2 currentCheckpoint = new Vector2(GlobalSettings.levelSelectCurrentCheckpointXPos / GlobalSettings.tileWidth,
                                                GlobalSettings.levelSelectCurrentCheckpointYPos / GlobalSettings.tileHeight);

        ArrayList deleteListTemp = new ArrayList();

        // Gathers every checkpoint at or to the left of the current one, the current one included.
        // With checkpoints at x 4, 10 and 15 and a current x of 10, the first two are gathered.
        for (int i = 0; i < levelSetupScript.checkPoints.Count; i++)
        {
            Vector2 chkpt = (Vector2)levelSetupScript.checkPoints[i];

            //encapsulate variables into individual segments (don't delete future segments)
            if (currentCheckpoint.x >= chkpt.x)
            {
                deleteListTemp.Add(chkpt);
            }
        }



        // Checkpoints are removed in a second pass because removing from the list while the for
        // loop indexes it would skip entries.
        foreach (Vector2 chkpt in deleteListTemp)
        {
            levelSetupScript.checkPoints.Remove(chkpt);
        }



        deleteListTemp.Clear();

    }


    void UpdateIngameMenu()
    {

    }


}
