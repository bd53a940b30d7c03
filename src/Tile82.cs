/*
 * Grind tile at -26 degrees whose surface lies half a tileHeight plus half the distance from the
 * right edge below the top edge, so it rises toward the right. CheckCollision settles the
 * collision point collisionBuffer + grindDepth below that line across the whole width, when it is
 * deeper or snapping is forced. No slam override is added.
 */
using UnityEngine;

public class Tile82 : Tile
{
    public override int GetTileID()
    {
        return 82;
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
        float slopeHeightAdjustment = (xAtCollisionLine) / 2;
        // Example: width 1, height 1, left edge 0 and x 0.5 give 0.25 + 0.5 = 0.75.
        slopeHeightAdjustment = slopeHeightAdjustment + (tileHeight / 2);
        float grindAdjustment = Tile.collisionBuffer + Tile.grindDepth;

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
