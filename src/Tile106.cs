/*
 * A tile that keeps the base defaults and reports ID 106.
 */
using UnityEngine;

public class Tile106 : Tile
{
	public override int GetTileID()
	{
		return 106;
	}
}
