/*
 * Flat tile colliding across its whole width at half a width plus collisionBuffer below the top.
 * Its slam check is narrower: the point must be in the middle third horizontally and deeper than
 * half the height plus collisionBuffer and slamBuffer.
 */
using UnityEngine;


public class Tile364 : Tile
{
    public override int GetTileID()
    {
        return 364;
    }

    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileTopEdge = tilePos.y + tileHeight/2;
        float depthBelowTop = tileTopEdge - collisionPoint.position.y; 
        float snapDepth = tileWidth/2 + collisionBuffer; 

        if(depthBelowTop > snapDepth || forceSnapTo) {
            // player is within bounds of the collision area
            skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - snapDepth), skaterTransform.position.z);
            return true;
        }

        return false;
        
        
    }
    public override bool CheckSlam(Transform collisionPoint)
    {
        float tileTopEdge = tilePos.y + tileHeight/2;
        float depthBelowTop = tileTopEdge - collisionPoint.position.y; 

        // nosgrind check
        float tileLeftEdge = tilePos.x - tileWidth/2;
        float skaterX = collisionPoint.position.x;
        float skaterDistFromLeft = skaterX - tileLeftEdge;

        // Height 1, buffer 0.1 and slamBuffer 0.2 give 0.8, deeper than the 0.6 snap depth of a
        // width-1 tile, so slams register only beneath the snap line.
        float slamDepth = tileHeight/2 + collisionBuffer + slamBuffer; 

        if(skaterDistFromLeft > tileWidth/3 && skaterDistFromLeft < ((tileWidth/3)*2)) {
            if(depthBelowTop > slamDepth) {
                // player is within bounds of the collision area
                return true;
            }
            return false;
        }
        return false;
    }

}
