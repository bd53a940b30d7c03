/*
 * Tile 71 is a grind rail that reports a fixed 26 degree slope and always counts as a grind. Its
 * surface depth below the top grows by half a unit per unit of x from the left edge.
 */
using UnityEngine;

/// <summary>
/// Same rail as Tile70 but with no slam override.
/// </summary>
public class Tile71 : Tile
{
    public override int GetTileID()
    {
        return 71;
    }
    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        return 26.0f; //hardcoded
    }
    public override bool IsGrind(Transform skaterTransform)
    {
        return true;
    }
    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileLeftEdge = this.tilePos.x - this.tileWidth / 2;
        float tileTopEdge = this.tilePos.y + this.tileHeight / 2;

        float skaterX = collisionPoint.transform.position.x;
        float skaterY = collisionPoint.transform.position.y;

        float yDifference = tileTopEdge - skaterY;

        float xAtCollisionLine = (skaterX - tileLeftEdge);

        // For example, at 0.5 from the left edge the surface is 0.25 below the top.
        float yLineAtX = xAtCollisionLine / 2;
        // Grind contact sits grindDepth deeper than the plain collisionBuffer.
        float yDepthHeightAboveGround = Tile.collisionBuffer + Tile.grindDepth;



        // forceSnapTo skips the depth test. There is no half or quarter limit on x here.
        if (yDifference >= yLineAtX + yDepthHeightAboveGround || forceSnapTo)
        {
            skaterTransform.position = new Vector3(
            skaterTransform.position.x,
            skaterTransform.position.y + (yDifference - (yLineAtX + yDepthHeightAboveGround)),
            skaterTransform.position.z
            );
            return true;
        }
        return false;
    }
}
