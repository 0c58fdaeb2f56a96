/*
 * Lists the maps and shows the player's current room choices. Enter creates the two prefabs. The
 * next Execute that finds them builds one button per map text, then marks the selected map, game
 * mode, player count and visibility, all read from Mng.I.MeUserInfo.cRoomInfo. The public Update
 * methods move those selection markers and can be called again after cRoomInfo changes. Exit
 * destroys the map buttons and prefabs and nulls HULCMapList_Offset, so the next Execute after a
 * new Enter rebuilds the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class HUserBattleLobby2Scene : State
{
	public UITable			OffsetUITable;
	public GameObject		HULCMapList_Offset;
	public UIDraggableCamera DraggableCam;
	public List<UISprite>	MapSpriteList;

	public HULC_Right_Group RGroup;

	public override void Enter()
	{
		MapSpriteList = new List<UISprite>();

		CreateMenus();
	}
	public override void Execute(float fDt)
	{
		// 간혹가다가 로딩이 제대로 안될때가 있다. 이럴땐 다시 한번 탐색해서 로딩해준다.
        if (HULCMapList_Offset == null)
        {
            HULCMapList_Offset = GameObject.Find("HULCMapList_Offset");
			RGroup = GameObject.Find("HULC_Right_Group").GetComponent<HULC_Right_Group>();
            OffsetUITable = HULCMapList_Offset.transform.GetComponent<UITable>();
            DraggableCam = GameObject.Find("HULCMapListScrollViewCamera").GetComponent<UIDraggableCamera>();

            CreateMap();
        }

		if (HULCMapList_Offset == null)
		{
			return;
		}
	}
	public override void Exit()
	{
        DestroyMaps();

		HPrefabMng.I.DestroyPrefab("HULC_UserBattleLobby2Scene(Clone)");
        HPrefabMng.I.DestroyPrefab("HULC_MapListScrollView(Clone)");
	}

	public override string GetClassName()
	{
		return "HUserBattleLobby2Scene";
	}

	void CreateMenus()
	{
		HPrefabMng.I.CreatePrefab("3_CenterAnchor", E_H_RESOURCELOAD.E_ROOMSCENE, "HULC_UserBattleLobby2Scene", -1f);
        HPrefabMng.I.CreatePrefab("3_CenterAnchor", E_H_RESOURCELOAD.E_ROOMSCENE, "HULC_MapListScrollView", -1f);
	}

	void CreateMap()
	{
		// Map i gets the button "Map"+i, text i and sprite "map"+i, and its selection sprite lands
		// at index i of MapSpriteList, which UpdateMapSelectSprite relies on.
		int nArrayCount = HConfigMng.I.MapTextList.Count;
		for (int i = 0; i < nArrayCount; ++i)
		{
			GameObject GameObj = HPrefabMng.I.CreatePrefab(HULCMapList_Offset, E_H_RESOURCELOAD.E_ROOMSCENE, "HULC_MapBtn", -1f, "Map" + i);
			HULC_MapBtn Btn = GameObj.GetComponent<HULC_MapBtn>();
            Btn.DragCam.draggableCamera = DraggableCam;
			Btn.MapNameLabel.text = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MAP, i);
			Btn.MapSprite.spriteName = "map" + i;
			Btn.MapSelSprite.enabled = false;

			MapSpriteList.Add(Btn.MapSelSprite);

			OffsetUITable.Reposition();
		}

		// 맵은 생성 후 바로 선택된것이 뜨게 해준다.
		// 게임모드도 선택 속도를 반영하여 표시.
		// 게임 유저수도 선택 속도를 반영하여 표시.
		UpdateMapSelectSprite();
		UpdateGameModeSelSprite();
		UpdateGamePlayUserSelSprite();
		UpdatePublicSelSprite();
	}

	public void UpdateMapSelectSprite()
	{
		foreach (UISprite spr in MapSpriteList)
		{
			spr.enabled = false;
		}

		// nMapNum must lie between 0 and MapTextList.Count - 1, or this index throws
		// ArgumentOutOfRangeException.
		MapSpriteList[Mng.I.MeUserInfo.cRoomInfo.nMapNum].enabled = true;
	}
	public void UpdateGameModeSelSprite()
	{
		switch (Mng.I.MeUserInfo.cRoomInfo.eOneTeam)
		{
			case E_OT.E_ONEPLAY:
				RGroup.HULC_GMSelSprite.transform.localPosition = RGroup.HULC_GMFFABtnGam.transform.localPosition;
				Set_Num3_Num5_ButtonActivity(true);
				break;
			case E_OT.E_TEAMPLAY:
				RGroup.HULC_GMSelSprite.transform.localPosition = RGroup.HULC_GMTeamBtn.transform.localPosition;
				Set_Num3_Num5_ButtonActivity(false);

				// 팀플에선 3명 5명을 체크해서 비활성화 한다. + 홀수면 안됨
				if (Mng.I.MeUserInfo.cRoomInfo.nMaxUserInRoom % 2 != 0)
				{
					++Mng.I.MeUserInfo.cRoomInfo.nMaxUserInRoom;
				}

				UpdateGamePlayUserSelSprite();
				break;
		}
	}
	void Set_Num3_Num5_ButtonActivity(bool bFlag)
	{
		// Disabled buttons lose their colliders, so they take no input, and their labels fade to
		// 10% alpha.
		BoxCollider HULC_RmPer3Sel = RGroup.HULC_RmPer3Btn.GetComponent<BoxCollider>();
		BoxCollider HULC_RmPer5Sel = RGroup.HULC_RmPer5Btn.GetComponent<BoxCollider>();

		HULC_RmPer3Sel.enabled = bFlag;
		HULC_RmPer5Sel.enabled = bFlag;

		if (bFlag)
		{
			RGroup.HULC_RmPer3Label.color = Color.white;
			RGroup.HULC_RmPer5Label.color = Color.white;
		}
		else
		{
			RGroup.HULC_RmPer3Label.color = new Color(1.0f, 1.0f, 1.0f, 0.1f);
			RGroup.HULC_RmPer5Label.color = new Color(1.0f, 1.0f, 1.0f, 0.1f);
		}
	}
	public void UpdateGamePlayUserSelSprite()
	{
		// A count outside 2 to 6 leaves the marker where it was.
		switch (Mng.I.MeUserInfo.cRoomInfo.nMaxUserInRoom)
		{
			case 2:
				RGroup.HULC_ULRJmPerSelSprite.transform.localPosition = RGroup.HULC_RmPer2Btn.transform.localPosition;
				break;
			case 3:
				RGroup.HULC_ULRJmPerSelSprite.transform.localPosition = RGroup.HULC_RmPer3Btn.transform.localPosition;
				break;
			case 4:
				RGroup.HULC_ULRJmPerSelSprite.transform.localPosition = RGroup.HULC_RmPer4Btn.transform.localPosition;
				break;
			case 5:
				RGroup.HULC_ULRJmPerSelSprite.transform.localPosition = RGroup.HULC_RmPer5Btn.transform.localPosition;
				break;
			case 6:
				RGroup.HULC_ULRJmPerSelSprite.transform.localPosition = RGroup.HULC_RmPer6Btn.transform.localPosition;
				break;
		}
	}
    public void UpdatePublicSelSprite()
    {
        switch (Mng.I.MeUserInfo.cRoomInfo.ePublicOnOff)
        {
            case E_PROTECTED_PUBLIC.E_PUBLIC:
                RGroup.HULC_PubSelSprite.transform.localPosition = RGroup.HULC_PubOpenBtn.transform.localPosition;
                break;
            case E_PROTECTED_PUBLIC.E_PROTECTED:
                RGroup.HULC_PubSelSprite.transform.localPosition = RGroup.HULC_PubCloseBtn.transform.localPosition;
                break;
        }
    }

    void DestroyMaps()
    {
        // The names rely on CreateMap's "Map"+i naming plus the "(Clone)" suffix, and on
        // MapTextList.Count being unchanged since the buttons were built.
        int nArrayCount = HConfigMng.I.MapTextList.Count;
        for (int i = 0; i < nArrayCount; ++i)
        {
            HPrefabMng.I.DestroyPrefab("Map" + i + "(Clone)");
        }

        HULCMapList_Offset = null;
        MapSpriteList.Clear();
        MapSpriteList = null;
    }
}
