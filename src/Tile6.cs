/*
 * Tile with a fixed 45-degree angle whose CheckCollision always moves the skater and returns true,
 * whatever forceSnapTo says. Left of a point 0.7 units in from the right edge, the skater is
 * lifted so the collision point meets the top edge. Past that point the lift shrinks by one unit
 * per unit of x.
 */
using UnityEngine;

public class Tile6 : Tile
{
    //45 degree
    public override int GetTileID()
    {
        return 6;
    }
    public override float GetSlopeAtCollisionPoint(Transform skaterTransform)
    {
        return 45;
    }
    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileLeftEdge = this.tilePos.x - this.tileWidth / 2;
        float tileTopEdge = this.tilePos.y + this.tileHeight / 2;

        float skaterX = collisionPoint.transform.position.x;
        float skaterY = collisionPoint.transform.position.y;

        float yDifference = tileTopEdge - skaterY;
        float offset = 0.7f;
        float xAtCollisionDepth = tileLeftEdge + this.tileWidth - (offset);
        float slopeHeightAdjustment = skaterX - xAtCollisionDepth;


        // Example: left edge 0 and width 1 give xAtCollisionDepth 0.3; a point at x 0.5 is past
        // it, so the lift is 0.2 less than yDifference.
        if (collisionPoint.transform.position.x < xAtCollisionDepth)
        {
            skaterTransform.position = new Vector3(
            skaterTransform.position.x,
            skaterTransform.position.y + yDifference,
            skaterTransform.position.z
        );
        }
        else
        {
            skaterTransform.position = new Vector3(
             skaterTransform.position.x,
             skaterTransform.position.y + (yDifference - slopeHeightAdjustment),
             skaterTransform.position.z
         );
        }
        return true;

    }
}
