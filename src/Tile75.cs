/*
 * Tile split at its midpoint. The left half is a step whose collision line lies half a tile width
 * below the top edge. The right half is a grind surface near the top edge and is reported as flat.
 * IsGrind is true only on the right half. CheckCollision picks the half from the collision point's
 * x and lifts the skater when it is deeper than that half's threshold or snapping is forced.
 * CheckSlam can only return true on the right half.
 */
using UnityEngine;

public class Tile75 : Tile
{
    public override int GetTileID()
    {
        return 75;
    }
    public override bool IsGrind(Transform skaterTransform)
    {
        float tileLeftEdge = this.tilePos.x - this.tileWidth / 2;
        float skaterX = skaterTransform.transform.position.x;

        float xDifference = skaterX - tileLeftEdge;
        // Strictly past the midpoint; a point exactly on the midpoint is not a grind.
        if (xDifference > tileWidth / 2)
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
        // Depth of the left-half surface below the top edge; width 1 gives 0.5.
        float heightAtCollision = tileWidth / 2;

        float tileLeftEdge = this.tilePos.x - this.tileWidth / 2;

        float skaterX = collisionPoint.transform.position.x;

        float xDifference = skaterX - tileLeftEdge;

        // Strictly left of the midpoint; a point on the midpoint takes the right-half branch.
        if (xDifference < tileWidth / 2)
        {
            if (yDifference > heightAtCollision + Tile.collisionBuffer + Tile.grindDepth || forceSnapTo)
            {

                // Settles the collision point heightAtCollision + collisionBuffer below the top
                // edge; e.g. width 1, collisionBuffer 0.1 and a depth of 0.9 lift by 0.3.
                skaterTransform.position = new Vector3(
                    skaterTransform.position.x,
                    skaterTransform.position.y + (yDifference - (heightAtCollision + Tile.collisionBuffer)),
                    skaterTransform.position.z
                );
                return true;
            }
            return false;
        }
        else
        {

            // heightAtCollision and tileWidth / 2 cancel, so the test compares depth with
            // collisionBuffer alone. The snap target is collisionBuffer + grindDepth below the top
            // edge.
            if (yDifference > heightAtCollision + Tile.collisionBuffer - tileWidth / 2 || forceSnapTo)
            {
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
    public override bool CheckSlam(Transform collisionPoint)
    {
        float tileTopEdge = this.tilePos.y + this.tileHeight / 2;
        float skaterY = collisionPoint.transform.position.y;
        float yDifference = tileTopEdge - skaterY;
        float heightAtCollision = tileWidth / 2;
        float tileLeftEdge = this.tilePos.x - this.tileWidth / 2;
        float skaterX = collisionPoint.transform.position.x;
        float xDifference = skaterX - tileLeftEdge;
        // On the right half the half-width terms cancel, so the depth must exceed collisionBuffer
        // + slamBuffer.
        if (xDifference > tileWidth / 2)
        {
            if (yDifference > heightAtCollision + Tile.slamBuffer + Tile.collisionBuffer - tileWidth / 2)
            {
                return true;
            }
            return false;
        }

        return false;
    }
}
