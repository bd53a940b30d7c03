/*
 * Reports flatTileAngle as the slope. Collision lifts the skater only in the right third of the
 * tile, and a slam counts only in the middle third. Both checks measure the point from the left
 * and top edges, which come from tilePos, tileWidth and tileHeight.
 */
using UnityEngine;

public class Tile366 : Tile
{
	public override int GetTileID()
	{
		return 366;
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
		// forceSnapTo skips the depth test, so a point still above snapDepth gives a negative
		// offset and pulls the skater down.
		if (!(depthBelowTop > snapDepth) && !forceSnapTo)
		{
			return false;
		}
		if (distanceFromLeftEdge > tileWidth / 3f * 2f)
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - snapDepth), skaterTransform.position.z);
			return true;
		}
		return false;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		float tileLeftEdge = tilePos.x - tileWidth / 2f;
		float tileTopEdge = tilePos.y + tileHeight / 2f;
		float y = collisionPoint.position.y;
		float depthBelowTop = tileTopEdge - y;
		float slamDepth = tileWidth / 2f + Tile.collisionBuffer + Tile.slamBuffer;
		float x = collisionPoint.position.x;
		float distanceFromLeftEdge = x - tileLeftEdge;
		// A slam needs a point deeper than both buffers and in the middle third: with width 3,
		// between 1 and 2 units from the left edge.
		if (depthBelowTop > slamDepth && distanceFromLeftEdge > tileWidth / 3f && distanceFromLeftEdge < tileWidth / 3f * 2f)
		{
			return true;
		}
		return false;
	}
}
