/*
 * A tile that keeps the base defaults and reports ID 105.
 */
using UnityEngine;

public class Tile105 : Tile
{
	public override int GetTileID()
	{
		return 105;
	}
}
