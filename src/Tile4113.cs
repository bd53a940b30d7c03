/*
 * A slam needs x between a quarter and three quarters of a tile width right of the centre, and y
 * more than a quarter height below the centre.
 */
using UnityEngine;

public class Tile4113 : Tile
{
	public override int GetTileID()
	{
		return 4113;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		tileX = tilePos.x;
		tileY = tilePos.y;
		float x = collisionPoint.position.x;
		float y = collisionPoint.position.y;
		if (x > tileX + tileWidth / 4f && x < tileX + tileWidth / 4f * 3f && y < tileY - tileHeight / 4f)
		{
			return true;
		}
		return false;
	}
}
