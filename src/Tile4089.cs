/*
 * Snaps anywhere across the tile to half a tile width plus collisionBuffer below the top edge. The
 * slam check ignores x and needs only a point under 0.4 of the tile height above the centre; it
 * refreshes tileX and tileY on the way.
 */
using UnityEngine;

public class Tile4089 : Tile
{
	public override int GetTileID()
	{
		return 4089;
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
		float y = collisionPoint.position.y;
		if (y < tileY + tileHeight / 2.5f)
		{
			return true;
		}
		return false;
	}
}
