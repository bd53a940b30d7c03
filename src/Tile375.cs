/*
 * Treats the surface as a line, reported as 26 degrees, that lies half a unit deeper below the top
 * edge for every unit right of the left edge. Collision lifts the skater onto that line plus
 * collisionBuffer. The slam check ignores height and tests only for the middle third of the width.
 */
using UnityEngine;

public class Tile375 : Tile
{
	public override int GetTileID()
	{
		return 375;
	}

	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return 26f;
	}

	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float tileLeftEdge = tilePos.x - tileWidth / 2f;
		float tileTopEdge = tilePos.y + tileHeight / 2f;
		float x = collisionPoint.position.x;
		float y = collisionPoint.position.y;
		float distanceFromLeftEdge = x - tileLeftEdge;
		float depthBelowTop = tileTopEdge - y;
		// For example, a point 0.6 right of the left edge puts the surface 0.3 below the top.
		float surfaceDepth = distanceFromLeftEdge / 2f;
		float clearance = Tile.collisionBuffer;
		if (!(depthBelowTop >= surfaceDepth + clearance) && !forceSnapTo)
		{
			return false;
		}
		skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - (surfaceDepth + clearance)), skaterTransform.position.z);
		return true;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		float tileLeftEdge = tilePos.x - tileWidth / 2f;
		float x = collisionPoint.position.x;
		float distanceFromLeftEdge = x - tileLeftEdge;
		if (distanceFromLeftEdge > tileWidth / 3f && distanceFromLeftEdge < tileWidth / 3f * 2f)
		{
			return true;
		}
		return false;
	}
}
