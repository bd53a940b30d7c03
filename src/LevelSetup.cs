/*
 * Builds a level from a comma-separated text grid of tile numbers. LoadMap loads the location's
 * textures, GetLevel parses the grid into levelMap, and the grid is cut into eight segments that
 * LoadMapSegment walks cell by cell. Plain cells become textured quads through AddTile, and
 * BuildMesh turns each segment's collected vertices, UVs and triangles into its own mesh object.
 * Special tile numbers also spawn prefabs, which are recorded in GlobalSettings lists, tokenHash,
 * checkPoints and finishPoints. Initialise must run before LoadMap, because it creates the point
 * lists and clears the global mover lists.
 */
using UnityEngine;
using System.Collections;
using System;

public class LevelSetup : MonoBehaviour {
	
	public Transform[] tileList;
	/// <summary>
	/// Prefab cloned for each collect-token cell; the clone is stored in tokenHash under its cell
	/// key.
	/// </summary>
	public Transform tokenLIFE;
	public Shader fastShader;
	
	/// <summary>
	/// Prefabs cloned with Instantiate when matching tile numbers are met. Which one a cell uses
	/// depends on both the tile number and the location number.
	/// </summary>
	public Transform         shroomMaster;
	public Transform			boulderMaster;
	public Transform			skullBoulderMaster;
	public Transform  			carMaster;
	public Transform			wheelMaster;
	public Transform			scooterMaster;
	public Transform			birdMaster;
	public Transform			flamingBarrelMaster;
	public Transform			buggyMaster;
	public Transform			arrowMaster;
	public Transform			starMaster;
	public Transform			pitchForkMaster;
	public Transform			ghoulMaster;
	
	/// <summary>
	/// Car colours: at location 2 the colour cycles through these three by carCount % 3, and at
	/// location 3 every car is black.
	/// </summary>
	public Material 		carRedMaterial;
	public Material 		carBlackMaterial;
    public Material 		carBlueMaterial;
	
	/// <summary>
	/// Token and star instances keyed by "column_row", for example "12_3" for column 12, row 3.
	/// LoadMap rebuilds it, and Hashtable.Add throws ArgumentException on a repeated key.
	/// </summary>
	public Hashtable 		tokenHash 				= new Hashtable();
	/// <summary>
	/// Tile grid indexed [row, column]. Its lengths set tilesHigh and tilesWide, and a zero entry
	/// is an empty cell that gets no quad.
	/// </summary>
	public int[,] 			levelMap;
	/// <summary>
	/// Geometry for the segment being built: four vertices and four UVs per quad, and six triangle
	/// indices per quad. LoadMapSegment replaces these lists at its start, so each segment's mesh
	/// holds only its own tiles.
	/// </summary>
	private ArrayList 		verts;
	private ArrayList 		uvs;
	private ArrayList 		tris;
	/// <summary>
	/// Index of the next quad's first vertex in verts. Triangle indices are offsets from it, so it
	/// restarts at 0 with each segment.
	/// </summary>
	private int  			vertCount;
	private GameObject 		meshObject;
	public  Material 		tileMaterial;
	public  Material 		backgroundMaterial;
	/// <summary>
	/// Always true. When false, the per-level global lists keep their old
	/// contents and spawned movers are skipped, but tiles are still drawn.
	/// </summary>
	private bool 			addMovingObjects 	= true;
	/// <summary>
	/// Grid cells of checkpoint and finish tiles, stored as Vector2 (column, row). LoadMap clears
	/// and refills them.
	/// </summary>
	public ArrayList 		checkPoints;
	public ArrayList 		finishPoints;
	/// <summary>
	/// Counts spawned cars and drives the car colour choice.
	/// </summary>
	public int 				carCount;
	
	/// <summary>
	/// World size of one grid cell, copied from GlobalSettings in LoadMap.
	/// </summary>
	public float 			tileWidth;
	public float 			tileHeight;
	/// <summary>
	/// Grows by four on each AddTile call and is not reset in this class.
	/// </summary>
	float 					debugVertCount;
	/// <summary>
	/// Location number as text. LoadMap sets it and LoadMapSegment parses it back; before LoadMap
	/// has set it, int.Parse throws FormatException.
	/// </summary>
	string 					locationNumber = string.Empty;
	
	/// <summary>
	/// Grid column and row counts, taken from levelMap in LoadMap.
	/// </summary>
	int tilesWide;
	int tilesHigh;
	
	
	// Use this for initialization
	void Start () 
	{
		// Must run before LoadMap, which clears the checkPoints and finishPoints lists created
		// here.
		Initialise();
	}
	
	void Update()
	{
	}
	
	/// <summary>
	/// Resets per-level state. It clears the global mover lists, gives new 50-slot wheel arrays,
	/// reallocates the geometry lists and replaces the MapMesh holder. The instances listed in the
	/// cleared lists are not destroyed here.
	/// </summary>
	public void Initialise()
	{
		if(addMovingObjects == true)
		{
			GlobalSettings.shroomList.Clear();
			GlobalSettings.boulderList.Clear();
			GlobalSettings.pitchForkList.Clear();
			GlobalSettings.ghoulList.Clear();
			GlobalSettings.flamingBarrelList.Clear();
			// Fixed at 50 slots and indexed by boulderCount-1 in LoadMapSegment. A level with
			// more than 50 counted movers, taken up to and including the last car, throws
			// IndexOutOfRangeException.
			GlobalSettings.lhsWheelList = new Transform[50];
			GlobalSettings.rhsWheelList = new Transform[50];
			GlobalSettings.boulderStartPositions.Clear();
		}
		
		// These capacities are only starting sizes, because LoadMapSegment swaps in fresh lists
		// for every segment.
		verts 			= new ArrayList(10000);
		uvs 			= new ArrayList(10000);
		tris 			= new ArrayList(20000);
		vertCount 		= 0;
		
		// Destroying the earlier holder means a repeated Initialise leaves just one MapMesh object
		// from these calls.
		if(meshObject != null)
		{
			Destroy(meshObject);
		}
		meshObject 			= new GameObject("MapMesh");
		
		checkPoints 	= new ArrayList();
		finishPoints 	= new ArrayList();
	}
	
	/// <summary>
	/// Appends one quad for a cell. The corners go clockwise starting from pos as the top-left,
	/// with y decreasing downward. The tile number selects a cell of an atlas with 11 cells per
	/// row, so tile 25 maps to column 3, row 2.
	/// </summary>
	public void AddTile(Vector3 pos, float width, float height, int tileIndex)
	{
		int  tilesPerSq = 11;
		verts.Add(pos);
		verts.Add(pos + new Vector3(width,0,0));
		verts.Add(pos + new Vector3(width,-height,0));
		verts.Add(pos + new Vector3(0,-height,0));
		debugVertCount += 4;
		// x and y are the atlas column and row. The integer division runs before the conversion to
		// float, so y is a whole row number.
		float x = tileIndex % tilesPerSq;
		float y = tileIndex/tilesPerSq;
		
		// Each atlas cell spans 1/11.130435 of the texture, so the 11 columns cover about 0.988 of
		// its width from the left edge. Rows count down from the top, with V = 1 - row/11.130435.
		float textTilesPerSq = 11.130435f;
		
		// Each UV edge is pulled inward by this fraction of a cell, so the quad samples slightly
		// inside its atlas cell. iPad-aspect screens use a smaller inset.
		float correction = 0.00685f;
		
		if(GlobalSettings.IsIpadAspect())
		{
			correction = 0.003f;
		}
		
		// Worked example for tile 25 on a non-iPad screen: U runs from 3.00685/11.130435 ≈ 0.2702
		// to 3.99315/11.130435 ≈ 0.3588, and the top V is 1 - 2.00685/11.130435 ≈ 0.8197.
		uvs.Add(new Vector2((x + correction)/textTilesPerSq, 1-(y + correction)/textTilesPerSq));
		uvs.Add(new Vector2((x + 1f - correction)/textTilesPerSq,1-(y + correction)/textTilesPerSq));
		uvs.Add(new Vector2((x + 1f - correction)/textTilesPerSq,1-(y + 1f - correction)/textTilesPerSq));
		uvs.Add(new Vector2((x + correction)/textTilesPerSq,1-(y + 1f - correction)/textTilesPerSq));
		
		// The two triangles, (0,1,2) and (2,3,0), share the diagonal from top-left to
		// bottom-right. Both wind clockwise seen from the negative-z side, which Unity renders as
		// the front face for a camera looking along +z.
		tris.Add(vertCount);
		tris.Add(vertCount + 1);
		tris.Add(vertCount + 2);
		tris.Add(vertCount + 2);
		tris.Add(vertCount + 3);
		tris.Add(vertCount);
		// Advancing by four keeps the next quad's indices pointing at its own four vertices.
		vertCount += 4;
	}
	
	/// <summary>
	/// Creates a new object on each call to hold the current segment's geometry. The settings are
	/// written to the shared material and its texture, so every renderer using tileMaterial gets
	/// bilinear filtering, no anisotropy and fastShader. If LoadMap left the tile texture null, the
	/// mainTexture access throws.
	/// </summary>
	private void BuildMesh()
	{
		meshObject = new GameObject();
		meshObject.AddComponent(typeof(MeshRenderer));
        meshObject.renderer.sharedMaterial = tileMaterial;
		meshObject.renderer.sharedMaterial.mainTexture.filterMode = FilterMode.Bilinear;
		meshObject.renderer.sharedMaterial.mainTexture.anisoLevel = 0;
		
        meshObject.renderer.sharedMaterial.shader = fastShader;
		
		MeshFilter filter 	= meshObject.AddComponent(typeof(MeshFilter)) as MeshFilter;
		Mesh mesh 				= new Mesh();
		filter.mesh 		= mesh;
		// Vertices are assigned before triangles, because Unity rejects triangle indices beyond
		// the mesh's current vertex count.
		mesh.vertices			= ArrayListToVector3(verts);
		mesh.uv				= ArrayListToVector2(uvs);
		mesh.triangles			= ArrayListToInt(tris);
		mesh.RecalculateNormals();
	}
	
	/// <summary>
	/// Unboxes each element in order, so an element of any other type throws InvalidCastException.
	/// </summary>
	private int [] ArrayListToInt(ArrayList targetList)
	{
		int[] newArray = new int[targetList.Count];
		for(int index = 0; index < targetList.Count; index ++)
		{
			newArray[index] = (int)targetList[index];
		}
		
		return newArray;
	}
	
	/// <summary>
	/// The same unboxing copy, for the UV list.
	/// </summary>
	private Vector2 [] ArrayListToVector2(ArrayList targetList)
	{
		Vector2[] newArray = new Vector2[targetList.Count];
		for(int index = 0; index < targetList.Count; index ++)
		{
			newArray[index] = (Vector2)targetList[index];
		}
		
		return newArray;
	}
	
	/// <summary>
	/// The same unboxing copy, for the vertex list.
	/// </summary>
	private Vector3[] ArrayListToVector3(ArrayList targetList)
	{
		Vector3 [] newArray = new Vector3[targetList.Count];
		for(int index = 0; index < targetList.Count; index ++)
		{
			newArray[index] = (Vector3)targetList[index];
		}
		
		return newArray;
	}
	
	/// <summary>
	/// Loads the textures and grid for the current global location and level, then builds the map
	/// as a 4-by-2 grid of segments. The segments are built left to right within a row, top row
	/// first. Initialise must have run first, since checkPoints and finishPoints are cleared here.
	/// </summary>
	public void LoadMap()	
	{
		locationNumber = string.Empty + GlobalSettings.levelSelectCurrentLocationNumber;
		
			
		// The Resources paths are location<N>_tiles and location<N>_background. A missing asset
		// gives a null texture.
		tileMaterial.mainTexture 		= (Texture)Resources.Load("location"+locationNumber+"_tiles", typeof(Texture));
		backgroundMaterial.mainTexture 	= (Texture)Resources.Load("location"+locationNumber+"_background", typeof(Texture));
		
		checkPoints.Clear();
		finishPoints.Clear();
		
		tokenHash.Clear();
		tokenHash 			= new Hashtable();
		tileWidth   		= GlobalSettings.tileWidth;
		tileHeight  		= GlobalSettings.tileHeight;
		levelMap 			= GetLevel(GlobalSettings.levelSelectCurrentLocationNumber, GlobalSettings.levelSelectCurrentLevelNumber);
		tilesWide 			= levelMap.GetLength(1);
		tilesHigh			= levelMap.GetLength(0);
		
		// Segment sizes use integer division. For example, a 100-by-20 grid gives segments of 25
		// columns and 10 rows, and the segment at row 1, column 2 covers columns 50–74 and rows
		// 10–19.
		int divideWide 		= 4;
		int divideHigh 		= 2;
		int lengthWide 		= tilesWide/divideWide;
		int lengthHigh 		= tilesHigh/divideHigh;
		for(int segmentRow = 0; segmentRow < divideHigh; segmentRow ++)
		{
			for(int segmentColumn = 0; segmentColumn < divideWide; segmentColumn ++)
			{
				int startWide = lengthWide * segmentColumn;
				int endWide   = startWide + lengthWide;
				
				int startHigh = lengthHigh * segmentRow;
				int endHigh   = startHigh + lengthHigh;
				// Each call can create its own mesh object, so one level yields up to eight.
				LoadMapSegment(startWide, startHigh, endWide, endHigh);
			}
		}
	}
	
	/// <summary>
	/// Walks the half-open cell range [tileXStart, tileXEnd) by [tileYStart, tileYEnd), one row at
	/// a time. Ordinary non-zero cells become quads. Listed special cells go on to spawning code,
	/// which may draw the cell, draw a replacement tile, or draw nothing. It needs levelMap,
	/// tileWidth, tileHeight and locationNumber, all set by LoadMap.
	/// </summary>
	public void LoadMapSegment(int tileXStart, int tileYStart, int tileXEnd, int tileYEnd)
	{
		vertCount 						= 0;
		
		int tileNum 					= 0;
		Vector3 tilePos 				= new Vector3(0f,0f,0f);
		Vector3 tileOrigin 				= new Vector3(0f,0f,0f);
		Vector3 tempBoulderTile			= new Vector3(0f,0f,0f);
		
		verts 							= new ArrayList();
		uvs 							= new ArrayList();
		tris 							= new ArrayList();
		// Starting from the global list's size makes boulderCount - 1 equal the index that each
		// new counted mover takes in boulderList. This lines the wheel arrays up with boulderList.
		int boulderCount 				= GlobalSettings.boulderList.Count;
		
		// Stays true when the segment has only zero cells, and then no mesh object is created for
		// it.
		bool justRender					= true;
		for(int cntY = tileYStart; cntY < tileYEnd; cntY ++)
		{
			for(int cntX = tileXStart; cntX < tileXEnd; cntX ++)
			{
				tileNum 				= levelMap[cntY,cntX];
				
				// The cell's centre lands at (cntX * tileWidth, -cntY * tileHeight), and tilePos
				// is the quad's top-left corner. With width and height 1, cell (3, 2) gives
				// tilePos (2.5, -1.5).
				tilePos.x				= tileOrigin.x + (cntX * tileWidth);
				tilePos.y 				= tileOrigin.y - (cntY*tileHeight);
				tilePos.x 				-= tileWidth/2;
				tilePos.y 				+= tileHeight/2;
				
				if(tileNum > 0)
				{
					justRender 			= false;
					// Finish and checkpoint cells are recorded here and then handled like any
					// other tile number.
					if(tileNum == GlobalSettings.finishTileID)
					{
						finishPoints.Add(new Vector2(cntX, cntY));
					}else if(tileNum == GlobalSettings.checkpointTileID1 || tileNum == GlobalSettings.checkpointTileID2)
					{
						checkPoints.Add(new Vector2(cntX, cntY));
					}
					
					// Parsed for every non-zero cell; throws FormatException if LoadMap has not
					// set locationNumber.
					int thisLocationNumber = int.Parse(locationNumber);

					// Cells matching this list go on to the spawn code. Some entries count only at
					// certain locations, so a bird tile at location 1 or 4 is drawn as a plain
					// tile. Every other non-zero cell is drawn and the loop moves on.
					if((tileNum == GlobalSettings.collectTokenID)
					|| (tileNum == GlobalSettings.arrowBoostID)
					|| (tileNum == GlobalSettings.starTokenID)
					|| (tileNum == GlobalSettings.boulderTerrainSlowID)
					|| (tileNum == GlobalSettings.boulderTerrain1ID)
					|| ((tileNum == GlobalSettings.campFireID) 		 && (thisLocationNumber == 1))
					|| ((tileNum == GlobalSettings.pitchForkID) 	 && (thisLocationNumber == 4))
					|| ((tileNum == GlobalSettings.ghoulID) 		 && (thisLocationNumber == 4))
					|| ((tileNum == GlobalSettings.birdTileID) 		 && (thisLocationNumber != 4) && (thisLocationNumber != 1))
					|| (tileNum == GlobalSettings.flamingBarrelID)
					|| (tileNum == GlobalSettings.boulderTerrain2ID)
					|| ((tileNum == GlobalSettings.flamingPipeID) && (thisLocationNumber == 3)))
					{
						// do nothing
					}else
					{
						AddTile(tilePos, tileWidth, tileHeight, tileNum);
						continue;
					}

					// tempBoulderTile is the bottom-centre of the cell, (3, -2.5) for cell (3, 2)
					// with unit size. Token, star and mover positions start from this point.
					Transform boulderInstanceMasterLocal = boulderMaster;
					tempBoulderTile = tilePos;
					tempBoulderTile.x += tileWidth/2f;
					tempBoulderTile.y -= tileHeight;
					
					// A pipe at location 3 and a campfire at location 1 both spawn
					// flamingBarrelMaster and keep their own tile drawn. They differ only in
					// offset and z.
					if((tileNum == GlobalSettings.flamingPipeID) && (thisLocationNumber == 3))
					{
						if(addMovingObjects == true)
				    	{
							Vector3 tempBoulderPosSpawnLocal = tilePos;
							tempBoulderPosSpawnLocal.x += tileWidth/2f;
							tempBoulderPosSpawnLocal.y -= tileWidth/80f;
							tempBoulderPosSpawnLocal.z = -0.92f;
							GlobalSettings.flamingBarrelList.Add((Transform)Instantiate(flamingBarrelMaster,tempBoulderPosSpawnLocal,flamingBarrelMaster.rotation));
						}
						AddTile(tilePos, tileWidth, tileHeight, tileNum);
					}else if((tileNum == GlobalSettings.campFireID) && (thisLocationNumber == 1))
					{
						if(addMovingObjects == true)
				    	{
							Vector3 tempBoulderPosSpawnLocal = tilePos;
							tempBoulderPosSpawnLocal.x += tileWidth/2f;
							tempBoulderPosSpawnLocal.y -= tileWidth/7f;
							tempBoulderPosSpawnLocal.z = 0.2f;
							GlobalSettings.flamingBarrelList.Add((Transform)Instantiate(flamingBarrelMaster,tempBoulderPosSpawnLocal,flamingBarrelMaster.rotation));
						}
						AddTile(tilePos, tileWidth, tileHeight, tileNum);
					}
					
					// A ghoul tile spawns a ghoul but adds no quad, so the cell shows no tile.
					if(tileNum == GlobalSettings.ghoulID && (thisLocationNumber == 4) && (addMovingObjects == true))
					{
						Vector3 tempBoulderPosSpawnLocal = tilePos;
						tempBoulderPosSpawnLocal.x += tileWidth/2f;
						tempBoulderPosSpawnLocal.y -= tileWidth/2f;
						GlobalSettings.ghoulList.Add((Transform)Instantiate(ghoulMaster,tempBoulderPosSpawnLocal,ghoulMaster.rotation));

					}
					
					// Arrow instances are not kept in any list, and the arrow cell gets no quad.
					if(tileNum == GlobalSettings.arrowBoostID)
					{
						Vector3 tempBoulderPosSpawnLocal = tilePos;
						tempBoulderPosSpawnLocal.x += tileWidth/1.75f;
						tempBoulderPosSpawnLocal.y -= tileWidth;
						tempBoulderPosSpawnLocal.z = 0.01f;
						
						Instantiate(arrowMaster,tempBoulderPosSpawnLocal,arrowMaster.rotation);
					}
				   	
				   	// Star and collect-token cells place their instance at the bottom-centre point
				   	// and share tokenHash, so an instance can be looked up by its cell.
				   	if(tileNum == GlobalSettings.starTokenID)
				   	{
				   		tokenHash.Add(cntX + "_" + cntY,(Transform)Instantiate(starMaster,tempBoulderTile,starMaster.rotation));
				   	}
				   	
				   	if(tileNum == GlobalSettings.pitchForkID && (thisLocationNumber == 4))
				   	{
						if(addMovingObjects == true)
				    	{
							Vector3 tempBoulderPosSpawnLocal = tilePos;
							tempBoulderPosSpawnLocal.x += tileWidth/2f;
							tempBoulderPosSpawnLocal.y -= tileWidth/2f;
							GlobalSettings.pitchForkList.Add((Transform)Instantiate(pitchForkMaster,tempBoulderPosSpawnLocal,pitchForkMaster.rotation));
						
				    	}
				   		AddTile(tilePos, tileWidth, tileHeight, tileNum);
				   	}
				   	
				   	// From here an else-if chain picks at most one of: collect token, flaming
				   	// barrel by location, bird, slow terrain boulder, terrain boulder 1 or terrain
				   	// boulder 2.
				   	if(tileNum == GlobalSettings.collectTokenID)
				   	{
						boulderInstanceMasterLocal = tokenLIFE;
				   		tokenHash.Add(cntX + "_" + cntY, (Transform)Instantiate(boulderInstanceMasterLocal,tempBoulderTile,boulderInstanceMasterLocal.rotation));
				   	}else
					if((tileNum == GlobalSettings.flamingBarrelID) && (thisLocationNumber == 4))
					{
						if(addMovingObjects == true)
				    	{
							Vector3 tempBoulderPosSpawnLocal = tilePos;
							tempBoulderPosSpawnLocal.x += tileWidth/2.1f;
							tempBoulderPosSpawnLocal.y = tempBoulderPosSpawnLocal.y;
							tempBoulderPosSpawnLocal.z = -0.92f;
							GlobalSettings.flamingBarrelList.Add((Transform)Instantiate(flamingBarrelMaster,tempBoulderPosSpawnLocal,flamingBarrelMaster.rotation));
				    	}
				   		AddTile(tilePos, tileWidth, tileHeight, tileNum);
					}else
					if((tileNum == GlobalSettings.flamingBarrelID) && (thisLocationNumber == 3))
					{
						if(addMovingObjects == true)
				    	{
							Vector3 tempBoulderPosSpawnLocal = tilePos;
							tempBoulderPosSpawnLocal.x += tileWidth/2.15f;
							tempBoulderPosSpawnLocal.y += tileWidth/115f;
							tempBoulderPosSpawnLocal.z = -0.92f;
							GlobalSettings.flamingBarrelList.Add((Transform)Instantiate(flamingBarrelMaster,tempBoulderPosSpawnLocal,flamingBarrelMaster.rotation));
				    	}
				   		AddTile(tilePos, tileWidth, tileHeight, tileNum);
					}else
					if((tileNum == GlobalSettings.flamingBarrelID))
					{
						if(addMovingObjects == true)
				    	{
							Vector3 tempBoulderPosSpawnLocal = tilePos;
							tempBoulderPosSpawnLocal.x += tileWidth/2.15f;
							tempBoulderPosSpawnLocal.y += tileWidth/55f;
							tempBoulderPosSpawnLocal.z = -0.92f;
							GlobalSettings.flamingBarrelList.Add((Transform)Instantiate(flamingBarrelMaster,tempBoulderPosSpawnLocal,flamingBarrelMaster.rotation));
				    	}
				   		AddTile(tilePos, tileWidth, tileHeight, tileNum);
					}else
				   	if(tileNum == GlobalSettings.birdTileID)
				   	{
				   		// boulderCount counts birds, slow boulders and both terrain boulders,
				   		// going on from the earlier segments' movers in boulderList. It is used
				   		// as the wheel-array index for cars.
				   		boulderCount ++;
						// At locations other than 2 and 3, a bird tile keeps boulderMaster and the
						// unraised bottom-centre point.
						if(thisLocationNumber == 2)
						{
							boulderInstanceMasterLocal = birdMaster;
							tempBoulderTile.y += tileHeight/1.6f;
						}else
						if(thisLocationNumber == 3)
						{
							boulderInstanceMasterLocal = birdMaster;
							tempBoulderTile.y += tileHeight/1.6f;
						}
						
						// Movers are cloned at the prefab's own position and then moved to the
						// spawn point at z -0.6. boulderStartPositions gets the same index as
						// boulderList. No quad is added for a bird cell.
						if(addMovingObjects == true)
				    	{
							Transform tempBoulderInst = (Transform)Instantiate(boulderInstanceMasterLocal,boulderInstanceMasterLocal.position,boulderInstanceMasterLocal.rotation);
							Vector3 tempBoulderPosSpawnLocal = new Vector3(tempBoulderTile.x, tempBoulderTile.y,-0.6f);
							tempBoulderInst.position = tempBoulderPosSpawnLocal;
							GlobalSettings.boulderList.Add(tempBoulderInst);
							GlobalSettings.boulderStartPositions.Add(tempBoulderInst.position);
							
							//add tags for cars, boulders, birds
							if(thisLocationNumber == 1)
							{
								tempBoulderInst.tag = "bird";
							}else
							if(thisLocationNumber == 2)
							{
								tempBoulderInst.tag = "bird";
							}else
							if(thisLocationNumber == 3)
							{
								tempBoulderInst.tag = "bird";
							}
							
					   	}
				   	}else
				   	if(tileNum == GlobalSettings.boulderTerrainSlowID)
				   	{
				   		// A slow mover uses a prefab and height chosen per location, sets isSlow
				   		// on its component, and draws boulderTerrain1ReplacementID in place of the
				   		// cell. At a location outside 1–4 it keeps boulderMaster, with no raise
				   		// and no isSlow.
				   		boulderCount ++;
						 
						if(thisLocationNumber == 1)
						{
							boulderInstanceMasterLocal = boulderMaster;
							tempBoulderTile.y += tileHeight/1.6f;
						}else
						if(thisLocationNumber == 2)
						{
							boulderInstanceMasterLocal = scooterMaster;
							tempBoulderTile.y += tileHeight/1.3f;
						}else
						if(thisLocationNumber == 3)
						{
							boulderInstanceMasterLocal = buggyMaster;
							tempBoulderTile.y += tileHeight/1.29f;
						}else
						if(thisLocationNumber == 4)
						{
							boulderInstanceMasterLocal = skullBoulderMaster;
							tempBoulderTile.y += tileHeight/1.6f;
						}
						
						if(addMovingObjects == true)
				    	{
							Transform tempBoulderInst = (Transform)Instantiate(boulderInstanceMasterLocal,boulderInstanceMasterLocal.position,boulderInstanceMasterLocal.rotation);
							Vector3 tempBoulderPosSpawnLocal = new Vector3(tempBoulderTile.x, tempBoulderTile.y,-0.6f);
							tempBoulderInst.position = tempBoulderPosSpawnLocal;
							GlobalSettings.boulderList.Add(tempBoulderInst);
							GlobalSettings.boulderStartPositions.Add(tempBoulderInst.position);
							
							if(thisLocationNumber == 1)
							{
								// GetComponent returns null when the prefab lacks that component,
								// and the isSlow write then throws NullReferenceException.
								Boulder tempBoulderInstBoulder = (Boulder)(tempBoulderInst.GetComponent(typeof(Boulder)));
							   	tempBoulderInstBoulder.isSlow = true;
							}else
							if(thisLocationNumber == 2)
							{
								Scooter tempBoulderInstScooter = (Scooter)(tempBoulderInst.GetComponent(typeof(Scooter)));
							   	tempBoulderInstScooter.isSlow = true;
							}else
							if(thisLocationNumber == 3)
							{
								Buggy tempBoulderInstBuggy = (Buggy)(tempBoulderInst.GetComponent(typeof(Buggy)));
								tempBoulderInstBuggy.isSlow = true;
							}else
							if(thisLocationNumber == 4)
							{
								Boulder tempBoulderInstBoulder = (Boulder)(tempBoulderInst.GetComponent(typeof(Boulder)));
								tempBoulderInstBoulder.isSlow = true;
							}
							
					   	}
				   	
						// The cell is drawn with the replacement tile number instead of its own.
						AddTile(tilePos, tileWidth, tileHeight, GlobalSettings.boulderTerrain1ReplacementID);
				   	}else
				   	if(tileNum == GlobalSettings.boulderTerrain1ID)
				   	{
				   		// Works like the slow case without setting isSlow, and with a lower raise
				   		// for buggies at location 3 (tileHeight / 2.3).
				   		boulderCount ++;
						 
						if(thisLocationNumber == 1)
						{
							boulderInstanceMasterLocal = boulderMaster;
							tempBoulderTile.y += tileHeight/1.6f;
						}else
						if(thisLocationNumber == 2)
						{
							boulderInstanceMasterLocal = scooterMaster;
							tempBoulderTile.y += tileHeight/1.3f;
						}else
						if(thisLocationNumber == 3)
						{
							boulderInstanceMasterLocal = buggyMaster;
							tempBoulderTile.y += tileHeight/2.3f;
						}else
						if(thisLocationNumber == 4)
						{
							boulderInstanceMasterLocal = skullBoulderMaster;
							tempBoulderTile.y += tileHeight/1.6f;
						}

						
						if(addMovingObjects == true)
				    	{
							Transform tempBoulderInst = (Transform)Instantiate(boulderInstanceMasterLocal,boulderInstanceMasterLocal.position,boulderInstanceMasterLocal.rotation);
							Vector3 tempBoulderPosSpawnLocal = new Vector3(tempBoulderTile.x, tempBoulderTile.y,-0.6f);
							tempBoulderInst.position = tempBoulderPosSpawnLocal;
							GlobalSettings.boulderList.Add(tempBoulderInst);
							GlobalSettings.boulderStartPositions.Add(tempBoulderInst.position);
							
					   	}
					   	
					   	AddTile(tilePos, tileWidth, tileHeight, GlobalSettings.boulderTerrain1ReplacementID);
				   	}else
				   	if(tileNum == GlobalSettings.boulderTerrain2ID)
				   	{
				   		// Locations 2 and 3 place cars tagged "car", and locations 1 and 4 place
				   		// movers tagged "boulder". Each car's two wheels are stored at
				   		// boulderCount - 1 in the wheel arrays, matching the car's index in
				   		// boulderList, so the slots of non-car movers stay null.
				   		boulderCount ++;
						if(thisLocationNumber == 1)
						{
							boulderInstanceMasterLocal = boulderMaster;
							tempBoulderTile.y += tileHeight/1.6f;
						}else
						if(thisLocationNumber == 2)
						{
							boulderInstanceMasterLocal = carMaster;
							// carCount is never reset here, so car colours cycle across
							// segments and reloads. For example, the first car after a start at 0
							// has count 1 and gets red.
							carCount ++;
							tempBoulderTile.y += tileHeight/1.37f;
						}else
						if(thisLocationNumber == 3)
						{
							boulderInstanceMasterLocal = carMaster;
							carCount ++;
							tempBoulderTile.y += tileHeight/1.37f;
						}else
						if(thisLocationNumber == 4)
						{
							boulderInstanceMasterLocal = skullBoulderMaster;
							tempBoulderTile.y += tileHeight/1.6f;
						}

						
						if(addMovingObjects == true)
				    	{
							Transform tempBoulderInst = (Transform)Instantiate(boulderInstanceMasterLocal,boulderInstanceMasterLocal.position,boulderInstanceMasterLocal.rotation);
							Vector3 tempBoulderPosSpawnLocal = new Vector3(tempBoulderTile.x, tempBoulderTile.y,-0.6f);
							tempBoulderInst.position = tempBoulderPosSpawnLocal;
							
							//add tags for cars, boulders, birds
							if(thisLocationNumber == 1)
							{
								tempBoulderInst.tag = "boulder";
							}else
							if(thisLocationNumber == 2)
							{
								tempBoulderInst.tag = "car";
							}else
							if(thisLocationNumber == 3)
							{
								tempBoulderInst.tag = "car";
							}else
							if(thisLocationNumber == 4)
							{
								tempBoulderInst.tag = "boulder";
							}
							
							
							GlobalSettings.boulderList.Add(tempBoulderInst);
							GlobalSettings.boulderStartPositions.Add(tempBoulderInst.position);
							
							if(thisLocationNumber == 2)
							{
								// Colour cycle: a carCount % 3 of 1 gives red, 2 gives blue and 0
								// gives black. Starting from 0, the second and third cars are blue
								// and black.
								if(carCount % 3 == 0)
								{
									tempBoulderInst.renderer.material = carBlackMaterial;
								}else if(carCount % 3 == 1)
								{
									tempBoulderInst.renderer.material = carRedMaterial;
								}else if(carCount % 3 == 2)
								{
									tempBoulderInst.renderer.material = carBlueMaterial;
								}
								
								// Wheels are cloned at the wheel prefab's position. They are also
								// handed to the Car component at location 2 but not at location 3.
								Transform tempLhsWheel = (Transform)Instantiate(wheelMaster,wheelMaster.position,wheelMaster.rotation);
								Transform tempRhsWheel = (Transform)Instantiate(wheelMaster,wheelMaster.position,wheelMaster.rotation);
								
								Car tempCarInstCar 		= (Car)(tempBoulderInst.GetComponent(typeof(Car)));
							   	tempCarInstCar.lhsWheel = tempLhsWheel;
							   	tempCarInstCar.rhsWheel = tempRhsWheel;
							   	
							   	GlobalSettings.lhsWheelList[boulderCount-1] = tempLhsWheel;
							   	GlobalSettings.rhsWheelList[boulderCount-1] = tempRhsWheel;
							   	
							}else if(thisLocationNumber == 3)
							{
								
								tempBoulderInst.renderer.material = carBlackMaterial;
								
								Transform tempLhsWheel = (Transform)Instantiate(wheelMaster,wheelMaster.position,wheelMaster.rotation);
								Transform tempRhsWheel = (Transform)Instantiate(wheelMaster,wheelMaster.position,wheelMaster.rotation);
								
								
								
								GlobalSettings.lhsWheelList[boulderCount-1] = tempLhsWheel;
							   	GlobalSettings.rhsWheelList[boulderCount-1] = tempRhsWheel;
								
							}
							
					   	}
					   	
					   	AddTile(tilePos, tileWidth, tileHeight, GlobalSettings.boulderTerrain2ReplacementID);
				   	}
				}
			}
		}
		
		
		if(justRender == false)
		{
			BuildMesh();
		}
	}
	
	/// <summary>
	/// Reads a level's tile grid from a Resources text asset, or from
	/// GlobalSettings.currentCustomLevel when that is enabled and not blank. Lines are split on
	/// '\n' and trimmed, so '\r\n' endings also work, and the rows end at the first blank line.
	/// Each row holds comma-separated integers, so "0,5,3" becomes three columns.
	/// </summary>
	public int[,] GetLevel(int locationNumber, int levelNumber)
	{
		int[,] 			returnLevel 			= null;
		string 			tempLoadLocation 		= string.Empty;
		
		// Level 0 becomes level 1. In level-select mode the global level and location numbers are
		// also reset to 1.
		if(levelNumber == 0)
		{
			if(GlobalSettings.levelSelectMode == true)
			{
				GlobalSettings.levelSelectCurrentLevelNumber = 1;
				GlobalSettings.levelSelectCurrentLocationNumber = 1;
				levelNumber = 1;
			}else
			{
				levelNumber = 1;
			}
		}
		
		if(GlobalSettings.raceMode == false)
		{
			// Paths look like Levels/Location2/Level3, or RaceLevels/Level3 in race mode.
			tempLoadLocation 	= "Levels/Location" + locationNumber + "/Level";
		}else
		{
			tempLoadLocation 	= "RaceLevels/Level";
		}
		
		// The asset is read before the custom-level check, so it must exist even when a custom
		// level replaces its text. A missing asset makes the .text access throw
		// NullReferenceException.
		TextAsset 		txtAssetLevel 		= (TextAsset)Resources.Load(tempLoadLocation+levelNumber, typeof(TextAsset));
		string 			levelString 		= txtAssetLevel.text;
		
		if(GlobalSettings.useCustomLevel == true)
		{
			if(GlobalSettings.currentCustomLevel.Trim().Equals(string.Empty) == false)
			{
				levelString = GlobalSettings.currentCustomLevel;
			}
		}
		
		string[] 		levelSplitRows 		= levelString.Split("\n"[0]);
		
		int 			countRows 			= 0;
		
		//loop over loaded rows
		for(int cnt = 0; cnt < levelSplitRows.Length; cnt ++)
		{
			
			//trim the empty spaces
			string 		tempActiveRow 		= levelSplitRows[cnt].Trim();
			
			//if the loaded row is empty and we are at the end of a level, end this level
			if(tempActiveRow.Equals(string.Empty))
			{
				// Rows after the first blank line are ignored. An empty or blank text gives zero
				// rows, so null is returned and LoadMap's GetLength call throws.
				break;
			}else
			//found a line, add +1 to our row index
			{
				countRows ++;
			}
		}
		
		//2 variables ni order to support the sizes of the loaded level (row wise array) - no hardcoding static sizes
		bool 			allocatedArray 		= false;
		int 			rowWiseLength 		= 0;
		int 			rowWiseCount 		= 0;
		
		//loop over all the rows found in our asssets text file level
		for(int cnt = 0; cnt < countRows; cnt ++)
		{
			//trim the empty spaces
			string 		tempActiveRow 		= levelSplitRows[cnt].Trim();
			
			//split by commas
			string[] 	tempActiveRowCols 	= tempActiveRow.Split(","[0]);
				
			// The first row fixes the column count. A later row with more values throws
			// IndexOutOfRangeException, and a shorter one leaves its missing cells at 0.
			if(allocatedArray == false)
			{
				//set the array sizes up the first time we our row size has not been set			
				rowWiseLength 				= tempActiveRowCols.Length;
				rowWiseCount 				= countRows;
				returnLevel 				= new int[rowWiseCount,rowWiseLength];
				allocatedArray 				= true;
			}
			
			//column loop to store this columns data
			for(int cntb = 0; cntb < tempActiveRowCols.Length; cntb ++)
			{
				//trim the empty spaces and parse to get the integer value, store in our array - append rows, loop columns
				returnLevel[cnt,cntb] = int.Parse(tempActiveRowCols[cntb].Trim());
			}
		}
		
		return returnLevel;
	}
	
}
