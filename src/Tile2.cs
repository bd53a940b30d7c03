/*
 * Curved tile whose reported slope runs from 0 degrees at the left edge to -45 at the right.
 * CheckCollision finds the surface depth under the point with a square-root formula. It snaps the
 * skater there when the point reaches that depth plus collisionBuffer, or whenever forceSnapTo is
 * set.
 */
using UnityEngine;

public class Tile2 : Tile
{
    public override int GetTileID()
    {
        return 2;
    }

    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        float tileLeftEdge = tilePos.x - tileWidth/2;
        float distFromLeft = referencePoint.position.x - tileLeftEdge;
        float distFromLeftPercent = distFromLeft / (tileWidth);
        // Linear in x: a point a quarter of the way across reports -11.25 degrees.
        float tileRealAngle = distFromLeftPercent * -45;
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
        // Width 1: at the left edge, hypotenuse 1.5 gives depth 0.5; at the right edge, 1.45 gives
        // sqrt(1.1025) - 1 = 0.05, so the surface rises toward the right.
        float surfaceDepth = Mathf.Sqrt((hypotenuse * hypotenuse) - (skaterDistFromLeft * skaterDistFromLeft)) - tileWidth;

        if(depthBelowTop >= (surfaceDepth + collisionBuffer) || forceSnapTo) {
            skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - (surfaceDepth + collisionBuffer)), skaterTransform.position.z);
            return true;
        }
        return false;
    }
}
