using UnityEngine;

/// <summary>
/// Flat tile whose snap applies only on its right third and whose slam zone is its middle third.
/// </summary>
public class Tile366 : Tile
{
	public Tile366()
	{
	}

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
		float num = tilePos.x - tileWidth / 2f;
		float num2 = tilePos.y + tileHeight / 2f;
		float y = collisionPoint.position.y;
		float num3 = num2 - y;
		float num4 = tileWidth / 2f + Tile.collisionBuffer;
		float x = collisionPoint.position.x;
		float num5 = x - num;
		// Snapping needs the point to sit more than half a tile width plus buffer below the top
		// edge, unless forceSnapTo overrides.
		if (!(num3 > num4) && !forceSnapTo)
		{
			return false;
		}
		if (num5 > tileWidth / 3f * 2f)
		{
			// Lifts the skater by the overshoot, so the point ends exactly at the snap line.
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (num3 - num4), skaterTransform.position.z);
			return true;
		}
		return false;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		float num = tilePos.x - tileWidth / 2f;
		float num2 = tilePos.y + tileHeight / 2f;
		float y = collisionPoint.position.y;
		float num3 = num2 - y;
		float num4 = tileWidth / 2f + Tile.collisionBuffer + Tile.slamBuffer;
		float x = collisionPoint.position.x;
		float num5 = x - num;
		if (num3 > num4 && num5 > tileWidth / 3f && num5 < tileWidth / 3f * 2f)
		{
			return true;
		}
		return false;
	}
}
