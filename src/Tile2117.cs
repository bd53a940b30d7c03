/*
 * Bare tile type: overrides only GetTileID, returning 2117, and inherits everything else.
 */
using UnityEngine;

public class Tile2117 : Tile
{
    public override int GetTileID()
    {
        return 2117;
    }
}
