using UnityEngine;

/// <summary>
/// Ramp with fixed -26 degree slope; always snaps and returns true.
/// </summary>
public class Tile39 : Tile
{
	public Tile39()
	{
	}

	public override int GetTileID()
	{
		return 39;
	}

	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return -26f;
	}

	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float num = tilePos.x - tileWidth / 2f;
		float num2 = tilePos.y + tileHeight / 2f;
		float x = collisionPoint.position.x;
		float y = collisionPoint.position.y;
		float num3 = x - num;
		float num4 = num2 - y;
		float collisionBuffer = Tile.collisionBuffer;
		float num5 = collisionBuffer - (x - num) / 2f;
		// Past two buffers from the left edge the skater snaps straight to the top edge; before
		// that a small offset eases onto it.
		if (collisionPoint.position.x > num + collisionBuffer * 2f)
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + num4, skaterTransform.position.z);
		}
		else
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (num4 - num5), skaterTransform.position.z);
		}
		return true;
	}
}
