using UnityEngine;

/// <summary>
/// Falling 45 degree tile across its full width, the mirror of Tile8. Its line starts a
/// collisionBuffer below the top at the left edge, where Tile6's lip ends and where Tile5's curve
/// comes in one tile up, and drops one unit per unit of x.
/// </summary>
public class Tile9 : Tile
{
    public override int GetTileID()
    {
        return 9;
    }
    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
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
        // Distance from the left edge, so the depth grows as x increases.
        float xAtCollisionLine = (skaterX - tileLeftEdge);
        float betweenTheShapes = Tile.collisionBuffer;


        if (yDifference >= xAtCollisionLine + betweenTheShapes || forceSnapTo)
        {
            skaterTransform.position = new Vector3(
            skaterTransform.position.x,
            skaterTransform.position.y + (yDifference - (xAtCollisionLine + betweenTheShapes)),
            skaterTransform.position.z
            );
            return true;
        }

        return false;

    }
}
