using UnityEngine;

public class Tile24 : Tile
{
    public Tile24()
    {
        // nothing special here
    }

    public override int GetTileID()
    {
        return 24;
    }

    /// <summary>
    /// Angle runs from 0 at the left edge to +45 at the right edge.
    /// </summary>
    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        float tileX = tilePos.x - tileWidth/2;
        float distFromLeft = referencePoint.position.x - tileX;
        float distFromLeftPercent = distFromLeft / (tileWidth);
        float tileRealAngle = distFromLeftPercent * 45;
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

        // Flips the curve of Tile2. Width 1: depth 0.5 at the left edge, 0.95 at the right edge.
        yy = tileWidth - yy;

        // The test allows collisionBuffer above the curve while the snap target adds it below, so
        // a touching point moves by twice the buffer.
        if(skaterY >= (yy - collisionBuffer) || forceSnapTo) {
            skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (skaterY - (yy + collisionBuffer)), skaterTransform.position.z);
            return true;
        }
        return false;
    }

}
