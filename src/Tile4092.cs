/*
 * A slam counts for any point strictly below the tile centre, whatever its x. tileX and tileY are
 * refreshed first.
 */
using UnityEngine;

public class Tile4092 : Tile
{
	public override int GetTileID()
	{
		return 4092;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		tileX = tilePos.x;
		tileY = tilePos.y;
		float y = collisionPoint.position.y;
		if (y < tileY)
		{
			return true;
		}
		return false;
	}
}
