/*
 * Tile 78 is a flat grind surface with Tile76's snap rule plus a slam check that is a plain depth
 * test. Collision snaps at collisionBuffer plus grindDepth below the top, while a slam needs
 * collisionBuffer plus slamBuffer. Which one triggers first depends on the relative sizes of
 * grindDepth and slamBuffer.
 */
using UnityEngine;

/// <summary>
/// Flat grind tile like Tile76, with a slam check added.
/// </summary>
public class Tile78 : Tile
{
    public override int GetTileID()
    {
        return 78;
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
        // This is zero, so depth is measured from the top edge.
        float heightAdjust = 0;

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
    /// <summary>
    /// This only reports whether the point is deep enough. It never moves the skater.
    /// </summary>
    public override bool CheckSlam(Transform collisionPoint)
    {
        float tileTopEdge = this.tilePos.y + this.tileHeight / 2;
        float skaterY = collisionPoint.transform.position.y;
        float yDifference = tileTopEdge - skaterY;
        float heightAtCollision = tileWidth / 2;
        float tileLeftEdge = this.tilePos.x - this.tileWidth / 2;
        float skaterX = collisionPoint.transform.position.x;
        float xDifference = skaterX - tileLeftEdge;


        // The width terms cancel out, so this is a plain depth test against collisionBuffer plus
        // slamBuffer, at any x.
        if (yDifference > heightAtCollision + Tile.slamBuffer + Tile.collisionBuffer - tileWidth / 2)
        {
            // For example, with collisionBuffer 0.1 and slamBuffer 0.2, a point 0.35 below the top
            // slams and one 0.25 below does not.
            return true;
        }

        return false;
    }

}
