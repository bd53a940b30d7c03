/*
 * Reports a slam whenever the point is below a quarter of the tile height above the centre. It
 * overwrites tileX and tileY first.
 */
using UnityEngine;

public class Tile4026 : Tile
{
	public override int GetTileID()
	{
		return 4026;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		tileX = tilePos.x;
		tileY = tilePos.y;
		float y = collisionPoint.position.y;
		if (y < tileY + tileHeight / 4f)
		{
			return true;
		}
		return false;
	}
}
