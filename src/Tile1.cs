/*
 * A flat tile with ID 1 and slope flatTileAngle that snaps the skater up onto its top surface.
 */
using UnityEngine;

public class Tile1 : Tile
{
	public override int GetTileID()
	{
		return 1;
	}
	
	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return flatTileAngle;
	}
	
	public override bool CheckCollision(Transform skaterTransform,Transform collisionPoint, bool forceSnapTo )
	{
		float tileYTop = tilePos.y + tileHeight / 2;
	
		float skaterBottomPoint =  collisionPoint.position.y;
		// yIntersect is how far the collision point sits below the tile top. For example, with
		// tilePos.y 0, height 4 and width 4, the top is 2. A point at y -1 gives 3, which exceeds
		// the threshold of 2 + 0.7 = 2.7, so the skater rises by 0.3.
		float yIntersect = tileYTop - skaterBottomPoint;
		float skaterHalfWidth = tileWidth / 2.0f;
		float totalHalfWidth = skaterHalfWidth + collisionBuffer;
		// forceSnapTo applies the shift even when yIntersect is below the threshold, which moves
		// the skater down.
		if((yIntersect > totalHalfWidth)||(forceSnapTo))
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x,skaterTransform.position.y + (yIntersect-totalHalfWidth),skaterTransform.position.z);
			return true;
		}
		
		return false;
	}
}
