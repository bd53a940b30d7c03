/*
 * Inherits all Tile3 behavior unchanged, differing only by reporting ID 3112.
 */
using UnityEngine;

public class Tile3112 : Tile3
{
    public override int GetTileID()
    {
        return 3112;
    }
}
