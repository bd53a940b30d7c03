/*
 * Keeps Tile1's behaviour but always reports flatTileAngle as the slope, with ID 46.
 */
using UnityEngine;

public class Tile46 : Tile1
{
	public override int GetTileID()
	{
		return 46;
	}

	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return flatTileAngle;
	}
}
