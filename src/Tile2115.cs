/*
 * Tile1 variant whose slam fires at any x more than collisionBuffer below the tile center; the
 * check also refreshes the inherited tileX and tileY.
 */
using UnityEngine;

public class Tile2115 : Tile1
{
    public override int GetTileID()
    {
        return 2115;
    }

    public override bool CheckSlam(Transform collisionPoint)
    {
        tileX = tilePos.x;
        tileY = tilePos.y;


        float skaterY = collisionPoint.position.y;

        if(skaterY < tileY - collisionBuffer) {
            return true;
        }
        return false;

    }
}
