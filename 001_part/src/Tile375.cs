using UnityEngine;

/// <summary>
/// Straight ramp reporting a fixed 26 degree slope.
/// </summary>
public class Tile375 : Tile
{
	public Tile375()
	{
	}

	public override int GetTileID()
	{
		return 375;
	}

	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return 26f;
	}

	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float num = tilePos.x - tileWidth / 2f;
		float num2 = tilePos.y + tileHeight / 2f;
		float x = collisionPoint.position.x;
		float y = collisionPoint.position.y;
		float num3 = x - num;
		float num4 = num2 - y;
		// Snap depth grows by half the distance from the left edge: 4 units in gives 2.
		float num5 = num3 / 2f;
		float num6 = Tile.collisionBuffer;
		if (!(num4 >= num5 + num6) && !forceSnapTo)
		{
			return false;
		}
		// Moves the skater up by how far the point passed the slanted line.
		skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (num4 - (num5 + num6)), skaterTransform.position.z);
		return true;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		float num = tilePos.x - tileWidth / 2f;
		float x = collisionPoint.position.x;
		float num2 = x - num;
		if (num2 > tileWidth / 3f && num2 < tileWidth / 3f * 2f)
		{
			return true;
		}
		return false;
	}
}
