/*
 * A Tile31 tile with ID 117 and its own slam zone in the left quarter, below the center plus a
 * fifth of the height.
 */
using UnityEngine;

public class Tile117 : Tile31
{
	public override int GetTileID()
	{
		return 117;
	}
	
	public override bool CheckSlam(Transform collisionPoint)
	{
		tileX = tilePos.x;
		tileY = tilePos.y;
		float skaterX = collisionPoint.position.x;
		float skaterY = collisionPoint.position.y;
		float tileLeftEdge = tilePos.x - (tileWidth/2);
		if((skaterX < tileLeftEdge + tileWidth/4)  &&
			(skaterY < tileY + tileHeight/5)) 
		{
			return true;
		}
		
		return false;
		
	}
}
