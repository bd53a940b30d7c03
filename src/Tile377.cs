/*
 * A flat tile. Collision places the skater half a tile width plus collisionBuffer below the top
 * edge anywhere across the tile. A slam needs the point in the middle third horizontally and still
 * less than two thirds of a tile width below the top.
 */
using UnityEngine;

public class Tile377 : Tile
{
	public override int GetTileID()
	{
		return 377;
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
		float surfaceDepth = tileWidth / 2f;
		if (!(depthBelowTop > surfaceDepth + Tile.collisionBuffer) && !forceSnapTo)
		{
			return false;
		}
		// The offset is positive when the point sank too deep, and negative under forceSnapTo when
		// the point is above the surface.
		skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - (surfaceDepth + Tile.collisionBuffer)), skaterTransform.position.z);
		return true;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		float tileLeftEdge = tilePos.x - tileWidth / 2f;
		float x = collisionPoint.position.x;
		float distanceFromLeftEdge = x - tileLeftEdge;
		float tileTopEdge = tilePos.y + tileHeight / 2f;
		float y = collisionPoint.position.y;
		float depthBelowTop = tileTopEdge - y;
		if (depthBelowTop < tileWidth / 3f * 2f && distanceFromLeftEdge > tileWidth / 3f && distanceFromLeftEdge < tileWidth / 3f * 2f)
		{
			return true;
		}
		return false;
	}
}
