using UnityEngine;

public class Tile2 : Tile
{
    public Tile2()
    {
        // nothing special here
    }

    public override int GetTileID()
    {
        return 2;
    }

    /// <summary>
    /// Angle runs from 0 at the left edge to -45 at the right edge, e.g. -22.5 at the middle.
    /// </summary>
    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        float tileX = tilePos.x - tileWidth/2;
        float distFromLeft = referencePoint.position.x - tileX;
        float distFromLeftPercent = distFromLeft / (tileWidth);
        float tileRealAngle = distFromLeftPercent * -45;
        return tileRealAngle;
    }
    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileX = tilePos.x - tileWidth/2;
        float tileY = tilePos.y + tileHeight/2;

        float skaterX = collisionPoint.position.x;
        float skaterTileY = collisionPoint.position.y;
        float skaterDistFromLeft = skaterX - tileX;
        float skaterY = tileY - skaterTileY; 

        float skaterDistFromLeftPercent = skaterDistFromLeft/tileWidth;
        

        // slope padding formula
        float hypotenuse = tileWidth * (1.5f - skaterDistFromLeftPercent * 0.05f);
        float yy = Mathf.Sqrt((hypotenuse * hypotenuse) - (skaterDistFromLeft * skaterDistFromLeft)) - tileWidth;

        if(skaterY >= (yy + collisionBuffer) || forceSnapTo) {
            // Lifts the skater so the point rests exactly on the curve plus collisionBuffer.
            skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (skaterY - (yy + collisionBuffer)), skaterTransform.position.z);
            return true;
        }
        return false;
    }
}
