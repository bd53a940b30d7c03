/*
 * Models a -45-degree slope whose surface lies xAtCollisionLine below the top edge. It is level
 * with the top at the right edge and one unit lower per unit moved left. Only the right half of
 * the tile responds. CheckCollision settles the collision point at the line plus a gap of
 * collisionBuffer + 0.3. CheckSlam asks for slamBuffer more depth and moves nothing.
 */
using UnityEngine;

public class Tile61 : Tile
{
    public override int GetTileID()
    {
        return 61;
    }
    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        return -45;
    }
    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileLeftEdge = this.tilePos.x - this.tileWidth / 2;
        float tileTopEdge = this.tilePos.y + this.tileHeight / 2;

        float skaterX = collisionPoint.transform.position.x;
        float skaterY = collisionPoint.transform.position.y;

        float yDifference = tileTopEdge - skaterY;
        // Distance from the right edge; e.g. width 1, left edge 0 and x 0.75 give 0.25.
        float xAtCollisionLine = this.tileWidth - (skaterX - tileLeftEdge);
        float betweenTheShapes = Tile.collisionBuffer + 0.3f;


        // Example: with collisionBuffer 0.1 the gap is 0.4, so at x 0.75 the point must be at
        // least 0.65 below the top edge.
        if (yDifference >= xAtCollisionLine + betweenTheShapes || forceSnapTo)
        {
            // Left-half points are ignored even when forceSnapTo is set.
            if (skaterX - tileLeftEdge > this.tileWidth / 2)
            {
                skaterTransform.position = new Vector3(
                skaterTransform.position.x,
                skaterTransform.position.y + (yDifference - (xAtCollisionLine + betweenTheShapes)),
                skaterTransform.position.z
                );
                return true;
            }
        }
        return false;
    }
    public override bool CheckSlam(Transform collisionPoint)
    {
        float tileLeftEdge = this.tilePos.x - this.tileWidth / 2;
        float tileTopEdge = this.tilePos.y + this.tileHeight / 2;

        float skaterX = collisionPoint.transform.position.x;
        float skaterY = collisionPoint.transform.position.y;

        float yDifference = tileTopEdge - skaterY;
        float xAtCollisionLine = this.tileWidth - (skaterX - tileLeftEdge);
        float betweenTheShapes = Tile.collisionBuffer + 0.3f;


        if (yDifference >= xAtCollisionLine + betweenTheShapes + Tile.slamBuffer)
        {
            if (skaterX - tileLeftEdge > this.tileWidth / 2)
            {

                return true;
            }
        }


        return false;

    }
}
