/*
 * Drives the room settings button and the map list inside its settings popup. A click reloads the
 * room's map, player count and team mode into local fields and spawns two popup prefabs. Update
 * then polls by name each frame until the map list parent exists, caches the right-hand group and
 * the scroll camera, and builds one map button per entry of MapTextList, marking the room's
 * current map, mode and player count. DestroyMaps tears that list down so the next open rebuilds
 * it. Separately, the button stays clickable only while the local user holds master control, which
 * is rechecked every frame.
 */
using UnityEngine;
using System.Collections.Generic; //list연산관련

public class HUW_SettingBtn : MonoBehaviour
{
    public	UITable 			OffsetUITable;			// Map 핸들러.
	
	/// <summary>
	/// Parent of the spawned map buttons; while it is null the creation branch in Update keeps
	/// running, and once set that branch stops.
	/// </summary>
	public 	GameObject 			HUWPS_MapList_Offset;	// Map Parent.
	public 	UIDraggableCamera	DraggableCam;			// Map 관련 카메라 설정.

	//------------------------------------------------------------------------------
	// Map 마크 Sprite 핸들링.
	public 	List<UISprite>		MapSpriteList;	
	//------------------------------------------------------------------------------

	//------------------------------------------------------------------------------
	// 현재 만들어진 Map 정보가져오기용핸들러.
	public HULC_Right_Group RGroup;
	//------------------------------------------------------------------------------

	//------------------------------------------------------------------------------
	// 현재 Map 생성 확인 용.
	bool bCreateStart;
	//------------------------------------------------------------------------------

	//------------------------------------------------------------------------------
	// 옵션 핸들러 정보 핸들러.
	GameObject Right_GroupGam;              // 해당 핸들러.
	GameObject MapListScrollViewCamGam;		// 해당 핸들러.
	//------------------------------------------------------------------------------
	
	//------------------------------------------------------------------------------
	// 이후 변경점 체크 하기 위한 Check함수들.
	public	int		nSelectMapNum;
	/// <summary>
	/// Local player count; team mode rounds an odd value up, and the false path of
	/// UpdateGamePlayUserSelSprite reads this instead of the room info.
	/// </summary>
	public	int		nMaxPlayersInRoom;
	public	E_OT	eOneTeam;
	//------------------------------------------------------------------------------

    //------------------------------------------------------------------------------
    // 버튼 관련
    public BoxCollider BtnCol;
    public UISprite BtnSprite;

    /// <summary>
    /// Last seen master-control value; Update compares against it so SettingBtnOnOff reruns only
    /// when control actually changes.
    /// </summary>
    bool CurMaster;
    //------------------------------------------------------------------------------

	void Start()
	{
		// Replaces any list assigned in the Inspector with an empty one.
		MapSpriteList					= new List<UISprite>();

        // UserStart arms bCreateStart here as well, so Update starts looking for the map list from
        // the first frame, not only after a click.
        UserStart();

		nSelectMapNum					= Mng.I.MeUserInfo.cRoomInfo.GetMapNum();
		nMaxPlayersInRoom				= Mng.I.MeUserInfo.cRoomInfo.nMaxUserInRoom;
		eOneTeam						= Mng.I.MeUserInfo.cRoomInfo.GetOneTeam();

        CurMaster = ServerFunction.I.GetMasterControl(); 
        SettingBtnOnOff();
	}

    // 다시 OnClick으로 올 때 옵션값 다시 가져오기
    public void UserStart()
    {
        bCreateStart = true;

        nSelectMapNum = Mng.I.MeUserInfo.cRoomInfo.GetMapNum();
        nMaxPlayersInRoom = Mng.I.MeUserInfo.cRoomInfo.nMaxUserInRoom;
        eOneTeam = Mng.I.MeUserInfo.cRoomInfo.GetOneTeam();
    }
	
	void OnDestroy()
	{
        // Guarded because DestroyMaps may already have nulled the list.
        if (MapSpriteList != null)
        {
		    MapSpriteList.Clear();
		    MapSpriteList = null;
        }
	}

	void Update()
	{
		// 맵 생성.
		if(bCreateStart == true &&
		   HUWPS_MapList_Offset == null)
		{
			// Searched by name every frame while armed; once found, the null check above keeps
			// this branch from running again until DestroyMaps clears the reference.
			HUWPS_MapList_Offset = GameObject.Find("HUWPS_MapList_Offset");

			if(HUWPS_MapList_Offset)
			{
				// Each reference is looked up once and reused; Unity's null comparison also treats
				// a destroyed object as null, which causes a fresh lookup.
				if(Right_GroupGam == null)
				{
					Right_GroupGam = GameObject.Find("HUWPS_Right_Group");
					RGroup = Right_GroupGam.GetComponent<HULC_Right_Group>();

					OffsetUITable = HUWPS_MapList_Offset.transform.GetComponent<UITable>();
 				}
			
				if(MapListScrollViewCamGam == null)
				{
					MapListScrollViewCamGam = GameObject.Find("HUWPS_MapListScrollViewCamera");
					DraggableCam = MapListScrollViewCamGam.GetComponent<UIDraggableCamera>();
				}
				
				// Maps are built only when both cached objects were found.
				if(Right_GroupGam && MapListScrollViewCamGam)
				{
                    CreateMap();
				}
			}
		}

        // 방장.
        if (ServerFunction.I.GetMasterControl() != CurMaster)
        {
            // Read again each frame; the button is restyled only when the value differs from the
            // last one.
            CurMaster = ServerFunction.I.GetMasterControl();
            SettingBtnOnOff();
        }
	}

	void OnClick()
	{
        // Reloads the room's current settings and re-arms map creation before the popup prefabs
        // are spawned.
        UserStart();

        HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_ROOMSCENE  ,"HUWPS_UserBattleRoomSettingPopup",   -1.0f , string.Empty , string.Empty );
        HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_ROOMSCENE  ,"HUWPS_UserBattleRoomSettingInMapListScrollView",   -1.0f , string.Empty , string.Empty );
	}

	// Map마크 만들기
	void CreateMap()
	{
		// 초기화.
		if(MapSpriteList == null)
		{
			MapSpriteList							= new List<UISprite>();
		}

		// One button per entry; index i names the object Map<i>, the sprite map<i> and the map's
		// language text.
		int MapTextListCount = HConfigMng.I.MapTextList.Count;
		for(int i = 0; i < MapTextListCount; i++)
		{
			GameObject HULC_MapBtnGam						= HPrefabMng.I.CreatePrefab(

																	HUWPS_MapList_Offset							// 원래 클래스 핸들러에 대한 정보를 넣어준다.
																,	E_H_RESOURCELOAD.E_ROOMSCENE						// EnumDefine해주어서 Resource경로에서 가져오는 정보에 대하여 넣어준다.
																,	"HULC_MapBtn"									// 가져올 Resource Prefab이름을 기입해 준다.
																,	(float)-1f										// Prefab에서 어느정도 디렉팅을 해줘야 하는지에 대하여 넣어준다.
																,	"Map" + i										// Prefab Instantiate이후 해당 객체에 대한 이름을 지어준다.
																,	string.Empty									// AnimationClip이 Animation Component내에 있을 시 동일하게 들어온 Animation Clip이름과 동일하게 가져간다.
															);

			// Prefab이 OffsetUITable에 Add되고 해당 Table에 대하여 Reposition해달라고 알려준다.
			HULC_MapBtn HULC_MapBtnScript					= HULC_MapBtnGam.GetComponent<HULC_MapBtn>();
			HULC_MapBtnScript.DragCam.draggableCamera		= DraggableCam;
			HULC_MapBtnScript.MapNameLabel.text				= HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MAP ,i);
			HULC_MapBtnScript.MapSprite.spriteName			= "map" + i;
			// Every selection marker starts hidden; UpdateMapSelectSprite turns exactly one back
			// on.
			HULC_MapBtnScript.MapSelSprite.enabled			= false;

			// Added in loop order, so the list index equals the map number, which the selection
			// methods rely on.
			MapSpriteList.Add(HULC_MapBtnScript.MapSelSprite);

			// The table is repositioned after each button is added.
			OffsetUITable.Reposition();
		}

		// 현재 설정되어 있는 맵 표기.
		UpdateMapSelectSprite(true);

		// 현재 설정되어 있는 게임모드 표기.
		UpdateGameModeSelSprite(true);

		// 현재 설정되어 있는 게임플레이유저 상태 표시.
		UpdateGamePlayUserSelSprite(true);
	}
	
	// 맵 셀렉트 Sprite 표기.
	public void UpdateMapSelectSprite(bool bFlag)
	{
		// Hides every marker, then shows the one for the room's map (true) or for nSelectMapNum
		// (false); the list must be built and that number must be below its count.
		foreach(UISprite UISpriteList in MapSpriteList)
		{
			UISpriteList.enabled			= false;
		}

		if(bFlag == true)
		{
			MapSpriteList[Mng.I.MeUserInfo.cRoomInfo.GetMapNum()].enabled	= true;
		}
		else
		{
		    MapSpriteList[nSelectMapNum].enabled							= true;
		}
	}

	// 옵션창의 현재의 게임모드 표기.
	public void UpdateGameModeSelSprite(bool bFlag)
	{
		E_OT eOT;
		if(bFlag == true)
		{
			eOT		= Mng.I.MeUserInfo.cRoomInfo.GetOneTeam();
		}
		else
		{
			eOT		= eOneTeam;
		}

		// Only E_ONEPLAY and E_TEAMPLAY move the highlight; any other value changes nothing.
		switch(eOT)
		{
		case E_OT.E_ONEPLAY		:
		{
			RGroup.HULC_GMSelSprite.transform.localPosition		= RGroup.HULC_GMFFABtnGam.transform.localPosition;
			Set_Num3_Num5_ButtonActivity(true);
		}
		break;
		case E_OT.E_TEAMPLAY		:
		{
			RGroup.HULC_GMSelSprite.transform.localPosition		= RGroup.HULC_GMTeamBtn.transform.localPosition;
			Set_Num3_Num5_ButtonActivity(false);

			// Team play needs an even count, so 3 becomes 4 and 5 becomes 6, and the player-count
			// highlight is redrawn from this local value; when called from CreateMap, the later
			// UpdateGamePlayUserSelSprite(true) redraws it again from the room's own count.
			if(nMaxPlayersInRoom % 2 != 0)
			{
				nMaxPlayersInRoom++;					
			}

			UpdateGamePlayUserSelSprite(false);
		}
		break;
		}
	}

	// 게임 모드 변수에 대한 버튼 활성화 & 비활성화
	void Set_Num3_Num5_ButtonActivity(bool bFlag)
	{
		BoxCollider Col3		= RGroup.HULC_RmPer3Btn.GetComponent<BoxCollider>();
		BoxCollider Col5		= RGroup.HULC_RmPer5Btn.GetComponent<BoxCollider>();

		// Disabled colliders stop clicks on the 3 and 5 buttons, and their labels are dimmed to
		// alpha 0.1 to match.
		Col3.enabled			= bFlag;
		Col5.enabled			= bFlag;

		if(bFlag == true)
		{
			RGroup.HULC_RmPer3Label.color	= Color.white;
			RGroup.HULC_RmPer5Label.color	= Color.white;
		}
		else
		{
			RGroup.HULC_RmPer3Label.color	= new Color(1f ,1f ,1f ,0.1f);
			RGroup.HULC_RmPer5Label.color	= new Color(1f ,1f ,1f ,0.1f);
		}
	}
	// 옵션창의 현재의 게임 유저수 표기.
	public void UpdateGamePlayUserSelSprite(bool bFlag)
	{
		int PlayerNumber		= 0;
		if(bFlag == true)
		{
			PlayerNumber		= Mng.I.MeUserInfo.cRoomInfo.nMaxUserInRoom;
		}
		else
		{
			PlayerNumber		= nMaxPlayersInRoom;
		}

		// Moves the highlight onto the button for counts 2 to 6; any other value leaves it where
		// it was.
		switch(PlayerNumber)
		{
		case 2		: {RGroup.HULC_ULRJmPerSelSprite.transform.localPosition			= RGroup.HULC_RmPer2Btn.transform.localPosition;} 	break;
		case 3		: {RGroup.HULC_ULRJmPerSelSprite.transform.localPosition			= RGroup.HULC_RmPer3Btn.transform.localPosition;}	break;
		case 4		: {RGroup.HULC_ULRJmPerSelSprite.transform.localPosition			= RGroup.HULC_RmPer4Btn.transform.localPosition;}	break;
		case 5		: {RGroup.HULC_ULRJmPerSelSprite.transform.localPosition			= RGroup.HULC_RmPer5Btn.transform.localPosition;}	break;
		case 6		: {RGroup.HULC_ULRJmPerSelSprite.transform.localPosition			= RGroup.HULC_RmPer6Btn.transform.localPosition;}	break;
		}
	}

	// 옵션창 닫을 때 HULC_MapBtn 삭제 & 관련 변수들 초기화.
	public void DestroyMaps()
	{
		int MapTextListCount = HConfigMng.I.MapTextList.Count;
		// Clearing the flag stops Update from rebuilding until UserStart runs again.
		bCreateStart	= false;
		for(int i = 0; i < MapTextListCount; i++)
		{
			// Destroys by the name Map<i>(Clone) over the same index range CreateMap used, so
			// MapTextList must keep its count in between.
			HPrefabMng.I.DestroyPrefab("Map" + i  + "(Clone)");	
		}

		if(HUWPS_MapList_Offset)
		{
			// Nulling the parent reference is what lets Update's creation branch run on the next
			// open.
			HUWPS_MapList_Offset		= null;
		}

		MapSpriteList.Clear();
		// Until CreateMap rebuilds the list, the selection methods must not be called.
		MapSpriteList 					= null;
	}

    public void SettingBtnOnOff()
    {
        // The master gets an enabled collider and a white tint; anyone else gets a disabled
        // collider, so the button takes no clicks, and a gray tint.
        if (CurMaster)
        {
            BtnCol.enabled = true;
            BtnSprite.color = Color.white;
        }
        else if (CurMaster == false)
        {
            BtnCol.enabled = false;
            BtnSprite.color = Color.gray;
        }
    }

}
