/*
 * Inherits all Tile38 behavior unchanged, differing only by reporting ID 3118.
 */
using UnityEngine;

public class Tile3118 : Tile38
{
    public override int GetTileID()
    {
        return 3118;
    }
}
