using UnityEngine;

/// <summary>
/// Flat tile snapping on the left 62.5 percent of its width.
/// </summary>
public class Tile51 : Tile
{
	public Tile51()
	{
	}

	public override int GetTileID()
	{
		return 51;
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
		// Dividing by 1.6 sets the limit: width 8 stops snapping 5 units in.
		if (num5 < tileWidth / 1.6f)
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (num3 - num4), skaterTransform.position.z);
			return true;
		}
		return false;
	}
}
