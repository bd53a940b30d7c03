using UnityEngine;

/// <summary>
/// Behaves as Tile73; only the reported id differs.
/// </summary>
public class Tile291 : Tile73
{
    public Tile291()
    {
        // nothing special here
    }

    public override int GetTileID()
    {
        return 291;
    }
}
