/*
 * Inherits all Tile71 behavior unchanged, differing only by reporting ID 3114.
 */
using UnityEngine;

public class Tile3114 : Tile71
{
    public override int GetTileID()
    {
        return 3114;
    }
}
