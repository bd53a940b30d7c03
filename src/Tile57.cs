/*
 * Keeps Tile6's 45-degree collision handling but reports ID 57 and replaces the slam test with a
 * check on x alone.
 */
using UnityEngine;

public class Tile57 : Tile6
{
    public override int GetTileID()
    {
        return 57;
    }

    public override bool CheckSlam(Transform collisionPoint)
    {
        float tileTopEdge = this.tilePos.y + this.tileHeight / 2;

        float platformHeightAtThatPosition = collisionPoint.transform.position.y;
        float skaterHeightAtThatPosition = tileTopEdge - platformHeightAtThatPosition;
        // Acount for the height of the skater
        float skaterHeightThreshold = this.tileWidth / 2;

        float tileLeftEdge = this.tilePos.x - this.tileWidth / 2;
        float xCurrentSkaterPositionRelativeToTile = collisionPoint.transform.position.x - tileLeftEdge;
        // A slam is reported whenever the collision point is on the left half of the tile,
        // whatever its height.
        if (xCurrentSkaterPositionRelativeToTile < this.tileWidth / 2)
            return true;

        return false;
    }
}
