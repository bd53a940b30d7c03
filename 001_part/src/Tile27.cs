using UnityEngine;

/// <summary>
/// Same flat surface as Tile26, plus a slam on the right half.
/// </summary>
public class Tile27 : Tile
{
    public Tile27()
    {
        // nothing special here
    }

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
        float tileY = tilePos.y + tileHeight/2;
        float skaterTileY = collisionPoint.position.y;

        
        float skaterY = tileY - skaterTileY; 
        
        float tileMiddleY = tileWidth/2 + collisionBuffer;


        if(skaterY > tileMiddleY || forceSnapTo) {
            skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (skaterY - tileMiddleY), skaterTransform.position.z);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Any contact past the tile centre is a slam, regardless of depth.
    /// </summary>
    public override bool CheckSlam(Transform collisionPoint)
    {

        float tileX = tilePos.x - tileWidth/2;

        // nosgrind check
        float skaterX = collisionPoint.position.x;
        float relativeSkaterX = skaterX - tileX;

        float middle = tileWidth/2; 

        if(relativeSkaterX > middle) {
            return true;
        }
        return false;
    }
}
