/*
 * Inherits all Tile72 behavior unchanged, differing only by reporting ID 2113.
 */
using UnityEngine;

public class Tile2113 : Tile72
{
    public override int GetTileID()
    {
        return 2113;
    }
}
