using UnityEngine;

/// <summary>
/// Flat surface that only catches the left half; the surface sits half a tile width below the tile
/// top.
/// </summary>
public class Tile13 : Tile
{
    public Tile13()
    {
        // nothing special here
    }

    public override int GetTileID()
    {
        return 13;
    }

    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        return flatTileAngle;
    }

    /// <summary>
    /// forceSnapTo skips the depth test but not the left-half test, so a point on the right half is
    /// never moved.
    /// </summary>
    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileX = tilePos.x - tileWidth/2;
        float tileY = tilePos.y + tileHeight/2;
        float skaterTileY = collisionPoint.position.y;
        float skaterY = tileY - skaterTileY; 
        // Example: width 1, buffer 0.1 gives 0.6; a point 0.8 below the top is raised by 0.2.
        float playerY = tileWidth/2 + collisionBuffer; 
        // far check
        float skaterX = collisionPoint.position.x;
        float distFromTop = skaterX - tileX;

        if(skaterY > playerY || forceSnapTo) {
            // player is within bounds of the collision area
            if(distFromTop < tileWidth/2 ) {
                skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (skaterY - playerY), skaterTransform.position.z);
                return true;
            }
        }

        return false;
    }
}
