using UnityEngine;

/// <summary>
/// Flat-height snap on the right third; no slope override.
/// </summary>
public class Tile369 : Tile
{
	public Tile369()
	{
	}

	public override int GetTileID()
	{
		return 369;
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
		if (!(num3 > num4) && !forceSnapTo)
		{
			return false;
		}
		if (num5 > tileWidth / 3f * 2f)
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (num3 - num4), skaterTransform.position.z);
			return true;
		}
		return false;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		float num = tilePos.x - tileWidth / 2f;
		float x = collisionPoint.position.x;
		float num2 = x - num;
		// Slam depends only on horizontal position: any height in the middle third counts.
		if (num2 > tileWidth / 3f && num2 < tileWidth / 3f * 2f)
		{
			return true;
		}
		return false;
	}
}
