/*
 * Reports 26 degrees and always snaps, ignoring forceSnapTo. Left of slopeStartX, which lies two
 * collisionBuffers in from the right edge, the point goes to the top edge. Beyond slopeStartX it
 * sinks half its distance past slopeStartX below the top, so a point 0.2 past it ends 0.1 below.
 */
using UnityEngine;

public class Tile40 : Tile
{
	public override int GetTileID()
	{
		return 40;
	}

	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return 26f;
	}

	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float tileLeftEdge = tilePos.x - tileWidth / 2f;
		float tileTopEdge = tilePos.y + tileHeight / 2f;
		float x = collisionPoint.position.x;
		float y = collisionPoint.position.y;
		float depthBelowTop = tileTopEdge - y;
		float collisionBuffer = Tile.collisionBuffer;
		float slopeStartX = tileLeftEdge + tileWidth - collisionBuffer * 2f;
		float surfaceDepth = (x - slopeStartX) / 2f;
		if (collisionPoint.position.x < slopeStartX)
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + depthBelowTop, skaterTransform.position.z);
		}
		else
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - surfaceDepth), skaterTransform.position.z);
		}
		return true;
	}
}
