using UnityEngine;

/// <summary>
/// Rail whose grind line is the tile top itself, pushed down by grindDepth.
/// </summary>
public class Tile292 : Tile
{
    public Tile292()
    {
        // nothing special here
    }

    public override int GetTileID()
    {
        return 292;
    }
    /// <summary>
    /// Grinding starts only after the first seventh of the tile. Width 7: more than 1 from the left
    /// edge.
    /// </summary>
    public override bool IsGrind(Transform collisionPoint)
    {
        float tileX = tilePos.x - tileWidth/2;
        float skaterX = collisionPoint.position.x;
        float skaterDistFromLeft = skaterX - tileX;
        if (skaterDistFromLeft > tileWidth / 7)
        {
            return true;
        }
        return false;
    }


    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        return flatTileAngle;
    }

    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {
        float tileY = tilePos.y + tileHeight/2;
        float skaterTileY = collisionPoint.position.y;
        float skaterY = tileY - skaterTileY; 
        float tileGrindY = 0;

        // Width does not matter here; points deeper than collisionBuffer plus grindDepth below the
        // top are lifted back to that line.
        if(skaterY > (tileGrindY + collisionBuffer + grindDepth) || forceSnapTo) {
            skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (skaterY - (tileGrindY + collisionBuffer + grindDepth)), skaterTransform.position.z);
            return true;
        }
        return false;
    }
    public override bool CheckSlam(Transform collisionPoint)
    {
        float tileY = tilePos.y + tileHeight/2;
        float skaterTileY = collisionPoint.position.y;
        float skaterY = tileY - skaterTileY; 
        float tileGrindY = 0;

        // Slam once the point is slamBuffer plus collisionBuffer below the top, at any x.
        if(skaterY > (tileGrindY + slamBuffer + collisionBuffer)) {
            return true;
        }
        return false;
    }
}
