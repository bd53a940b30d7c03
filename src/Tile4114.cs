/*
 * A slam counts only once the point is more than a sixth of the tile height below the top edge and
 * within the middle three fifths of the width, e.g. 0.2 to 0.8 across a tile of width 1.
 */
using UnityEngine;

public class Tile4114 : Tile
{
	public override int GetTileID()
	{
		return 4114;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		float tileTopEdge = tilePos.y + tileHeight / 2f;
		float y = collisionPoint.position.y;
		float depthBelowTop = tileTopEdge - y;
		float tileLeftEdge = tilePos.x - tileWidth / 2f;
		float x = collisionPoint.position.x;
		float distanceFromLeftEdge = x - tileLeftEdge;
		if (depthBelowTop > tileHeight / 6f)
		{
			if (distanceFromLeftEdge > tileWidth / 5f && distanceFromLeftEdge < tileWidth / 5f * 4f)
			{
				return true;
			}
			return false;
		}
		return false;
	}
}
