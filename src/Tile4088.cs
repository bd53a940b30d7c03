/*
 * Snaps the skater anywhere across the tile to half a tile width plus collisionBuffer below the
 * top edge. A slam needs the point more than a quarter of the width from the left edge and below
 * 0.4 of the tile height above the centre, since tileHeight / 2.5 equals 0.4 tileHeight.
 */
using UnityEngine;

public class Tile4088 : Tile
{
	public override int GetTileID()
	{
		return 4088;
	}

	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float tileTopEdge = tilePos.y + tileHeight / 2f;
		float y = collisionPoint.position.y;
		float depthBelowTop = tileTopEdge - y;
		float snapDepth = tileWidth / 2f + Tile.collisionBuffer;
		if (!(depthBelowTop > snapDepth) && !forceSnapTo)
		{
			return false;
		}
		skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - snapDepth), skaterTransform.position.z);
		return true;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		tileX = tilePos.x;
		tileY = tilePos.y;
		float x = collisionPoint.position.x;
		float y = collisionPoint.position.y;
		float tileLeftEdge = tilePos.x - tileWidth / 2f;
		if (x > tileLeftEdge + tileWidth / 4f && y < tileY + tileHeight / 2.5f)
		{
			return true;
		}
		return false;
	}
}
