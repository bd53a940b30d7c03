/*
 * Tile with no collision override whose slam check fires only in the open middle third of the
 * width, at any depth; with width 3, a point must be strictly between 1 and 2.
 */
using UnityEngine;

public class Tile3109 : Tile
{
    public override int GetTileID()
    {
        return 3109;
    }

    public override bool CheckSlam(Transform collisionPoint)
    {
        float tileLeftEdge = tilePos.x - tileWidth/2;

        float skaterX = collisionPoint.position.x;
        float skaterDistFromLeft = skaterX - tileLeftEdge; 


        if(skaterDistFromLeft > tileWidth/3 && skaterDistFromLeft < (tileWidth/3)*2) {
            // player is within bounds of the collision area
            return true;
        } else {
            return false;
        }


    }
}
