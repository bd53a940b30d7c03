/*
 * Flat tile with three checks and no horizontal limit on either depth test. IsGrind returns true
 * once the skater is past the first seventh of the width. CheckCollision snaps at collisionBuffer
 * plus grindDepth below the top edge. CheckSlam needs the point deeper than collisionBuffer plus
 * slamBuffer.
 */
using UnityEngine;

public class Tile292 : Tile
{
    public override int GetTileID()
    {
        return 292;
    }
    public override bool IsGrind(Transform skaterTransform)
    {
        float tileLeftEdge = tilePos.x - tileWidth/2;
        // Reads the skater's own position rather than a collision point; with width 7, this is
        // true beyond 1 unit from the left edge.
        float skaterX = skaterTransform.position.x;
        float skaterDistFromLeft = skaterX - tileLeftEdge;
        if (skaterDistFromLeft > tileWidth / 7)
        {
            return true;
        }
        return false;
    }


    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        return flatTileAngle;
    }

    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileTopEdge = tilePos.y + tileHeight/2;
        float skaterTileY = collisionPoint.position.y;
        float depthBelowTop = tileTopEdge - skaterTileY; 
        // A zero grind line leaves the snap depth made up entirely of the two buffers.
        float tileGrindY = 0;

        if(depthBelowTop > (tileGrindY + collisionBuffer + grindDepth) || forceSnapTo) {
            skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - (tileGrindY + collisionBuffer + grindDepth)), skaterTransform.position.z);
            return true;
        }
        return false;
    }
    public override bool CheckSlam(Transform collisionPoint)
    {
        float tileTopEdge = tilePos.y + tileHeight/2;
        float skaterTileY = collisionPoint.position.y;
        float depthBelowTop = tileTopEdge - skaterTileY; 
        float tileGrindY = 0;

        if(depthBelowTop > (tileGrindY + slamBuffer + collisionBuffer)) {
            return true;
        }
        return false;
    }
}
