/*
 * A tile with ID 10 that uses the same snap-up collision as Tile1 and adds a slam test over its
 * central half.
 */
using UnityEngine;

public class Tile10 : Tile
{
	public override int GetTileID()
	{
		return 10;
	}
	
	public override bool CheckCollision(Transform skaterTransform,Transform collisionPoint,bool forceSnapTo)
	{
		float tileYTop = tilePos.y + (tileHeight) /2;
	
		float skaterBottomPoint = collisionPoint.position.y;
		
		float yIntersect = (tileYTop - skaterBottomPoint); 
		float skaterHalfWidth = tileWidth/2.0f + collisionBuffer;
		
		if((yIntersect>skaterHalfWidth)||(forceSnapTo))
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x,skaterTransform.position.y + (yIntersect-skaterHalfWidth),skaterTransform.position.z);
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
		// A slam needs the point within a quarter width of the center on either side and below the
		// center plus a quarter height. For width 4 at x 0, that means x between -1 and 1.
		if((skaterX > tileX - tileWidth/4) &&
			(skaterX < tileX + tileWidth/4) &&
			(skaterY < tileY + tileHeight/4)) 
		{
			return true;
		}
		
		return false;
		
	}
}
