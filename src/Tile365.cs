/*
 * Flat tile colliding across its whole width at half a width plus collisionBuffer below the top.
 * Its slam check ignores depth and fires whenever the point lies strictly inside the middle third
 * horizontally, so a point above the surface can still slam.
 */
using UnityEngine;

public class Tile365 : Tile
{
    public override int GetTileID()
    {
        return 365;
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
        // nosgrind check
        float tileLeftEdge = tilePos.x - tileWidth/2;
        float skaterX = collisionPoint.position.x;
        float skaterDistFromLeft = skaterX - tileLeftEdge;

        // Width 3: points strictly between 1 and 2 from the left edge slam.
        if(skaterDistFromLeft > tileWidth/3 && skaterDistFromLeft < ((tileWidth/3)*2)) {
            // player is within bounds of the collision area
            return true;
        }
        return false;
    }

}
