using UnityEngine;

/// <summary>
/// Flat tile whose snap line is the top edge itself, lowered only by the buffer.
/// </summary>
public class Tile43 : Tile
{
	public Tile43()
	{
	}

	public override int GetTileID()
	{
		return 43;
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
		float num3 = 0f;
		// A zero depth means any point a buffer below the top edge snaps.
		if (!(num2 > num3 + Tile.collisionBuffer) && !forceSnapTo)
		{
			return false;
		}
		skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (num2 - (num3 + Tile.collisionBuffer)), skaterTransform.position.z);
		return true;
	}
}
