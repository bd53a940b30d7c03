/*
 * Ramp reported as -26 degrees that occupies the upper half of the tile. Surface depth is half the
 * distance to the right edge, with no height offset.
 */
using UnityEngine;

public class Tile30 : Tile
{
    public override int GetTileID()
    {
        return 30;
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



        // simpler slope padding check for type32
        float surfaceDepth = skaterDistFromRight / 2; 
        float tileSlopePadding = collisionBuffer;



        if(depthBelowTop >= (surfaceDepth + tileSlopePadding) || forceSnapTo) {
            skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - (surfaceDepth + tileSlopePadding)), skaterTransform.position.z);
            
            return true;
        }
        return false;
    }
}
