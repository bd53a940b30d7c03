/*
 * Inherits all Tile70 behavior unchanged, differing only by reporting ID 2112.
 */
using UnityEngine;

public class Tile2112 : Tile70
{
    public override int GetTileID()
    {
        return 2112;
    }
}
