/*
 * Has no collision override. It reports a slam only when the point is deeper than half a tile
 * width plus collisionBuffer below the top edge and within the middle third of the width.
 */
using UnityEngine;

public class Tile436 : Tile
{
	public override int GetTileID()
	{
		return 436;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		float tileTopEdge = tilePos.y + tileHeight / 2f;
		float y = collisionPoint.position.y;
		float depthBelowTop = tileTopEdge - y;
		float surfaceDepth = tileWidth / 2f;
		float tileLeftEdge = tilePos.x - tileWidth / 2f;
		float x = collisionPoint.position.x;
		float distanceFromLeftEdge = x - tileLeftEdge;
		if (depthBelowTop > surfaceDepth + Tile.collisionBuffer)
		{
			if (distanceFromLeftEdge > tileWidth / 3f && distanceFromLeftEdge < tileWidth / 3f * 2f)
			{
				return true;
			}
			return false;
		}
		return false;
	}
}
