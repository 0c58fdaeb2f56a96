/*
 * Keeps a minimap camera on a target and removes it some time after the target is gone. Start
 * builds the camera's background from a prefab under a named UI parent. Update copies the target's
 * position each frame; while target is null it adds frame time until the total passes showTime,
 * then destroys the background and this game object.
 */
using UnityEngine;

public class CMiniCameraManager : MonoBehaviour {
	public GameObject				target;					// 타깃 타깃은 탱크에 붙는다.
	private float					TimeCheck;				// 시간을 체크한다.
	public float					showTime = 3.0f;		// 보여주는 시간.
	private GameObject				TempGame;
	private	GameObject				MiniCameraBack;			// 카메라 백그라운드

	// Use this for initialization
	void Start () {
		TimeCheck 						= 0.0f;
		MiniCameraBack					= CreatePrefab("10_RightTopIn[GameScene]", "Prefabs/Eltetro/Game/GameScene/", "RightTop_Offset_GameScene(MiniCam)", 0f);								// 카메라 백그라운드
	}
	
	// Update is called once per frame
	void Update () {
		if (target != null) {
			transform.position			= target.transform.position;			// 항시 카메라는 타깃을 참조한다.
		}
		else if (target == null) {
			TimeCheck 					+= Time.deltaTime;
			if (TimeCheck > showTime) {
				DestroyObject(MiniCameraBack);
				DestroyObject(gameObject);
			}
		}
	}

	/// <summary>
	/// Returns null when the named parent is not found or the prefab at sPrefabPath + sPrefabName
	/// fails to load from Resources. When sTitleName is set, the child "TitleSprite" takes that
	/// sprite and is scaled to the sprite's outer width and height.
	/// </summary>
	public GameObject CreatePrefab(string sParentName, string sPrefabPath, string sPrefabName, float fPos = 0f, string sTitleName = null) {
		GameObject NGUI				=	GameObject.Find(sParentName);
		GameObject Prefab			= 	null;
		UISprite TempTitle			=	null;
		
		if (NGUI) {
			TempGame				=	GameObject.Find(sPrefabName+"(Clone)");
			string temp				= 	sPrefabPath + sPrefabName;
			GameObject Prefabs		=	(GameObject)Resources.Load(temp, typeof(GameObject));
			if (Prefabs == null) {
				return null;
			}
			Prefab 					= 	Instantiate(Prefabs, new Vector3(0,0,fPos),  new Quaternion(0, 0, 0, 0)) as GameObject;
			if (sTitleName != null) {
				TempTitle = Prefab.transform.FindChild("TitleSprite").GetComponent<UISprite>();
				TempTitle.spriteName	=	sTitleName;
				Transform TempScale	= Prefab.transform.FindChild("TitleSprite");
				TempScale.localScale = new Vector3(TempTitle.GetAtlasSprite().outer.width, TempTitle.GetAtlasSprite().outer.height, 1);
			}
			Prefab.transform.parent 	= NGUI.transform;
			// Setting the parent keeps world scale, so local scale is set back to one under the
			// new parent.
			Prefab.transform.localScale	= Vector3.one;
		}
		return Prefab;
	}
}
