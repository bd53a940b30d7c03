/*
 * Bare tile type: overrides only GetTileID, returning 22, and inherits everything else.
 */
using UnityEngine;

public class Tile22 : Tile
{
    public override int GetTileID()
    {
        return 22;
    }
}
