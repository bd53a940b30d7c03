/*
 * A jump tile with ID 116 and a fixed -26 degree slope that never reports a grind. Its snap-up
 * threshold shrinks as the collision point moves right across the tile.
 */
using UnityEngine;

public class Tile116 : Tile
{
	public override int GetTileID()
	{
		return 116;
	}
	
	public override bool IsGrind(Transform skaterTransform)
	{
		return false;
	}
	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return -26.0f;
	}
	
	public override bool IsJumpTile()
	{
		return true;
	}
	public override bool CheckCollision(Transform skaterTransform,Transform collisionPoint, bool forceSnapTo )
	{
		float tileLeftPoint = (tilePos.x - tileWidth/2);
		float tileTop = tilePos.y + (tileHeight)/2;
		float skaterPointX = collisionPoint.position.x;
		float skaterBottomPoint = collisionPoint.position.y;
		
		// This is the width left between the point and the tile's right edge. For width 4 with the
		// left edge at -2, a point at x -1 leaves 3, so the threshold is 1.5 + 0.7 = 2.2.
		float skaterWidthToDisplaceAt = tileWidth - (skaterPointX - tileLeftPoint);
		
		float yIntersect = tileTop - skaterBottomPoint;
		float skaterHalfWidth = skaterWidthToDisplaceAt /2;
		float totalHalfWidth = skaterHalfWidth + collisionBuffer;
		// Unlike the flat tiles, this test uses >=, so a point exactly at the threshold also
		// snaps, with a shift of zero.
		if((yIntersect >= totalHalfWidth)||(forceSnapTo))
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x,skaterTransform.position.y + (yIntersect-totalHalfWidth),skaterTransform.position.z);
			return true;
		}
		return false;
	}
}
