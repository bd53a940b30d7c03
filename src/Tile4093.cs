/*
 * A slam counts only in the lower-left quarter, strictly left of and below the tile centre. tileX
 * and tileY are refreshed first.
 */
using UnityEngine;

public class Tile4093 : Tile
{
	public override int GetTileID()
	{
		return 4093;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		tileX = tilePos.x;
		tileY = tilePos.y;
		float x = collisionPoint.position.x;
		float y = collisionPoint.position.y;
		if (x < tileX && y < tileY)
		{
			return true;
		}
		return false;
	}
}
