/*
 * Snaps the skater anywhere across the tile to half a tile width plus collisionBuffer below the
 * top edge. A slam counts at any height for points more than 40 percent of the width from the left
 * edge. Tile388 derives from it unchanged.
 */
using UnityEngine;

public class Tile42 : Tile
{
	public override int GetTileID()
	{
		return 42;
	}

	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float tileTopEdge = tilePos.y + tileHeight / 2f;
		float y = collisionPoint.position.y;
		float depthBelowTop = tileTopEdge - y;
		float surfaceDepth = tileWidth / 2f;
		if (!(depthBelowTop > surfaceDepth + Tile.collisionBuffer) && !forceSnapTo)
		{
			return false;
		}
		skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - (surfaceDepth + Tile.collisionBuffer)), skaterTransform.position.z);
		return true;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		float tileLeftEdge = tilePos.x - tileWidth / 2f;
		float x = collisionPoint.position.x;
		float distanceFromLeftEdge = x - tileLeftEdge;
		if (distanceFromLeftEdge > tileWidth / 2.5f)
		{
			return true;
		}
		return false;
	}
}
