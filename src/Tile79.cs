/*
 * Tile 79 repeats the flat grind rule of Tile76 and Tile78 without a slam check. Any point deeper
 * than collisionBuffer plus grindDepth below the top lifts the skater to that depth.
 */
using UnityEngine;

/// <summary>
/// Flat grind tile like Tile76.
/// </summary>
public class Tile79 : Tile
{
    public override int GetTileID()
    {
        return 79;
    }
    public override bool IsGrind(Transform skaterTransform)
    {
        return true;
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
        float heightAdjust = 0;

        // For example, with collisionBuffer 0.1 and grindDepth 0.2, a point 0.5 below the top
        // moves the skater up 0.2.
        if (yDifference > heightAdjust + Tile.collisionBuffer + Tile.grindDepth || forceSnapTo)
        {
            skaterTransform.position = new Vector3(
                skaterTransform.position.x,
                skaterTransform.position.y + (yDifference - (heightAdjust + Tile.collisionBuffer + Tile.grindDepth)),
                skaterTransform.position.z
            );
            return true;
        }
        return false;
    }
}
