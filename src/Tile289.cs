/*
 * Inherits all Tile15 behavior unchanged, differing only by reporting ID 289.
 */
using UnityEngine;

public class Tile289 : Tile15
{
    public override int GetTileID()
    {
        return 289;
    }
}
