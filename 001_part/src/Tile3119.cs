using UnityEngine;

public class Tile3119 : Tile
{
    public Tile3119()
    {
        // nothing special here
    }

    public override int GetTileID()
    {
        return 3119;
    }

    /// <summary>
    /// Slam needs depth over a third of the width plus collisionBuffer, and x strictly between 1/5
    /// and 4/5 of the width.
    /// </summary>
    public override bool CheckSlam(Transform collisionPoint)
    {
        float tileY = tilePos.y + tileHeight/2;
        float skaterTileY = collisionPoint.position.y;
        float skaterY = tileY - skaterTileY; 

        // nosgrind check
        float tileX = tilePos.x - tileWidth/2;
        float skaterX = collisionPoint.position.x;
        float skaterDistFromLeft = skaterX - tileX;

        // This is a fifth of the width. Width 5: the slam band is x between 1 and 4.
        float sixthOfMax = tileWidth/5;
        float yMinus = tileWidth/3;
        if(skaterY > yMinus + collisionBuffer) {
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
