using UnityEngine;

public class PitchForkScript : MonoBehaviour {
	
	Vector3 startPos;
	
	float slidingUpSpeed = 25f;
	float slidingDownSpeed = 20f;
	float slidingRange = 6f;
	
	bool slidingUp = true;
	// Waits at its start spot until SkaterControl sees the rider in range.
	bool isMoving = false;
	
	// Use this for initialization
	void Start () {
	
		startPos = transform.position;
		
	}
	
	public void ResetPosition()
	{
		transform.position = startPos;
		slidingUp = true;
	}
	
	/// <summary>
	/// Stopping leaves the pitchfork where it is; ResetPosition puts it back.
	/// </summary>
	public void SetMoving(bool isMove)
	{
		isMoving = isMove;
	}
	
	void Update()
	{
		if(isMoving)
		{
			// Thrusts up to slidingRange above the start spot, then slides back down to it, and
			// again.
			if(slidingUp)
			{
				transform.position = new Vector3(transform.position.x, transform.position.y + slidingUpSpeed * Time.deltaTime, transform.position.z);
				
				if(transform.position.y >= startPos.y + slidingRange)
				{
					slidingUp = false;
				}
			}
			else
			{
				transform.position = new Vector3(transform.position.x, transform.position.y - slidingDownSpeed * Time.deltaTime, transform.position.z);
				
				if(transform.position.y <= startPos.y)
				{
					transform.position = startPos;
					slidingUp = true;
				}
			}
		}
	}
}
