/*
 * A tile that keeps the base defaults and reports ID 107.
 */
using UnityEngine;

public class Tile107 : Tile
{
	public override int GetTileID()
	{
		return 107;
	}
}
