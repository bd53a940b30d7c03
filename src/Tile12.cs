/*
 * A tile with ID 12 whose only addition is a slam test for points in its rightmost sixth that sit
 * deep below the top.
 */
using UnityEngine;

public class Tile12 : Tile
{
	public override int GetTileID()
	{
		return 12;
	}
	
	public override bool CheckSlam(Transform collisionPoint)
	{
		float tileLeftEdge = (tilePos.x - tileWidth/2);
		// The top is taken as half the width above the center, not half the height.
		float tileTopEdge = tilePos.y + tileWidth/2;
		float skaterX = collisionPoint.position.x;
		float distanceFromLeftEdge = skaterX - tileLeftEdge;
		float skaterY = collisionPoint.position.y;
		float depthBelowTop = tileTopEdge - skaterY;
		
		
		// For width 6, the required depth is 1 + 0.7 + 2.7 = 4.4 below that top, and the point
		// must also lie more than 5 units from the left edge.
		float smithCheckBuffer = tileWidth/6 + collisionBuffer + slamBuffer;
		
		if((distanceFromLeftEdge > (tileWidth - tileWidth/6))&& (depthBelowTop >  smithCheckBuffer ))
		{
			return true;
		}
		
		return false;
		
	}
}
