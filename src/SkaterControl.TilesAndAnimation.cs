/*
 * Runs the skater's tile lookup, rotation, trick state machine and sprite animation inside the
 * partial SkaterControl component. World positions of the skater's contact points become (column,
 * row) indices into levelSetupScript.levelMap, and GetTileAtIndex turns a positive map value into
 * a new Tile object placed in the world. DoTrick decides whether a requested trick replaces
 * currentTrick and joins the combo; UpdateSkaterFrames then steps currentFrame through the
 * matching frame array and draws each step through SetSkaterFrame. Fields such as currentTrick,
 * currentFrame, frameTimer, currentMoveType and collisionLock are shared, so methods that reset
 * them (TrickFinished, ResetGame, OnJumpStart, OnFallStart) change what the next update does.
 */
using UnityEngine;

public partial class SkaterControl : MonoBehaviour
{
/// <summary>
/// Eases the skater's z rotation toward a target angle: the negated rotationAmount when tileID is
/// non-zero, or upright when tileID is 0. Nothing happens while isFlipping, and a slam spins the
/// skater instead. The Slerp factor is currentDelta times a speed chosen by state: grind or fast
/// speed while collisionLock holds on a tile, slow speed when locked with no tile or when
/// rotationTilesAway is 3 or more, otherwise rotationSlerpSpeed. E.g. rotationAmount 20 targets -20
/// degrees about z.
/// </summary>
private void UpdateRotation(float rotationAmount, int tileID)
{
    if(isFlipping)
    {
        return;
    }

    Quaternion newRotation = theSkater.rotation;
    bool shouldRotateSkater = false;

    if(currentMoveType == MOVE_SLAMMING)
    {
        // Transform.Rotate takes degrees, so this spins the skater 1000 degrees per unit of
        // currentDelta and skips the easing below.
        theSkater.Rotate(new Vector3(0.0f, 0.0f, 1000.0f * currentDelta));
        return;
    }

    if(tileID != 0)
    {
        if(rotationAmount > 0)
        {
            newRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, -rotationAmount));
            shouldRotateSkater = true;
        }
        else if(rotationAmount < 0)
        {
            newRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, -rotationAmount));
            shouldRotateSkater = true;
        }
        else if(rotationAmount == 0.0f)
        {
            newRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
            shouldRotateSkater = true;
        }
    }
    else
    {
        newRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
        shouldRotateSkater = true;
    }

    if(shouldRotateSkater == true)
    {
        if(collisionLock == true)
        {
            if(currTile != null)
            {
                if(currTile.IsGrind(theSkater))
                {
                    // Slerp clamps its factor to 1, so a large currentDelta times speed snaps to
                    // the target instead of overshooting it.
                    theSkater.rotation = Quaternion.Slerp(theSkater.rotation, newRotation, currentDelta * grindRotationSlerpSpeed);
                }
                else
                {
                    theSkater.rotation = Quaternion.Slerp(theSkater.rotation, newRotation, currentDelta * fastRotationSlerpSpeed);
                }
            }
            else
            {
                theSkater.rotation = Quaternion.Slerp(theSkater.rotation, newRotation, currentDelta * slowRotationSlerpSpeed);
            }
        }
        else
        {
            if(rotationTilesAway >= 3.0f)
            {
                theSkater.rotation = Quaternion.Slerp(theSkater.rotation, newRotation, currentDelta * slowRotationSlerpSpeed);
            }
            else
            {
                theSkater.rotation = Quaternion.Slerp(theSkater.rotation, newRotation, currentDelta * rotationSlerpSpeed);
            }
        }
    }
    else
    {
        skaterSlopeYOffset = 0.0f;
    }

}

/// <summary>
/// Tile index under the skater's middle contact point.
/// </summary>
private Vector2 GetCurrentTileIndex()
{
    return GetCurrentTileIndex(POINT_MID);
}

/// <summary>
/// Converts a contact point's world position to a (column, row) index, with rows counting up as
/// world y goes down. The MidPoint and LeftPoint children are looked up by name on first use and
/// cached. The half-tile shift centres each tile on its grid position, matching GetTileAtIndex,
/// which places column x at tileWidth*x. E.g. with all tile sizes 1, a point at (2.4, -3.6) gives x
/// 2.9, so column 2, and y -4.1, cast to -4, so row 4.
/// </summary>
private Vector2 GetCurrentTileIndex(int pointID)
{
    if(skaterMidPoint == null)
    {
        skaterMidPoint = theSkater.Find("MidPoint");
    }

    if(skaterRearPoint == null)
    {
        skaterRearPoint = theSkater.Find("LeftPoint");
    }

    // Any pointID other than POINT_MID or POINT_REAR falls back to the middle point.
    Transform contactPoint = skaterMidPoint;

    if(pointID == POINT_MID)
    {
        contactPoint = skaterMidPoint;
    }
    if(pointID == POINT_REAR)
    {
        contactPoint = skaterRearPoint;
    }

    float xPos = contactPoint.position.x + (GlobalSettings.tileWidth / 2.0f);
    float yPos = contactPoint.position.y - (GlobalSettings.tileHeight / 2.0f);

    // The int cast truncates toward zero rather than flooring, so values between -1 and 1 tile
    // both map to index 0; a point slightly left of column 0 or slightly above row 0 still
    // resolves to it.
    int tileCoordX = (int)(xPos / tileWidth);
    int tileCoordY = ((int)(yPos / tileHeight)) * -1;

    return new Vector2(tileCoordX, tileCoordY);
}

/// <summary>
/// Same conversion as GetCurrentTileIndex, for any world point.
/// </summary>
private Vector2 GetTileIndexByCoords(float worldX, float worldY)
{
    float xPos = worldX + (GlobalSettings.tileWidth / 2.0f);
    float yPos = worldY - (GlobalSettings.tileHeight / 2.0f);

    int tileCoordX = (int)(xPos / tileWidth);
    int tileCoordY = ((int)(yPos / tileHeight)) * -1;

    return new Vector2(tileCoordX, tileCoordY);
}

/// <summary>
/// Goes the other way, from tile index to world position: x is tileX*tileWidth, and y is
/// tileY*-tileHeight plus half the skater height minus Tile.collisionBuffer. E.g. tileY 2,
/// tileHeight 1, skaterHeight 1 and buffer 0.1 give y = -2 + 0.5 - 0.1 = -1.6.
/// </summary>
private Vector2 GetTilePositionFromXY(float tileX, float tileY)
{
    float xPos = tileX * tileWidth;
    float yPos = tileY * -tileHeight + (GlobalSettings.skaterHeight / 2.0f) - Tile.collisionBuffer;

    return new Vector2(xPos, yPos);
}

/// <summary>
/// Stores tilePos and currTile for the middle point and tilePosRear and currRearTile for the rear
/// point. Either tile is null when its point is off the map or over a cell of 0 or less. Rotation,
/// jump lift and the grind-range check read these cached fields, so they see whatever this call
/// last stored.
/// </summary>
private void FindCurrentTiles()
{
    tilePos = GetCurrentTileIndex(POINT_MID);
    int skaterTileX = (int)tilePos.x;
    int skaterTileY = (int)tilePos.y;

    tilePosRear = GetCurrentTileIndex(POINT_REAR);
    int skaterTileRearX = (int)tilePosRear.x;
    int skaterTileRearY = (int)tilePosRear.y;

    currTile = GetTileAtIndex(skaterTileX, skaterTileY, true);
    currRearTile = GetTileAtIndex(skaterTileRearX, skaterTileRearY, true);
}

/// <summary>
/// Returns a new Tile for a map cell, or null when the index falls outside levelMap (dimension 1 is
/// columns, dimension 0 is rows) or the cell value is 0 or negative. The cell value indexes
/// tileMappings, whose entry acts only as a template: its runtime type is created through its
/// parameterless constructor and given the world position (tileWidth*x, -tileHeight*y, tileZPos).
/// </summary>
private Tile GetTileAtIndex(int tileX, int tileY, bool checkSlams)
{
    int x = tileX;
    int y = tileY;

    if(x < 0 || x >= levelSetupScript.levelMap.GetLength(1))
    {
        return null;
    }

    if(y < 0 || y >= levelSetupScript.levelMap.GetLength(0))
    {
        return null;
    }

    // levelMap is indexed [row, column], so y comes first.
    int mapType = levelSetupScript.levelMap[y, x];

    if(mapType <= 0)
    {
        return null;
    }

    // Each lookup gets its own object of the type's class, so a tile returned earlier keeps its
    // position when another tile of its type is looked up.
    Tile tile = tileMappings[mapType];
    if(tile != null)
    {
        tile = (Tile)System.Activator.CreateInstance(tile.GetType());
        // Rows run downward in world space, hence the negated y.
        tile.tilePos = new Vector3((tileWidth * x), (tileHeight * y) * -1.0f, tileZPos);
    }

    return tile;
}

/// <summary>
/// True only for a real trick in progress. No trick, pedal, push, both landings and every trick
/// IsFillerTrick accepts all count as not tricking; any other trick returns true whatever the move
/// type.
/// </summary>
private bool IsTricking()
{
    if(currentTrick == TRICK_NONE)
    {
        return false;
    }

    if(currentTrick == TRICK_PEDAL ||
       currentTrick == TRICK_PUSH)
    {
        return false;
    }

    if(currentTrick == TRICK_LAND_SOFT ||
       currentTrick == TRICK_LAND_HARD)
    {
        return false;
    }

    if(IsFillerTrick(currentTrick) == true)
    {
        return false;
    }

    if(currentMoveType == MOVE_FALLING ||
       currentMoveType == MOVE_JUMPING)
    {
        return true;
    }
    else
    {
        return true;
    }
}

/// <summary>
/// Map values 15 through 21 inclusive count as filler; every other value, including 0 and
/// negatives, does not.
/// </summary>
private bool IsFillerTile(int tileType)
{
    if(tileType == 15 ||
       tileType == 16 ||
       tileType == 17 ||
       tileType == 18 ||
       tileType == 19 ||
       tileType == 20 ||
       tileType == 21)
    {
        return true;
    }

    return false;
}

/// <summary>
/// The same fourteen tricks IsGrindTrick lists. DoTrick lets one of these chain onto a running
/// trick once that trick has played its combo frame count, and IsTricking treats them as not
/// tricking.
/// </summary>
private bool IsFillerTrick(int trickType)
{
    if(trickType == TRICK_TOOTHPICK ||
       trickType == TRICK_ICEPICK ||
       trickType == TRICK_PEG_GRIND ||
       trickType == TRICK_BMX_SMITH ||
       trickType == TRICK_BMX_FEEBLE ||
       trickType == TRICK_NOSE_BLUNT ||
       trickType == TRICK_NOSESLIDE ||
       trickType == TRICK_SMITH_GRIND ||
       trickType == TRICK_5050_GRIND ||
       trickType == TRICK_FIVE_O ||
       trickType == TRICK_KROOKS ||
       trickType == TRICK_BACKLIP ||
       trickType == TRICK_DARKSLIDE ||
       trickType == TRICK_BOARDSLIDE)
    {
        return true;
    }

    return false;
}

/// <summary>
/// Allows a grind trick when the current tile is grindable or one lies in a fixed window: column x
/// rows y+1 to y+6, column x+1 rows y to y+6, column x+2 rows y+2 to y+6, and column x+3 rows y+2
/// to y+7. Rows grow downward, so +y looks below the skater and +x to the right in world x.
/// Slamming always gives false. The 24 lookups fill the shared rangeTiles array, which needs at
/// least 24 slots, and each lookup creates a new Tile object.
/// </summary>
private bool IsInRangeOfGrindableTile()
{
    if(currentMoveType == MOVE_SLAMMING)
    {
        return false;
    }

    if(currTile != null && currTile.IsGrind(theSkater))
    {
        return true;
    }

    Vector2 skaterTile = GetCurrentTileIndex();

    rangeTiles[0] = GetTileAtIndex((int)(skaterTile.x), (int)(skaterTile.y + 1), false);
    rangeTiles[1] = GetTileAtIndex((int)(skaterTile.x), (int)(skaterTile.y + 2), false);
    rangeTiles[2] = GetTileAtIndex((int)(skaterTile.x), (int)(skaterTile.y + 3), false);
    rangeTiles[3] = GetTileAtIndex((int)(skaterTile.x), (int)(skaterTile.y + 4), false);
    rangeTiles[4] = GetTileAtIndex((int)(skaterTile.x), (int)(skaterTile.y + 5), false);
    rangeTiles[5] = GetTileAtIndex((int)(skaterTile.x), (int)(skaterTile.y + 6), false);

    rangeTiles[6] = GetTileAtIndex((int)(skaterTile.x + 1), (int)(skaterTile.y), false);
    rangeTiles[7] = GetTileAtIndex((int)(skaterTile.x + 1), (int)(skaterTile.y + 1), false);
    rangeTiles[8] = GetTileAtIndex((int)(skaterTile.x + 1), (int)(skaterTile.y + 2), false);
    rangeTiles[9] = GetTileAtIndex((int)(skaterTile.x + 1), (int)(skaterTile.y + 3), false);
    rangeTiles[10] = GetTileAtIndex((int)(skaterTile.x + 1), (int)(skaterTile.y + 4), false);
    rangeTiles[11] = GetTileAtIndex((int)(skaterTile.x + 1), (int)(skaterTile.y + 5), false);
    rangeTiles[12] = GetTileAtIndex((int)(skaterTile.x + 1), (int)(skaterTile.y + 6), false);

    rangeTiles[13] = GetTileAtIndex((int)(skaterTile.x + 2), (int)(skaterTile.y + 2), false);
    rangeTiles[14] = GetTileAtIndex((int)(skaterTile.x + 2), (int)(skaterTile.y + 3), false);
    rangeTiles[15] = GetTileAtIndex((int)(skaterTile.x + 2), (int)(skaterTile.y + 4), false);
    rangeTiles[16] = GetTileAtIndex((int)(skaterTile.x + 2), (int)(skaterTile.y + 5), false);
    rangeTiles[17] = GetTileAtIndex((int)(skaterTile.x + 2), (int)(skaterTile.y + 6), false);

    rangeTiles[18] = GetTileAtIndex((int)(skaterTile.x + 3), (int)(skaterTile.y + 2), false);
    rangeTiles[19] = GetTileAtIndex((int)(skaterTile.x + 3), (int)(skaterTile.y + 3), false);
    rangeTiles[20] = GetTileAtIndex((int)(skaterTile.x + 3), (int)(skaterTile.y + 4), false);
    rangeTiles[21] = GetTileAtIndex((int)(skaterTile.x + 3), (int)(skaterTile.y + 5), false);
    rangeTiles[22] = GetTileAtIndex((int)(skaterTile.x + 3), (int)(skaterTile.y + 6), false);
    rangeTiles[23] = GetTileAtIndex((int)(skaterTile.x + 3), (int)(skaterTile.y + 7), false);

    for(int i = 0; i < rangeTiles.Length; i++)
    {
        if(rangeTiles[i] != null && rangeTiles[i].IsGrind(theSkater))
        {
            return true;
        }
    }

    return false;
}

/// <summary>
/// Starts a requested trick. Grind tricks need a grindable tile in range; pedal and push need a
/// current tile and a move type other than jumping, falling or grinding. The trick becomes
/// currentTrick either as a filler chained after a running trick has played
/// trickComboFrames[currentTrick] frames, or when nothing counts as tricking and the request
/// differs from the current trick. A scoring trick that gets in sets Tile.grindDepth, joins the
/// combo and stamps lastTrickTime.
/// </summary>
private void DoTrick(int trickType)
{
    if(IsGrindTrick(trickType) == true)
    {
        if(IsInRangeOfGrindableTile() == false)
        {
            return;
        }
    }

    bool scoringTrick = false;

    if(trickType == TRICK_PEDAL ||
       trickType == TRICK_PUSH)
    {
        if(currTile == null ||
           currentMoveType == MOVE_JUMPING ||
           currentMoveType == MOVE_FALLING ||
           currentMoveType == MOVE_GRINDING)
        {
            return;
        }
    }

    if(GlobalSettings.useSkater == true)
    {
        // leave it alone
    }
    else
    {
        // Pedal speed bands: under a third of maximumSpeed uses slow frames, under
        // maximumSpeed/1.25 (80%) medium, otherwise fast. E.g. with maximumSpeed 30, x speed 9
        // gives slow, 20 gives medium and 24 gives fast.
        if(trickType == TRICK_PEDAL)
        {
            if(moveVector.x < (maximumSpeed / 3.0f))
            {
                pedalFrames = pedalSlowFrames;
            }
            else if(moveVector.x < (maximumSpeed / 1.25))
            {
                pedalFrames = pedalMediumFrames;
            }
            else
            {
                pedalFrames = pedalFastFrames;
            }
        }
    }

    if(GlobalSettings.useSkater == true)
    {
        // During krooks, nose blunt or noseslide, a requested ollie, kickflip, pop shuv or 360
        // variant becomes its nollie form; during smith, five-o, backlip or darkslide, the nollie
        // forms go back to their regular forms. Every other trick type passes through unchanged.
        if(currentTrick == TRICK_KROOKS ||
           currentTrick == TRICK_NOSE_BLUNT ||
           currentTrick == TRICK_NOSESLIDE)
        {
            // Set to correct TRICK_NOLLIE VERSIONS!
            if(trickType == TRICK_KICKFLIP)
            {
                trickType = TRICK_NOLLIEFLIP;
            }
            else if(trickType == TRICK_POPSHUV)
            {
                trickType = TRICK_NOLLIE_POPSHUV;
            }
            else if(trickType == TRICK_360_KICKFLIP)
            {
                trickType = TRICK_NOLLIE_360_KICKFLIP;
            }
            else if(trickType == TRICK_360_OLLIE)
            {
                trickType = TRICK_NOLLIE_360_OLLIE;
            }
            else if(trickType == TRICK_OLLIE)
            {
                trickType = TRICK_NOLLIE;
            }
        }
        else if(currentTrick == TRICK_SMITH_GRIND ||
                currentTrick == TRICK_FIVE_O ||
                (currentTrick == TRICK_BACKLIP) ||
                currentTrick == TRICK_DARKSLIDE)
        {
            // Set to correct FAKIE VERSIONS!
            if(trickType == TRICK_NOLLIEFLIP)
            {
                trickType = TRICK_KICKFLIP;
            }
            else if(trickType == TRICK_NOLLIE_POPSHUV)
            {
                trickType = TRICK_POPSHUV;
            }
            else if(trickType == TRICK_NOLLIE_360_KICKFLIP)
            {
                trickType = TRICK_360_KICKFLIP;
            }
            else if(trickType == TRICK_NOLLIE_360_OLLIE)
            {
                trickType = TRICK_360_OLLIE;
            }
            else if(trickType == TRICK_NOLLIE)
            {
                trickType = TRICK_OLLIE;
            }
        }
    }

    // trickComboFrames is indexed by currentTrick before IsTricking is checked, so every value
    // currentTrick can hold, including TRICK_NONE, must be a valid index. Chaining onto a running
    // trick accepts only filler tricks.
    if(currentFrame >= trickComboFrames[currentTrick] && IsTricking() == true)
    {
        if(IsFillerTrick(trickType) == true)
        {
            // prevTrick is saved first because TrickFinished resets currentTrick to TRICK_NONE; it
            // also zeroes currentFrame, so the new trick starts at its first frame.
            prevTrick = currentTrick;
            TrickFinished();
            currentTrick = trickType;

            if(IsNonScoringTrick(trickType) == false)
            {
                scoringTrick = true;
            }
        }
    }
    else if(IsTricking() == false)
    {
        // A request for the trick already current is ignored, so repeating it does not restart its
        // animation.
        if(currentTrick != trickType)
        {
            prevTrick = currentTrick;

            TrickFinished();
            currentTrick = trickType;

            if(IsNonScoringTrick(trickType) == false)
            {
                scoringTrick = true;
                // Only this path clears trickBufferAllowed; a chained filler leaves it as it was.
                trickBufferAllowed = false;
            }
        }
    }

    if(scoringTrick == true)
    {
        // grindDepth is normalGrindDepth unless the skater starts a smith-style grind below.
        Tile.grindDepth = Tile.normalGrindDepth;

        if(GlobalSettings.useSkater == true &&
           currTile != null)
        {
            // Smith-style tricks on a ledge tile use ledgeSmithGrindDepth, and on any other
            // current tile smithGrindDepth. grindDepth is static on Tile, so every tile sees the
            // same value.
            if(trickType == TRICK_SMITH_GRIND ||
               trickType == TRICK_BOARDSLIDE ||
               trickType == TRICK_BACKLIP ||
               trickType == TRICK_DARKSLIDE)
            {
                if(currTile.IsLedge(theSkater))
                {
                    Tile.grindDepth = Tile.ledgeSmithGrindDepth;
                }
                else
                {
                    Tile.grindDepth = Tile.smithGrindDepth;
                }
            }
        }

        AddTrickToCombo(trickType);

        lastTrickTime = Time.time;
    }
}

/// <summary>
/// Landings, pedal, push and push-off still play their animations but never reach AddTrickToCombo.
/// </summary>
private bool IsNonScoringTrick(int trickType)
{
    if(trickType == TRICK_LAND_SOFT ||
       trickType == TRICK_LAND_HARD ||
       trickType == TRICK_PEDAL ||
       trickType == TRICK_PUSH ||
       trickType == TRICK_PUSH_OFF)
    {
        return true;
    }

    return false;
}

/// <summary>
/// Clears the running trick. When a pedal or push ends while pushButtonCached is set,
/// justFinishedPushing is raised, and UpdatePushTrick then skips drawing the rolling frame, so the
/// last push frame stays on screen.
/// </summary>
private void TrickFinished()
{
    if(currentTrick == TRICK_PEDAL ||
       currentTrick == TRICK_PUSH)
    {
        if(pushButtonCached == true)
        {
            justFinishedPushing = true;
        }
    }

    currentFrame = 0;
    currentTrick = TRICK_NONE;
}

private bool IsGrindTrick(int trickType)
{
    if(trickType == TRICK_TOOTHPICK ||
       trickType == TRICK_ICEPICK ||
       trickType == TRICK_PEG_GRIND ||
       trickType == TRICK_BMX_SMITH ||
       trickType == TRICK_BMX_FEEBLE ||
       trickType == TRICK_NOSE_BLUNT ||
       trickType == TRICK_BOARDSLIDE ||
       trickType == TRICK_NOSESLIDE ||
       trickType == TRICK_BACKLIP ||
       trickType == TRICK_DARKSLIDE ||
       trickType == TRICK_KROOKS ||
       trickType == TRICK_SMITH_GRIND ||
       trickType == TRICK_FIVE_O ||
       trickType == TRICK_5050_GRIND)
    {
        return true;
    }

    return false;
}

/// <summary>
/// Advances one frame each time frameTimer reaches frameDelay. The timer restarts at 0, so leftover
/// time is dropped: with frameDelay 0.1 and steps of 0.06, a frame advances on the second call and
/// 0.02 is lost. OnPushStart fires on the step where currentFrame is 1. Past the last index the
/// trick ends; because the increment runs after TrickFinished, currentFrame is left at 1 until
/// DoTrick zeroes it for the next trick.
/// </summary>
private void UpdatePushTrick(int[] trickFrames)
{
    frameTimer = frameTimer + currentDelta;

    if(frameTimer >= frameDelay)
    {
        frameTimer = 0.0f;

        if(currentFrame == 1)
        {
            OnPushStart();
        }

        if(currentFrame >= trickFrames.Length)
        {
            TrickFinished();

            if(justFinishedPushing == false)
            {
                SetSkaterFrame(rollingFrame);
            }
        }
        else
        {
            SetSkaterFrame(trickFrames[currentFrame]);
        }

        currentFrame++;
    }
}

/// <summary>
/// Same stepping as UpdatePushTrick without a push callback; the rolling frame always follows the
/// last landing frame.
/// </summary>
private void UpdateLandTrick(int[] trickFrames)
{
    frameTimer = frameTimer + currentDelta;

    if(frameTimer >= frameDelay)
    {
        frameTimer = 0.0f;

        if(currentFrame >= trickFrames.Length)
        {
            TrickFinished();
            SetSkaterFrame(rollingFrame);
        }
        else
        {
            SetSkaterFrame(trickFrames[currentFrame]);
        }

        currentFrame++;
    }
}

/// <summary>
/// Same stepping, with OnJumpStart fired on the step where currentFrame equals contactFrame, before
/// that frame is drawn. A contactFrame greater than trickFrames.Length is never reached, because
/// the trick finishes first.
/// </summary>
private void UpdateJumpTrick(int[] trickFrames, int contactFrame)
{
    frameTimer = frameTimer + currentDelta;

    if(frameTimer >= frameDelay)
    {
        frameTimer = 0.0f;

        if(currentFrame == contactFrame)
        {
            OnJumpStart();
        }

        if(currentFrame >= trickFrames.Length)
        {
            TrickFinished();
            SetSkaterFrame(rollingFrame);
        }
        else
        {
            SetSkaterFrame(trickFrames[currentFrame]);
        }

        currentFrame++;
    }
}

/// <summary>
/// Grind animations hold: after the last frame, currentFrame is clamped to the final index, so that
/// frame repeats until another trick replaces this one. trickFrames needs at least one entry, since
/// it is indexed before any length check.
/// </summary>
private void UpdateLinkTrick(int[] trickFrames)
{
    frameTimer = frameTimer + currentDelta;

    if(frameTimer >= frameDelay)
    {
        frameTimer = 0.0f;

        SetSkaterFrame(trickFrames[currentFrame]);

        currentFrame++;

        if(currentFrame >= trickFrames.Length)
        {
            currentFrame = (trickFrames.Length - 1);
        }
    }
}

/// <summary>
/// Sends the running trick to its frame array and stepping method: jump tricks go to
/// UpdateJumpTrick with contactFrameNumber, grinds to UpdateLinkTrick, landings to UpdateLandTrick,
/// and pedal, push, push-off, victory and race-lost to UpdatePushTrick. Any other trick shows the
/// rolling frame on each call, and TRICK_NONE changes nothing.
/// </summary>
private void UpdateSkaterFrames()
{
    if(currentTrick == TRICK_PEDAL)
    {
        UpdatePushTrick(pedalFrames);
    }
    else if(currentTrick == TRICK_BUNNY_HOP)
    {
        UpdateJumpTrick(bunnyHopFrames, contactFrameNumber);
    }
    else if(currentTrick == TRICK_BACKFLIP)
    {
        UpdateJumpTrick(backflipFrames, contactFrameNumber);
    }
    else if(currentTrick == TRICK_DOUBLE_BACKFLIP)
    {
        UpdateJumpTrick(backflipFrames, contactFrameNumber);
    }
    else if(currentTrick == TRICK_FRONTFLIP)
    {
        UpdateJumpTrick(backflipFrames, contactFrameNumber);
    }
    else if(currentTrick == TRICK_SUPERMAN)
    {
        UpdateJumpTrick(supermanFrames, contactFrameNumber);
    }
    else if(currentTrick == TRICK_360_JUMP)
    {
        UpdateJumpTrick(threeSixtyOllieFrames, contactFrameNumber);
    }
    else if(currentTrick == TRICK_BARSPIN)
    {
        UpdateJumpTrick(barSpinFrames, contactFrameNumber);
    }
    else if(currentTrick == TRICK_NOHANDS)
    {
        UpdateJumpTrick(noHandsFrames, contactFrameNumber);
    }
    else if(currentTrick == TRICK_TAILWHIP)
    {
        UpdateJumpTrick(tailwhipFrames, contactFrameNumber);
    }
    else if(currentTrick == TRICK_NOHANDS_FLIP)
    {
        UpdateJumpTrick(noHandsFlipFrames, contactFrameNumber);
    }
    else if(currentTrick == TRICK_PEG_GRIND)
    {
        UpdateLinkTrick(fiftyFiftyFrames);
    }
    else if(currentTrick == TRICK_ICEPICK)
    {
        UpdateLinkTrick(fiveOGrindFrames);
    }
    else if(currentTrick == TRICK_TOOTHPICK)
    {
        UpdateLinkTrick(noseGrindFrames);
    }
    else if(currentTrick == TRICK_BMX_FEEBLE)
    {
        UpdateLinkTrick(feebleGrindFrames);
    }
    else if(currentTrick == TRICK_BMX_SMITH)
    {
        UpdateLinkTrick(smithGrindFrames);
    }
    else if(currentTrick == TRICK_OLLIE)
    {
        UpdateJumpTrick(SKATER_ollieFrames, contactFrameNumber);
    }
    else if(currentTrick == TRICK_NOLLIE)
    {
        UpdateJumpTrick(SKATER_nollieFrames, contactFrameNumber);
    }
    else if(currentTrick == TRICK_PUSH)
    {
        UpdatePushTrick(SKATER_pushFrames);
    }
    else if(currentTrick == TRICK_5050_GRIND)
    {
        UpdateLinkTrick(SKATER_fiftyFiftyFrames);
    }
    else if(currentTrick == TRICK_KICKFLIP)
    {
        UpdateJumpTrick(SKATER_kickflipFrames, contactFrameNumber);
    }
    else if(currentTrick == TRICK_NOLLIEFLIP)
    {
        UpdateJumpTrick(SKATER_nollieFlipFrames, contactFrameNumber);
    }
    else if(currentTrick == TRICK_360_OLLIE)
    {
        UpdateJumpTrick(SKATER_threeSixtyOllieFrames, contactFrameNumber);
    }
    else if(currentTrick == TRICK_NOLLIE_360_OLLIE)
    {
        UpdateJumpTrick(SKATER_nollieThreeSixtyOllieFrames, contactFrameNumber);
    }
    else if(currentTrick == TRICK_POPSHUV)
    {
        UpdateJumpTrick(SKATER_popshuvitFrames, contactFrameNumber);
    }
    else if(currentTrick == TRICK_NOLLIE_POPSHUV)
    {
        UpdateJumpTrick(SKATER_nolliePopshuvitFrames, contactFrameNumber);
    }
    else if(currentTrick == TRICK_360_KICKFLIP)
    {
        UpdateJumpTrick(SKATER_threeSixtyKickflipFrames, contactFrameNumber);
    }
    else if(currentTrick == TRICK_NOLLIE_360_KICKFLIP)
    {
        UpdateJumpTrick(SKATER_nollieThreeSixtyFlipFrames, contactFrameNumber);
    }
    else if(currentTrick == TRICK_SKATER_BACKFLIP)
    {
        UpdateJumpTrick(SKATER_backflipFrames, contactFrameNumber);
    }
    else if(currentTrick == TRICK_KROOKS)
    {
        UpdateLinkTrick(SKATER_krookedGrindFrames);
    }
    else if(currentTrick == TRICK_NOSESLIDE)
    {
        UpdateLinkTrick(SKATER_willyGrindFrames);
    }
    else if(currentTrick == TRICK_NOSE_BLUNT)
    {
        UpdateLinkTrick(SKATER_bluntFrames);
    }
    else if(currentTrick == TRICK_FIVE_O)
    {
        UpdateLinkTrick(SKATER_fiveOFrames);
    }
    else if(currentTrick == TRICK_BOARDSLIDE)
    {
        UpdateLinkTrick(SKATER_boardslideFrames);
    }
    else if(currentTrick == TRICK_SMITH_GRIND)
    {
        UpdateLinkTrick(SKATER_backSmithFrames);
    }
    else if(currentTrick == TRICK_DARKSLIDE)
    {
        UpdateLinkTrick(SKATER_darkSlideFrames);
    }
    else if(currentTrick == TRICK_BACKLIP)
    {
        UpdateLinkTrick(SKATER_backLipFrames);
    }
    else if(currentTrick == TRICK_LAND_SOFT)
    {
        UpdateLandTrick(landSoftFrames);
    }
    else if(currentTrick == TRICK_LAND_HARD)
    {
        UpdateLandTrick(landHardFrames);
    }
    else if(currentTrick == TRICK_PUSH_OFF)
    {
        UpdatePushTrick(pushOffFrames);

        // Checked after the step, so DropBoardAndTakeOff runs once currentFrame has reached
        // pushOffStartFrame while still standing; it clears standingStill, so it fires only once.
        if(currentFrame == pushOffStartFrame &&
           standingStill == true)
        {
            DropBoardAndTakeOff();
        }
    }
    else if(currentTrick == TRICK_VICTORY)
    {
        UpdatePushTrick(victoryFrames);
    }
    else if(currentTrick == TRICK_RACE_LOST)
    {
        UpdatePushTrick(raceLostFrames);
    }
    else if(currentTrick != TRICK_NONE)
    {
        SetSkaterFrame(rollingFrame);
    }
}

/// <summary>
/// Maps a frame number to a sprite-sheet cell framesAcross cells wide, each cell frameFraction of
/// the texture in both directions. Columns count from the left and rows from the top, so the y
/// offset is flipped into texture space. E.g. framesAcross 8, frameFraction 0.125 and frame 10 give
/// column 2, row 1 and offset (0.25, 0.75).
/// </summary>
private void SetGhostSkaterFrame(int newFrame)
{
    int yIndex = 0;
    int xIndex = 0;

    // For non-negative frames this branch gives the same result as newFrame % framesAcross.
    if(newFrame >= framesAcross)
    {
        xIndex = (newFrame % framesAcross);
    }
    else
    {
        xIndex = newFrame;
    }

    yIndex = (newFrame / framesAcross);

    float newOffSetX = xIndex * frameFraction;
    float newOffSetY = yIndex * frameFraction;

    ghostSkaterFrames.mainTextureOffset = new Vector2(newOffSetX, (1.0f - frameFraction) - newOffSetY);
    ghostSkaterFrames.mainTextureScale = new Vector2(frameFraction, frameFraction);
}

/// <summary>
/// Same cell mapping for the player's material; the frame number is also stored in
/// GlobalSettings.ghostSkaterFrame.
/// </summary>
private void SetSkaterFrame(int newFrame)
{
    GlobalSettings.ghostSkaterFrame = newFrame;

    int yIndex = 0;
    int xIndex = 0;

    if(newFrame >= framesAcross)
    {
        xIndex = (newFrame % framesAcross);
    }
    else
    {
        xIndex = newFrame;
    }

    yIndex = (newFrame / framesAcross);

    float newOffSetX = xIndex * frameFraction;
    float newOffSetY = yIndex * frameFraction;

    skaterFrames.mainTextureOffset = new Vector2(newOffSetX, (1.0f - frameFraction) - newOffSetY);
    skaterFrames.mainTextureScale = new Vector2(frameFraction, frameFraction);
}

/// <summary>
/// Stops the source whether or not sound is enabled, unlike PlaySound.
/// </summary>
private void StopSound(GameObject soundSource)
{
    soundSource.audio.Stop();
}

private void SetAllSoundVolumes()
{
}

/// <summary>
/// Stops the four movement sounds and then the moving-object sounds.
/// </summary>
private void StopAllSounds()
{
    StopSound(soundRolling);
    StopSound(soundFreeHub);
    StopSound(soundRailGrind);
    StopSound(soundLedgeGrind);

    StopAllMovingObjectSounds();
}

/// <summary>
/// Returns the run to its pre-start state: the camera goes back to cameraStartPos with the in-game
/// GUI following it, motion, timers and button flags are cleared, sounds stop, tricks and combo are
/// cleared, and moving objects are put back. The skater's position is not changed here; UpdateSlam
/// moves it to the checkpoint first.
/// </summary>
private void ResetGame()
{
    OnStartReady();

    HideGUIPart(GUI_bailedTransform);

    ResetJoystick();

    theSkater.rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
    mainCamera.position = cameraStartPos;

    // Only x and y follow the camera; the GUI keeps its own z.
    inGameGuiParent.position = new Vector3(mainCamera.position.x, mainCamera.position.y, inGameGuiParent.position.z);

    forwardBoost = false;
    collisionLock = false;
    boosting = false;
    currentTrick = TRICK_NONE;
    moveVector.y = 0.0f;
    moveVector.x = 0.0f;
    slamTimer = 0.0f;
    gameOverTimer = 0.0f;
    readyTimer = 0.0f;
    finishTimer = 0.0f;

    if(GlobalSettings.levelSelectAutoMode == true &&
       GlobalSettings.showControls == true)
    {
        ShowGUIPart(GUI_buttonTrickUpTransform);
        HideGUIPart(GUI_buttonTrickDownTransform);
    }

    if(GlobalSettings.showControls == true)
    {
        ShowGUIPart(GUI_buttonPushUpTransform);
        HideGUIPart(GUI_buttonPushDownTransform);
    }

    pushButtonDown = false;
    trickButtonDown = false;

    currentMoveType = MOVE_NONE;

    StopAllSounds();

    FlushDisplayTricks();

    currentFrame = 0;
    tricksTextMesh.text = string.Empty;

    UpdateCurrentScore();
    UpdateTimer();

    comboList.Clear();

    // Runs after currentTrick is cleared above and starts TRICK_PUSH_OFF, so the reset ends with
    // push-off running rather than no trick.
    SetStandingPose();

    gameStarted = false;

    startedSwipe = false;

    ResetMovingItems();
}

/// <summary>
/// Puts each boulder-list object back at the start position with the same index, so boulderList
/// needs at least as many entries as boulderStartPositions. In locations 2 and 3, objects tagged
/// car also get Car.ResetPosition. Ghouls and pitchforks reset their own positions and are stopped.
/// The fields currentCar, ghoulScriptObject and pitchForkScriptObject keep the last object handled.
/// </summary>
private void ResetMovingItems()
{
    for(int i = 0; i < GlobalSettings.boulderStartPositions.Count; i++)
    {
        Transform movingObject = (Transform)GlobalSettings.boulderList[i];

        movingObject.position = (Vector3)GlobalSettings.boulderStartPositions[i];

        if(locationNumberForObjects == 2 ||
           locationNumberForObjects == 3)
        {
            if(movingObject.tag.Equals("car"))
            {
                currentCar = (Car)movingObject.GetComponent(typeof(Car));

                currentCar.ResetPosition();
            }
        }
    }

    for(int i = 0; i < GlobalSettings.ghoulList.Count; i++)
    {
        Transform ghoulTransform = (Transform)GlobalSettings.ghoulList[i];

        ghoulScriptObject = (GhoulScript)ghoulTransform.GetComponent(typeof(GhoulScript));

        ghoulScriptObject.ResetPosition();

        ghoulScriptObject.SetMoving(false);
    }

    for(int i = 0; i < GlobalSettings.pitchForkList.Count; i++)
    {
        Transform pitchForkTransform = (Transform)GlobalSettings.pitchForkList[i];

        pitchForkScriptObject = (PitchForkScript)pitchForkTransform.GetComponent(typeof(PitchForkScript));

        pitchForkScriptObject.ResetPosition();

        pitchForkScriptObject.SetMoving(false);
    }
}

/// <summary>
/// Shows the standing frame and starts push-off from frame 0. standingStill stays true until
/// UpdateSkaterFrames reaches pushOffStartFrame and calls DropBoardAndTakeOff.
/// </summary>
private void SetStandingPose()
{
    currentFrame = 0;
    currentMoveType = MOVE_NONE;

    SetSkaterFrame(standingStillFrame);

    standingStill = true;

    currentTrick = TRICK_PUSH_OFF;
    UpdateSkaterFrames();
}

/// <summary>
/// Ends standing and starts rolling: skater mode starts a push and plays the land sound, while
/// other modes start a pedal; the rolling sound plays in both. Because the move type is now
/// rolling, DoTrick accepts the push or pedal only if currTile is set.
/// </summary>
private void DropBoardAndTakeOff()
{
    standingStill = false;
    currentMoveType = MOVE_ROLLING;
    // The push-off ends here, so the push or pedal below is not dropped as a running trick.
    TrickFinished();

    if(GlobalSettings.useSkater == true)
    {
        DoTrick(TRICK_PUSH);
    }
    else
    {
        DoTrick(TRICK_PEDAL);
    }

    if(GlobalSettings.useSkater == true)
    {
        PlaySound(soundLand);
    }

    PlaySound(soundRolling);
}

/// <summary>
/// Outside level-select mode the position is left as it is.
/// </summary>
private void SetSkaterPositionAtLastCheckpoint()
{
    if(GlobalSettings.levelSelectMode == true)
    {
        theSkater.position = new Vector3(GlobalSettings.levelSelectCurrentCheckpointXPos,
                                         GlobalSettings.levelSelectCurrentCheckpointYPos,
                                         theSkater.position.z);
    }
}
/// <summary>
/// Counts slam time. Once slamDelay is reached, race mode moves the skater to the checkpoint and
/// shows the game-over menu; other modes move the skater, reset the game and show game over only
/// when no lives remain. Nothing is counted once the state is game over. E.g. slamDelay 2 with 0.5
/// per call triggers on the fourth call.
/// </summary>
private void UpdateSlam()
{
    if(currentGameState == GAME_STATE_GAME_OVER)
    {
        return;
    }

    slamTimer = slamTimer + currentDelta;

    if(slamTimer >= slamDelay)
    {
        slamTimer = 0.0f;

        if(GlobalSettings.raceMode == true)
        {
            SetSkaterPositionAtLastCheckpoint();
            ShowEndgameMenu(MENU_GAME_OVER);
        }
        else
        {
            SetSkaterPositionAtLastCheckpoint();
            ResetGame();

            if(GlobalSettings.levelSelectNumberOfLives == 0)
            {
                ShowEndgameMenu(MENU_GAME_OVER);
            }
        }
    }
}

/// <summary>
/// Leaves the ground: ends collision lock and boosting, and blocks the trick buffer unless the
/// skater was grinding or rolling, a check that reads the move type before it is overwritten. A
/// slam keeps its move type. Otherwise the skater becomes falling, looping sounds stop, the
/// free-hub sound plays outside skater mode, and lastFallTime is stamped.
/// </summary>
private void OnFallStart()
{
    collisionLock = false;
    boosting = false;

    if(currentMoveType != MOVE_GRINDING &&
       currentMoveType != MOVE_ROLLING)
    {
        trickBufferAllowed = false;
    }

    if(currentMoveType == MOVE_SLAMMING)
    {
        return;
    }

    currentMoveType = MOVE_FALLING;
    StopAllLoopingSounds();

    if(GlobalSettings.useSkater == false)
    {
        PlaySound(soundFreeHub);
    }

    lastFallTime = Time.time;
}

/// <summary>
/// Stops only the sources that are playing.
/// </summary>
private void StopAllLoopingSounds()
{
    if(soundLedgeGrind.audio.isPlaying)
    {
        soundLedgeGrind.audio.Stop();
    }

    if(soundRailGrind.audio.isPlaying)
    {
        soundRailGrind.audio.Stop();
    }

    if(soundRolling.audio.isPlaying)
    {
        soundRolling.audio.Stop();
    }

    if(soundFreeHub.audio.isPlaying)
    {
        soundFreeHub.audio.Stop();
    }
}

public void StopAllMovingObjectSounds()
{
    if(soundEngine.audio.isPlaying)
    {
        soundEngine.audio.Stop();
    }

    if(soundScooterEngine.audio.isPlaying)
    {
        soundScooterEngine.audio.Stop();
    }

    if(soundBoulder.audio.isPlaying)
    {
        soundBoulder.audio.Stop();
    }

    if(soundBird.audio.isPlaying)
    {
        soundBird.audio.Stop();
    }

    if(soundGhoul.audio.isPlaying)
    {
        soundGhoul.audio.Stop();
    }
}

private void OnJumpStart()
{
    OnJumpStart(false);
}

/// <summary>
/// Launches a jump unless boosting or slamming. Vertical speed is reset, then set to popGrindForce
/// after a grind or fall (plus a forward boost when x speed is under its threshold) or to
/// popNormalForce otherwise. Slope under the rear point, or under the middle point when there is no
/// rear tile, then adjusts the lift. Finally the move type becomes jumping, collisionLock is
/// cleared and lastJumpTime is stamped.
/// </summary>
private void OnJumpStart(bool inertiaDrivenJump)
{
    if(boosting == true)
    {
        return;
    }

    if(currentMoveType == MOVE_SLAMMING)
    {
        return;
    }

    forwardBoost = false;

    // The pitch is copied before the rolling sound stops, so the free-hub sound plays at the same
    // pitch.
    soundFreeHub.audio.pitch = soundRolling.audio.pitch;

    StopSound(soundRolling);

    jumpStartPos = collisionPoint.position;

    moveVector.y = 0.0f;

    if(currentMoveType == MOVE_GRINDING ||
       currentMoveType == MOVE_FALLING)
    {
        moveVector.y = moveVector.y + popGrindForce;

        if(moveVector.x < popGrindForwardMomentumBoostStartThreshold)
        {
            moveVector.x = moveVector.x + popGrindForwardMomentumBoost;
        }
    }
    else
    {
        moveVector.y = moveVector.y + popNormalForce;
    }

    if(currTile != null)
    {
        float colSlope = 0.0f;

        if(currRearTile != null)
        {
            colSlope = currRearTile.GetSlopeAtCollisionPoint(rearCollisionPoint);
        }
        else
        {
            colSlope = currTile.GetSlopeAtCollisionPoint(collisionPoint);
        }

        if(colSlope < 0.0f && inertiaDrivenJump == false)
        {
            // A negative slope times forward speed gives positive lift, capped at
            // maxKickerBoostForce: slope -20 at x speed 10 gives -20 * 10 * -0.01 = 2.
            float boost = colSlope * moveVector.x * -0.01f;
            // maxKickerBoostForce caps the added lift on steep slopes.
            boost = Mathf.Min(maxKickerBoostForce, boost);
            moveVector.y = moveVector.y + boost;
        }
        else if(colSlope < 0.0f && inertiaDrivenJump == true)
        {
            moveVector.y = moveVector.y - 5.5f;
        }
    }
    else
    {
        // With no middle tile, only a rear tile changes the lift. A positive slope there lowers
        // vertical speed, because the Min only caps the value from above.
        if(currRearTile != null && inertiaDrivenJump == false)
        {
            float colSlope = currRearTile.GetSlopeAtCollisionPoint(rearCollisionPoint);

            float boost = colSlope * moveVector.x * -0.01f;
            boost = Mathf.Min(maxKickerBoostForce, boost);
            moveVector.y = moveVector.y + boost;
        }
    }

    StopAllLoopingSounds();

    if(GlobalSettings.useSkater == false)
    {
        PlaySound(soundFreeHub);
    }
    if(inertiaDrivenJump == false)
    {
        PlaySound(soundOllieHit);
    }

    currentMoveType = MOVE_JUMPING;
    collisionLock = false;

    lastJumpTime = Time.time;
}

/// <summary>
/// Plays only when sound is enabled and the source is not already playing, so repeated calls do not
/// restart it.
/// </summary>
private void PlaySound(GameObject target)
{
    if(GlobalSettings.soundEnabled == true)
    {
        if(target.audio.isPlaying == false)
        {
            target.audio.Play();
        }
    }
}
}
