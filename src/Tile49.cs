/*
 * Flat tile that snaps the skater to a line half a tile width plus buffer below the top edge at
 * any horizontal position, and slams on deeper contact.
 */
using UnityEngine;

/// <summary>
/// Flat tile snapping full width.
/// </summary>
public class Tile49 : Tile
{
	public override int GetTileID()
	{
		return 49;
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
		// Strict comparison: a point exactly on the snap line is not snapped unless forced.
		if (!(depthBelowTop > snapDepth) && !forceSnapTo)
		{
			return false;
		}
		skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - snapDepth), skaterTransform.position.z);
		return true;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		float tileTopEdge = tilePos.y + tileHeight / 2f;
		float y = collisionPoint.position.y;
		float depthBelowTop = tileTopEdge - y;
		float slamDepth = tileWidth / 2f + Tile.collisionBuffer + Tile.slamBuffer;
		// Any point deeper than half a width plus both buffers slams, whatever its horizontal
		// position.
		if (depthBelowTop > slamDepth)
		{
			return true;
		}
		return false;
	}
}
