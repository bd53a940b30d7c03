/*
 * A tile that keeps the base defaults and reports ID 108.
 */
using UnityEngine;

public class Tile108 : Tile
{
	public override int GetTileID()
	{
		return 108;
	}
}
