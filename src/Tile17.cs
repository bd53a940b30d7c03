/*
 * Tile 17 reports a slam for every collision point, wherever it lies.
 */
using UnityEngine;

public class Tile17 : Tile
{
    public override int GetTileID()
    {
        return 17;
    }

    public override bool CheckSlam(Transform collisionPoint)
    {
        // always true;
        return true;
    }
}
