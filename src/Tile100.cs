/*
 * A tile that keeps the base defaults and reports ID 100.
 */
using UnityEngine;

public class Tile100 : Tile
{
	public override int GetTileID()
	{
		return 100;
	}
	
}
