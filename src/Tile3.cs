/*
 * Tile reporting a constant -45 degree slope whose collision check ignores forceSnapTo and always
 * returns true, so it moves the skater on every call. Past the padding from the left edge, it
 * lifts the skater by the full depth below the top. Nearer the edge, it stops surfaceDepth short.
 */
using UnityEngine;

public class Tile3 : Tile
{
    public override int GetTileID()
    {
        return 3;
    }

    public override float GetSlopeAtCollisionPoint(Transform referencePoint)
    {
        return -45f;
    }
    public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
    {

        float tileLeftEdge = tilePos.x - tileWidth/2;
        float tileTopEdge = tilePos.y + tileHeight/2;

        float skaterX = collisionPoint.position.x;           
        float skaterTileY = collisionPoint.position.y;        

        float playerX = tileLeftEdge;
        float depthBelowTop = tileTopEdge - skaterTileY;      

        float slopeTilePadding = collisionBuffer + 0.3f;      
        
        float distFromLeft = skaterX - tileLeftEdge;
        // Buffer 0.1 gives padding 0.4; at 0.1 from the left edge surfaceDepth is 0.3, so the point is
        // placed 0.3 below the top.
        float surfaceDepth = slopeTilePadding - distFromLeft;


        // playerX holds the left edge, so this tests whether the point is more than
        // collisionBuffer plus 0.3 in; a point above the top gives a negative depth and moves the
        // skater down.
        if(skaterX > playerX + slopeTilePadding) 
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
