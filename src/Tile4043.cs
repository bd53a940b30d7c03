/*
 * Right of the centre, every point slams. Left of the centre, only points below a quarter height
 * above the centre do. A point exactly at the centre x never slams.
 */
using UnityEngine;

public class Tile4043 : Tile
{
	public override int GetTileID()
	{
		return 4043;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		tileX = tilePos.x;
		tileY = tilePos.y;
		float x = collisionPoint.position.x;
		float y = collisionPoint.position.y;
		if (x < tileX)
		{
			if (y < tileY + tileHeight / 4f)
			{
				return true;
			}
		}
		else if (x > tileX)
		{
			return true;
		}
		return false;
	}
}
