/*
 * Grind tile at a reported 26 degrees whose CheckCollision always moves the skater and returns
 * true. A boundary sits 2 × (collisionBuffer + grindDepth) in from the right edge. Left of it, the
 * skater is raised so the collision point is one unit above the top edge, then handed to a
 * temporary Tile72 placed one tileHeight higher with snapping forced. Right of it, the lift
 * shrinks by half a unit per unit of x past the boundary.
 */
using UnityEngine;

public class Tile73 : Tile
{
    public override int GetTileID()
    {
        return 73;
    }
    public override bool IsGrind(Transform skaterTransform)
    {
        return true;
    }
    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        return 26.0f;
    }
    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileLeftEdge = this.tilePos.x - this.tileWidth / 2;
        float tileTopEdge = this.tilePos.y + this.tileHeight / 2;

        float skaterX = collisionPoint.transform.position.x;
        float skaterY = collisionPoint.transform.position.y;
        float yDifference = tileTopEdge - skaterY;
        float grindAdjustment = Tile.collisionBuffer + Tile.grindDepth;
        // Example: a right edge at 1 with collisionBuffer 0.1 and grindDepth 0.05 puts the
        // boundary at 0.7.
        float xAtCollisionDepth = tileLeftEdge + this.tileWidth - (grindAdjustment * 2);

        float slopeHeightAdjustment = (skaterX - xAtCollisionDepth) / 2;


        if (collisionPoint.transform.position.x < xAtCollisionDepth)
        {
            skaterTransform.position = new Vector3(
            skaterTransform.position.x,
            skaterTransform.position.y + yDifference + 1,
            skaterTransform.position.z
            );

            // The Tile72 instance is not kept; only its tilePos is set here, so its own
            // CheckCollision decides the final placement after the upward move.
            Tile72 downSlope = new Tile72();
            downSlope.tilePos = new Vector3(tilePos.x, tilePos.y + tileHeight, tilePos.z);
            //we are sending a downslope instead
            downSlope.CheckCollision(skaterTransform, collisionPoint, forceSnapTo: true);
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
