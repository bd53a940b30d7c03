/*
 * Grind tile with a reported slope of 26 degrees whose surface lies (x - tileLeftEdge) / 2 below
 * the top edge, dropping half a unit per unit moved right. CheckCollision settles the collision
 * point collisionBuffer + grindDepth below that line across the whole tile, when it is deeper or
 * snapping is forced. CheckSlam uses the same line with slamBuffer added, but only in the leftmost
 * quarter of the tile.
 */
using UnityEngine;

public class Tile70 : Tile
{
    public override int GetTileID()
    {
        return 70;
    }
    public override bool IsGrind(Transform skaterTransform)
    {
        return true;
    }
    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        return 26.0f;
    }
    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileLeftEdge = this.tilePos.x - this.tileWidth / 2;
        float tileTopEdge = this.tilePos.y + this.tileHeight / 2;

        float skaterX = collisionPoint.transform.position.x;
        float skaterY = collisionPoint.transform.position.y;

        float yDifference = tileTopEdge - skaterY;

        float xAtCollisionLine = (skaterX - tileLeftEdge);

        // Example: left edge 0 and x 0.8 give a line depth of 0.4; with collisionBuffer 0.1 and
        // grindDepth 0.05 the point must be at least 0.55 below the top.
        float yLineAtX = xAtCollisionLine / 2;
        float yDepthHeightAboveGround = Tile.collisionBuffer + Tile.grindDepth;



        if (yDifference >= yLineAtX + yDepthHeightAboveGround || forceSnapTo)
        {
            skaterTransform.position = new Vector3(
            skaterTransform.position.x,
            skaterTransform.position.y + (yDifference - (yLineAtX + yDepthHeightAboveGround)),
            skaterTransform.position.z
            );
            return true;
        }
        return false;
    }
    public override bool CheckSlam(Transform collisionPoint)
    {
        float tileLeftEdge = this.tilePos.x - this.tileWidth / 2;
        float tileTopEdge = this.tilePos.y + this.tileHeight / 2;

        float skaterX = collisionPoint.transform.position.x;
        float skaterY = collisionPoint.transform.position.y;

        float yDifference = tileTopEdge - skaterY;

        float xAtCollisionLine = (skaterX - tileLeftEdge);

        float yLineAtX = xAtCollisionLine / 2;
        float yDepthHeightAboveGround = Tile.collisionBuffer + Tile.grindDepth + Tile.slamBuffer;

        // Only an x within the first quarter of the tile width can slam.
        if (yDifference >= yLineAtX + yDepthHeightAboveGround && xAtCollisionLine < this.tileWidth / 4)
        {
            return true;
        }

        return false;
    }
}
