/*
 * Flat collision across the whole width at half a width plus collisionBuffer below the top. The
 * slam check instead measures from the tile center: it fires within a quarter width either side of
 * the center and below a quarter height above it. Slam checks also copy tilePos into the inherited
 * tileX and tileY.
 */
using UnityEngine;

public class Tile32 : Tile
{
    public override int GetTileID()
    {
        return 32;
    }
    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileTopEdge = tilePos.y + tileHeight/2;
        float depthBelowTop = tileTopEdge - collisionPoint.position.y;
        float snapDepth = tileWidth/2 + collisionBuffer;
        if(depthBelowTop > snapDepth || forceSnapTo) {
            skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - snapDepth), skaterTransform.position.z);
            return true;
        }
        return false;
       
    }
    public override bool CheckSlam(Transform collisionPoint)
    {
        tileX = tilePos.x;
        tileY = tilePos.y;


        float skaterX = collisionPoint.position.x;
        float skaterY = collisionPoint.position.y;

        if(skaterX > tileX - tileWidth/4 && skaterX < tileX + tileWidth/4 && skaterY < tileY + tileHeight/4) {
            return true;
        }
        return false;
       
    }

}
