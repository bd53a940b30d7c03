/*
 * Snaps the skater at any x once the point passes half a tile width plus collisionBuffer below the
 * top edge. A slam counts only within the central half of the width and low enough below the
 * centre.
 */
using UnityEngine;

public class Tile368 : Tile
{
	public override int GetTileID()
	{
		return 368;
	}

	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return flatTileAngle;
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
		// Each CheckSlam call writes tileX and tileY from tilePos as a side effect.
		tileX = tilePos.x;
		tileY = tilePos.y;
		float x = collisionPoint.position.x;
		float y = collisionPoint.position.y;
		if (x > tileX - tileWidth / 4f && x < tileX + tileWidth / 4f && y < tileY + tileHeight / 4f - Tile.collisionBuffer * 3f)
		{
			return true;
		}
		return false;
	}
}
