using UnityEngine;

/// <summary>
/// Curved tile whose slope runs from -45 degrees at the left edge to 0 at the right.
/// </summary>
public class Tile4 : Tile
{
	public Tile4()
	{
	}

	public override int GetTileID()
	{
		return 4;
	}

	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		float num = tilePos.x - tileWidth / 2f;
		float num2 = referencePoint.position.x - num;
		float num3 = num2 / tileWidth;
		float num4 = -45f + num3 * 45f;
		return num4;
	}

	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float num = tilePos.x - tileWidth / 2f;
		float num2 = tilePos.y + tileHeight / 2f;
		float x = collisionPoint.position.x;
		float y = collisionPoint.position.y;
		float num3 = x - num;
		float num4 = num2 - y;
		float num5 = tileWidth - num3;
		float num6 = num3 / tileWidth;
		float num7 = num6 * 0.11f;
		// Circle radius grows from 1.39 to 1.50 tile widths across the tile.
		float num8 = (1.39f + num7) * tileWidth;
		// Circle height at the distance from the right edge gives the surface depth; the square
		// root needs that distance below the radius.
		float num9 = Mathf.Sqrt(num8 * num8 - num5 * num5) - tileWidth;
		num9 = tileWidth - num9;
		if (!(num4 >= num9 + Tile.collisionBuffer) && !forceSnapTo)
		{
			return false;
		}
		skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (num4 - (num9 + Tile.collisionBuffer)), skaterTransform.position.z);
		return true;
	}
}
