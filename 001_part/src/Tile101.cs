using UnityEngine;

/// <summary>
/// Boost tile. It reports a boost wherever the skater is.
/// </summary>
public class Tile101 : Tile
{
	public Tile101()
	{}
	public override int GetTileID()
	{
		return 101;
	}
	
	public override bool CheckBoost(Transform theTrans)
	{
		return true;
	}
}
