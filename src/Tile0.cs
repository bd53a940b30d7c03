/*
 * A plain tile that keeps every base default and reports ID 0.
 */
using UnityEngine;

public class Tile0 : Tile
{
	public override int GetTileID()
	{
		return 0;
	}
}
