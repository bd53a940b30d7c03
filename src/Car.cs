/*
 * Pins two separate wheel transforms to fixed offsets from the car body every frame, and can
 * return the body to its starting pose. ResetPosition moves the body first and then places the
 * wheels at once, without waiting for the next Update.
 */
using UnityEngine;

public class Car : MonoBehaviour {
	
	Quaternion startRotation;
	Vector3 startPos;
	
	public Transform lhsWheel;
	public Transform rhsWheel;
	
	float carWheelLHSYOffset = -1.6f;
	float carWheelRHSYOffset = -1.5f;
	
	float carWheelLHSXoffset = -6.1f;
	float carWheelRHSXoffset = 5.3f;
	
	// Use this for initialization
	void Start () {
	
		startPos = transform.position;
		startRotation = transform.rotation;
	}
	
	public void ResetPosition()
	{
		transform.position = startPos;
		transform.rotation = startRotation;
		
		UpdateWheelPositions();
	}
	
	public void UpdateWheelPositions()
	{
		// Offsets are in world space and ignore the car's rotation: with the car at (10, 0) the
		// left wheel goes to (3.9, -1.6) and the right to (15.3, -1.5). Each wheel keeps its own
		// z.
		lhsWheel.position = new Vector3(transform.position.x + carWheelLHSXoffset, transform.position.y + carWheelLHSYOffset, lhsWheel.position.z);
		rhsWheel.position = new Vector3(transform.position.x + carWheelRHSXoffset, transform.position.y + carWheelRHSYOffset, rhsWheel.position.z);
	}
	
	void Update()
	{
		UpdateWheelPositions();
	}
}
