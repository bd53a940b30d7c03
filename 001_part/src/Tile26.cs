using UnityEngine;

/// <summary>
/// Flat tile whose surface is half a tile width below the top, across the whole width.
/// </summary>
public class Tile26 : Tile
{
    public Tile26()
    {
        // nothing special here
    }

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
        float tileY = tilePos.y + tileHeight/2;
        float skaterTileY = collisionPoint.position.y;

        
        float skaterY = tileY - skaterTileY; 
        
        // Width 1, buffer 0.1: points deeper than 0.6 are lifted back to 0.6.
        float tileMiddleY = tileWidth/2 + collisionBuffer;


        if(skaterY > tileMiddleY || forceSnapTo) {
            skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (skaterY - tileMiddleY), skaterTransform.position.z);
            return true;
        }

        return false;
    }
}
