/*
 * A flat Tile1 tile that reports ID 103.
 */
using UnityEngine;

public class Tile103 : Tile1
{
	public override int GetTileID()
	{
		return 103;
	}
}
