/*
 * A flat Tile1 tile that reports ID 102.
 */
using UnityEngine;

public class Tile102 : Tile1
{
	public override int GetTileID()
	{
		return 102;
	}
}
