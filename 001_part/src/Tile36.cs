using UnityEngine;

public class Tile36 : Tile
{
    public Tile36()
    {
        // nothing special here
    }

    public override int GetTileID()
    {
        return 36;
    }
    /// <summary>
    /// Slam needs depth over a fifth of the width plus collisionBuffer, and x strictly between 1/5
    /// and 4/5 of the width.
    /// </summary>
    public override bool CheckSlam(Transform collisionPoint)
    {
        float tileY = tilePos.y + tileHeight/2;
        float skaterTileY = collisionPoint.position.y;
        float skaterY = tileY - skaterTileY; 

        float tileSlopePadding = tileWidth/5; 
        

        // nosgrind check
        float tileX = tilePos.x - tileWidth/2;
        float skaterX = collisionPoint.position.x;
        float skaterDistFromLeft = skaterX - tileX;

        // Width 5 gives 1, so the band is x between 1 and 4; the name does not match the fifth.
        float sixthOfMax = tileWidth/5;
        if(skaterY > tileSlopePadding + collisionBuffer) {
            if(skaterDistFromLeft > sixthOfMax && skaterDistFromLeft < sixthOfMax * 4) {
                return true;
            } else {
                return false;
            }
        } else {
            return false;
        }
   
    }
}
