/*
 * Tile 83 is a grind rail that reports -26 degrees. Its surface depth below the top is half the
 * distance from the right edge, so it is largest at the left edge and reaches zero at the right
 * edge, before collisionBuffer and grindDepth are added.
 */
using UnityEngine;

/// <summary>
/// Downward grind rail, half a unit of depth per unit from the right edge.
/// </summary>
public class Tile83 : Tile
{
    public override int GetTileID()
    {
        return 83;
    }
    public override bool IsGrind(Transform skaterTransform)
    {
        return true;
    }
    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        return -26.0f;
    }
    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {

        float tileLeftEdge = this.tilePos.x - this.tileWidth / 2;
        float tileTopEdge = this.tilePos.y + this.tileHeight / 2;

        float skaterX = collisionPoint.transform.position.x;
        float skaterY = collisionPoint.transform.position.y;

        float yDifference = tileTopEdge - skaterY;
        float xAtCollisionLine = tileWidth - (skaterX - tileLeftEdge);
        // For tileWidth 1, this is 0.5 at the left edge and 0.25 at the midpoint.
        float slopeHeightAdjustment = (xAtCollisionLine) / 2;
        float grindAdjustment = Tile.collisionBuffer + Tile.grindDepth;

        // This test is inclusive, unlike the flat grind tiles. forceSnapTo skips it, and any x can
        // snap.
        if (yDifference >= slopeHeightAdjustment + grindAdjustment || forceSnapTo)
        {
            skaterTransform.position = new Vector3(
            skaterTransform.position.x,
            skaterTransform.position.y + (yDifference - (slopeHeightAdjustment + grindAdjustment)),
            skaterTransform.position.z
            );
            return true;
        }

        return false;
    }
}
