/*
 * Tile 19 reports a slam for every collision point, wherever it lies.
 */
using UnityEngine;

public class Tile19 : Tile
{
    public override int GetTileID()
    {
        return 19;
    }

    public override bool CheckSlam(Transform collisionPoint)
    {
        // always true;
        return true;
    }
}
