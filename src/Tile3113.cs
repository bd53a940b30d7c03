/*
 * Inherits all Tile73 behavior unchanged, differing only by reporting ID 3113.
 */
using UnityEngine;

public class Tile3113 : Tile73
{
    public override int GetTileID()
    {
        return 3113;
    }
}
