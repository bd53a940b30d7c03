/*
 * Base class for level tiles. It holds a tile's position and the sizes copied from GlobalSettings,
 * the shared collision constants, and virtual queries. By default those queries report no
 * collision, grind, slam, boost or slope. Subclasses override only the queries that apply to them,
 * and GetTileID tells their types apart. The depth and buffer fields are public static, so
 * changing one affects every tile.
 */
using UnityEngine;

public class Tile
{
	/// <summary>
	/// These are the result codes for TestCollision, which returns COLLISION_NONE unless a subclass
	/// overrides it.
	/// </summary>
	public static int COLLISION_NONE = 0;
	public static int COLLISION_ROLL = 1;
	public static int COLLISION_GRIND = 2;
	public static int COLLISION_SLAM = 3;
	public Vector3 tilePos;
	protected float tileX;
	protected float tileY;
	protected float tileWidth;
	protected float tileHeight;
	protected float skaterWidth;
	protected float skaterHeight;
	/// <summary>
	/// Subclasses add collisionBuffer to half a width when deciding whether to snap the skater up.
	/// </summary>
	public static float collisionBuffer = 0.7f;
	public static float grindDepth = 0.45f;
	public static float normalGrindDepth = 0.45f;
	public static float smithGrindDepth = 2.0f;
	public static float ledgeGrindDepth = 0.9f;
	public static float ledgeSmithGrindDepth = 2.3f;	
	public static float slamBuffer = 2.7f;
	public static float flatTileAngle = 0.0001f;
	/// <summary>
	/// The index stays -1 until SetTileIndex is called.
	/// </summary>
	protected int mTileIndex = -1;
	
	public Tile() 
	{
		
		// Sizes are read once, here, so a later change to GlobalSettings does not reach tiles that
		// already exist.
		tileWidth = GlobalSettings.tileWidth;
		tileHeight = GlobalSettings.tileHeight;
		skaterWidth = GlobalSettings.skaterWidth;
		skaterHeight = GlobalSettings.skaterHeight;
		tileX = 0.0f;
		tileY = 0.0f;
		
	}
	
	public void SlerpToPos( Transform target, Vector3 newPos )
	{
		// Vector3.Slerp clamps t to 1, so at any frame time of 1/150 s or longer (for example
		// about 0.0167 s at 60 fps, where t is 2.5) the target lands exactly on newPos.
		target.position = Vector3.Slerp( target.position, newPos, 150*Time.deltaTime );
	}
	
	public virtual bool IsGrind(Transform skaterTransform)
	{
		return false;
	}
	public virtual bool ApplyRotation(Transform skaterTransform)
	{
		return true;
	}
	public virtual bool IsLedge(Transform skaterTransform)
	{
		return false;
	}
	public virtual bool IsJumpTile()
	{
		return false;
	}
	
	public virtual bool CheckSlam(Transform collisionPoint)
	{
		return false;
	}
	
	public virtual bool CheckBoost(Transform skaterTransform)
	{
		return false;
	}
	
	public virtual bool IsRolling()
	{
		return false;
	}
	
	public virtual int GetTileID()
	{
		return -1;
	}
	
	public virtual float GetSlope()
	{
		return 0.0f;
	}
	
	public int GetTileIndex()
	{
		return mTileIndex;
	}
	
	public void SetTileIndex(int tIndex)
	{
		mTileIndex = tIndex;
	}
	
	public virtual int TestCollision(Transform skaterTransform)
	{
		return COLLISION_NONE;
	}
	
	public virtual bool CheckCollision(Transform skaterTransform)
	{
		return false;
	}
	
	public virtual bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		return false;
	}
	public virtual float GetTargetRotation()
	{
		return 0.0f;
	}
	
	public float GetSkaterRotationXAdjustment(Transform skaterTransform)
	{
		float theZRot = (skaterTransform.rotation.eulerAngles.z);
		// Euler z lies between 0 and 360, so the result is between 0 and 1; for example 90 degrees
		// gives 0.25.
		float theXRot = (theZRot) / 360.0f;//turn it into a number between 0 - 1
		return theXRot;
	}
	
	public virtual float GetSlopeAtCollisionPoint(Transform theSkater)
	{
		return 0.0f;
	}
	public virtual bool IsCurvedTile()
	{
		return false;
	}
	
	public virtual bool IsVehicle(Transform skaterTransform)
	{
		return false;
	}
}
