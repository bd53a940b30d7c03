/*
 * Tile 64 handles a skater meeting a rising 45 degree surface on the left half of the tile. It
 * measures how far the collision point sits below the tile's top and, on a hit, moves the skater
 * up by the depth beyond the surface.
 */
using UnityEngine;

/// <summary>
/// Same rising line as Tile63, but it only snaps on the left half. The right half returns false
/// even when forced.
/// </summary>
public class Tile64 : Tile
{
    public override int GetTileID()
    {
        return 64;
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
        float xAtCollisionLine = (skaterX - tileLeftEdge);
        // Three sevenths of collisionBuffer, the same gap Tile63 uses.
        float betweenTheShapes = Tile.collisionBuffer / 7 * 3;


        // With tileWidth 1, collisionBuffer 0.7 and the point 0.25 from the left edge, the surface
        // is 0.25 + 0.3 = 0.55 below the top. A point 0.8 below the top passes, and the skater
        // moves up 0.25.
        if (yDifference >= xAtCollisionLine + betweenTheShapes || forceSnapTo)
        {
            if (xAtCollisionLine < this.tileWidth / 2)
            {
                // Only y changes. When a forced snap starts above the line, the shift is negative
                // and lowers the skater onto it.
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
