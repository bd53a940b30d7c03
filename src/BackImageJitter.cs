/*
 * Every frameDelay seconds, shifts the texture offset by a random amount below 0.005 on each axis
 * and tilts the object about z by up to 0.25 degrees.
 */
using UnityEngine;

public class BackImageJitter : MonoBehaviour {
	
	Material mainMaterial;
	private float frameTimer;
	private float frameDelay = 0.1f;
	
	
	// Use this for initialization
	void Start () {
		// Reading renderer.material gives this object its own material instance.
		mainMaterial = transform.renderer.material;
	}
	
	// Update is called once per frame
	void Update () {
		
		frameTimer += Time.deltaTime;
		
		if(frameTimer >= frameDelay)
		{
			frameTimer = 0;
			
			float newX = Random.value * 0.005f;
			float newY = Random.value * 0.005f;
			
			mainMaterial.mainTextureOffset = new Vector2(newX, newY);
			
			transform.rotation = Quaternion.Euler(0, 0, newX * 50);
		}
	}
}
