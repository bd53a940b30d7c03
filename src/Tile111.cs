/*
 * A tile with ID 111 that uses Tile1's flat snap-up collision and adds a slam zone covering all
 * but the leftmost sixth.
 */
using UnityEngine;

public class Tile111 : Tile
{
	public override int GetTileID()
	{
		return 111;
	}
	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return flatTileAngle;
	}
	public override bool CheckCollision(Transform skaterTransform,Transform collisionPoint, bool forceSnapTo )
	{
		
		float tileYTop = tilePos.y + tileHeight / 2;

		float skaterBottomPoint =  collisionPoint.position.y;
		// This is the same snap test as Tile1: the skater rises by however much yIntersect exceeds
		// half the tile width plus collisionBuffer.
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
		// For width 6 at x 0, the left edge is -3, so a slam needs x above -2 and y below the
		// center plus a third of the height.
		if((skaterX > tileLeftEdge + tileWidth/6) &&
			(skaterY < tileY + tileHeight/3 ))
		{
			return true;
		}
		
		return false;
	}
}
