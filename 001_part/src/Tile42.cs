using UnityEngine;

/// <summary>
/// Flat-height tile that snaps across its full width.
/// </summary>
public class Tile42 : Tile
{
	public Tile42()
	{
	}

	public override int GetTileID()
	{
		return 42;
	}

	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float num = tilePos.y + tileHeight / 2f;
		float y = collisionPoint.position.y;
		float num2 = num - y;
		float num3 = tileWidth / 2f;
		if (!(num2 > num3 + Tile.collisionBuffer) && !forceSnapTo)
		{
			return false;
		}
		skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (num2 - (num3 + Tile.collisionBuffer)), skaterTransform.position.z);
		return true;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		float num = tilePos.y + tileHeight / 2f;
		float y = collisionPoint.position.y;
		float num2 = num - y;
		float num3 = tileWidth / 2f;
		float num4 = tilePos.x - tileWidth / 2f;
		float x = collisionPoint.position.x;
		float num5 = x - num4;
		float num6 = tileHeight / 2f + Tile.collisionBuffer + Tile.slamBuffer;
		// Only horizontal position decides the slam: right of 40 percent of the width, at any
		// height.
		if (num5 > tileWidth / 2.5f)
		{
			return true;
		}
		return false;
	}
}
