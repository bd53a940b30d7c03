/*
 * Inherits all Tile48 behavior unchanged, differing only by reporting ID 2111.
 */
using UnityEngine;

public class Tile2111 : Tile48
{
    public override int GetTileID()
    {
        return 2111;
    }
}
