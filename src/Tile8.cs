/*
 * Uses the same -45-degree line and the collisionBuffer + 0.3 gap as Tile61, but over the whole
 * tile width with no half-tile limit. It adds no slam override.
 */
using UnityEngine;

public class Tile8 : Tile
{
    public override int GetTileID()
    {
        return 8;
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
        float xAtCollisionLine = this.tileWidth - (skaterX - tileLeftEdge);
        float betweenTheShapes = Tile.collisionBuffer + 0.3f;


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
