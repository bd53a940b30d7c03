/*
 * Flat tile that collides across its whole width at half a width plus collisionBuffer below the
 * top. It also reports a slam whenever the point is right of its center, at any depth.
 */
using UnityEngine;

public class Tile27 : Tile
{
    public override int GetTileID()
    {
        return 27;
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
        
        float snapDepth = tileWidth/2 + collisionBuffer;


        if(depthBelowTop > snapDepth || forceSnapTo) {
            skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - snapDepth), skaterTransform.position.z);
            return true;
        }

        return false;
    }

    public override bool CheckSlam(Transform collisionPoint)
    {

        float tileLeftEdge = tilePos.x - tileWidth/2;

        // nosgrind check
        float skaterX = collisionPoint.position.x;
        float relativeSkaterX = skaterX - tileLeftEdge;

        float middle = tileWidth/2; 

        // Width 2: a point 1.01 from the left edge slams, but one exactly at 1.0 does not.
        if(relativeSkaterX > middle) {
            return true;
        }
        return false;
    }
}
