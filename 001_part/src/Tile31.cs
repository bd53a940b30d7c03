using UnityEngine;

public class Tile31 : Tile
{
    public Tile31()
    {
        // nothing special here
    }

    public override int GetTileID()
    {
        return 31;
    }

    /// <summary>
    /// Mirror of Tile30: the surface rises to the left.
    /// </summary>
    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        return +26f;
    }
    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileX = tilePos.x - tileWidth/2;
        float tileY = tilePos.y + tileHeight/2;

        float skaterX = collisionPoint.position.x;
        float skaterTileY = collisionPoint.position.y;
        float skaterDistFromLeft = skaterX - tileX;
        float skaterY = tileY - skaterTileY; 



        // simpler slope padding check for type32
        float yy = skaterDistFromLeft / 2; 
        float tileSlopePadding = collisionBuffer;



        // Inclusive test, so a point exactly on the surface still counts as contact.
        if(skaterY >= (yy + tileSlopePadding) || forceSnapTo) {
            skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (skaterY - (yy + tileSlopePadding)), skaterTransform.position.z);
            
            return true;
        }
        return false;
    }
}
