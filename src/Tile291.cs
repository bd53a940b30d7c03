/*
 * Inherits all Tile73 behavior unchanged, differing only by reporting ID 291.
 */
using UnityEngine;

public class Tile291 : Tile73
{
    public override int GetTileID()
    {
        return 291;
    }
}
