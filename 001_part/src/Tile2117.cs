using UnityEngine;

/// <summary>
/// Overrides only the id; all collision behaviour comes from Tile.
/// </summary>
public class Tile2117 : Tile
{
    public Tile2117()
    {
        // nothing special here
    }

    public override int GetTileID()
    {
        return 2117;
    }
}
