using UnityEngine;

/// <summary>
/// Slam only; deeper than half a width plus buffer and inside the middle third.
/// </summary>
public class Tile436 : Tile
{
	public Tile436()
	{
	}

	public override int GetTileID()
	{
		return 436;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		float num = tilePos.y + tileHeight / 2f;
		float y = collisionPoint.position.y;
		float num2 = num - y;
		float num3 = tileWidth / 2f;
		float num4 = tilePos.x - tileWidth / 2f;
		float x = collisionPoint.position.x;
		float num5 = x - num4;
		if (num2 > num3 + Tile.collisionBuffer)
		{
			if (num5 > tileWidth / 3f && num5 < tileWidth / 3f * 2f)
			{
				return true;
			}
			return false;
		}
		return false;
	}
}
