/*
 * Snaps the skater across the whole width to half a tile width plus collisionBuffer below the top
 * edge. A slam needs a point in the left half whose depth exceeds half the tile height plus
 * collisionBuffer and slamBuffer. Unlike the snap depth, the slam depth is measured in tile
 * heights.
 */
using UnityEngine;

public class Tile41 : Tile
{
	public override int GetTileID()
	{
		return 41;
	}

	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float tileTopEdge = tilePos.y + tileHeight / 2f;
		float y = collisionPoint.position.y;
		float depthBelowTop = tileTopEdge - y;
		float surfaceDepth = tileWidth / 2f;
		// With forceSnapTo set, a point above that line is pulled down by the difference.
		if (!(depthBelowTop > surfaceDepth + Tile.collisionBuffer) && !forceSnapTo)
		{
			return false;
		}
		skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - (surfaceDepth + Tile.collisionBuffer)), skaterTransform.position.z);
		return true;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		float tileTopEdge = tilePos.y + tileHeight / 2f;
		float y = collisionPoint.position.y;
		float depthBelowTop = tileTopEdge - y;
		float tileLeftEdge = tilePos.x - tileWidth / 2f;
		float x = collisionPoint.position.x;
		float distanceFromLeftEdge = x - tileLeftEdge;
		float slamDepth = tileHeight / 2f + Tile.collisionBuffer + Tile.slamBuffer;
		if (distanceFromLeftEdge < tileWidth / 2f && depthBelowTop > slamDepth)
		{
			return true;
		}
		return false;
	}
}
