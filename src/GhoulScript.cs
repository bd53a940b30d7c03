/*
 * While isMoving is true, swings the object around a point 10 units to its left at 200 degrees per
 * second about the z axis. ResetPosition restores the starting pose.
 */
using UnityEngine;

public class GhoulScript : MonoBehaviour {
	
	Quaternion startRotation;
	Vector3 startPos;
	
	Vector3 rotationCenter;
	
	float slidingUpSpeed = 25f;
	float slidingDownSpeed = 20f;
	float slidingRange = 6f;
	
	bool slidingUp = true;
	bool isMoving = true;
	
	// Use this for initialization
	void Start () {
	
		startPos = transform.position;
		startRotation = transform.rotation;
		
		// The pivot is fixed at Start, so after ResetPosition the orbit still centres on the
		// original point. RotateAround also turns the object itself.
		rotationCenter = new Vector3(transform.position.x - 10, transform.position.y, transform.position.z);
		
	}
	
	public void ResetPosition()
	{
		transform.position = startPos;
		transform.rotation = startRotation;
	}
	
	public void SetMoving(bool isMove)
	{
		isMoving = isMove;
	}
	
	void Update()
	{
		if(isMoving)
		{
			transform.RotateAround(rotationCenter, Vector3.forward, 200 * Time.deltaTime);
		}
	}
}
