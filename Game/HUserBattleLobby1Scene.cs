/*
 * Keeps the user battle lobby's room page in step with Photon's room list. Enter requests an info
 * refresh and creates the lobby prefab. Each Execute then runs UpdateRoomList, which drops room
 * names that left the server list, refreshes the labels of the rest, hides the unused slots of the
 * current six-room page and binds the visible rooms to buttons through setRoom. Exit drops the
 * records and the prefab, and leaves both collections null until the next Enter.
 */
using UnityEngine;
using System.Collections.Generic;

public class HUserBattleLobby1Scene : State
{
	/// <summary>
	/// Maps a room name to the widgets that show it; setRoom replaces a room's entry, and
	/// UpdateRoomList removes it once the name leaves the server list.
	/// </summary>
	Dictionary<string, UserRoomInfo> CreateRoomList;
	/// <summary>
	/// Scratch list of the room names in this frame's server list, rebuilt at the start of every
	/// UpdateRoomList.
	/// </summary>
	[HideInInspector]public List<string> TempList;

	public UITable			OffsetUITable;
	public GameObject		RoomList_OffsetGam;
	public GameObject		ScrollViewGam;
	public UIDraggableCamera DraggableCam;
	public HULJ_RoomBtnGroup RoomBtnGroup;
	/// <summary>
	/// One-based page of six rooms; page n shows indices 6*(n-1) through 6*n-1 of the server list.
	/// </summary>
	public int				pageNumber = 1;

	public override void Enter()
	{
		HEtcMng.I.AuthenticationRequest.SendInfoRefresh(Mng.I.MeUserInfo.UserTable.user.ToString());
		CreateRoomList = new Dictionary<string, UserRoomInfo>();
		TempList = new List<string>();
		CreateMenus();
	}
	public override void Execute(float fDt)
	{
		// 간혹가다가 로딩이 제대로 안될때가 있다. 이럴땐 다시 한번 탐색해서 로딩해준다.
		if (RoomBtnGroup == null)
		{
			// UpdateRoomList indexes RoomBtnGroup.RoomBtnList, so the button group must be found
			// before the update below runs.
			RoomBtnGroup = GameObject.Find("HULJ_RoomBtnGroup").GetComponent<HULJ_RoomBtnGroup>();
		}

        UpdateRoomList();
	}
	public override void Exit()
	{
		// This nulls both collections, so Execute must not run again until Enter recreates them.
		CreateRoomAllDestroy();

		// Destroy All Prefabs
		HPrefabMng.I.DestroyPrefab("HULJ_UserBattleLobby1Scene(Clone)");
	}

	public override string GetClassName()
	{
		return "HUserBattleLobby1Scene";
	}

	void CreateMenus()
	{
		HPrefabMng.I.CreatePrefab("3_CenterAnchor", E_H_RESOURCELOAD.E_ROOMSCENE, "HULJ_UserBattleLobby1Scene", -1f);
	}

	void CreateRoomAllDestroy()
	{
		CreateRoomList.Clear();
		TempList.Clear();
		TempList = null;
		CreateRoomList = null;

		RoomList_OffsetGam = null;
		System.GC.Collect(); 
		Resources.UnloadUnusedAssets();
	}

	void UpdateRoomList()
	{
		if (TempList.Count != 0)
		{
			TempList.Clear();
		}

		for (int i = 0; i < PhotonNetwork.GetRoomList().Length; ++i)
		{
            TempList.Add(PhotonNetwork.GetRoomList()[i].name);
		}

		// At most one stale room is dropped per frame, because changing the dictionary inside its
		// own foreach would invalidate the enumerator; the loop breaks right after the removal.
		foreach (string Name in CreateRoomList.Keys)
		{
			if (TempList.Contains(Name) == false)
			{
                // Buttons in the fixed six-slot group are reused, so only a widget outside that
                // group, such as one CreateRoom makes, is destroyed by its object name.
                if (false == RoomBtnGroup.RoomBtnList.Exists(Btn => Btn.gameObject == CreateRoomList[Name].RoomGame))
                {
                    HPrefabMng.I.DestroyPrefab(CreateRoomList[Name].RoomGame.name);
                }
                CreateRoomList.Remove(Name);
				break;
			}
		}

		foreach (string RoomKey in CreateRoomList.Keys)
		{
			foreach (RoomInfo roomInfo in PhotonNetwork.GetRoomList())
			{
				if (RoomKey == roomInfo.name)
				{
                    CreateRoomList[RoomKey].TotalUserLabel.text = roomInfo.playerCount.ToString() + "/" + roomInfo.maxPlayers.ToString();

					// OneTeam 0 means each player for himself (text 30); any other value means two
					// teams (text 29).
					int nOneTeamNumber = System.Convert.ToInt32(roomInfo.customProperties["OneTeam"]);
					int nMapNum = System.Convert.ToInt32(roomInfo.customProperties["MapNum"]);
                    CreateRoomList[RoomKey].MapSprite.spriteName = "map" + nMapNum.ToString();

					if (nOneTeamNumber == 0)
					{
                        CreateRoomList[RoomKey].UIRoomStatusLabel.text = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 30);
					}
					else
					{
                        CreateRoomList[RoomKey].UIRoomStatusLabel.text = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 29);
					}

					// open setting read
					if (roomInfo.open == false)
					{
                        // Closed rooms show text 31 in red and open ones show text 32 in green,
                        // the same as setRoom writes.
                        CreateRoomList[RoomKey].UIRoomModeLabel.text = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 31);
                        CreateRoomList[RoomKey].UIRoomModeLabel.color = Color.red;
					}
					else
					{
                        CreateRoomList[RoomKey].UIRoomModeLabel.text = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 32);
                        CreateRoomList[RoomKey].UIRoomModeLabel.color = Color.green;
					}
				}
                
			}
		}

        // x부터 x까지 표시
        int nTotalPageNum = 0;
        // Pages hold six rooms and round up: 13 rooms give 13/6 = 2 plus 1 for the remainder, so 3
        // pages, while 12 rooms give exactly 2. An empty list still counts as one page and resets
        // to page 1.
        if (PhotonNetwork.GetRoomList().Length == 0)
        {
            nTotalPageNum = 1;
            pageNumber = 1;
        }
        else if (PhotonNetwork.GetRoomList().Length % 6 == 0)
        {
            nTotalPageNum = PhotonNetwork.GetRoomList().Length / 6;
        }
        else
        {
            nTotalPageNum = PhotonNetwork.GetRoomList().Length / 6 + 1;
        }
        
        
        RoomBtnGroup.HULJ_PageLabel.text = pageNumber + " / " + nTotalPageNum;

		if (0 != PhotonNetwork.GetRoomList().Length)
		{
			// 서버 방의 갯수에 대한 탭 먼저 없엠.
			for (int i = 6 * (pageNumber - 1); i < 6 * (pageNumber); ++i)
			{
				if (i >= PhotonNetwork.GetRoomList().Length)
				{
					GameObject GameObj = RoomBtnGroup.RoomBtnList[i % 6].gameObject;
					HULJ_RoomBtn btn = GameObj.GetComponent<HULJ_RoomBtn>();

					btn.UIMapSprite.enabled = false;
					GameObj.transform.FindChild("Background").GetComponent<UISprite>().enabled = false;
					GameObj.SetActiveRecursively(false);
					btn.sRoomName = string.Empty;
				}
			}
			
			// The Other Room List Update. 
			for (int i = 6 * (pageNumber - 1); i < 6 * (pageNumber); ++i)
			{
                // The update ends at the first index past the list, and the remaining slots stay
                // as the loop above hid them.
                if (i >= PhotonNetwork.GetRoomList().Length)
                {
                    return;
                }

                setRoom(i, PhotonNetwork.GetRoomList()[i].name, PhotonNetwork.GetRoomList()[i].playerCount, PhotonNetwork.GetRoomList()[i].maxPlayers,
                            System.Convert.ToInt32(PhotonNetwork.GetRoomList()[i].customProperties["MapNum"]),
                            System.Convert.ToInt32(PhotonNetwork.GetRoomList()[i].customProperties["OneTeam"]), PhotonNetwork.GetRoomList()[i].open);
			}
		}
	}

    /// <summary>
    /// Binds one room to the button for its page slot and records it under its room name; the
    /// entry replaces any earlier one for that name or that slot.
    /// </summary>
    void setRoom(int nRoomNumber, string sRoomName, int nPlayers, int nMaxPlayer, int nMapName, int nOneTeamNum, bool bOpen)
    {
        UserRoomInfo userRoomInfo = new UserRoomInfo();
        // The page index maps onto one of the six reused buttons, so the same button object serves
        // a different room after the page or the list changes.
        GameObject gam = RoomBtnGroup.RoomBtnList[nRoomNumber % 6].gameObject;
        HULJ_RoomBtn Btn = gam.GetComponent<HULJ_RoomBtn>();

        // A slot that UpdateRoomList hid is reactivated together with its collider, so it responds
        // to input again.
        if (false == gam.active)
        {
            gam.SetActiveRecursively(true);
            gam.collider.enabled = true;
        }

        Btn.UIMapSprite.enabled = true;
        gam.transform.FindChild("Background").GetComponent<UISprite>().enabled = true;

        if (nOneTeamNum == 0)
        {
            userRoomInfo.eOneTeam = E_OT.E_ONEPLAY;
        }
        else
        {
            userRoomInfo.eOneTeam = E_OT.E_TEAMPLAY;
        }

        Btn.sRoomName = sRoomName;
        userRoomInfo.nMapNum = nMapName;
        userRoomInfo.nMaxPlayers = nMaxPlayer;
        userRoomInfo.nPlayers = nPlayers;
        userRoomInfo.RoomGame = gam;
        userRoomInfo.RoomNameLabel = Btn.UIRoomNumLabel;
        userRoomInfo.TotalUserLabel = Btn.UIRoomPeopleCnt;
        userRoomInfo.MapSprite = Btn.UIMapSprite;
        userRoomInfo.UIRoomStatusLabel = Btn.UIRoomStatusLabel;
        userRoomInfo.UIRoomModeLabel = Btn.UIRoomModeLabel;

        switch (userRoomInfo.eOneTeam)
        {
            case E_OT.E_ONEPLAY:
                userRoomInfo.UIRoomStatusLabel.text = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 30);
                break;
            case E_OT.E_TEAMPLAY:
                userRoomInfo.UIRoomStatusLabel.text = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 29);
                break;
        }

        userRoomInfo.MapSprite.spriteName = "map" + nMapName.ToString();
        userRoomInfo.RoomNameLabel.text = "No." + sRoomName;
        userRoomInfo.TotalUserLabel.text = nPlayers.ToString() + "/" + nMaxPlayer.ToString();
        userRoomInfo.UIRoomModeLabel.text = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, bOpen ? 32 : 31);
        userRoomInfo.UIRoomModeLabel.color = bOpen ? Color.green : Color.red;

        // Any other name still bound to this button is dropped, which keeps one entry per button;
        // the removal waits until after the foreach so the enumerator stays valid.
        string sStaleKey = null;
        foreach (KeyValuePair<string, UserRoomInfo> pair in CreateRoomList)
        {
            if (pair.Key != sRoomName && pair.Value.RoomGame == gam)
            {
                sStaleKey = pair.Key;
                break;
            }
        }
        if (null != sStaleKey)
        {
            CreateRoomList.Remove(sStaleKey);
        }

        // The indexer overwrites an existing entry for this name, so calling setRoom every frame
        // for the same room never throws on a duplicate key.
        CreateRoomList[sRoomName] = userRoomInfo;
    }
    /// <summary>
    /// Builds a separate button prefab for one room under RoomList_OffsetGam, instead of using a
    /// reused slot, and registers it under the room name.
    /// </summary>
    void CreateRoom(string sRoomName, int nPlayers, int nMaxPlayer, int nMapName, int nOneTeamNum)
    {
        UserRoomInfo userRoomInfo = new UserRoomInfo();
        GameObject Gam = HPrefabMng.I.CreatePrefab(RoomList_OffsetGam, E_H_RESOURCELOAD.E_ROOMSCENE, "HULJ_RoomBtn", -1f, sRoomName);
        if (null == Gam)
        {
            return;
        }

        HULJ_RoomBtn Btn = Gam.transform.GetComponent<HULJ_RoomBtn>();

        if (nOneTeamNum == 0)
        {
            userRoomInfo.eOneTeam = E_OT.E_ONEPLAY;
        }
        else
        {
            userRoomInfo.eOneTeam = E_OT.E_TEAMPLAY;
        }
        
        userRoomInfo.nMapNum = nMapName;
        userRoomInfo.nMaxPlayers = nMaxPlayer;
        userRoomInfo.nPlayers = nPlayers;
        userRoomInfo.RoomGame = Gam;
        userRoomInfo.RoomNameLabel = Btn.UIRoomNumLabel;
        userRoomInfo.TotalUserLabel = Btn.UIRoomPeopleCnt;
        userRoomInfo.MapSprite = Btn.UIMapSprite;
        userRoomInfo.UIRoomStatusLabel = Btn.UIRoomStatusLabel;
        userRoomInfo.UIRoomModeLabel = Btn.UIRoomModeLabel;

        switch (userRoomInfo.eOneTeam)
        {
            case E_OT.E_ONEPLAY:
                userRoomInfo.UIRoomStatusLabel.text = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 30);
                break;
            case E_OT.E_TEAMPLAY:
                userRoomInfo.UIRoomStatusLabel.text = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 29);
                break;
        }

        userRoomInfo.MapSprite.spriteName = "map" + nMapName.ToString();
        userRoomInfo.RoomNameLabel.text = "No." + sRoomName;
        userRoomInfo.TotalUserLabel.text = nPlayers.ToString() + "/" + nMaxPlayer.ToString();

        // The table is sorted and laid out again, so the new button takes its place among the
        // existing ones.
        OffsetUITable.repositionNow = true;
        OffsetUITable.sorted = true;
        OffsetUITable.Reposition();

        Btn.DragCam.draggableCamera = DraggableCam;

        // Add throws an ArgumentException when the name is already recorded, so each room name can
        // be created only once.
        CreateRoomList.Add(sRoomName, userRoomInfo);
    }

	void OnJoinedRoom()
	{
		// Once a room is joined, the game room level starts loading asynchronously while the lobby
		// switches to the user battle room scene.
		HEtcMng.I.LoadLevelAsync("10_GameRoom");
        HMainMenuSceneMng.I.ChangeScene(E_H_3_LOBBYSCENE.E_HUSERBATTLEROOMSCENE, true);
	}
}
