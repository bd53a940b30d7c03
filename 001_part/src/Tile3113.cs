using UnityEngine;

/// <summary>
/// Behaves as Tile73; only the reported id differs.
/// </summary>
public class Tile3113 : Tile73
{
    public Tile3113()
    {
        // nothing special here
    }

    public override int GetTileID()
    {
        return 3113;
    }
}
