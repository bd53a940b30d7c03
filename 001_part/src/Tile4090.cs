using UnityEngine;

/// <summary>
/// Flat-height tile snapping full width, slamming low on all but its right quarter.
/// </summary>
public class Tile4090 : Tile
{
	public Tile4090()
	{
	}

	public override int GetTileID()
	{
		return 4090;
	}

	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float num = tilePos.y + tileHeight / 2f;
		float y = collisionPoint.position.y;
		float num2 = num - y;
		float num3 = tileWidth / 2f + Tile.collisionBuffer;
		if (!(num2 > num3) && !forceSnapTo)
		{
			return false;
		}
		skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (num2 - num3), skaterTransform.position.z);
		return true;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		tileX = tilePos.x;
		tileY = tilePos.y;
		float x = collisionPoint.position.x;
		float y = collisionPoint.position.y;
		float num = tilePos.x - tileWidth / 2f;
		// Horizontal cut is three quarters of the width from the left edge.
		if (x < num + tileWidth / 4f * 3f && y < tileY + tileHeight / 2.5f)
		{
			return true;
		}
		return false;
	}
}
