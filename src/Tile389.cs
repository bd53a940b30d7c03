/*
 * Every slam check succeeds whatever the position; everything else is inherited from Tile.
 */
using UnityEngine;

public class Tile389 : Tile
{
	public override int GetTileID()
	{
		return 389;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		return true;
	}
}
