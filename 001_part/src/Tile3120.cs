using UnityEngine;


public class Tile3120 : Tile
{
    public Tile3120()
    {
        // nothing special here
    }

    public override int GetTileID()
    {
        return 3120;
    }

    /// <summary>
    /// Flat surface half a width below the top, present only left of the tile centre.
    /// </summary>
    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileY = tilePos.y + tileHeight/2;

        float skaterY = tileY - collisionPoint.position.y;
        float skaterX = collisionPoint.position.x; 
        float playerY = tileWidth/2 + collisionBuffer; 

        if(skaterY > playerY || forceSnapTo) {
            // This compares the point against the centre, not the left edge.
            if(skaterX < tilePos.x) {
                skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (skaterY - playerY), skaterTransform.position.z);
                return true;
            }
            
        }

        return false;
        
        
    }

    /// <summary>
    /// Two slam zones: the middle third at any depth, or a depth band within the left two thirds.
    /// </summary>
    public override bool CheckSlam(Transform collisionPoint)
    {
        // TILEX and TILEY are left and TOP of TILE
        float tileY = tilePos.y + tileHeight/2;

        float skaterY = tileY - collisionPoint.position.y;

        // nosgrind check
        float tileX = tilePos.x - tileWidth/2;
        float skaterX = collisionPoint.position.x;
        float skaterDistFromLeft = skaterX - tileX;


        if(skaterDistFromLeft > tileWidth/3 && skaterDistFromLeft < ((tileWidth/3)*2)) {
            // grind boost
            return true;
        }

        // Width 3: depth strictly between 1 and 2, with x less than 2 from the left edge.
        if(skaterY > tileWidth/3 && skaterY < ((tileWidth/3)*2) && skaterDistFromLeft < ((tileWidth/3)*2) ) {
            // player is within bounds of the collision area
            return true;
        }

        return false;

    }
}
