/*
 * Reports a slam at any height once the point is more than 40 percent of the tile width right of
 * the left edge.
 */
using UnityEngine;

public class Tile38 : Tile
{
	public override int GetTileID()
	{
		return 38;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		float tileLeftEdge = tilePos.x - tileWidth / 2f;
		float x = collisionPoint.position.x;
		float distanceFromLeftEdge = x - tileLeftEdge;
		if (distanceFromLeftEdge > tileWidth / 2.5)
		{
			return true;
		}
		return false;
	}
}
