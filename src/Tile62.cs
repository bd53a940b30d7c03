/*
 * Uses the same -45-degree line and gap as Tile61, but its CheckCollision handles only the left
 * half of the tile. It adds no slam override of its own.
 */
using UnityEngine;

public class Tile62 : Tile
{
    public override int GetTileID()
    {
        return 62;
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
            // Points at or right of the midpoint return false. On the left half the line is always
            // more than half a tile width below the top edge.
            if (skaterX - tileLeftEdge < this.tileWidth / 2)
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

}
