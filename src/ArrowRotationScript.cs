using UnityEngine;

public class ArrowRotationScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(transform.renderer != null && transform.renderer.isVisible == true)
		{
			// Spins only while some camera sees it, at 375 degrees a second about Y.
			transform.Rotate (new Vector3(0, 375f * Time.deltaTime, 0));
		}
	}
}
