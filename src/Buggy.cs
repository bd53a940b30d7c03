/*
 * Stores the starting position and rotation in Start, and ResetPosition puts the object back to
 * that pose on request.
 */
using UnityEngine;

public class Buggy : MonoBehaviour {
	
	Quaternion startRotation;
	Vector3 startPos;
	
	public bool isSlow = false;
	
	// Use this for initialization
	void Start () {
	
		startPos = transform.position;
		startRotation = transform.rotation;
		
	}
	
	public void ResetPosition()
	{
		transform.position = startPos;
		transform.rotation = startRotation;
	}
}
