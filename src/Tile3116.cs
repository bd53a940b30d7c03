/*
 * Inherits all Tile72 behavior unchanged, differing only by reporting ID 3116.
 */
using UnityEngine;

public class Tile3116 : Tile72
{
    public override int GetTileID()
    {
        return 3116;
    }
}
