/*
 * Tile reported as flat that has only a slam test and no collision override. Past the first sixth
 * of the width, the slam depth threshold rises as x / 2 + tileHeight / 2. Within the first sixth
 * it is a fixed two thirds of the width. Both cases add collisionBuffer.
 */
using UnityEngine;

public class Tile85 : Tile
{
    public override int GetTileID()
    {
        return 85;
    }
    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        return Tile.flatTileAngle;
    }
    public override bool CheckSlam(Transform collisionPoint)
    {
        float tileLeftEdge = this.tilePos.x - this.tileWidth / 2;
        float tileTopEdge = this.tilePos.y + this.tileHeight / 2;

        float skaterX = collisionPoint.transform.position.x;
        float skaterY = collisionPoint.transform.position.y;

        float xAtCollisionLine = skaterX - tileLeftEdge;
        float yDifference = tileTopEdge - skaterY;
        float heightAtCollision = xAtCollisionLine / 2 + tileHeight / 2;

        float grindAdjustment = Tile.collisionBuffer;

        // Example: width 1, height 1, collisionBuffer 0.1 and x 0.6 need a depth of at least 0.9
        // for a slam.
        if (yDifference >= heightAtCollision + grindAdjustment && xAtCollisionLine > tileWidth / 6)
        {
            return true;
        }
        if (yDifference >= (tileWidth / 3) * 2 + grindAdjustment && xAtCollisionLine <= tileWidth / 6)
        {
            return true;
        }

        return false;

    }
}
