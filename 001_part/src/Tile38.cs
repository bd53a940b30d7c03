using UnityEngine;

/// <summary>
/// Slams on anything right of 40 percent of its width.
/// </summary>
public class Tile38 : Tile
{
	public Tile38()
	{
	}

	public override int GetTileID()
	{
		return 38;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		float num = tilePos.x - tileWidth / 2f;
		float x = collisionPoint.position.x;
		float num2 = x - num;
		if ((double)num2 > (double)tileWidth / 2.5)
		{
			return true;
		}
		return false;
	}
}
