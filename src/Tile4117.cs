/*
 * Keeps Tile51's snapping on the left side but never reports a slam, and reports ID 4117.
 */
using UnityEngine;

public class Tile4117 : Tile51
{
	public override int GetTileID()
	{
		return 4117;
	}

	public override bool CheckSlam(Transform collisionPoint)
	{
		return false;
	}
}
