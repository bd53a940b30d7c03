/*
 * Behaves exactly like Tile73 but reports ID 74. Left of a boundary 2 × (collisionBuffer +
 * grindDepth) in from the right edge, placement is delegated to a temporary Tile72 one tile
 * higher. Past the boundary the lift shrinks by half a unit per unit of x.
 */
using UnityEngine;

public class Tile74 : Tile
{
    public override int GetTileID()
    {
        return 74;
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

            // The skater is first raised a unit above the top edge so the forced Tile72 snap
            // always starts from above its surface.
            Tile72 downSlope = new Tile72();
            downSlope.tilePos = new Vector3(tilePos.x, tilePos.y + tileHeight, tilePos.z);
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
