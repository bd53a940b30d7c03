/*
 * A curved tile. The slope rises linearly from -45 degrees at the left edge to 0 at the right
 * edge. Collision lifts the skater onto a circular arc that is measured from the right edge.
 */
using UnityEngine;

public class Tile4 : Tile
{
	public override int GetTileID()
	{
		return 4;
	}

	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		float tileLeftEdge = tilePos.x - tileWidth / 2f;
		float distanceFromLeftEdge = referencePoint.position.x - tileLeftEdge;
		float fractionAcross = distanceFromLeftEdge / tileWidth;
		return -45f + fractionAcross * 45f;
	}

	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float tileLeftEdge = tilePos.x - tileWidth / 2f;
		float tileTopEdge = tilePos.y + tileHeight / 2f;
		float x = collisionPoint.position.x;
		float y = collisionPoint.position.y;
		float distanceFromLeftEdge = x - tileLeftEdge;
		float depthBelowTop = tileTopEdge - y;
		float distanceFromRightEdge = tileWidth - distanceFromLeftEdge;
		float fractionAcross = distanceFromLeftEdge / tileWidth;
		float radiusGrowth = fractionAcross * 0.11f;
		// The radius grows from 1.39 tile widths at the left edge to 1.5 at the right edge.
		float circleRadius = (1.39f + radiusGrowth) * tileWidth;
		float surfaceDepth = Mathf.Sqrt(circleRadius * circleRadius - distanceFromRightEdge * distanceFromRightEdge) - tileWidth;
		// With width 1, the surface depth is 1 - (1.5 - 1) = 0.5 at the right edge. At the left
		// edge it is 1 - (sqrt(1.39² - 1) - 1) ≈ 1.03, so the surface rises toward the right.
		surfaceDepth = tileWidth - surfaceDepth;
		if (!(depthBelowTop >= surfaceDepth + Tile.collisionBuffer) && !forceSnapTo)
		{
			return false;
		}
		skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - (surfaceDepth + Tile.collisionBuffer)), skaterTransform.position.z);
		return true;
	}
}
