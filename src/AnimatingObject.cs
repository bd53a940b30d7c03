/*
 * Plays a looping sprite animation by moving a material's texture window across a tile sheet. Each
 * frame, Update adds elapsed time to a timer, and once the timer passes frameDelay it moves to the
 * next entry in animationFrames. DrawFrame then turns that entry's tile index into a texture
 * offset and scale on the shared material, so every object using that material shows the same
 * frame.
 */
using UnityEngine;

public class AnimatingObject : MonoBehaviour {
	
	public int[] animationFrames;
	public float frameDelay = 0.05f;
	private int numberOfFrames;
	private int currentFrameIndex;
	private float animationTimer;
	
	public float tileWidth = 83;
	public float tileHeight = 110;
	public float tileSheetPixelWidth = 256;
	public float tilesAcross = 2;
	
	// Use this for initialization
	void Start () {
		numberOfFrames = animationFrames.Length;
	}
	
	// Update is called once per frame
	void Update () {
	
		animationTimer += Time.deltaTime;
		
		
		if(animationTimer > frameDelay)
		{
			animationTimer = 0;
			currentFrameIndex++;
			
			if(currentFrameIndex >= animationFrames.Length)
			{
				currentFrameIndex = 0;
			}
		}
		
		DrawFrame(animationFrames[currentFrameIndex]);
	}
	
	void DrawFrame(int frameToDraw)
	{
		float frameLeft = 0;
		float frameTop = 0;
		float frameRight = 0;
		float frameBottom = 0;
		
		// Tiles are numbered row by row: with tilesAcross 2, frame 3 gives tileX 1 and tileY 1, so
		// left is 83, top is 110 and bottom is 220 pixels.
		int tileX = frameToDraw % (int)tilesAcross;
		int tileY = frameToDraw / (int)tilesAcross;
		
		
		frameLeft = tileX * tileWidth;
		frameTop = tileY * tileHeight;
		
		frameRight = frameLeft + tileWidth;
		frameBottom = frameTop + tileHeight;
		
		
		// Texture v runs upward while tile rows count down from the top, so y is measured from the
		// sheet's bottom edge: frame 3 gives offset (83/256, 36/256). Both axes divide by
		// tileSheetPixelWidth, so the sheet must be square.
		transform.renderer.sharedMaterial.mainTextureOffset = new Vector2(frameLeft / tileSheetPixelWidth, (tileSheetPixelWidth - frameBottom) / tileSheetPixelWidth);
		transform.renderer.sharedMaterial.mainTextureScale = new Vector2((frameRight - frameLeft) / tileSheetPixelWidth, (frameBottom - frameTop) / tileSheetPixelWidth);
	}
}
