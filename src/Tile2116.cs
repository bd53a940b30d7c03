/*
 * Tile1 variant whose slam fires left of the tile center and more than collisionBuffer below it;
 * the check also copies tilePos into the inherited tileX and tileY.
 */
using UnityEngine;

public class Tile2116 : Tile1
{
    public override int GetTileID()
    {
        return 2116;
    }

    public override bool CheckSlam(Transform collisionPoint)
    {
        tileX = tilePos.x;
        tileY = tilePos.y;


        float skaterX = collisionPoint.position.x;
        float skaterY = collisionPoint.position.y;

        if(skaterX < tileX && skaterY < tileY - collisionBuffer) {
            return true;
        }
        return false;

    }
}
