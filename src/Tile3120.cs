/*
 * Tile whose surface covers only its left half, snapping at half a width plus collisionBuffer
 * below the top. Its slam check accepts two zones. One is the middle third horizontally, at any
 * depth. The other is a middle-third depth band anywhere left of two thirds across.
 */
using UnityEngine;


public class Tile3120 : Tile
{
    public override int GetTileID()
    {
        return 3120;
    }

    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileTopEdge = tilePos.y + tileHeight/2;

        float depthBelowTop = tileTopEdge - collisionPoint.position.y;
        float skaterX = collisionPoint.position.x; 
        float snapDepth = tileWidth/2 + collisionBuffer; 

        if(depthBelowTop > snapDepth || forceSnapTo) {
            if(skaterX < tilePos.x) {
                skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - snapDepth), skaterTransform.position.z);
                return true;
            }
            
        }

        return false;
        
        
    }

    public override bool CheckSlam(Transform collisionPoint)
    {
        // tileLeftEdge and tileTopEdge are the left and top of the tile
        float tileTopEdge = tilePos.y + tileHeight/2;

        float depthBelowTop = tileTopEdge - collisionPoint.position.y;

        // nosgrind check
        float tileLeftEdge = tilePos.x - tileWidth/2;
        float skaterX = collisionPoint.position.x;
        float skaterDistFromLeft = skaterX - tileLeftEdge;


        if(skaterDistFromLeft > tileWidth/3 && skaterDistFromLeft < ((tileWidth/3)*2)) {
            // grind boost
            return true;
        }

        // Width 3: a point 0.5 from the left and 1.5 below the top slams here by depth, even
        // though it missed the horizontal middle third above.
        if(depthBelowTop > tileWidth/3 && depthBelowTop < ((tileWidth/3)*2) && skaterDistFromLeft < ((tileWidth/3)*2) ) {
            // player is within bounds of the collision area
            return true;
        }

        return false;

    }
}
