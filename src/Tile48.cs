/*
 * Keeps Tile1's behaviour but always reports flatTileAngle as the slope, with ID 48.
 */
using UnityEngine;

public class Tile48 : Tile1
{
	public override int GetTileID()
	{
		return 48;
	}

	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return flatTileAngle;
	}
}
