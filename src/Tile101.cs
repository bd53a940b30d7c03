/*
 * A tile with ID 100 whose boost check always reports true.
 */
using UnityEngine;

public class Tile101 : Tile
{
	public override int GetTileID()
	{
		return 101;
	}
	
	public override bool CheckBoost(Transform skaterTransform)
	{
		return true;
	}
}
