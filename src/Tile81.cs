/*
 * Grind tile reported at -26 degrees whose CheckCollision always returns true and never moves the
 * skater; slam checks fall back to Tile.
 */
using UnityEngine;

public class Tile81 : Tile
{
    public override int GetTileID()
    {
        return 81;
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
}
