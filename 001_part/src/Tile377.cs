using UnityEngine;

/// <summary>
/// Flat-height tile that snaps across its full width.
/// </summary>
public class Tile377 : Tile
{
	public Tile377()
	{
	}

	public override int GetTileID()
	{
		return 377;
	}

	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return flatTileAngle;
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
		float num = tilePos.x - tileWidth / 2f;
		float x = collisionPoint.position.x;
		float num2 = x - num;
		float num3 = tilePos.y + tileHeight / 2f;
		float y = collisionPoint.position.y;
		float num4 = num3 - y;
		float num5 = tileWidth / 2f;
		// Slams when within two thirds of a width below the top and in the middle third
		// horizontally.
		if (num4 < tileWidth / 3f * 2f && num2 > tileWidth / 3f && num2 < tileWidth / 3f * 2f)
		{
			return true;
		}
		return false;
	}
}
