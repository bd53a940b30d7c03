/*
 * Grind tile reported at -26 degrees whose CheckCollision accepts every call and never moves the
 * skater. CheckSlam reports a slam when the collision point is more than collisionBuffer +
 * slamBuffer below a top edge taken from half the tile width.
 */
using UnityEngine;

public class Tile80 : Tile
{
    public override int GetTileID()
    {
        return 80;
    }
    public override bool IsGrind(Transform skaterTransform)
    {

        return true;
    }

    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        return -26.0f; //hardcoded
    }
    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        return true;
    }
    public override bool CheckSlam(Transform collisionPoint)
    {

        float tileLeftEdge = this.tilePos.x - this.tileWidth / 2;
        float tileTopEdge = this.tilePos.y + this.tileWidth / 2;

        float skaterX = collisionPoint.transform.position.x;
        float skaterY = collisionPoint.transform.position.y;

        float yDifference = tileTopEdge - skaterY;
        float xAtCollisionLine = (skaterX - tileLeftEdge);

        float yDepthHeightAboveGround = Tile.collisionBuffer + Tile.slamBuffer;

        // Example: a top edge at 1 with collisionBuffer 0.1 and slamBuffer 0.2 means any point
        // below y 0.7 slams.
        if (yDifference > yDepthHeightAboveGround)
        {
            return true;
        }
        return false;
    }

}
