/*******************************************************
 * Desc    : 맵을 로드하여 BackUp을 취하는 곳.
 * Date    : 2013-06-24
*******************************************************/

using UnityEngine;

/// <summary>
/// Loads a numbered map background and map prefab from Resources, puts the background under the
/// "Panel(3D)" object, and keeps a PNG copy of the map image texture. Start reads the map number
/// from the room info and builds the map only when no map object is assigned. CreateMap replaces
/// any existing background and map and publishes the map image object through CUnitMapCollision's
/// static Map field, which DestroyMap clears. The object survives scene loads. When the scene at
/// build index 5 loads, MapReset reloads the saved bytes into the same texture.
/// </summary>
public class CCreateMap : MonoBehaviour {

	/** MapObject, BackUpMap **/
	public GameObject MapObject;
	public GameObject MapBgObject;
	public GameObject MapImg;
	public int nMapID;
	private string sMapName = null;

	[HideInInspector]
	public byte[] BackUpMap = null;
	[HideInInspector]
	public Texture2D MapImageTex2d;

	// Use this for initialization
	public void Start () {
		// Keeps this component and its map backup alive across scene loads, which OnLevelWasLoaded
		// depends on.
		DontDestroyOnLoad(this.gameObject);
		sMapName = null;
		BackUpMap = null;
		nMapID = Mng.I.MeUserInfo.cRoomInfo.nMapNum;

		if(MapObject == null)
		{
			CreateMap(nMapID);
		}
	}
	
	// OnEnable
	public void OnEnable()
	{
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void CreateMap(int nId)
	{
		GameObject tempObj = Resources.Load ("5_Game/1_Prefabs/MapBg/GameMapBg_" + nId, typeof(GameObject)) as GameObject;
		// If no background prefab exists for this id, the method returns before destroying
		// anything, so the current background and map stay.
		if(tempObj == null)
		{
			return;
		}
		if(MapBgObject != null)
		{
			DestroyObject(MapBgObject);
		}
		MapBgObject = Instantiate(tempObj, Vector3.zero, Quaternion.identity) as GameObject;
		MapBgObject.transform.parent = GameObject.Find("Panel(3D)").transform;
		MapBgObject.transform.localPosition = Vector3.zero;
		MapBgObject.transform.localScale = Vector3.one;
		MapBgObject.name = "GameMapBg";
		sMapName = "5_Game/1_Prefabs/Map/GameMap_" + nId;
		tempObj = Resources.Load (sMapName, typeof(GameObject)) as GameObject;

		if (MapObject != null)
		{
			DestroyMap();
		}
		MapObject = Instantiate(tempObj, transform.position, Quaternion.identity) as GameObject;
		MapObject.name = "GameMap";
		MapImageTex2d = MapObject.transform.FindChild("MapImg").renderer.material.mainTexture as Texture2D;

		// Snapshot of the freshly loaded map image; MapReset loads these bytes back into the same
		// texture to restore its pixels.
		BackUpMap = MapImageTex2d.EncodeToPNG();

		CUnitMapCollision.Map = GameObject.Find("MapImg");
	}

	public void DestroyMap()
	{
		Destroy(MapObject);
		System.GC.Collect();
		CUnitMapCollision.Map = null;
		CUnitMapCollision.Tex2D_Map = null;
	}

	Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
	{
		Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, true);
		Color[] resultPixels = result.GetPixels(0);
		
		// Both factors simplify to 1/targetWidth and 1/targetHeight. Example: target 4x4, pixel
		// i=6 samples u=(6%4)*0.25=0.5 and v=floor(6/4)*0.25=0.25.
		float incX = (1.0f / (float)source.width) * ((float)source.width / targetWidth);
		float incY = (1.0f / (float)source.height) * ((float)source.height / targetHeight);
		
		for (int i = 0; i < resultPixels.Length; ++i)
		{
			resultPixels[i] = source.GetPixelBilinear(incX * ((float)i % targetWidth), incY * Mathf.Floor((float)i / targetWidth));
		}
		
		result.SetPixels(resultPixels, 0);
	 	result.Apply();
		
		return result;
	}

    void OnLevelWasLoaded(int level) 
    {
        if (level == 5)
            MapReset();
    }

    public void MapReset()
    {
        if(BackUpMap != null)
        {
            MapImageTex2d.LoadImage(BackUpMap);
            MapImageTex2d.Apply();
        }
    }
}
