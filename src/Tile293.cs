using UnityEngine;

/// <summary>
/// Keeps Tile72's other inherited behavior but replaces its slope with the flat angle. Its
/// collision check snaps at collisionBuffer plus grindDepth below the top edge across the whole
/// width, as tile 292 does.
/// </summary>
public class Tile293 : Tile72
{
    public override int GetTileID()
    {
        return 293;
    }


    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        return flatTileAngle;
    }

    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileTopEdge = tilePos.y + tileHeight/2;
        float skaterTileY = collisionPoint.position.y;
        float depthBelowTop = tileTopEdge - skaterTileY; 
        float tileGrindY = 0;

        if(depthBelowTop > (tileGrindY + collisionBuffer + grindDepth) || forceSnapTo) {
            skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (depthBelowTop - (tileGrindY + collisionBuffer + grindDepth)), skaterTransform.position.z);
            return true;
        }
        return false;
    }
}
