using UnityEngine;

/// <summary>
/// Slams deeper than a sixth of the height below the top edge, within the middle three fifths
/// horizontally.
/// </summary>
public class Tile4114 : Tile
{
	public Tile4114()
	{
	}

	public override int GetTileID()
	{
		return 4114;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		float num = tilePos.y + tileHeight / 2f;
		float y = collisionPoint.position.y;
		float num2 = num - y;
		float num3 = tileWidth / 5f;
		float num4 = tilePos.x - tileWidth / 2f;
		float x = collisionPoint.position.x;
		float num5 = x - num4;
		if (num2 > tileHeight / 6f)
		{
			if (num5 > tileWidth / 5f && num5 < tileWidth / 5f * 4f)
			{
				return true;
			}
			return false;
		}
		return false;
	}
}
