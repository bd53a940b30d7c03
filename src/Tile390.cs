/*
 * Every slam check succeeds whatever the position; everything else is inherited from Tile.
 */
using UnityEngine;

public class Tile390 : Tile
{
	public override int GetTileID()
	{
		return 390;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		return true;
	}
}
