using UnityEngine;

/// <summary>
/// Ramp with fixed 26 degree slope; always snaps and returns true.
/// </summary>
public class Tile40 : Tile
{
	public Tile40()
	{
	}

	public override int GetTileID()
	{
		return 40;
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
		float collisionBuffer = Tile.collisionBuffer;
		float num5 = num + tileWidth - collisionBuffer * 2f;
		float num6 = (x - num5) / 2f;
		// Left of two buffers from the right edge snaps to the top edge; beyond it the offset
		// grows by half the overshoot.
		if (collisionPoint.position.x < num5)
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + num4, skaterTransform.position.z);
		}
		else
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (num4 - num6), skaterTransform.position.z);
		}
		return true;
	}
}
