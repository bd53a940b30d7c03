using UnityEngine;

public class Tile365 : Tile
{
    public Tile365()
    {
        // nothing special here
    }

    public override int GetTileID()
    {
        return 365;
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
    /// Middle third is a slam at any depth. Width 3: x strictly between 1 and 2.
    /// </summary>
    public override bool CheckSlam(Transform collisionPoint)
    {
        // nosgrind check
        float tileX = tilePos.x - tileWidth/2;
        float skaterX = collisionPoint.position.x;
        float skaterDistFromLeft = skaterX - tileX;

        if(skaterDistFromLeft > tileWidth/3 && skaterDistFromLeft < ((tileWidth/3)*2)) {
            // player is within bounds of the collision area
            return true;
        }
        return false;
    }

}
