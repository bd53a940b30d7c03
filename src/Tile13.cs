/*
 * Flat tile whose surface exists only over its left half: collision lifts the skater once the
 * collision point sinks more than half the width plus collisionBuffer below the top edge.
 */
using UnityEngine;

public class Tile13 : Tile
{
    public override int GetTileID()
    {
        return 13;
    }

    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        return flatTileAngle;
    }

    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileLeftEdge = tilePos.x - tileWidth/2;
        float tileTopEdge = tilePos.y + tileHeight/2;
        float skaterTileY = collisionPoint.position.y;
        float depthBelowTop = tileTopEdge - skaterTileY; 
        float snapDepth = tileWidth/2 + collisionBuffer; 
        // far check
        float skaterX = collisionPoint.position.x;
        float distanceFromLeftEdge = skaterX - tileLeftEdge;

        if(depthBelowTop > snapDepth || forceSnapTo) {
            // player is within bounds of the collision area
            if(distanceFromLeftEdge < tileWidth/2 ) {
                // Shifts the skater by the overshoot; width 1, buffer 0.1, top 10 and a point at
                // 9.2 give depth 0.8, snapDepth 0.6 and a 0.2 lift, while a forced snap from a
                // shallower point shifts it down.
                skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - snapDepth), skaterTransform.position.z);
                return true;
            }
        }

        return false;
    }
}
