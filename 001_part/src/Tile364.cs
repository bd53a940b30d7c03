using UnityEngine;


public class Tile364 : Tile
{
    public Tile364()
    {
        // nothing special here
    }

    public override int GetTileID()
    {
        return 364;
    }

    /// <summary>
    /// Flat surface half a width below the top across the whole tile; forceSnapTo skips the depth
    /// test.
    /// </summary>
    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileY = tilePos.y + tileHeight/2;
        float skaterY = tileY - collisionPoint.position.y; 
        float playerY = tileWidth/2 + collisionBuffer; 

        if(skaterY > playerY || forceSnapTo) {
            // player is within bounds of the collision area
            skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (skaterY - playerY), skaterTransform.position.z);
            return true;
        }

        return false;
        
        
    }
    /// <summary>
    /// Slam only in the middle third, and only when deeper than half height plus both buffers.
    /// </summary>
    public override bool CheckSlam(Transform collisionPoint)
    {
        float tileY = tilePos.y + tileHeight/2;
        float skaterY = tileY - collisionPoint.position.y; 

        // nosgrind check
        float tileX = tilePos.x - tileWidth/2;
        float skaterX = collisionPoint.position.x;
        float skaterDistFromLeft = skaterX - tileX;

        // This uses height, while the landing line uses width, so the two depths match only on
        // square tiles.
        float playerYbuffer = tileHeight/2 + collisionBuffer + slamBuffer; 

        if(skaterDistFromLeft > tileWidth/3 && skaterDistFromLeft < ((tileWidth/3)*2)) {
            if(skaterY > playerYbuffer) {
                // player is within bounds of the collision area
                return true;
            }
            return false;
        }
        return false;
    }

}
