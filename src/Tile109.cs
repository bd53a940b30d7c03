/*
 * A tile that keeps the base defaults and reports ID 109.
 */
using UnityEngine;

public class Tile109 : Tile
{
	public override int GetTileID()
	{
		return 109;
	}
}
