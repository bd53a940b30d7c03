/*
 * Flat tile whose surface and slam zone cover only the right half, measured from the left edge.
 * CheckCollision snaps the skater at half a width plus collisionBuffer below the top. CheckSlam
 * moves nothing and needs the point a further slamBuffer deeper, so a point can trigger a snap
 * before it counts as a slam.
 */
using UnityEngine;

public class Tile14 : Tile
{
    public override int GetTileID()
    {
        return 14;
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
            if(distanceFromLeftEdge > tileWidth/2 ) {
                skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - snapDepth), skaterTransform.position.z);
                return true;
            }
        }

        return false;
    }
    public override bool CheckSlam(Transform collisionPoint)
    {
        float tileLeftEdge = tilePos.x - tileWidth/2;
        float tileTopEdge = tilePos.y + tileHeight/2;
        float skaterTileY = collisionPoint.position.y;
        float depthBelowTop = tileTopEdge - skaterTileY; 
        // Width 1, buffer 0.1 and slamBuffer 0.2 give 0.8 here against a snap depth of 0.6, so the
        // slam band starts 0.2 below the snap line.
        float slamDepth = tileWidth/2 + collisionBuffer + slamBuffer; 
        // far check
        float skaterX = collisionPoint.position.x;
        float distanceFromLeftEdge = skaterX - tileLeftEdge;

        if(depthBelowTop > slamDepth) {
            // player is within bounds of the slam area
            if(distanceFromLeftEdge > tileWidth/2 ) {
                return true;
            }
        }

        return false;
    }
}
