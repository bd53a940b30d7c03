using UnityEngine;

/// <summary>
/// Overrides only the id; all collision behaviour comes from Tile.
/// </summary>
public class Tile3117 : Tile
{
    public Tile3117()
    {
        // nothing special here
    }

    public override int GetTileID()
    {
        return 3117;
    }
}
