/*
 * Bare tile type: overrides only GetTileID, returning 3117, and inherits everything else.
 */
using UnityEngine;

public class Tile3117 : Tile
{
    public override int GetTileID()
    {
        return 3117;
    }
}
