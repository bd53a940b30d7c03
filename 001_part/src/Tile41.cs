using UnityEngine;

/// <summary>
/// Flat-height tile snapping full width; slam covers only its left half.
/// </summary>
public class Tile41 : Tile
{
	public Tile41()
	{
	}

	public override int GetTileID()
	{
		return 41;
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
		// The slam depth uses half the tile height, while the snap line uses half the width.
		float num6 = tileHeight / 2f + Tile.collisionBuffer + Tile.slamBuffer;
		if (num5 < tileWidth / 2f && num2 > num6)
		{
			return true;
		}
		return false;
	}
}
