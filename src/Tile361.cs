/*
 * Tile split at a third of its width. The left third acts as a flat surface that snaps at half a
 * width plus collisionBuffer below the top. Every point farther right reports a slam at any depth
 * and never collides.
 */
using UnityEngine;

public class Tile361 : Tile
{
    public override int GetTileID()
    {
        return 361;
    }

    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileTopEdge = tilePos.y + tileHeight/2;
        float depthBelowTop = tileTopEdge - collisionPoint.position.y; 
        float surfaceDepth = tileWidth/2; 

        // nosgrind check
        float tileLeftEdge = tilePos.x - tileWidth/2;
        float skaterX = collisionPoint.position.x;
        float skaterDistFromLeft = skaterX - tileLeftEdge;

        // Width 3: a point exactly 1 from the left edge neither collides nor slams, because both
        // tests are strict.
        if(skaterDistFromLeft < tileWidth/3)
        {
            // forceSnapTo takes effect only inside the left third.
            if(depthBelowTop > surfaceDepth + collisionBuffer || forceSnapTo) {
                // player is within bounds of the collision area

                skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - (surfaceDepth + collisionBuffer)), skaterTransform.position.z);
                return true;
            }

            return false;
        }

        return false;
    }

    public override bool CheckSlam(Transform collisionPoint)
    {
        // nosgrind check
        float tileLeftEdge = tilePos.x - tileWidth/2;
        float skaterX = collisionPoint.position.x;
        float skaterDistFromLeft = skaterX - tileLeftEdge;

        if(skaterDistFromLeft > tileWidth/3) {
            // player is within bounds of the collision area
            return true;
        }

        return false;
    }
}
