/*
 * Flat tile with no horizontal limit. A point deeper than half the width plus collisionBuffer
 * below the top edge moves the skater by the difference and counts as a collision, and so does any
 * forced snap.
 */
using UnityEngine;

public class Tile26 : Tile
{
    public override int GetTileID()
    {
        return 26;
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
}
