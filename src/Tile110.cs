/*
 * A tile that reports ID 110 and otherwise keeps Tile32's behaviour.
 */
using UnityEngine;

public class Tile110 : Tile32
{
	public override int GetTileID()
	{
		return 110;
	}
}
