/*
 * Straight ramp reported as +26 degrees, mirroring tile 28. Surface depth is half the height plus
 * half the distance from the left edge, so the surface drops toward the right.
 */
using UnityEngine;

public class Tile29 : Tile
{
    public override int GetTileID()
    {
        return 29;
    }

    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        return +26f;
    }
    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileLeftEdge = tilePos.x - tileWidth/2;
        float tileTopEdge = tilePos.y + tileHeight/2;

        float skaterX = collisionPoint.position.x;
        float skaterTileY = collisionPoint.position.y;
        float skaterDistFromLeft = skaterX - tileLeftEdge;
        float depthBelowTop = tileTopEdge - skaterTileY; 



        // simpler slope padding check for type29
        float surfaceDepth = (skaterDistFromLeft / 2) + tileHeight/2;
        float tileSlopePadding = collisionBuffer;



        if(depthBelowTop >= (surfaceDepth + tileSlopePadding) || forceSnapTo) {
            skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - (surfaceDepth + tileSlopePadding)), skaterTransform.position.z);
            
            return true;
        }
        return false;
    }
}
