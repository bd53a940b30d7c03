using UnityEngine;

/// <summary>
/// Flat tile snapping full width.
/// </summary>
public class Tile49 : Tile
{
	public Tile49()
	{
	}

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
		skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (num3 - num4), skaterTransform.position.z);
		return true;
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
		// Any point deeper than half a width plus both buffers slams, whatever its horizontal
		// position.
		if (num3 > num4)
		{
			return true;
		}
		return false;
	}
}
