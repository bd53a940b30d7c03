/*
 * A flat Tile1 tile that reports ID 104.
 */
using UnityEngine;

public class Tile104 : Tile1
{
	public override int GetTileID()
	{
		return 104;
	}
}
