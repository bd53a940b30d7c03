/*
 * Tile 77 splits the tile by the collision point's x. The surface lies near the top on the left
 * half and tileWidth/2 lower on the right half, and each half adds collisionBuffer and grindDepth.
 * IsGrind tests the skater transform's x, while CheckCollision tests the collision point's x.
 */
using UnityEngine;

/// <summary>
/// Mirror of Tile75: grindable on the left half, raised on the right.
/// </summary>
public class Tile77 : Tile
{
    public override int GetTileID()
    {
        return 77;
    }
    public override bool IsGrind(Transform skaterTransform)
    {
        float tileLeftEdge = this.tilePos.x - this.tileWidth / 2;
        float skaterX = skaterTransform.transform.position.x;

        float xDifference = skaterX - tileLeftEdge;
        // The test is strict, so a skater exactly at the midpoint is not grindable.
        if (xDifference < tileWidth / 2)
            return true;
        return false;
    }
    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        return Tile.flatTileAngle;
    }
    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileTopEdge = this.tilePos.y + this.tileHeight / 2;
        float skaterY = collisionPoint.transform.position.y;

        float yDifference = tileTopEdge - skaterY;
        float heightAtCollision = tileWidth / 2;

        float tileLeftEdge = this.tilePos.x - this.tileWidth / 2;

        float skaterX = collisionPoint.transform.position.x;

        // For example, with tileWidth 1, a point 0.7 from the left edge falls in the right half,
        // where the snap depth is 0.5 + collisionBuffer + grindDepth.
        float xDifference = skaterX - tileLeftEdge;

        // Right half: the surface is tileWidth/2 below the top, plus buffer and grind depth.
        if (xDifference > tileWidth / 2)
        {
            if (yDifference > heightAtCollision + Tile.collisionBuffer + Tile.grindDepth || forceSnapTo)
            {

                skaterTransform.position = new Vector3(
                    skaterTransform.position.x,
                    skaterTransform.position.y + (yDifference - (heightAtCollision + Tile.collisionBuffer + Tile.grindDepth)),
                    skaterTransform.position.z
                );
                return true;
            }
            // A right-half point that is too shallow returns here and is never tested against the
            // left-half rule.
            return false;
        }
        else
        {
            // Left half: this simplifies to buffer plus grind depth measured from the top.
            if (yDifference > heightAtCollision + Tile.collisionBuffer + Tile.grindDepth - tileWidth / 2 || forceSnapTo)
            {
                // A point exactly at the midpoint lands in this branch. Only y moves, and a forced
                // snap from above the surface gives a negative shift.
                skaterTransform.position = new Vector3(
                    skaterTransform.position.x,
                    skaterTransform.position.y + (yDifference - (heightAtCollision + Tile.collisionBuffer + Tile.grindDepth - tileWidth / 2)),
                    skaterTransform.position.z
                );
                return true;
            }

        }
        return false;
    }
}
