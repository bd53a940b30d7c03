/*
 * Inherits all Tile1 behavior unchanged, differing only by reporting ID 3111.
 */
using UnityEngine;

public class Tile3111 : Tile1
{
    public override int GetTileID()
    {
        return 3111;
    }
}
