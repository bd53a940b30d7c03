/*
 * Curved tile sloping from 0 degrees at the left edge to 45 at the right. Its collision check
 * computes the same square-root depth term as the -45 curve, then flips it around tileWidth so the
 * surface sinks toward the right edge.
 */
using UnityEngine;

public class Tile24 : Tile
{
    public override int GetTileID()
    {
        return 24;
    }

    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        float tileLeftEdge = tilePos.x - tileWidth/2;
        float distFromLeft = referencePoint.position.x - tileLeftEdge;
        float distFromLeftPercent = distFromLeft / (tileWidth);
        // A point at the tile center reports 22.5 degrees.
        float tileRealAngle = distFromLeftPercent * 45;
        return tileRealAngle;
    }
    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileLeftEdge = tilePos.x - tileWidth/2;
        float tileTopEdge = tilePos.y + tileHeight/2;

        float skaterX = collisionPoint.position.x;
        float skaterTileY = collisionPoint.position.y;
        float skaterDistFromLeft = skaterX - tileLeftEdge;
        float depthBelowTop = tileTopEdge - skaterTileY; 

        float skaterDistFromLeftPercent = skaterDistFromLeft/tileWidth;
        
        // slope padding formula
        float hypotenuse = tileWidth * (1.5f - skaterDistFromLeftPercent * 0.05f);
        float surfaceDepth = Mathf.Sqrt((hypotenuse * hypotenuse) - (skaterDistFromLeft * skaterDistFromLeft)) - tileWidth;

        // With width 1, the flip turns 0.5 at the left and 0.05 at the right into 0.5 and 0.95, so
        // the surface lies deeper toward the right edge.
        surfaceDepth = tileWidth - surfaceDepth;

        if(depthBelowTop >= (surfaceDepth - collisionBuffer) || forceSnapTo) {
            skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - (surfaceDepth + collisionBuffer)), skaterTransform.position.z);
            return true;
        }
        return false;
    }

}
