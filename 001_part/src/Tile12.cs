using UnityEngine;

/// <summary>
/// Tile that slams only near its right edge.
/// </summary>
public class Tile12 : Tile
{
	public Tile12()
	{
	}
	
	public override int GetTileID()
	{
		return 12;
	}
	
	public override bool CheckSlam(Transform collisionPoint)
	{
		float skaterStartX = (tilePos.x - tileWidth/2);
		// This height reference uses tileWidth, not tileHeight.
		float skaterStartY = tilePos.y + tileWidth/2;
		float skaterX = collisionPoint.position.x;
		float hitDiff = skaterX - skaterStartX;
		float skaterY = collisionPoint.position.y;
		float hitTwo = skaterStartY - skaterY;
		
		
		float smithCheckBuffer = tileWidth/6 + collisionBuffer + slamBuffer;
		
		// Example with tileWidth 6: x must be more than 5 units from the left edge, and the point
		// must lie more than 1 + 0.7 + 2.7 = 4.4 below the reference.
		if((hitDiff > (tileWidth - tileWidth/6))&& (hitTwo >  smithCheckBuffer ))
		{
			return true;
		}
		
		return false;
		
	}
}
