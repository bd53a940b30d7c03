/*
 * Tile overriding only the slam check. A point slams when it is deeper than a third of the width
 * plus collisionBuffer below the top and lies within the middle three fifths horizontally. With
 * width 5 and buffer 0, it needs depth over 1.67 and x strictly between 1 and 4.
 */
using UnityEngine;

public class Tile3119 : Tile
{
    public override int GetTileID()
    {
        return 3119;
    }

    public override bool CheckSlam(Transform collisionPoint)
    {
        float tileTopEdge = tilePos.y + tileHeight/2;
        float skaterTileY = collisionPoint.position.y;
        float depthBelowTop = tileTopEdge - skaterTileY; 

        // nosgrind check
        float tileLeftEdge = tilePos.x - tileWidth/2;
        float skaterX = collisionPoint.position.x;
        float skaterDistFromLeft = skaterX - tileLeftEdge;

        float fifthOfWidth = tileWidth/5;
        float surfaceDepth = tileWidth/3;
        if(depthBelowTop > surfaceDepth + collisionBuffer) {
            if(skaterDistFromLeft > fifthOfWidth && skaterDistFromLeft < fifthOfWidth * 4) {
                return true;
            } else {
                return false;
            }
        } else {
            return false;
        }

    }
}
