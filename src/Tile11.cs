/*
 * A tile with ID 11 whose left quarter reads as a -45 degree slope; the rest reads as flat. Its
 * collision test reports a hit only in that left quarter and never moves the skater.
 */
using UnityEngine;

public class Tile11 : Tile
{
	public override int GetTileID()
	{
		return 11;
	}
	
	public override float GetSlopeAtCollisionPoint(Transform collisionPoint)
	{
		float tileLeftEdge = (tilePos.x - tileWidth/2);
		float hitX = collisionPoint.position.x;
		float distanceFromLeftEdge = hitX - tileLeftEdge;
		// For width 4 with the left edge at -2, any point left of x -1 gives -45, including points
		// beyond the left edge.
		if(distanceFromLeftEdge < (tileWidth/4))
		{
			return -45.0f;
		}
		else
		{
			return flatTileAngle;
		}
	}
	
	public override bool CheckCollision(Transform skaterTransform,Transform collisionPoint, bool forceSnapTo)
	{
	   	float tileLeftPoint = (tilePos.x - tileWidth/2);
		float tileTop = tilePos.y + (tileHeight)/2;
		float skaterBottomPoint = collisionPoint.position.y;
		
		float yIntersect = tileTop - skaterBottomPoint;
		float skaterPointX = collisionPoint.position.x;
		
		float xIntersect = skaterPointX - tileLeftPoint;
		
		// A hit needs the point less than a quarter width below the top, unless forced, and less
		// than a quarter width from the left edge.
		if((yIntersect < (tileWidth/4)||(forceSnapTo)))
		{
			if(xIntersect < (tileWidth/4))
			{
				return true;
			}
		}
		return false;
	}
}
