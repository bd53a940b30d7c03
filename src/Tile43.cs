/*
 * Reports flatTileAngle and snaps just collisionBuffer below the top edge, since surfaceDepth is
 * zero. Unless forceSnapTo is set, a point must sink deeper than that before the skater moves.
 */
using UnityEngine;

public class Tile43 : Tile
{
	public override int GetTileID()
	{
		return 43;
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
		float surfaceDepth = 0f;
		if (!(depthBelowTop > surfaceDepth + Tile.collisionBuffer) && !forceSnapTo)
		{
			return false;
		}
		skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - (surfaceDepth + Tile.collisionBuffer)), skaterTransform.position.z);
		return true;
	}
}
