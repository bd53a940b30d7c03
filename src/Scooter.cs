using UnityEngine;

public class Scooter : MonoBehaviour {
	
	Quaternion startRotation;
	Vector3 startPos;
	
	public bool isSlow = false;
	
	// Use this for initialization
	void Start () {
	
		// ResetPosition returns here; SkaterControl reads isSlow.
		startPos = transform.position;
		startRotation = transform.rotation;
		
	}
	
	public void ResetPosition()
	{
		transform.position = startPos;
		transform.rotation = startRotation;
	}
}
