/*
 * A slam counts only right of the tile centre and below a quarter of the tile height above it.
 * tileX and tileY are refreshed from tilePos first.
 */
using UnityEngine;

public class Tile4042 : Tile
{
	public override int GetTileID()
	{
		return 4042;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		tileX = tilePos.x;
		tileY = tilePos.y;
		float x = collisionPoint.position.x;
		float y = collisionPoint.position.y;
		if (x > tileX && y < tileY + tileHeight / 4f)
		{
			return true;
		}
		return false;
	}
}
