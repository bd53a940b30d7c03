using UnityEngine;

public class EditorTile : MonoBehaviour {
	
	/// <summary>
	/// -1 means no tile id has been set.
	/// </summary>
	protected int mTileID = -1;
	
	/// <summary>
	/// Private constructor; Unity still creates it as a component.
	/// </summary>
	private EditorTile()
	{
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public int GetTileID()
	{
		return mTileID;
	}
	
	public void SetTileID(int tID)
	{
		mTileID = tID;
	}
}
