using UnityEngine;

/// <summary>
/// Flat tile that snaps only on its left quarter.
/// </summary>
public class Tile44 : Tile
{
	public Tile44()
	{
	}

	public override int GetTileID()
	{
		return 44;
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
		if (!(num3 > num4) && !forceSnapTo)
		{
			return false;
		}
		// Past a quarter width the call returns false even when forceSnapTo is set.
		if (num5 < tileWidth / 4f)
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (num3 - num4), skaterTransform.position.z);
			return true;
		}
		return false;
	}
}
