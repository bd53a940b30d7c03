/*
 * Tile overriding only the slam check. The point must be deeper than a fifth of the width plus
 * collisionBuffer below the top and must sit strictly inside the middle three fifths horizontally.
 */
using UnityEngine;

public class Tile36 : Tile
{
    public override int GetTileID()
    {
        return 36;
    }
    public override bool CheckSlam(Transform collisionPoint)
    {
        float tileTopEdge = tilePos.y + tileHeight/2;
        float skaterTileY = collisionPoint.position.y;
        float depthBelowTop = tileTopEdge - skaterTileY; 

        // With width 5 and buffer 0.1, a slam needs the point more than 1.1 below the top.
        float surfaceDepth = tileWidth/5; 
        

        // nosgrind check
        float tileLeftEdge = tilePos.x - tileWidth/2;
        float skaterX = collisionPoint.position.x;
        float skaterDistFromLeft = skaterX - tileLeftEdge;

        // Width 5 gives 1, so the band is x between 1 and 4.
        float fifthOfWidth = tileWidth/5;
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
