/*
 * Tile whose slope runs from -45 degrees at the left edge to 0 at the right. Its collision check
 * splits at 40 percent of the width. The left part follows a 45-degree surface whose depth equals
 * the distance from the right edge, padded by collisionBuffer plus 0.3. The rest is flat at half a
 * width plus collisionBuffer.
 */
using UnityEngine;

public class Tile25 : Tile
{
    public override int GetTileID()
    {
        return 25;
    }

    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        float tileLeftEdge = tilePos.x - tileWidth/2;
        float distFromLeft = referencePoint.position.x - tileLeftEdge;
        float distFromLeftPercent = distFromLeft / (tileWidth);
        float tileRealAngle =  -45f + distFromLeftPercent * 45;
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


        
        if (skaterDistFromLeft < 0.4f*tileWidth) 
        {
            // Grind Boost Detection
            float skaterDistFromRight = tileWidth - skaterDistFromLeft;
            float tileSlopePadding = collisionBuffer + 0.3f;
            
            float surfaceDepth = skaterDistFromRight;

            // Width 1, buffer 0.1 and a point 0.2 from the left give surfaceDepth 0.8 and padding
            // 0.4, so snapping needs 1.2 below the top.
            if(depthBelowTop >= (surfaceDepth + tileSlopePadding) || forceSnapTo) {
                skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - (surfaceDepth + tileSlopePadding)), skaterTransform.position.z);
                return true;
            }
            return false;

        }
        else 
        {

            // Clearing the caller's flag means the flat part snaps only on real depth, never on
            // request.
            forceSnapTo = false;
            float surfaceDepth = tileWidth/2;

        

            if(depthBelowTop > surfaceDepth + collisionBuffer || forceSnapTo) {
                skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - (surfaceDepth + collisionBuffer)), skaterTransform.position.z);
                return true;
            }
            return false;
        

        }
    }
}
