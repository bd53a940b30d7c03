using UnityEngine;

/// <summary>
/// Curved tile whose slope rises from 0 at the left edge to 45 degrees at the right.
/// </summary>
public class Tile5 : Tile
{
	public Tile5()
	{
	}

	public override int GetTileID()
	{
		return 5;
	}

	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		float num = tilePos.x - tileWidth / 2f;
		float num2 = referencePoint.position.x - num;
		float num3 = num2 / tileWidth;
		return num3 * 45f;
	}

	public override bool IsCurvedTile()
	{
		return true;
	}

	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float num = tilePos.x - tileWidth / 2f;
		float num2 = tilePos.y + tileHeight / 2f;
		float x = collisionPoint.position.x;
		float y = collisionPoint.position.y;
		float num3 = x - num;
		float num4 = num2 - y;
		float num5 = num3 / tileWidth;
		float num6 = num5 * 0.08f;
		// Circle radius shrinks from 1.5 to 1.42 tile widths left to right.
		float num7 = (1.5f - num6) * tileWidth;
		// Measured from the left edge; the square root needs that distance below the radius.
		float num8 = Mathf.Sqrt(num7 * num7 - num3 * num3) - tileWidth;
		num8 = tileWidth - num8;
		if (!(num4 >= num8 + Tile.collisionBuffer) && !forceSnapTo)
		{
			return false;
		}
		skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (num4 - (num8 + Tile.collisionBuffer)), skaterTransform.position.z);
		return true;
	}
}
