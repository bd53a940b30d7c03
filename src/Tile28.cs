/*
 * Straight ramp reported as -26 degrees. Its surface sits half the height below the top plus half
 * the distance to the right edge, so it rises half a unit per unit moved right.
 */
using UnityEngine;

public class Tile28 : Tile
{
    public override int GetTileID()
    {
        return 28;
    }

    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        return -26f;
    }
    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileLeftEdge = tilePos.x - tileWidth/2;
        float tileTopEdge = tilePos.y + tileHeight/2;

        float skaterX = collisionPoint.position.x;
        float skaterTileY = collisionPoint.position.y;
        float skaterDistFromRight = tileWidth - (skaterX - tileLeftEdge); 
        float depthBelowTop = tileTopEdge - skaterTileY; 



        // simpler slope padding check for type28
        float surfaceDepth = (skaterDistFromRight / 2) + tileHeight/2;
        float tileSlopePadding = collisionBuffer;



        if(depthBelowTop >= (surfaceDepth + tileSlopePadding) || forceSnapTo) {
            skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - (surfaceDepth + tileSlopePadding)), skaterTransform.position.z);
            
            return true;
        }
        return false;
    }
}
