/*
 * Reports flatTileAngle and snaps to half a tile width plus collisionBuffer below the top edge,
 * but only for points less than tileWidth / 1.6 (62.5 percent of the width) from the left edge.
 * Elsewhere it returns false without moving the skater. Tile4117 builds on it.
 */
using UnityEngine;

public class Tile51 : Tile
{
	public override int GetTileID()
	{
		return 51;
	}

	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return flatTileAngle;
	}

	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float tileLeftEdge = tilePos.x - tileWidth / 2f;
		float tileTopEdge = tilePos.y + tileHeight / 2f;
		float y = collisionPoint.position.y;
		float depthBelowTop = tileTopEdge - y;
		float snapDepth = tileWidth / 2f + Tile.collisionBuffer;
		float x = collisionPoint.position.x;
		float distanceFromLeftEdge = x - tileLeftEdge;
		if (!(depthBelowTop > snapDepth) && !forceSnapTo)
		{
			return false;
		}
		if (distanceFromLeftEdge < tileWidth / 1.6f)
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - snapDepth), skaterTransform.position.z);
			return true;
		}
		return false;
	}
}
