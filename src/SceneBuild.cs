/*
 * Builds a course scene at runtime and starts the round once every part has loaded. loadData names
 * the terrain and detail assets from the scene indexes, fills the texture and audio tables and
 * runs downloadData, which hands over to rebuildScene. rebuildTerrain and rebuildDetail then run
 * side by side, and rebuildDetail starts one rebuildSingleDetail per object group, which places
 * the group's instances and, off HTC, merges their meshes. Each of these raises a flag, and Update
 * waits for all of them before it reapplies textures, places start, goal and map through
 * positionSet, and calls ct_game.gameStart. During play setVisible rebuilds merged meshes to leave
 * out objects near the player.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class SceneBuild : MonoBehaviour
{
	/// <summary>
	/// Pairs a material name with the width and height used to create its Texture2D before the raw
	/// image bytes are decoded into it.
	/// </summary>
	public struct textureMessage
	{
		public string name;
		public int width;
		public int height;
	}
	
	/// <summary>
	/// Objects whose names contain sign, in hierarchy order; setMapDetail writes one slot per
	/// match, so the terrain may hold at most 10 of them.
	/// </summary>
	GameObject[] goalRefer = new GameObject[10];
	
	/// <summary>
	/// The same sign objects reordered so that slot i holds the one named sign(i+1); this is the
	/// array ct_goal receives.
	/// </summary>
	GameObject[] goalReferClone = new GameObject[10];
	
	/// <summary>
	/// Number of textureStr entries scanned when matching tree or transparent materials, so entries
	/// 0 to 16 take part.
	/// </summary>
	const int TEXT_MESSAGE_COUNT = 17;
	/// <summary>
	/// Zero, so combineTerrainStr is an empty array.
	/// </summary>
	const int COMBINE_TERRAIN_COUNT = 0;

	/// <summary>
	/// Bundle taken from the download; it is unloaded with false in Update or sceneBreak, which
	/// keeps assets already loaded from it.
	/// </summary>
	AssetBundle AB_terrain;
		
	/// <summary>
	/// Parent of the terrain and of every detail group; init replaces it with a new object on each
	/// load.
	/// </summary>
	public GameObject root;

	GameObject terrain;
	/// <summary>
	/// Terrain prefab name built by setStr; detailStr is this name with SCENE_IMPORT.TEXT appended
	/// and names the placement text.
	/// </summary>
	private string terrainStr;
	private string detailStr;
	GameObject terrainObj;

	static int AUDIO_COUNT = 3;
	/// <summary>
	/// Clip names chosen by big index in rebuildTerrain: index 4 uses entry 0, index 1 entry 1 and
	/// index 2 entry 2.
	/// </summary>
	string[] mapAudio = new string[AUDIO_COUNT];
	
	int referCount; 

	GameObject start;
	GameObject goal;
	GameObject map;
	public GameObject goalObj;
	public GameObject cylinder;
	public GameObject trigger;
	public GameObject spark;
	public GameObject goalUp;
	public GameObject holeColider;
	public GameObject holeRender;
	public GameObject fairway;
	public GameObject hongqi;
	public GameObject green;
	public GameObject greenDgx;
	public GameObject qiuzuodi;
	
	/// <summary>
	/// Raised at the end of rebuildTerrain and rebuildDetail; Update needs both, startFlag and
	/// every singleFlag before it finishes the build.
	/// </summary>
	bool terrainFlag;
	bool detailFlag;

	private int progress;
	public CT_Game ct_game;
	public MapDisPlay mapDisplay;
	public CameraGUI cameraGui;
	public CheckTexture checkTexture;
	public CT_Start ct_start;
	public CT_Goal ct_goal;
	
	bool startFlag = false;

	/// <summary>
	/// Eighteen slots, of which init fills 0 to 16.
	/// </summary>
	public textureMessage[] textureStr = new textureMessage[18];
		
	private int progressCount = 0;
	
	private int visibleCount;

	private string[] combineTerrainStr = new string[COMBINE_TERRAIN_COUNT];
	public WWW www;
	public Texture2D smallMap;
	public WwwBuildListen buildListen;

	/// <summary>
	/// setUnVisible reactivates the first visibleCount of these.
	/// </summary>
	GameObject[] visibleObj = new GameObject[30];
	/// <summary>
	/// Read cursor into the split detail tokens, moved past each group's header and records by
	/// rebuildDetail.
	/// </summary>
	int usedInfo;
	/// <summary>
	/// One list per hideable detail group, holding its placed instances; setVisible measures each
	/// against the player.
	/// </summary>
	public List<List<GameObject>> hideObjArray = new List<List<GameObject>>();
	// Whether hideObjArray[i]'s last rebuild left out members near the player.
	List<bool> nearHidden = new List<bool>();
	/// <summary>
	/// Merged-mesh object for each hideable group, at the same index as its hideObjArray list when
	/// not on HTC.
	/// </summary>
	public List<GameObject> combineArray = new List<GameObject>();
	/// <summary>
	/// Terrain objects whose names contain fx, shown or hidden by distance in setVisible.
	/// </summary>
	public List<GameObject> fxHideObj = new List<GameObject>();
	/// <summary>
	/// Number of detail groups that must report done; rebuildDetail sets it and resizes singleFlag
	/// to the group count read from the text.
	/// </summary>
	int singleCount = 10;
	bool[] singleFlag = new bool[10];

	public bool checkIsWWW()
	{
		// Returns false, so every loader here takes its Resources.Load branch and the asset-bundle
		// branches are not entered.
		return false;
	}
		
	public void init()
	{
		// A new root on each call, so objects from a previous build are not parented under it.
		root = new GameObject();
		root.name = "root";
		
		// Matched against material names in rebuildTerrain when the bundle path loads tree or
		// transparent textures.
		textureStr[0].name = "fengche_treeleave";
		textureStr[0].width = 256;
		textureStr[0].height = 256;

		textureStr[1].name = "shu_treeleave";
		textureStr[1].width = 512;
		textureStr[1].height = 512;

		textureStr[2].name = "yuanjing_treeleave";
		textureStr[2].width = 512;
		textureStr[2].height = 512;

		textureStr[3].name = "zhiwu_01_treeleave";
		textureStr[3].width = 512;
		textureStr[3].height = 512;


		textureStr[4].name = "zhiwu_02_treeleave";
		textureStr[4].width = 512;
		textureStr[4].height = 512;

		textureStr[5].name = "yuanj_transparent";
		textureStr[5].width = 512;
		textureStr[5].height = 512;

		textureStr[6].name = "zhiwu_treeleave";
		textureStr[6].width = 512;
		textureStr[6].height = 512;

		textureStr[7].name = "tmyj_transparent";
		textureStr[7].width = 2;
		textureStr[7].height = 2;

		textureStr[8].name = "treesandflowers_001_treeleave";
		textureStr[8].width = 512;
		textureStr[8].height = 512;
		
		textureStr[9].name = "vision of the building_001_transparent";
		textureStr[9].width = 512;
		textureStr[9].height = 512;

		textureStr[10].name = "xueshan_transparent";
		textureStr[10].width = 512;
		textureStr[10].height = 64;
		
		textureStr[11].name = "fangzi_001_transparent";
		textureStr[11].width = 512;
		textureStr[11].height = 512;

		textureStr[12].name = "tmyj_transparent";
		textureStr[12].width = 2;
		textureStr[12].height = 2;

		textureStr[13].name = "treesandflowers_001_treeleave";
		textureStr[13].width = 512;
		textureStr[13].height = 512;
		
		textureStr[14].name = "vision of the building_001_transparent";
		textureStr[14].width = 512;
		textureStr[14].height = 512;

		textureStr[15].name = "vision of the building_002_transparent";
		textureStr[15].width = 512;
		textureStr[15].height = 512;

		textureStr[16].name = "xueshan_transparent";
		textureStr[16].width = 512;
		textureStr[16].height = 64;

		textureStr[16].name = "treewall_treeleave";
		textureStr[16].width = 512;
		textureStr[16].height = 512;

		
		// Looked up by big index in rebuildTerrain, as bundle asset names or under Gaming/Audio.
		mapAudio[0] = "stone";
		mapAudio[1] = "hill";
		mapAudio[2] = "africa";
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Runs only after loadData, rebuildTerrain and rebuildDetail have all finished.
		if(startFlag && terrainFlag && detailFlag)
		{
			// Every detail group must have finished; with zero groups singleFlag is empty and the
			// check passes at once.
			bool checkSingle = true;
			for(int i = 0; i < singleCount; i++)
			{
				if(!singleFlag[i])
				{
					checkSingle = false;
				}
			}
			
			if(checkSingle)
			{
				// Cleared first so later frames skip this block and the build completes once per
				// loadData.
				terrainFlag = false;
				detailFlag = false;
				startFlag   = false;

				for(int i = 0; i < singleCount; i++)
				{
					singleFlag[i] = false;
				}

				if(!checkIsWWW())
				{
					// Each shared material under root gets its texture from
					// Gaming/model/texture{big index}/{material name}; a missing file leaves
					// mainTexture null because the as cast yields null.
					foreach(Transform trans in root.GetComponentsInChildren<Transform>())
					{
						if(trans.gameObject.renderer != null)
						{
							Material[] mtList = trans.gameObject.renderer.sharedMaterials;
							foreach(Material mt in mtList)
							{
								if(mt != null)
								{
									mt.mainTexture = Resources.Load("Gaming/model/texture"+SceneMessage.sceneBigIndex+"/"+mt.name) as Texture;
								}								
							}
						}
					}
				}
				
				if(checkIsWWW())
				{
					// false keeps the assets already loaded from the bundle.
					AB_terrain.Unload(false);
				}
				
				// positionSet needs the terrain and the detail groups in place, so it runs only
				// once every flag is up.
				positionSet();
				
				ct_game.gameStart();
			}
		}
	}
	
	public void hideObj(Vector3 start)
	{
		Vector3[] checkPoint = new Vector3[4];
		checkPoint[0] = start - new Vector3(-1,10,0);
		checkPoint[1] = start - new Vector3(1,10,0);
		checkPoint[2] = start - new Vector3(0,10,-1);
		checkPoint[3] = start - new Vector3(0,10,1);
	
		foreach(Vector3 point in checkPoint)
		{
			RaycastHit hit;
			if(Physics.Raycast(point,Vector3.down, out hit))
		    {
		        if(hit.collider.sharedMaterial == null)
				{   
				}
		    }
		}
	}
		
	public void loadData()
	{
		// Order matters: setStr names the assets and init creates root before the coroutines
		// parent objects under it, while singleCount stays 10 until rebuildDetail reads the real
		// count.
		startFlag = true;
		
		setStr();
		
		init();
		
		progressCount = 0;
		 
		singleCount = 10;
		
		StartCoroutine("downloadData");
	}

	public void setStr()
	{
		// Every A in the template becomes the big index and every B the small index; a template
		// xA_B with indexes 2 and 3 becomes x2_3.
		terrainStr = SCENE_IMPORT.orgSceneStr.Replace("A", SceneMessage.sceneBigIndex + "");
		terrainStr = terrainStr.Replace("B", SceneMessage.sceneSmallIndex+ "");
		detailStr  = terrainStr + SCENE_IMPORT.TEXT;
	}

	
	public IEnumerator downloadData()
	{
		if(checkIsWWW())
		{
			// The base URL switches between the two entries of SceneMessage.url with the parity of
			// the scene's version count, and that count is also the cache version, so a new count
			// forces a fresh download.
			www = WWW.LoadFromCacheOrDownload (SceneMessage.url[AchievementName.versionCount[SceneMessage.sceneBigIndex-1]%2]+ SceneMessage.sceneUrl[SceneMessage.sceneBigIndex - 1],AchievementName.versionCount[SceneMessage.sceneBigIndex - 1]);
			
			buildListen.startLoad(www, this);
			
			yield return www;
			
		    // An error string means the download failed; it is sent through Platform.flurrySend
		    // before the scene is abandoned.
		    if(www != null && www.error != null)
			{
				Platform.flurrySend(www.error);
				sceneBreak();
				yield break;
			}

			if(www == null)
			{
				sceneBreak();
				yield break;
			}
			
			// Any exception while taking the bundle abandons the scene through sceneBreak.
			try{
				
				buildListen.endLoad(false);
				AB_terrain = www.assetBundle;
				// The bundle stays loaded once the download's own buffer is released.
				www.Dispose();
				rebuildScene();

			}catch{
				sceneBreak();
				yield break;
			}
		}
		else
		{
			rebuildScene();
		}
	}

	
	public void rebuildScene()
	{
		// Started by name so sceneBreak can stop them with StopCoroutine by the same names; they
		// report through terrainFlag and detailFlag.
		StartCoroutine("rebuildTerrain");
		StartCoroutine("rebuildDetail");
	}

	public void positionSet()
	{
		// map is root itself, put at the origin before CT_Para reads it.
		map = root;	
		map.transform.position = Vector3.zero;
		
		// Names match by substring and the last match in hierarchy order wins, so any name
		// containing end, such as point_end, can become goal.
		foreach(Transform t in terrain.GetComponentsInChildren<Transform>())
		{
			if(t.name.Contains("start"))
			{
				start = t.gameObject;
			}
			if(t.name.Contains("end"))
			{
				goal = t.gameObject;
			}
		}
		
		// setPara needs start, goal and map from above; setMapDetail then fills the minimap shapes
		// and goal signs, setLayer tags colliders and RiverSky adds scene behaviours.
		setPara();
		setMapDetail();
		setLayer();
		RiverSky();
	}
	
	private void RiverSky()
	{
		
		foreach(Transform t in terrain.GetComponentsInChildren<Transform>())
		{
			// Only an object named exactly sky gets Sky, while any name containing water gets
			// River and marks the course as having water.
			if(t.name == "sky")
			{
				t.gameObject.AddComponent<Sky>();
			}
			
			if(t.name.Contains("water"))
			{
				GameData.isWater = true;
				t.gameObject.AddComponent<River>();
			}
		}
		
		// Searched under root, not only terrain, so detail instances whose names contain zhuan
		// also get Fengche.
		foreach(Transform t in root.GetComponentsInChildren<Transform>())
		{
			if(t.name.Contains("zhuan"))
			{
				t.gameObject.AddComponent<Fengche>();
			}
		}
	}
	
	public void setVisible(GameObject player, bool flag, int count)
	{
		// Nothing changes when count is zero or flag is true.
		if(count == 0)
		{
			return;
		}
		
		if(flag)
		{
			 return;
		}
		
		int testCount = 0;
		
		// Members farther than 15 units stay in the merged mesh or active; those at 15 or closer
		// are left out.
		float visionDistance = 15;
		
		// For group i, testCount ends as the number of far members and needHide records whether
		// any member is near.
		for(int i = 0; i < hideObjArray.Count; ++i)
	  	{
			testCount = 0;
			
			List<GameObject> objList = hideObjArray[i];
			
			bool needHide = false;
			
			for(int j = 0; j < objList.Count; ++j)
			{
			  	GameObject  t = objList[j];
				
			  	if(Vector3.Distance(t.transform.position, player.transform.position) > visionDistance)
				{
					testCount ++;
				}
				else
				{
					needHide = true;
				}
			}
			
			// A group with no member within 15 units of the player keeps its current mesh and is
			// not rebuilt, unless that mesh still leaves out members that were near before.
			if(!needHide && !nearHidden[i])
			{
				continue;
			}
			nearHidden[i] = needHide;
			
			
			// Sized to the far members: a group of 5 with 2 near gives 3 objects and a merged mesh
			// of 3. When the player moves away, needHide is false but nearHidden is true, so the
			// group is rebuilt once more from all 5.
			GameObject[] objs = new GameObject[testCount]; 
		
			testCount = 0;
			
			// On HTC the instances themselves are switched on or off instead of rebuilding a
			// merged mesh.
			if(Platform.checkHTC())
			{
				for(int j = 0; j < objList.Count; ++j)
				{
				  	GameObject  t = objList[j];
					
				  	if(Vector3.Distance(t.transform.position, player.transform.position) > visionDistance)
					{
						t.active = true;
					}
					else
					{
						t.active = false;
					}
				}
			}
			else
			{
				for(int j = 0; j < objList.Count; ++j)
				{
				  	GameObject  t = objList[j];
				  	if(Vector3.Distance(t.transform.position, player.transform.position) > visionDistance)
					{
						objs[testCount ++] = objList[j];
					}
				}
				
				// Rebuilds the merged object made in rebuildSingleDetail at the same index, now
				// from the far members only.
				combineFilter(combineArray[i],objs,testCount,combineArray[i].name,false);
			}						
		}

		// Big index 1 skips the fx toggling.
		if(SceneMessage.sceneBigIndex == 1)
		{
			return;
		}
		
		for(int i = 0; i < fxHideObj.Count; ++i)
	  	{
			// fx objects within 40 units are hidden and farther ones shown, on every call.
			if(Vector3.Distance(player.transform.position, fxHideObj[i].gameObject.transform.position) <= 40)
			{
				fxHideObj[i].active = false;
			}
			else
			{
				fxHideObj[i].active = true;
			}		
		}
	}


	public void setUnVisible()
	{
		// Reactivates visibleObj entries 0 to visibleCount - 1.
		for(int i =0; i < visibleCount; ++i)
		{
			visibleObj[i].active = true;
		}
	}
	
	private void setLayer()
	{
		foreach(Transform trans in root.GetComponentsInChildren<Transform>())
		{
			// Any object under root with a MeshCollider and no physic material moves to the
			// NoMaterial layer; others keep their layer.
			if(trans.GetComponent<MeshCollider>())
			{
				if(trans.GetComponent<MeshCollider>().sharedMaterial == null)
				{
					trans.gameObject.layer = LayerMask.NameToLayer("NoMaterial");
				}
			}
		}
	}
	
	private void setMapDetail()
	{
		// Stays at the origin when no name contains point_end.
		Vector3 endPoint = Vector3.zero;
		foreach(Transform trans in terrain.GetComponentsInChildren<Transform>())
		{
			// Each shape slot takes the last matching name in hierarchy order.
			if(trans.name.Contains("shape1"))
			{
				mapDisplay.shape1 = trans;				
			}
			if(trans.name.Contains("shape2"))
			{
				mapDisplay.shape2 = trans;				
			}
			if(trans.name.Contains("shape3"))
			{
				mapDisplay.shape3 = trans;				
			}
			if(trans.name.Contains("shape4"))
			{
				mapDisplay.shape4 = trans;				
			}
			if(trans.name.Contains("point_end"))
			{
				endPoint = trans.position;	
			}
		}
		
		// Reset on each build so signs from an earlier scene are not counted.
		referCount = 0;

		foreach(Transform trans in terrain.GetComponentsInChildren<Transform>())
		{
			if(trans.name.Contains("sign"))
			{
				goalRefer[referCount] = trans.gameObject;
				referCount++;
			}
			
			
			// The object whose name contains green_dgx is stored and hidden, while green must be
			// named exactly collider_green.
			if(trans.name.Contains("green_dgx"))
			{
				greenDgx = trans.gameObject;
				greenDgx.active = false;
			}
			
			if(trans.name.Equals("collider_green"))
			{
				green = trans.gameObject;
			}
		}
		
		// A slot i with no object named sign(i+1) keeps whatever it held before.
		for(int i = 0; i < referCount; i++)
		{
			for(int j = 0; j < referCount; j++)
			{
				// The name must end in sign(i+1), so "sign10" does not fill slot 0. Slot i ends
				// up holding the object named sign(i+1).
				if(goalRefer[j].gameObject.transform.name.EndsWith("sign"+ (i + 1)))
				{
					goalReferClone[i] = goalRefer[j];
					break;
				}
			}
		}
		
		ct_goal.setGoal(referCount,goalReferClone, endPoint);
		
	}

	
	public void cameraGuiSet()
	{
		// Reads the shapes set by setMapDetail and smallMap from rebuildTerrain, so it belongs
		// after positionSet has run.
		cameraGui.setMessage(mapDisplay.shape1, mapDisplay.shape2, mapDisplay.shape3, mapDisplay.shape4,ct_start.transform,ct_goal.transform,smallMap);
		checkTexture.setMessage(mapDisplay.shape1, mapDisplay.shape2, mapDisplay.shape3, mapDisplay.shape4,ct_start.transform,ct_goal.transform);
	}

	private void setPara()
	{
		// CT_Para receives start, goal, the map root and the goal prefabs in this order.
		CT_Para.setMapPosition(start, goal);
		CT_Para.getMapTransform(map);
		CT_Para.getGoalPara(goalObj, cylinder, trigger, goalUp, spark,holeColider,holeRender,hongqi,qiuzuodi);
		
		// The flag faces the wind with a yaw of -atan2(wind.z, wind.x) in degrees: wind (1,0,0)
		// gives 0, wind (0,0,1) gives -90 and wind (-1,0,0) gives -180.
		hongqi.transform.eulerAngles = new Vector3(0,  -Mathf.Atan2(GameData.wind.z, GameData.wind.x) * 180 / Mathf.PI,0);
	}
	
	public IEnumerator rebuildTerrain()
	{
		AssetBundleRequest request = null;
		if(checkIsWWW())
		{
			// In the bundle path a missing prefab or a failed Instantiate ends in sceneBreak.
			request = AB_terrain.LoadAsync(terrainStr, typeof(GameObject));		
			yield return request;
			
			if(request.asset == null)
			{
				sceneBreak();
				yield break;
			}
			
			try{
				terrain = Instantiate(request.asset as GameObject) as GameObject;			
			}catch
			{
				sceneBreak();
				yield break;
			}
		}
		else
		{
			terrain = Resources.Load("Gaming/model/prefabs"+SceneMessage.sceneBigIndex+"/"+terrainStr) as GameObject;
			terrain = Instantiate(terrain) as GameObject;
		}
		
		terrainObj = terrain;
		// Root and terrain at the origin keep world and local positions equal under root.
		root.transform.position = Vector3.zero;
		terrain.transform.position = Vector3.zero;
		terrain.transform.parent = root.transform;
		terrain.name = "terrain";
		Transform materialBall = null;
		
		
		// The material ball is found by exact name; any other name containing fx is queued for
		// distance hiding.
		foreach(Transform trans in terrain.GetComponentsInChildren<Transform>())
		{
			if(trans.name == "material_ball_all")
			{
				materialBall = trans;
			}
		
			else if(trans.name.Contains("fx"))
			{
				fxHideObj.Add(trans.gameObject);
			}
			
		}
		

		
		if(checkIsWWW())
		{
			if(materialBall != null)
			{
				// Minimap image name ch{big}_{small}_transparent, for example ch2_3_transparent
				// for big index 2 and small index 3.
				string mapName = "ch"+SceneMessage.sceneBigIndex+"_"+SceneMessage.sceneSmallIndex+"_transparent";
					
				request = AB_terrain.LoadAsync(mapName, typeof(TextAsset));
					
				yield return request;
				
				if(request.asset == null)
				{
					sceneBreak();
					yield break;
				}
					
				// Created at 200 by 200, then LoadImage fills it from the PNG or JPG bytes of the
				// text asset.
				smallMap = new Texture2D(200,200);
				
				try{
					smallMap.LoadImage((request.asset as TextAsset).bytes);					
				}catch
				{
					sceneBreak();
					yield break;
				}
					
				

				foreach(Material mt in materialBall.renderer.sharedMaterials)
				{
					
					// Default, lambert and Name materials are skipped; tree or transparent shaders
					// get raw bytes decoded into a new texture, and every other material loads a
					// Texture2D of its own name.
					if(mt.name.Contains("Default") || mt.name.Contains("lambert") || mt.name.Contains("Name"))
					{
						
					}
					else if(mt.shader.name.Contains("Tree") || mt.shader.name.Contains("Transparent"))
					{
						// Each textureStr entry with the same name triggers a load, and that entry
						// supplies the texture size.
						for(int i = 0; i < TEXT_MESSAGE_COUNT; i++)
						{
							if(mt.name.Equals(textureStr[i].name))
							{	
								request = AB_terrain.LoadAsync(mt.name, typeof(TextAsset));
							
								yield return request;
								if(request.asset == null)
								{
									sceneBreak();
									yield break;
								}
								
								Texture2D texture = new Texture2D(textureStr[i].width, textureStr[i].height);
								
								try{
									texture.LoadImage((request.asset as TextAsset).bytes);							
								}catch
								{
									sceneBreak();
									yield break;
								}
								mt.mainTexture = texture;
							}
						}
					}
					else
					{
						request = AB_terrain.LoadAsync(mt.name, typeof(Texture2D));
						
						yield return request;
						
						if(request.asset == null)
						{
							sceneBreak();
							yield break;
						}
						
						//设置球道和草坡的材质
						if(mt.name.Contains("cao_001") || mt.name.Equals("grass_003_a"))
						{
							
							for(int i = 0; i < holeRender.renderer.materials.Length; i++)
							{
								if(holeRender.renderer.materials[i].name.Contains("cao"))
								{
									holeRender.renderer.materials[i].mainTexture = request.asset as Texture;
								}
							}
							
							fairway.renderer.material.mainTexture = request.asset as Texture;
						}
						
						try{
							mt.mainTexture = request.asset as Texture;							
						}catch
						{
							sceneBreak();
							yield break;
						}
						
					}
				}
			}


			// Big indexes 4, 1 and 2 load stone, hill and africa from the bundle; other indexes
			// load no clip in this path.
			if(SceneMessage.sceneBigIndex == 4)
			{
					request = AB_terrain.LoadAsync(mapAudio[0], typeof(AudioClip));
								
					yield return request;
					
					if(request.asset == null)
					{
						sceneBreak();
						yield break;
					}
								
					// The clip is handed over only when release returns true for this big index.
					if(AudioUnload.audioManager.release(SceneMessage.sceneBigIndex))
					{
						try{
							AudioUnload.audioManager.setPlayGamingEn(SceneMessage.sceneBigIndex,request.asset as AudioClip);		
						}catch
						{
							sceneBreak();
							yield break;
						}
					}
			}
			else if(SceneMessage.sceneBigIndex == 1)
			{
					request = AB_terrain.LoadAsync(mapAudio[1], typeof(AudioClip));
								
					yield return request;
					
					if(request.asset == null)
					{
						sceneBreak();
						yield break;
					}
								
					if(AudioUnload.audioManager.release(SceneMessage.sceneBigIndex))
					{
						try{
							AudioUnload.audioManager.setPlayGamingEn(SceneMessage.sceneBigIndex,request.asset as AudioClip);					
						}catch
						{
							sceneBreak();
							yield break;
						}
					}
			}else if(SceneMessage.sceneBigIndex == 2)
			{
					request = AB_terrain.LoadAsync(mapAudio[2], typeof(AudioClip));
								
					yield return request;
					
					if(request.asset == null)
					{
						sceneBreak();
						yield break;
					}
								
					if(AudioUnload.audioManager.release(SceneMessage.sceneBigIndex))
					{
						try{
							AudioUnload.audioManager.setPlayGamingEn(SceneMessage.sceneBigIndex,request.asset as AudioClip);					
						}catch
						{
							sceneBreak();
							yield break;
						}
					}
			}
			

		}
		else
		{
			// The minimap comes from Gaming/Map/{terrainStr}_transparent, and the clip is handed
			// over only when release returns true; indexes other than 4, 1 and 2 use england.
			smallMap = Resources.Load("Gaming/Map/" + terrainStr + "_transparent") as Texture2D;
			if(AudioUnload.audioManager.release(SceneMessage.sceneBigIndex))
			{
				if(SceneMessage.sceneBigIndex == 4)
				{
					AudioUnload.audioManager.setPlayGamingEn(SceneMessage.sceneBigIndex, Resources.Load("Gaming/Audio/"+mapAudio[0]) as AudioClip);					
				}else if(SceneMessage.sceneBigIndex == 1)
				{
					AudioUnload.audioManager.setPlayGamingEn(SceneMessage.sceneBigIndex, Resources.Load("Gaming/Audio/"+mapAudio[1]) as AudioClip);					
				}else if(SceneMessage.sceneBigIndex == 2)
				{
					AudioUnload.audioManager.setPlayGamingEn(SceneMessage.sceneBigIndex, Resources.Load("Gaming/Audio/"+mapAudio[2]) as AudioClip);					
				}else
				{
					AudioUnload.audioManager.setPlayGamingEn(SceneMessage.sceneBigIndex, Resources.Load("Gaming/Audio/england") as AudioClip);
				}
			}
		}

		
		// Reached only after every load above; an early sceneBreak leaves it false, so Update
		// never finishes the build.
		terrainFlag = true;
	}
	
	public IEnumerator rebuildDetail()
	{
		AssetBundleRequest request = null;
		TextAsset detailInfo = null;
		
		if(checkIsWWW())
		{
			request = AB_terrain.LoadAsync(detailStr, typeof(TextAsset));		
			yield return request;
			
			if(request.asset == null)
			{
				sceneBreak();
				yield break;
			}
			
			try{
				detailInfo = request.asset as TextAsset;				
			}catch{
				sceneBreak();
				yield break;
			}
		}
		else
		{
			detailInfo = Resources.Load("Gaming/Model/infos/" + detailStr) as TextAsset;
		}	
		
		// Tokens split on |, :, ;, and line breaks with empties dropped: a group count, then per
		// group a name, a record count and ten numbers per record.
		string s = detailInfo.text;
		char[] splitStr = {'|',':',';','\n','\r'};
		
        string[] detailInfos = s.Split(splitStr,StringSplitOptions.RemoveEmptyEntries);
		// usedInfo is the read cursor shared across the loop.
		int detailCount = valueOfInt(detailInfos[usedInfo++]);
			
		singleCount = detailCount;
		singleFlag = new bool[singleCount];
		
		for(int index = 0; index < detailCount; index++)
		{ 	   
			string tmpName = detailInfos[usedInfo++];
			int tmpDetailCount = valueOfInt(detailInfos[usedInfo++]);
	
			GameObject tmpGo = new GameObject();
			tmpGo.name = tmpName;
			
			// Each group gets an empty parent under root named after its prefab.
			tmpGo.transform.parent = root.transform;
		
			// startPos is the group's first record; in the Resources path the coroutine has no
			// yield, so it finishes inside this call.
			StartCoroutine(rebuildSingleDetail(tmpGo,detailInfos,tmpName, tmpDetailCount, usedInfo,index));
			
			// Skips the group's records: 3 records whose first token is 5 move the cursor to 35.
			usedInfo += tmpDetailCount * 10;
		}
		
		// Set once every group has been started, not finished; Update also waits on singleFlag for
		// that.
		detailFlag = true;
	}
	
	private IEnumerator rebuildSingleDetail(GameObject tmpRoot, string[] details,string orgName, int orgCount, int startPos, int index)
	{			
		List<GameObject> tmpList = new List<GameObject>();
		GameObject orgObj = null;
		if(checkIsWWW())
		{
			AssetBundleRequest request = AB_terrain.LoadAsync(orgName, typeof(GameObject));		
			
			yield return request;
			
			if(request.asset == null)
			{
				sceneBreak();
				yield break;
			}
		
			try{
				orgObj = request.asset as GameObject;				
			}catch{
				sceneBreak();
				yield break;
			}
		}
		else
		{
			orgObj = Resources.Load("Gaming/model/prefabs"+SceneMessage.sceneBigIndex+"/" + orgName) as GameObject;
		}
		
		GameObject[] orgObjs = new GameObject[orgCount];
		int count = 0;
		// Starts at 1, so each group's first record is skipped; with orgCount 3, records 1 and 2
		// become instances named after the prefab plus 1 and 2 in orgObjs[0] and orgObjs[1].
		for(int i = 1; i < orgCount; i++)
		{
			// Record i spans ten tokens from startPos + i*10: position x, y, z, rotation x, y, z,
			// w and scale x, y, z.
			Vector3 mPosition = new Vector3(valueOf(details[startPos + i *10]), valueOf(details[startPos + i *10 +1]),valueOf(details[startPos + i *10 +2]));
			Quaternion mRotation = new Quaternion(valueOf(details[startPos + i *10 +3]), valueOf(details[startPos + i *10 +4]), valueOf(details[startPos + i *10 +5]),valueOf(details[startPos + i *10 +6]));
			Vector3 mLocalScale = new Vector3(valueOf(details[startPos + i *10 +7]), valueOf(details[startPos + i *10 +8]), valueOf(details[startPos + i *10 +9]));
			
			
			count++;
			GameObject tmpGo = Instantiate(orgObj, mPosition, mRotation) as GameObject;
			tmpGo.transform.name = orgObj.name + i;
			tmpGo.transform.localScale = mLocalScale;
			tmpGo.transform.parent = tmpRoot.transform;
			orgObjs[i-1] = tmpGo;
			
				
		}
		GameObject[] combineObjs = new GameObject[count];
		count = 0;
		// Now the number of filled slots in orgObjs, equal to count; for orgCount 0 it becomes -1
		// and the loop below does nothing.
		orgCount--;
		
		for(int i = 0 ; i < orgCount;i++)
		{
			if(orgObjs[i] != null)
			{
				combineObjs[count] = orgObjs[i];
				count++;
			}
		}
		
		// Off HTC, setVisible rebuilds hideObjArray[i] into combineArray[i], so a group is listed
		// only when it also gets a merged object below.
		if((!orgName.Contains("collider") || checkCanHide(orgName)) && count > 0 && (Platform.checkHTC() || !orgName.Contains("collider_zhuzi01")))
		{
			for(int i = 0; i < orgCount; i++)
			{
				tmpList.Add(combineObjs[i]);
			}
			
			hideObjArray.Add(tmpList);
			nearHidden.Add(false);
		}
		
		// A group whose only record is the first, which is never instantiated, has nothing to merge.
		if(count > 0 && !orgName.Contains("collider_fengche") && !orgName.Contains("collider_zhuzi01"))
		{
			// The merged object starts as a clone of the first instance, keeping its components
			// and parent, and combineFilter replaces its mesh.
			GameObject obj = Instantiate(combineObjs[0]) as GameObject;
			obj.transform.parent = combineObjs[0].transform.parent;
			
			if(!Platform.checkHTC())
			{
				combineFilter(obj,combineObjs,count,orgName,true);
			}
			else
			{
				// On HTC the clone stays inactive and the instances stay as placed.
				obj.active = false;
			}

			// Both lists grow after the last yield, so groups finishing in any order keep
			// hideObjArray[i] and combineArray[i] paired.
			if(!orgName.Contains("collider") || checkCanHide(orgName))
			{
				combineArray.Add(obj);
			}
			
		}

		// Marks this group done for the check in Update.
		singleFlag[index] = true;

	}
	
	
	public void combineFilter(GameObject combineAllObj, GameObject[] combineObjs, int count,string orgName, bool flag)
	{
		
		// Each of the first count objects needs a MeshFilter.
		MeshFilter[] meshFilter = new MeshFilter[count];
		for(int t = 0; t < count; t++)
		{
			meshFilter[t] = combineObjs[t].GetComponent<MeshFilter>();
		}
		
		
		CombineInstance[] combine = new CombineInstance[count];
		
		for(int i = 0; i < count; ++i)
		{  
			combine[i].mesh = meshFilter[i].sharedMesh;
			// Each mesh goes in with its world matrix, so the merged object is reset to identity
			// below and vertices land where the originals stood.
			combine[i].transform = meshFilter[i].transform.localToWorldMatrix;
			meshFilter[i].gameObject.active = false;
		}
		
		combineAllObj.transform.position = Vector3.zero;
		combineAllObj.transform.localScale = new Vector3(1,1,1);
		combineAllObj.transform.eulerAngles = Vector3.zero;
		// The merged object's own mesh is overwritten; for collider groups the MeshCollider then
		// uses it so collisions match what is drawn.
		combineAllObj.transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
		
		if(orgName.Contains("collider"))
		{
			combineAllObj.GetComponent<MeshCollider>().sharedMesh = combineAllObj.transform.GetComponent<MeshFilter>().mesh;	
		}
		
		combineAllObj.transform.gameObject.active = true;

		// The originals stay inactive and only the merged mesh shows, so leaving a member out of
		// combineObjs hides it.
		for(int i = 0; i < count; ++i)
		{
			combineObjs[i].active = false;
		}
		
		for(int i = 0; i < count; ++i)
		{
			meshFilter[i] = null;
		}
		
		Resources.UnloadUnusedAssets();
	}
	
	private bool checkCanHide(string s)
	{
		// Per big index, the collider groups that may join the hide lists: shitou in 1, zhuzi,
		// shishenren, shibei or falao in 2, fangzi in 3, and zw or hwq in any other index; all
		// other names return false.
		if(SceneMessage.sceneBigIndex == 1)
		{
			if(s.Contains("collider_shitou"))
			{
				return true;
			}	
		}
		else if(SceneMessage.sceneBigIndex == 2)
		{
			if(s.Contains("collider_zhuzi"))
			{
				return true;
			}

			if(s.Contains("collider_shishenren"))
			{
				return true;
			}

			if(s.Contains("collider_shibei"))
			{
				return true;
			}

			if(s.Contains("collider_falao"))
			{
				return true;
			}
		
			

		}
		else if(SceneMessage.sceneBigIndex == 3)
		{
			if(s.Contains("collider_fangzi"))
			{
				return true;
			}
		}
		else
		{
			if(s.Contains("collider_zw"))
			{
				return true;
			}
			if(s.Contains("collider_hwq"))
			{
				return true;
			}
		}
	
		return false;	
	}
	
	private int valueOfInt (string strValue)
	{
		// Convert.ToInt32 uses the current culture and throws FormatException on text that is not
		// a whole number, such as 3.5.
		return Convert.ToInt32(strValue);
	}
	
	/**
	 * 字符串转浮点方法
	 */
	private float valueOf(string strValue)
	{
		// The data is written with a dot for decimals, whatever the device's culture. Throws on
		// non-numeric text.
		return Convert.ToSingle(strValue, System.Globalization.CultureInfo.InvariantCulture);
	}
	
	public void sceneBreak()
	{
		// With neither a download nor a bundle, the call does nothing.
		if(www != null || AB_terrain != null)
		{
			Platform.showDownLoadError("Data error,please redownload!");
	
			buildListen.endLoad(false);
			www.Dispose();
			www = null;
			// StopCoroutine by name reaches the coroutines that rebuildScene started by name.
			StopCoroutine("rebuildTerrain");
			StopCoroutine("rebuildDetail");
			if(AB_terrain != null)
			{
				AB_terrain.Unload(false);
			}
			
			// The player is sent to the middle scene with mustToSceneIndex set to 1, and the
			// failed big index is recorded zero-based.
			GameData.mustToSceneIndex = 1;
			Application.LoadLevel(GameData.middelSceneIndex);
			GameData.errorSet(SceneMessage.sceneBigIndex - 1);

		}
	}
}
