/*
 * Reports tile ID 69 and treats every slam check as a slam.
 */
using UnityEngine;

public class Tile69 : Tile
{
    public override int GetTileID()
    {
        return 69;
    }
    public override bool CheckSlam(Transform collisionPoint)
    {
        return true;
    }
}
