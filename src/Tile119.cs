/*
 * Keeps a skater on a flat surface with the same lift rule as other flat tiles, while CheckSlam
 * looks only at the contact point's height and ignores its x position.
 */
using UnityEngine;

/// <summary>
/// Flat landing surface. It slams anywhere along its width below a quarter height.
/// </summary>
public class Tile119 : Tile
{
	public override int GetTileID()
	{
		return 119;
	}
	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return flatTileAngle;
	}
	public override bool CheckCollision(Transform skaterTransform,Transform collisionPoint, bool forceSnapTo )
	{
		float tileYTop = tilePos.y + tileHeight / 2;

		float skaterBottomPoint =  collisionPoint.position.y;
		float yIntersect = tileYTop - skaterBottomPoint;
		float skaterHalfWidth = tileWidth / 2.0f;
		float totalHalfWidth = skaterHalfWidth + collisionBuffer;
		// A forced snap applies yIntersect minus the threshold even when that is negative, which
		// moves the skater down.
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
		float skaterY = collisionPoint.position.y;
		// With tileY 10 and tileHeight 4, any point below 11 slams, at any x.
		if((skaterY < tileY + tileHeight/4)) 
		{
			return true;
		}
		return false;
	}
}
