/*
 * Models a +45-degree slope whose surface lies (x - tileLeftEdge) below the top edge, level with
 * the top at the left edge and falling one unit per unit moved right. Only the right half reacts.
 * The gap above the line is three sevenths of collisionBuffer, not Tile61's +0.3. CheckSlam
 * repeats the test with slamBuffer added and never moves the skater.
 */
using UnityEngine;

public class Tile63 : Tile
{
    public override int GetTileID()
    {
        return 63;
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
        // The division happens first; e.g. collisionBuffer 0.7 gives 0.3.
        float betweenTheShapes = Tile.collisionBuffer / 7 * 3;


        // Example: left edge 0, x 0.75 and collisionBuffer 0.7 need a depth of at least 1.05, and
        // a depth of 1.2 lifts the skater by 0.15.
        if (yDifference >= xAtCollisionLine + betweenTheShapes || forceSnapTo)
        {
            if (xAtCollisionLine > this.tileWidth / 2)
            {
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
    public override bool CheckSlam(Transform collisionPoint)
    {
        float tileLeftEdge = this.tilePos.x - this.tileWidth / 2;
        float tileTopEdge = this.tilePos.y + this.tileHeight / 2;

        float skaterX = collisionPoint.transform.position.x;
        float skaterY = collisionPoint.transform.position.y;

        float yDifference = tileTopEdge - skaterY;
        float xAtCollisionLine = (skaterX - tileLeftEdge);
        float betweenTheShapes = Tile.collisionBuffer / 7 * 3;


        // A slam needs slamBuffer more depth than the collision test at the same x.
        if (yDifference >= xAtCollisionLine + betweenTheShapes + Tile.slamBuffer)
        {
            if (xAtCollisionLine > this.tileWidth / 2)
            {

                return true;
            }
        }


        return false;

    }
}
