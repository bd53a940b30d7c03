/*
 * Tile 23 slams only in the last sixth of its width, measured from the left edge, at any depth;
 * with width 6, only points more than 5 units in slam.
 */
using UnityEngine;

public class Tile23 : Tile
{
    public override int GetTileID()
    {
        return 23;
    }

    public override bool CheckSlam(Transform collisionPoint)
    {
        float tileLeftEdge = tilePos.x - tileWidth/2;

        // nosgrind check
        float skaterX = collisionPoint.position.x;
        float relativeSkaterX = skaterX - tileLeftEdge;

        float sixthOfMax = tileWidth/6;

        // standard out of bounds check
        if(relativeSkaterX > tileWidth - sixthOfMax) {
            return true;
        }

        return false;
    }
}
