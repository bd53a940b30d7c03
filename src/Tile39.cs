/*
 * Reports a slope of -26 degrees and always snaps, so it never returns false and ignores
 * forceSnapTo. Points more than two collisionBuffers right of the left edge go to the top edge.
 * Nearer points go collisionBuffer minus half their distance from the left edge below it, which
 * reaches zero at the boundary, so the two branches meet.
 */
using UnityEngine;

public class Tile39 : Tile
{
	public override int GetTileID()
	{
		return 39;
	}

	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return -26f;
	}

	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float tileLeftEdge = tilePos.x - tileWidth / 2f;
		float tileTopEdge = tilePos.y + tileHeight / 2f;
		float x = collisionPoint.position.x;
		float y = collisionPoint.position.y;
		float depthBelowTop = tileTopEdge - y;
		float collisionBuffer = Tile.collisionBuffer;
		float surfaceDepth = collisionBuffer - (x - tileLeftEdge) / 2f;
		if (collisionPoint.position.x > tileLeftEdge + collisionBuffer * 2f)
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
