/*
 * Flat tile whose collision and slam tests respond only on its right half. CheckCollision measures
 * how far the collision point sits below the tile's top edge. When that depth passes a threshold,
 * or snapping is forced, it lifts the skater transform by the excess. CheckSlam uses the same
 * geometry with an extra Tile.slamBuffer margin and only reports; it never moves anything.
 */
using UnityEngine;

public class Tile52 : Tile
{
    public override int GetTileID()
    {
        return 52;
    }
    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        return Tile.flatTileAngle;
    }
    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileLeftEdge = this.tilePos.x - this.tileWidth / 2;
        float tileTopEdge = this.tilePos.y + this.tileHeight / 2;

        // Calculate where the skater would be relative to the platform
        float platformHeightAtThatPosition = collisionPoint.transform.position.y;
        // Positive when the collision point is below the top edge; e.g. a top edge at 1.0 and a
        // point at y 0.2 give 0.8.
        float skaterHeightAtThatPosition = tileTopEdge - platformHeightAtThatPosition;
        // Acount for the height of the skater
        float skaterHeightThreshold = this.tileWidth / 2 + Tile.collisionBuffer;
        float xCurrentSkaterPositionRelativeToTile = collisionPoint.transform.position.x - tileLeftEdge;

        if (skaterHeightAtThatPosition > skaterHeightThreshold || forceSnapTo)
        {
            // Only the right half counts, so an x at or left of the midpoint returns false even
            // when forceSnapTo is set.
            if (xCurrentSkaterPositionRelativeToTile > this.tileWidth / 2)
            {
                // Lifts the skater by the depth past the threshold, so the point ends exactly on
                // it; e.g. depth 0.8 against 0.6 lifts by 0.2. With forceSnapTo and a shallow
                // point the difference is negative and the skater moves down.
                skaterTransform.position = new Vector3(
                skaterTransform.position.x,
                skaterTransform.position.y + (skaterHeightAtThatPosition - skaterHeightThreshold),
                skaterTransform.position.z);
                return true;
            }
        }
        return false;
    }
    public override bool CheckSlam(Transform collisionPoint)
    {
        float tileLeftEdge = this.tilePos.x - this.tileWidth / 2;
        float tileTopEdge = this.tilePos.y + this.tileHeight / 2;

        // Calculate where the skater would be relative to the platform
        float platformHeightAtThatPosition = collisionPoint.transform.position.y;
        float skaterHeightAtThatPosition = tileTopEdge - platformHeightAtThatPosition;
        // Acount for the height of the skater
        float skaterHeightThreshold = this.tileWidth / 2 + Tile.collisionBuffer + Tile.slamBuffer;
        float xCurrentSkaterPositionRelativeToTile = collisionPoint.transform.position.x - tileLeftEdge;

        if (skaterHeightAtThatPosition > skaterHeightThreshold && xCurrentSkaterPositionRelativeToTile > this.tileWidth / 2)
            return true;

        return false;
    }
}
