/*
 * Curved tile whose reported angle falls linearly from 45 degrees at the left edge to 0 at the
 * right edge; a point a quarter of the way across gives 33.75. CheckCollision finds the surface
 * depth below the top edge as sqrt(h² - d²) - width, where d is the distance from the right edge
 * and h grows from 1.41 to 1.50 tile widths across the tile. It then lifts the skater onto that
 * depth plus collisionBuffer, over the whole width.
 */
using UnityEngine;

public class Tile7 : Tile
{
    public override int GetTileID()
    {
        return 7;
    }
    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        float tileLeftEdge = this.tilePos.x - this.tileWidth / 2;
        float skaterX = referencePoint.position.x;
        float relativePositionAcrossTile = (skaterX - tileLeftEdge);
        float pos = relativePositionAcrossTile / tileWidth;
        float angle = 45 - (pos * 45);
        return angle;
    }
    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileLeftEdge = this.tilePos.x - this.tileWidth / 2;
        float tileTopEdge = this.tilePos.y + this.tileHeight / 2;

        float skaterX = collisionPoint.transform.position.x;
        float skaterY = collisionPoint.transform.position.y;

        float yDifference = tileTopEdge - skaterY;

        float xAtCollisionLine = tileWidth - (skaterX - tileLeftEdge);
        float relativePositionAcrossTile = (skaterX - tileLeftEdge);
        float pos = relativePositionAcrossTile / tileWidth;
        float xDepthAdjust = (pos) * 0.09f;
        float hypLength = (1.41f + xDepthAdjust) * tileWidth;
        // At the right edge d is 0 and h is 1.5 widths, so the depth is 0.5 widths. At the left
        // edge, sqrt(1.9881 - 1) - 1 gives a depth just under zero.
        float yLineAtX = (Mathf.Sqrt(hypLength * hypLength - xAtCollisionLine * xAtCollisionLine) - tileWidth);

        if (yDifference >= yLineAtX + Tile.collisionBuffer || forceSnapTo)
        {
            skaterTransform.position = new Vector3(
            skaterTransform.position.x,
            skaterTransform.position.y + (yDifference - (yLineAtX + Tile.collisionBuffer)),
            skaterTransform.position.z
            );
            return true;
        }
        return false;
    }
}
