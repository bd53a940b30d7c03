/*
 * Reports tile ID 67 and treats every slam check as a slam.
 */
using UnityEngine;

public class Tile67 : Tile
{
    public override int GetTileID()
    {
        return 67;
    }
    public override bool CheckSlam(Transform collisionPoint)
    {
        return true;
    }

}
