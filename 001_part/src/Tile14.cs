using UnityEngine;

/// <summary>
/// Mirror of Tile13: only the right half of the tile has a surface, and it can also report a slam
/// there.
/// </summary>
public class Tile14 : Tile
{
    public Tile14()
    {
        // nothing special here
    }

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
        float tileX = tilePos.x - tileWidth/2;
        float tileY = tilePos.y + tileHeight/2;
        float skaterTileY = collisionPoint.position.y;
        float skaterY = tileY - skaterTileY; 
        float playerY = tileWidth/2 + collisionBuffer; 
        // far check
        float skaterX = collisionPoint.position.x;
        float distFromTop = skaterX - tileX;

        if(skaterY > playerY || forceSnapTo) {
            // player is within bounds of the collision area
            if(distFromTop > tileWidth/2 ) {
                skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (skaterY - playerY), skaterTransform.position.z);
                return true;
            }
        }

        return false;
    }
    public override bool CheckSlam(Transform collisionPoint)
    {
        float tileX = tilePos.x - tileWidth/2;
        float tileY = tilePos.y + tileHeight/2;
        float skaterTileY = collisionPoint.position.y;
        float skaterY = tileY - skaterTileY; 
        // The slam line sits slamBuffer deeper than the landing line, so a shallow dip snaps the
        // skater instead of slamming.
        float playerY = tileWidth/2 + collisionBuffer + slamBuffer; 
        // far check
        float skaterX = collisionPoint.position.x;
        float distFromTop = skaterX - tileX;

        if(skaterY > playerY) {
            // player is within bounds of the slam area
            if(distFromTop > tileWidth/2 ) {
                return true;
            }
        }

        return false;
    }
}
