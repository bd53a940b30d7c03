/*
 * A tile with ID 120 that uses Tile1's flat snap-up collision and adds a low slam zone over its
 * left three quarters.
 */
using UnityEngine;

public class Tile120 : Tile
{
	public override int GetTileID()
	{
		return 120;
	}
	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return flatTileAngle;
	}
	
	public override bool CheckCollision(Transform skaterTransform,Transform collisionPoint, bool forceSnapTo )
	{
		float tileYTop = tilePos.y + tileHeight / 2;

		float skaterBottomPoint =  collisionPoint.position.y;
		// The snap rule matches Tile1: a point more than half the width plus 0.7 below the top
		// lifts the skater by the excess, or always when forced.
		float yIntersect = tileYTop - skaterBottomPoint;
		float skaterHalfWidth = tileWidth / 2.0f;
		float totalHalfWidth = skaterHalfWidth + collisionBuffer;
		if((yIntersect > totalHalfWidth)||(forceSnapTo))
		{
			
			skaterTransform.position = new Vector3(skaterTransform.position.x,skaterTransform.position.y + (yIntersect-totalHalfWidth),skaterTransform.position.z);
			return true;
		}
		
		return false;
	}
	
	public override bool CheckSlam(Transform collisionPoint)
	{
		tileX = tilePos.x;
		tileY = tilePos.y;
		float skaterX = collisionPoint.position.x;
		float skaterY = collisionPoint.position.y;
		float tileLeftEdge = tilePos.x - (tileWidth/2);
		// tileWidth/4 *3 evaluates left to right as three quarters of the width. For width 4 at x
		// 0, a slam needs x below 1 and y below the center plus a sixth of the height.
		if((skaterX < tileLeftEdge + tileWidth/4 *3) &&
			(skaterY < tileY + tileHeight/6 )
			)
		{
			return true;
		}
		
		return false;
	}
}
