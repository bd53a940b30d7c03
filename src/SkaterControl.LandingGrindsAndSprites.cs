public partial class SkaterControl : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Sets the pitch of the looping sounds from horizontal speed, with pitch 1 at a moveVector.x
    /// of 25. While grinding, only the ledge or rail loop is tuned, at 0.2 per 25 units: an x of 50
    /// gives 1.2 and an x of 0 gives 0.8.
    /// </summary>
    private void UpdateRollSoundPitch() {
        if (currentMoveType == MOVE_GRINDING) {
            float grindPitchOffset = (moveVector.x - 25f) / 25f * 0.2f;
            if (currTile != null) {
                // useLedgeSoundOnRails sends rails to the ledge loop, which is the same choice
                // OnGrindStart makes when it starts the sound.
                if (currTile.IsLedge(theSkater) || useLedgeSoundOnRails) {
                    soundLedgeGrind.audio.pitch = 1f + grindPitchOffset;
                } else {
                    soundRailGrind.audio.pitch = 1f + grindPitchOffset;
                }
            }
        } else {
            // Off a grind the swing is twice as wide: an x of 50 gives pitch 1.4 and an x of 0
            // gives 0.6.
            float rollPitchOffset = (moveVector.x - 25f) / 25f * 0.4f;
            soundRolling.audio.pitch = 1f + rollPitchOffset;
            // The free hub pitch follows the roll pitch only while rolling; in any other state it
            // winds down instead.
            if (currentMoveType == MOVE_ROLLING) {
                soundFreeHub.audio.pitch = 1f + rollPitchOffset;
            } else {
                // Pitch drops by 0.2 per unit of currentDelta and stops at 1. For example, 1.4
                // with a currentDelta of 0.5 becomes 1.3, and this step never takes it below 1.
                float freeHubPitch = soundFreeHub.audio.pitch - 0.2f * currentDelta;
                if (freeHubPitch < 1f) {
                    freeHubPitch = 1f;
                }
                soundFreeHub.audio.pitch = freeHubPitch;
            }
        }
    }

    /// <summary>
    /// Handles touching down after a fall or jump. It resets boost, trick and grind state to plain
    /// rolling and ends the combo, may turn a badly rotated multi-flip into a slam, and then
    /// adjusts speed from the landing slope and vertical speed.
    /// </summary>
    private void OnFallLand() {
        // Landings are ignored once slamming, so the bail plays out.
        if (currentMoveType == MOVE_SLAMMING) {
            return;
        }
        forwardBoost = false;
        boosting = false;
        // Tile.grindDepth is static, so restoring it here affects every tile once the skater
        // leaves a grind.
        Tile.grindDepth = Tile.normalGrindDepth;
        currentTrick = TRICK_NONE;
        // This is set before the flip check; if the landing becomes a slam, OnSlamStart overwrites
        // it with MOVE_SLAMMING.
        currentMoveType = MOVE_ROLLING;
        trickBufferAllowed = true;
        StopAllLoopingSounds();
        PlaySound(soundRolling);
        EndTrickCombo();
        // Flip rotation is judged only when more than one backflip rotation was done, so a single
        // rotation always lands.
        if (isFlipping) {
            float flipSlope = currTile.GetSlopeAtCollisionPoint(collisionPoint);
            float skaterAngle = theSkater.rotation.eulerAngles.z;
            if (numberOfBackflipRotations > 1) {
                // Upright relative to the surface is 90 minus the slope. With a slope of 10, the
                // skater's z angle must lie between 60 and 100 degrees, or the landing is a slam.
                float uprightAngle = 90f - flipSlope;
                if (skaterAngle > uprightAngle + 20f || skaterAngle < uprightAngle - 20f) {
                    // Ends the flip before the bail and returns, so none of the landing speed
                    // changes below apply.
                    StopFlip();
                    OnSlamStart();
                    return;
                }
            }
            StopFlip();
        }
        // Above softLandingThreshold the landing is soft; otherwise the slope decides between hard
        // and soft.
        if (moveVector.y > softLandingThreshold) {
            // Backward horizontal speed is dropped on landing, so this method never leaves the
            // skater rolling backward.
            if (moveVector.x < 0f) {
                moveVector.x = 0f;
            }
            float softSlope = currTile.GetSlopeAtCollisionPoint(collisionPoint);
            DoTrick(TRICK_LAND_SOFT);
            // On a negative slope, a soft landing costs frictionLandSoft of forward speed.
            if (softSlope < 0f) {
                moveVector.x -= frictionLandSoft;
                moveVector.y = 0f;
                PlaySound(soundLand);
                // Below -20 degrees a further 10% is taken. Because y was already zeroed, only x
                // shrinks here; for example, 20 becomes 18.
                if (softSlope < -20f) {
                    moveVector.x *= 0.9f;
                    moveVector.y *= 0.9f;
                }
            } else {
                PlaySound(soundLand);
            }
        } else {
            if (moveVector.x < 0f) {
                moveVector.x = 0f;
            }
            float landSlope = currTile.GetSlopeAtCollisionPoint(collisionPoint);
            // A negative slope with low vertical speed is a hard landing, with the same 10% cut
            // past -20 degrees.
            if (landSlope < 0f) {
                DoTrick(TRICK_LAND_HARD);
                if (landSlope < -20f) {
                    moveVector.x *= 0.9f;
                    moveVector.y *= 0.9f;
                }
                PlaySound(soundLand);
            } else {
                DoTrick(TRICK_LAND_SOFT);
                // On level or rising ground the landing turns into a forward boost, flagged
                // through forwardBoost.
                forwardBoost = true;
                float slopeFactor = landSlope / 45f;
                // slopeFactor is 1 at 45 degrees. With x = 10 and y = -20, the target is 10 +
                // (-20)(-0.1)(1) = 12; on a slope of 0 the target is just x.
                forwardBoostAmount = moveVector.x + moveVector.y * -0.1f * slopeFactor;
                PlaySound(soundLand);
            }
        }
        // Vertical speed is cleared on every landing path.
        moveVector.y = 0f;
        if (!IsTricking()) {
            prevTrick = TRICK_NONE;
        }
        // Landing on a vehicle honks at most once per carHornDelay; the timer resets only when the
        // horn plays.
        if (currTile.IsVehicle(theSkater) && timeSinceCarHorn > carHornDelay) {
            PlaySound(soundCarHorn);
            timeSinceCarHorn = 0f;
        }
    }

    /// <summary>
    /// Launches a pop off a boost tile. It sets both boost flags, a fixed upward speed and at least
    /// popBoostMinXForce forward, switches to jumping, and fires the boost particles at the skater.
    /// </summary>
    private void OnBoostStart() {
        if (currentMoveType == MOVE_SLAMMING) {
            return;
        }
        // TestCollision checks boosting so a boost tile does not retrigger on every contact;
        // OnFallLand and OnSlamStart clear it.
        boosting = true;
        boostingCombo = true;
        moveVector.y = popBoostForce;
        // Existing forward speed is kept if it is higher. For example, x = 30 with a minimum of 20
        // stays 30.
        moveVector.x = UnityEngine.Mathf.Max(moveVector.x, popBoostMinXForce);
        StopAllLoopingSounds();
        // The free hub loop plays only when GlobalSettings.useSkater is off, as in OnGrindStart.
        if (!GlobalSettings.useSkater) {
            PlaySound(soundFreeHub);
        }
        PlaySound(soundBoost);
        DoTrick(TRICK_BUNNY_HOP);
        currentMoveType = MOVE_JUMPING;
        // Releases the lock so the skater is no longer held to the surface.
        collisionLock = false;
        boostEmitter.transform.position = theSkater.position;
        boostEmitter.Emit();
    }

    /// <summary>
    /// Starts a bail. It costs a life, cancels the combo, records the slam in level-select mode,
    /// updates the score, resets tokens and on-screen controls, and silences everything before the
    /// optional scream.
    /// </summary>
    private void OnSlamStart() {
        SubtractLife();
        // Set early so every handler that checks MOVE_SLAMMING ignores contact and input from here
        // on.
        currentMoveType = MOVE_SLAMMING;
        CancelCombo();
        if (GlobalSettings.levelSelectMode) {
            // The slam count is saved and then read straight back, so the in-memory level-select
            // data matches what was stored.
            GlobalSettings.AddLevelSelectSlamCount();
            GlobalSettings.SaveLevelSelectUserData();
            GlobalSettings.LoadLevelSelectUserData();
        }
        UpdateCurrentScore();
        ResetTokens();
        ResetJoystick();
        // Only the controls for the active input mode are restored.
        if (GlobalSettings.levelSelectAutoMode) {
            ResetAutoModeButtons();
        } else {
            ResetManualModeButtons();
        }
        // Every sound is stopped, not just the loops, so the scream plays alone.
        StopAllSounds();
        if (GlobalSettings.screamEnabled) {
            PlaySound(soundSlam);
        }
        boosting = false;
    }

    /// <summary>
    /// Shows the push button's up image and hides its down image, but only when controls are shown.
    /// </summary>
    private void ResetManualModeButtons() {
        if (GlobalSettings.showControls) {
            ShowGUIPart(GUI_buttonPushUpTransform);
            HideGUIPart(GUI_buttonPushDownTransform);
        }
    }

    /// <summary>
    /// Returns the knob to joystickKnobCenter, the local position captured when
    /// CreateGeneratedSprites placed it. This is skipped in auto mode or when controls are hidden.
    /// </summary>
    private void ResetJoystick() {
        if (!GlobalSettings.levelSelectAutoMode && GlobalSettings.showControls) {
            GUI_joystickKnobTransform.localPosition = joystickKnobCenter;
        }
    }

    /// <summary>
    /// Enters a grind. It flags a vehicle bonus, turns a rising rail into forward boost, records
    /// the grind trick and may unlock custom grinds, then picks the loop sound and Tile.grindDepth
    /// from ledge or rail and the current trick. Everything after the vehicle check runs only when
    /// not already grinding.
    /// </summary>
    private void OnGrindStart() {
        if (currentMoveType == MOVE_SLAMMING) {
            return;
        }
        trickBufferAllowed = true;
        // vehicleBonus is set on every call on a vehicle, even while already grinding.
        if (currTile.IsVehicle(theSkater)) {
            vehicleBonus = true;
        }
        if (currentMoveType != MOVE_GRINDING) {
            float grindSlope = currTile.GetSlopeAtCollisionPoint(collisionPoint);
            // Slopes above 1 degree turn vertical speed into forward boost: x = 10 and y = -20
            // gives 14. Flatter grinds simply drop y.
            if (grindSlope > 1f) {
                forwardBoost = true;
                forwardBoostAmount = moveVector.x + moveVector.y * -0.2f;
            } else {
                moveVector.y = 0f;
            }
            // A filler trick keeps its current trick instead of being replaced by the default
            // grind trick.
            if (!IsFillerTrick(currentTrick)) {
                if (GlobalSettings.useSkater) {
                    DoTrick(TRICK_5050_GRIND);
                } else {
                    DoTrick(TRICK_PEG_GRIND);
                }
                // customGrind is unlocked once and saved. In lite mode this needs location 2 or
                // later; otherwise it needs level 3 or later at a location of 1 or more. Both
                // paths also set showTrickTip.
                if (!GlobalSettings.customGrind) {
                    if (GlobalSettings.liteMode) {
                        if (GlobalSettings.levelSelectCurrentLocationNumber > 1) {
                            GlobalSettings.customGrind = true;
                            GlobalSettings.SaveCustomGrind();
                            showTrickTip = true;
                        }
                    } else if (GlobalSettings.levelSelectCurrentLevelNumber >= 3 && GlobalSettings.levelSelectCurrentLocationNumber >= 1) {
                        GlobalSettings.customGrind = true;
                        GlobalSettings.SaveCustomGrind();
                        showTrickTip = true;
                    }
                }
            } else if (!GlobalSettings.customGrind) {
                GlobalSettings.customGrind = true;
                GlobalSettings.SaveCustomGrind();
            }
            currentMoveType = MOVE_GRINDING;
            // The rolling loop is stopped directly, ahead of the grind loops.
            soundRolling.audio.Stop();
            if (currTile != null) {
                if (currTile.IsLedge(theSkater)) {
                    StopAllLoopingSounds();
                    PlaySound(soundLedgeGrind);
                    if (GlobalSettings.useSkater) {
                        // On ledges in skater mode, the smith, board and dark slides sit at
                        // ledgeSmithGrindDepth; every other ledge grind uses ledgeGrindDepth.
                        if (currentTrick == TRICK_SMITH_GRIND || currentTrick == TRICK_BOARDSLIDE || currentTrick == TRICK_DARKSLIDE) {
                            if (GlobalSettings.useSkater) {
                                Tile.grindDepth = Tile.ledgeSmithGrindDepth;
                            } else {
                                Tile.grindDepth = Tile.ledgeGrindDepth;
                            }
                        } else {
                            Tile.grindDepth = Tile.ledgeGrindDepth;
                        }
                    } else {
                        Tile.grindDepth = Tile.ledgeGrindDepth;
                    }
                    // The same rate-limited horn as on landing.
                    if (currTile.IsVehicle(theSkater) && timeSinceCarHorn > carHornDelay) {
                        PlaySound(soundCarHorn);
                        timeSinceCarHorn = 0f;
                    }
                } else {
                    StopAllLoopingSounds();
                    if (useLedgeSoundOnRails) {
                        PlaySound(soundLedgeGrind);
                    } else {
                        // Rails play both the loop and a one-shot hit, unless the ledge loop is
                        // used for rails.
                        PlaySound(soundRailGrind);
                        PlaySound(soundRailHit);
                    }
                    if (!GlobalSettings.useSkater) {
                        PlaySound(soundFreeHub);
                    }
                    // Rails default to normalGrindDepth; in skater mode, smith, board, backlip and
                    // dark slides sit at smithGrindDepth.
                    Tile.grindDepth = Tile.normalGrindDepth;
                    if (GlobalSettings.useSkater) {
                        if (currentTrick == TRICK_SMITH_GRIND || currentTrick == TRICK_BOARDSLIDE || currentTrick == TRICK_BACKLIP || currentTrick == TRICK_DARKSLIDE) {
                            if (GlobalSettings.useSkater) {
                                Tile.grindDepth = Tile.smithGrindDepth;
                            } else {
                                Tile.grindDepth = Tile.normalGrindDepth;
                            }
                        } else {
                            Tile.grindDepth = Tile.normalGrindDepth;
                        }
                    }
                }
                // Collision is run once more after Tile.grindDepth is set, with the same true flag
                // TestCollision passes for grounded states.
                currTile.CheckCollision(theSkater, collisionPoint, true);
            }
        }
    }

    /// <summary>
    /// Queues a forward boost of pushBoostIncrease over the current speed; for example, x = 12 plus
    /// 5 targets 17.
    /// </summary>
    private void OnPushStart() {
        if (currentMoveType == MOVE_SLAMMING) {
            return;
        }
        forwardBoostAmount = moveVector.x + pushBoostIncrease;
        forwardBoost = true;
    }

    private bool CheckOutsideMinimumJumpDistance() {
        return false;
    }

    /// <summary>
    /// Resolves contact with one tile in strict priority: head slam, feet slam, boost tile,
    /// slipping off a grind, leaving a jump tile, then surface contact. Only the first matching
    /// case runs.
    /// </summary>
    private void TestCollision(Tile currentTile) {
        // currTile is stored first because CheckForJumpTile and the handlers below read it.
        currTile = currentTile;
        // While slamming, no contact is processed.
        if (currentMoveType == MOVE_SLAMMING) {
        } else if (currentTile.CheckSlam(headCollisionPoint)) {
            // Both slam checks zero forward speed and set a fixed downward speed of -15 before the
            // bail.
            moveVector.x = 0f;
            moveVector.y = -15f;
            OnSlamStart();
        } else if (currentTile.CheckSlam(collisionPoint)) {
            moveVector.x = 0f;
            moveVector.y = -15f;
            OnSlamStart();
        } else if (currentTile.CheckBoost(theSkater)) {
            if (!boosting) {
                OnBoostStart();
            }
        } else if (currentMoveType == MOVE_GRINDING && !currentTile.IsGrind(theSkater)) {
            trickBufferAllowed = true;
            OnFallStart();
        } else if (CheckForJumpTile()) {
        } else if (currentMoveType == MOVE_FALLING || currentMoveType == MOVE_GRINDING || currentMoveType == MOVE_ROLLING || (currentMoveType == MOVE_JUMPING && CheckOutsideMinimumJumpDistance())) {
            bool hit = false;
            // Grounded states pass true to CheckCollision, and airborne ones pass false.
            if (currentMoveType == MOVE_ROLLING || currentMoveType == MOVE_GRINDING) {
                hit = currentTile.CheckCollision(theSkater, collisionPoint, true);
            } else {
                hit = currentTile.CheckCollision(theSkater, collisionPoint, false);
            }
            if (hit) {
                // collisionLock holds while the skater touches a surface and is released when a
                // check finds no hit.
                collisionLock = true;
                if (currentTile.IsGrind(theSkater)) {
                    // A grind tile starts the grind only on first contact; repeated hits while
                    // grinding change nothing.
                    if (currentMoveType != MOVE_GRINDING) {
                        OnGrindStart();
                    }
                } else {
                    // Already rolling on a plain surface needs no state change.
                    if (currentMoveType == MOVE_ROLLING) {
                    } else if (currentMoveType == MOVE_FALLING) {
                        OnFallLand();
                    } else if (currentMoveType == MOVE_JUMPING) {
                        OnFallLand();
                    }
                }
            } else {
                collisionLock = false;
            }
        }
    }

    /// <summary>
    /// Detects leaving a jump tile. When the previous tile is a jump tile and the current tile has
    /// a different ID, it starts a fall and returns true. Both prevTile and currTile must be set.
    /// </summary>
    public bool CheckForJumpTile() {
        if (prevTile != null && prevTile.IsJumpTile() && currTile != null && currTile.GetTileID() != prevTile.GetTileID()) {
            trickBufferAllowed = true;
            OnFallStart();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Builds a one-quad mesh object textured from an atlas region and places it at pos in world
    /// space.
    /// </summary>
    public UnityEngine.GameObject CreateQuadMesh(string labelText, UnityEngine.Vector3 pos, float quadWidth, float quadHeight, UnityEngine.Material objMaterial, float[] atlasCoords, float textureWidth, float textureHeight) {
        UnityEngine.GameObject quad = new UnityEngine.GameObject(labelText);
        quad.AddComponent(typeof(UnityEngine.MeshRenderer));
        UnityEngine.Vector3[] vertices = new UnityEngine.Vector3[4];
        UnityEngine.Vector2[] uvs = new UnityEngine.Vector2[4];
        int[] triangles = new int[6];
        // The shared material is changed in place, so the filtering, anisotropy and fastShader
        // settings apply to every object using objMaterial.
        quad.renderer.sharedMaterial = objMaterial;
        quad.renderer.sharedMaterial.mainTexture.filterMode = UnityEngine.FilterMode.Bilinear;
        quad.renderer.sharedMaterial.mainTexture.anisoLevel = 0;
        quad.renderer.sharedMaterial.shader = fastShader;
        UnityEngine.MeshFilter meshFilter = quad.AddComponent(typeof(UnityEngine.MeshFilter)) as UnityEngine.MeshFilter;
        UnityEngine.Mesh mesh = new UnityEngine.Mesh();
        meshFilter.mesh = mesh;
        // Vertices run clockwise from the top-left around the object's origin, so the quad is
        // centered on its position.
        UnityEngine.Vector3 topLeft = new UnityEngine.Vector3(-quadWidth / 2f, quadHeight / 2f, 0f);
        vertices[0] = topLeft;
        vertices[1] = topLeft + new UnityEngine.Vector3(quadWidth, 0f, 0f);
        vertices[2] = topLeft + new UnityEngine.Vector3(quadWidth, -quadHeight, 0f);
        vertices[3] = topLeft + new UnityEngine.Vector3(0f, -quadHeight, 0f);
        // atlasCoords holds left, top, right and bottom in pixels. v is flipped because texture v
        // runs upward: with {0, 0, 64, 32} on 512 by 512, u spans 0 to 0.125 and v spans 1 down to
        // 0.9375.
        float uTopLeft = atlasCoords[0] / textureWidth;
        float vTopLeft = 1f - atlasCoords[1] / textureHeight;
        float uTopRight = atlasCoords[2] / textureWidth;
        float vTopRight = 1f - atlasCoords[1] / textureHeight;
        float uBottomRight = atlasCoords[2] / textureWidth;
        float vBottomRight = 1f - atlasCoords[3] / textureHeight;
        float uBottomLeft = atlasCoords[0] / textureWidth;
        float vBottomLeft = 1f - atlasCoords[3] / textureHeight;
        uvs[0] = new UnityEngine.Vector2(uTopLeft, vTopLeft);
        uvs[1] = new UnityEngine.Vector2(uTopRight, vTopRight);
        uvs[2] = new UnityEngine.Vector2(uBottomRight, vBottomRight);
        uvs[3] = new UnityEngine.Vector2(uBottomLeft, vBottomLeft);
        // The two triangles 0-1-2 and 2-3-0 share the diagonal from vertex 0 to vertex 2 and
        // together cover the quad.
        triangles[0] = 0;
        triangles[1] = 1;
        triangles[2] = 2;
        triangles[3] = 2;
        triangles[4] = 3;
        triangles[5] = 0;
        mesh.vertices = vertices;
        mesh.uv = uvs;
        mesh.triangles = triangles;
        mesh.RecalculateNormals();
        quad.transform.position = pos;
        return quad;
    }

    /// <summary>
    /// Moves a transform to a screen corner at the camera's near plane, offset inward by the
    /// padding, keeping the transform's own z.
    /// </summary>
    private void SetTransformRelativeToCorner(SkaterControl.GUICorner theCorner, float xPaddingScreenPixels, float yPaddingScreenPixels, UnityEngine.Transform theTransform, UnityEngine.Camera theCamera) {
        UnityEngine.Vector3 cornerPos = new UnityEngine.Vector3(0f, 0f, 0f);
        float originalZ = theTransform.position.z;
        if (theCorner == SkaterControl.GUICorner.CORNER_TOP_LEFT) {
            // The padding is added after the corner is converted to world space, so it is in world
            // units.
            cornerPos = theCamera.ScreenToWorldPoint(new UnityEngine.Vector3(0f, theCamera.pixelHeight, theCamera.nearClipPlane));
            cornerPos = new UnityEngine.Vector3(cornerPos.x + xPaddingScreenPixels, cornerPos.y - yPaddingScreenPixels, cornerPos.z);
        } else if (theCorner == SkaterControl.GUICorner.CORNER_TOP_RIGHT) {
            cornerPos = theCamera.ScreenToWorldPoint(new UnityEngine.Vector3(theCamera.pixelWidth, theCamera.pixelHeight, theCamera.nearClipPlane));
            cornerPos = new UnityEngine.Vector3(cornerPos.x - xPaddingScreenPixels, cornerPos.y - yPaddingScreenPixels, cornerPos.z);
        } else if (theCorner == SkaterControl.GUICorner.CORNER_BOTTOM_LEFT) {
            // Viewport (0, 0) is the same bottom-left point as screen (0, 0).
            cornerPos = theCamera.ViewportToWorldPoint(new UnityEngine.Vector3(0f, 0f, theCamera.nearClipPlane));
            cornerPos = new UnityEngine.Vector3(cornerPos.x + xPaddingScreenPixels, cornerPos.y + yPaddingScreenPixels, cornerPos.z);
        } else if (theCorner == SkaterControl.GUICorner.CORNER_BOTTOM_RIGHT) {
            cornerPos = theCamera.ScreenToWorldPoint(new UnityEngine.Vector3(theCamera.pixelWidth, 0f, theCamera.nearClipPlane));
            cornerPos = new UnityEngine.Vector3(cornerPos.x - xPaddingScreenPixels, cornerPos.y + yPaddingScreenPixels, cornerPos.z);
        }
        // Only x and y come from the corner; the transform's original depth stays.
        theTransform.position = new UnityEngine.Vector3(cornerPos.x, cornerPos.y, originalZ);
    }

    /// <summary>
    /// Hides each sprite and button made by CreateGeneratedSprites, including all nine score stars
    /// and the hourglass.
    /// </summary>
    public void HideGeneratedSprites() {
        HideGUIPart(GUI_skullTransform);
        HideGUIPart(GUI_tokenTransform);
        HideGUIPart(GUI_buttonPushUpTransform);
        HideGUIPart(GUI_buttonPushDownTransform);
        HideGUIPart(GUI_buttonTrickUpTransform);
        HideGUIPart(GUI_buttonTrickDownTransform);
        HideGUIPart(GUI_joystickRingTransform);
        HideGUIPart(GUI_joystickKnobTransform);
        HideGUIPart(GUI_pauseTransform);
        HideGUIPart(GUI_bailedTransform);
        HideGUIPart(GUI_star1);
        HideGUIPart(GUI_star2);
        HideGUIPart(GUI_star3);
        HideGUIPart(GUI_star4);
        HideGUIPart(GUI_star5);
        HideGUIPart(GUI_star6);
        HideGUIPart(GUI_star7);
        HideGUIPart(GUI_star8);
        HideGUIPart(GUI_star9);
        HideGUIPart(GUI_hourglassTransform);
    }

    /// <summary>
    /// Builds the in-game HUD as atlas quads under inGameGuiParent. It pins most of them to screen
    /// corners and stores their transforms in the GUI_ fields read by HideGeneratedSprites and the
    /// reset methods.
    /// </summary>
    public void CreateGeneratedSprites() {
        float buttonScale = 0.8f;
        // The bailed banner stays at the screen center and starts hidden.
        UnityEngine.GameObject sprite = CreateQuadMesh("GEN_BAILED", new UnityEngine.Vector3(centerX, centerY, -1f), 20f, 8f, inGameGuiAtlasMaterial, guiBailedCoords, 512f, 512f);
        sprite.transform.parent = inGameGuiParent;
        // Pause and bailed are the only sprites given a MeshCollider here.
        sprite.AddComponent("MeshCollider");
        GUI_bailedTransform = sprite.transform;
        HideGUIPart(GUI_bailedTransform);
        float[] pauseCoords = guiPauseCoordsDark;
        // Location 4 uses the light pause icon; every other location uses the dark one.
        if (GlobalSettings.levelSelectCurrentLocationNumber == 4) {
            pauseCoords = guiPauseCoordsLight;
        }
        // This start position is replaced by the corner placement on the next line.
        sprite = CreateQuadMesh("GEN_PAUSE", new UnityEngine.Vector3(centerX - 22.75f, centerY + 16.3f, -1f), 7f, 7f, inGameGuiAtlasMaterial, pauseCoords, 512f, 512f);
        SetTransformRelativeToCorner(SkaterControl.GUICorner.CORNER_TOP_LEFT, 5f, 4f, sprite.transform, mainCameraActualCamera);
        sprite.transform.parent = inGameGuiParent;
        sprite.AddComponent("MeshCollider");
        GUI_pauseTransform = sprite.transform;
        sprite = CreateQuadMesh("GEN_SKULL", new UnityEngine.Vector3(centerX - 19f, centerY + 18.25f, -1f), 2.5f, 2.5f, inGameGuiAtlasMaterial, guiSkullCoords, 512f, 512f);
        SetTransformRelativeToCorner(SkaterControl.GUICorner.CORNER_TOP_LEFT, 9f, 2.4f, sprite.transform, mainCameraActualCamera);
        sprite.transform.parent = inGameGuiParent;
        GUI_skullTransform = sprite.transform;
        sprite = CreateQuadMesh("GEN_TOKEN", new UnityEngine.Vector3(centerX + 25f, centerY + 15.2f, -1f), 2.5f, 2.5f, inGameGuiAtlasMaterial, guiTokenCoords, 512f, 512f);
        SetTransformRelativeToCorner(SkaterControl.GUICorner.CORNER_TOP_RIGHT, 3f, 5.2f, sprite.transform, mainCameraActualCamera);
        sprite.transform.parent = inGameGuiParent;
        GUI_tokenTransform = sprite.transform;
        sprite = CreateQuadMesh("GEN_PUSH_UP", new UnityEngine.Vector3(centerX - 18f, centerY - 14f, -1f), 14f * buttonScale, 8.5f * buttonScale, inGameGuiAtlasMaterial, guiButtonPushUpCoords, 512f, 512f);
        // Buttons and the joystick are placed by GlobalSettings.SetTransformRelativeToCorner with
        // its own GUICorner enum, not this class's version.
        GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_BOTTOM_LEFT, 8f, 5f, sprite.transform, mainCameraActualCamera);
        // The parent is set after placement, and assigning Transform.parent keeps the world
        // position.
        sprite.transform.parent = inGameGuiParent;
        GUI_buttonPushUpTransform = sprite.transform;
        // The up and down images of each button sit at the same spot, so swapping their visibility
        // switches the button's look.
        sprite = CreateQuadMesh("GEN_PUSH_DOWN", new UnityEngine.Vector3(centerX - 18f, centerY - 14f, -1f), 14f * buttonScale, 8.5f * buttonScale, inGameGuiAtlasMaterial, guiButtonPushDownCoords, 512f, 512f);
        GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_BOTTOM_LEFT, 8f, 5f, sprite.transform, mainCameraActualCamera);
        sprite.transform.parent = inGameGuiParent;
        GUI_buttonPushDownTransform = sprite.transform;
        sprite = CreateQuadMesh("GEN_TRICK_UP", new UnityEngine.Vector3(centerX + 18f, centerY - 14f, -1f), 14f * buttonScale, 8.5f * buttonScale, inGameGuiAtlasMaterial, guiButtonTrickUpCoords, 512f, 512f);
        GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_BOTTOM_RIGHT, 8f, 5f, sprite.transform, mainCameraActualCamera);
        sprite.transform.parent = inGameGuiParent;
        GUI_buttonTrickUpTransform = sprite.transform;
        sprite = CreateQuadMesh("GEN_TRICK_DOWN", new UnityEngine.Vector3(centerX + 18f, centerY - 14f, -1f), 14f * buttonScale, 8.5f * buttonScale, inGameGuiAtlasMaterial, guiButtonTrickDownCoords, 512f, 512f);
        GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_BOTTOM_RIGHT, 8f, 5f, sprite.transform, mainCameraActualCamera);
        sprite.transform.parent = inGameGuiParent;
        GUI_buttonTrickDownTransform = sprite.transform;
        sprite = CreateQuadMesh("GEN_JOY_RING", new UnityEngine.Vector3(centerX + 19f, centerY - 14f, -1f), 15f * buttonScale, 12f * buttonScale, inGameGuiAtlasMaterial, guiJoystickRingCoords, 512f, 512f);
        GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_BOTTOM_RIGHT, 8f, 7f, sprite.transform, mainCameraActualCamera);
        sprite.transform.parent = inGameGuiParent;
        GUI_joystickRingTransform = sprite.transform;
        // The knob's z of -1.1 survives corner placement, one tenth nearer negative z than the
        // ring's -1.
        sprite = CreateQuadMesh("GEN_JOY_KNOB", new UnityEngine.Vector3(centerX + 18.95f, centerY - 4.05f, -1.1f), 9.5f * buttonScale, 7.5f * buttonScale, inGameGuiAtlasMaterial, guiJoystickKnobCoords, 512f, 512f);
        GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_BOTTOM_RIGHT, 8f, 7.4f, sprite.transform, mainCameraActualCamera);
        sprite.transform.parent = inGameGuiParent;
        GUI_joystickKnobTransform = sprite.transform;
        // Captured after parenting, so this is in inGameGuiParent's local space, which is what
        // ResetJoystick writes back.
        joystickKnobCenter = GUI_joystickKnobTransform.localPosition;
        // All nine stars share size, position and padding, so they occupy one spot.
        UnityEngine.Vector3 starPos = new UnityEngine.Vector3(centerX + 25f, centerY + 18.4f, -1f);
        float starWidth = 2.5f;
        float starHeight = 2.5f;
        float starPaddingX = 3f;
        float starPaddingY = 2f;
        sprite = CreateQuadMesh("GEN_STAR_1", starPos, starWidth, starHeight, inGameGuiAtlasMaterial, guiScoreStarCoords1, 512f, 512f);
        SetTransformRelativeToCorner(SkaterControl.GUICorner.CORNER_TOP_RIGHT, starPaddingX, starPaddingY, sprite.transform, mainCameraActualCamera);
        sprite.transform.parent = inGameGuiParent;
        GUI_star1 = sprite.transform;
        sprite = CreateQuadMesh("GEN_STAR_2", starPos, starWidth, starHeight, inGameGuiAtlasMaterial, guiScoreStarCoords2, 512f, 512f);
        SetTransformRelativeToCorner(SkaterControl.GUICorner.CORNER_TOP_RIGHT, starPaddingX, starPaddingY, sprite.transform, mainCameraActualCamera);
        sprite.transform.parent = inGameGuiParent;
        GUI_star2 = sprite.transform;
        sprite = CreateQuadMesh("GEN_STAR_3", starPos, starWidth, starHeight, inGameGuiAtlasMaterial, guiScoreStarCoords3, 512f, 512f);
        SetTransformRelativeToCorner(SkaterControl.GUICorner.CORNER_TOP_RIGHT, starPaddingX, starPaddingY, sprite.transform, mainCameraActualCamera);
        sprite.transform.parent = inGameGuiParent;
        GUI_star3 = sprite.transform;
        sprite = CreateQuadMesh("GEN_STAR_4", starPos, starWidth, starHeight, inGameGuiAtlasMaterial, guiScoreStarCoords4, 512f, 512f);
        SetTransformRelativeToCorner(SkaterControl.GUICorner.CORNER_TOP_RIGHT, starPaddingX, starPaddingY, sprite.transform, mainCameraActualCamera);
        sprite.transform.parent = inGameGuiParent;
        GUI_star4 = sprite.transform;
        sprite = CreateQuadMesh("GEN_STAR_5", starPos, starWidth, starHeight, inGameGuiAtlasMaterial, guiScoreStarCoords5, 512f, 512f);
        SetTransformRelativeToCorner(SkaterControl.GUICorner.CORNER_TOP_RIGHT, starPaddingX, starPaddingY, sprite.transform, mainCameraActualCamera);
        sprite.transform.parent = inGameGuiParent;
        GUI_star5 = sprite.transform;
        sprite = CreateQuadMesh("GEN_STAR_6", starPos, starWidth, starHeight, inGameGuiAtlasMaterial, guiScoreStarCoords6, 512f, 512f);
        SetTransformRelativeToCorner(SkaterControl.GUICorner.CORNER_TOP_RIGHT, starPaddingX, starPaddingY, sprite.transform, mainCameraActualCamera);
        sprite.transform.parent = inGameGuiParent;
        GUI_star6 = sprite.transform;
        sprite = CreateQuadMesh("GEN_STAR_7", starPos, starWidth, starHeight, inGameGuiAtlasMaterial, guiScoreStarCoords7, 512f, 512f);
        SetTransformRelativeToCorner(SkaterControl.GUICorner.CORNER_TOP_RIGHT, starPaddingX, starPaddingY, sprite.transform, mainCameraActualCamera);
        sprite.transform.parent = inGameGuiParent;
        GUI_star7 = sprite.transform;
        sprite = CreateQuadMesh("GEN_STAR_8", starPos, starWidth, starHeight, inGameGuiAtlasMaterial, guiScoreStarCoords8, 512f, 512f);
        SetTransformRelativeToCorner(SkaterControl.GUICorner.CORNER_TOP_RIGHT, starPaddingX, starPaddingY, sprite.transform, mainCameraActualCamera);
        sprite.transform.parent = inGameGuiParent;
        GUI_star8 = sprite.transform;
        sprite = CreateQuadMesh("GEN_STAR_9", starPos, starWidth, starHeight, inGameGuiAtlasMaterial, guiScoreStarCoords9, 512f, 512f);
        SetTransformRelativeToCorner(SkaterControl.GUICorner.CORNER_TOP_RIGHT, starPaddingX, starPaddingY, sprite.transform, mainCameraActualCamera);
        sprite.transform.parent = inGameGuiParent;
        GUI_star9 = sprite.transform;
        // The loading icon is also pinned to the top-right corner.
        SetTransformRelativeToCorner(SkaterControl.GUICorner.CORNER_TOP_RIGHT, 4f, 4f, loadingIcon, mainCameraActualCamera);
        // The hourglass is created only in race mode.
        if (GlobalSettings.raceMode) {
            sprite = CreateQuadMesh("GEN_HOURGLASS", new UnityEngine.Vector3(centerX + 15f, centerY + 18.2f, -1f), 2.3f, 2.5f, inGameGuiAtlasMaterial, guiRaceHourglass, 512f, 512f);
            SetTransformRelativeToCorner(SkaterControl.GUICorner.CORNER_TOP_RIGHT, 2f, 2f, sprite.transform, mainCameraActualCamera);
            sprite.transform.parent = inGameGuiParent;
            GUI_hourglassTransform = sprite.transform;
        }
        // The lives, tricks, score and tokens text objects are moved to corners but not
        // reparented.
        SetTransformRelativeToCorner(SkaterControl.GUICorner.CORNER_TOP_LEFT, 11f, 0.25f, GUI_lives3DText, mainCameraActualCamera);
        SetTransformRelativeToCorner(SkaterControl.GUICorner.CORNER_TOP_LEFT, 15f, 0.25f, GUI_tricks3DText, mainCameraActualCamera);
        SetTransformRelativeToCorner(SkaterControl.GUICorner.CORNER_TOP_RIGHT, 5f, 0.25f, GUI_score3DText, mainCameraActualCamera);
        SetTransformRelativeToCorner(SkaterControl.GUICorner.CORNER_TOP_RIGHT, 5f, 3.3f, GUI_tokens3DText, mainCameraActualCamera);
    }

    /// <summary>
    /// Hides the ad banner when ads are enabled and this object is destroyed.
    /// </summary>
    private void OnDestroy() {
        if (GlobalSettings.enableMobclixAds) {
            HideMobclixBanner();
        }
    }

    /// <summary>
    /// Screen corners understood by this class's SetTransformRelativeToCorner.
    /// </summary>
    public enum GUICorner : int {
        CORNER_TOP_LEFT = 0,
        CORNER_TOP_RIGHT = 1,
        CORNER_BOTTOM_LEFT = 2,
        CORNER_BOTTOM_RIGHT = 3,
    }
}
