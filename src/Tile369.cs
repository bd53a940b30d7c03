/*
 * Snaps a point on the right third to a line half a tile width plus buffer below the top edge;
 * slope stays with the base Tile.
 */
using UnityEngine;

/// <summary>
/// Flat-height snap on the right third; no slope override.
/// </summary>
public class Tile369 : Tile
{
	public override int GetTileID()
	{
		return 369;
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
		// forceSnapTo skips only this depth test; the right-third test below still applies.
		if (!(depthBelowTop > snapDepth) && !forceSnapTo)
		{
			return false;
		}
		// With width 3, snapping needs the point more than 2 units from the left edge.
		if (distanceFromLeftEdge > tileWidth / 3f * 2f)
		{
			// A forced snap with the point above the line gives a negative lift, moving the skater
			// down.
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - snapDepth), skaterTransform.position.z);
			return true;
		}
		return false;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		float tileLeftEdge = tilePos.x - tileWidth / 2f;
		float x = collisionPoint.position.x;
		float distanceFromLeftEdge = x - tileLeftEdge;
		// Slam depends only on horizontal position: any height in the middle third counts.
		if (distanceFromLeftEdge > tileWidth / 3f && distanceFromLeftEdge < tileWidth / 3f * 2f)
		{
			return true;
		}
		return false;
	}
}
