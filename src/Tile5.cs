/*
 * A tile flagged as curved. Its slope rises linearly from 0 at the left edge to 45 degrees at the
 * right edge. Collision lifts the skater onto a circular arc measured from the left edge, whose
 * radius shrinks from 1.5 to 1.42 tile widths across the tile.
 */
using UnityEngine;

public class Tile5 : Tile
{
	public override int GetTileID()
	{
		return 5;
	}

	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		float tileLeftEdge = tilePos.x - tileWidth / 2f;
		float distanceFromLeftEdge = referencePoint.position.x - tileLeftEdge;
		float fractionAcross = distanceFromLeftEdge / tileWidth;
		return fractionAcross * 45f;
	}

	public override bool IsCurvedTile()
	{
		return true;
	}

	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float tileLeftEdge = tilePos.x - tileWidth / 2f;
		float tileTopEdge = tilePos.y + tileHeight / 2f;
		float x = collisionPoint.position.x;
		float y = collisionPoint.position.y;
		float distanceFromLeftEdge = x - tileLeftEdge;
		float depthBelowTop = tileTopEdge - y;
		float fractionAcross = distanceFromLeftEdge / tileWidth;
		float radiusShrink = fractionAcross * 0.08f;
		float circleRadius = (1.5f - radiusShrink) * tileWidth;
		float surfaceDepth = Mathf.Sqrt(circleRadius * circleRadius - distanceFromLeftEdge * distanceFromLeftEdge) - tileWidth;
		// With width 1, the depth is 1 - (1.5 - 1) = 0.5 at the left edge and 1 - (sqrt(1.42² - 1)
		// - 1) ≈ 0.99 at the right edge, so the surface drops toward the right.
		surfaceDepth = tileWidth - surfaceDepth;
		if (!(depthBelowTop >= surfaceDepth + Tile.collisionBuffer) && !forceSnapTo)
		{
			return false;
		}
		skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - (surfaceDepth + Tile.collisionBuffer)), skaterTransform.position.z);
		return true;
	}
}
