/*
 * Keeps Tile52's behaviour but never reports a slam, and reports ID 4116.
 */
using UnityEngine;

public class Tile4116 : Tile52
{
	public override int GetTileID()
	{
		return 4116;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		return false;
	}
}
