using UnityEngine;

/// <summary>
/// Behaves as Tile3; only the reported id differs.
/// </summary>
public class Tile3112 : Tile3
{
    public Tile3112()
    {
        // nothing special here
    }

    public override int GetTileID()
    {
        return 3112;
    }
}
