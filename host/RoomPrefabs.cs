// Does Unity's part for the online rooms' prefabs (9_Room, 10_GameRoom, and the online result's
// button): their children and scripts, found by the names and fields that the room scripts read.
using UnityEngine;

public static partial class Prefabs
{
	static partial void RegisterRoomPrefabs()
	{
		// The room list: six room buttons a page, the page label with the buttons that turn the pages (HULJ_LRBtn tells
		// them by name), and the button to the create screen.
		Resources.RegisterPrefab("HULJ_UserBattleLobby1Scene", prefab =>
		{
			GameObject group = Child(prefab, "HULJ_RoomBtnGroup", typeof(HULJ_RoomBtnGroup));
			group.GetComponent<HULJ_RoomBtnGroup>().HULJ_PageLabel = Label(group, "HULJ_PageLabel");
			Child(group, "HULJ_LBtn", typeof(HULJ_LRBtn), typeof(BoxCollider));
			Child(group, "HULJ_RBtn", typeof(HULJ_LRBtn), typeof(BoxCollider));
			for (int i = 1; i <= 6; i++)
			{
				GameObject room = Child(group, "HULJ_RoomBtn" + i, typeof(HULJ_RoomBtn), typeof(BoxCollider), typeof(UIDragCamera));
				// The inspector's list of the six buttons (Start builds it again): the room list can be drawn before Start.
				group.GetComponent<HULJ_RoomBtnGroup>().RoomBtnList.Add(room.transform);
				Child(room, "Background", typeof(UISprite));
				HULJ_RoomBtn btn = room.GetComponent<HULJ_RoomBtn>();
				btn.UIMapSprite = Sprite(room, "MapSprite");
				btn.UIRoomModeLabel = Label(room, "RoomModeLabel");
				btn.UIRoomNumLabel = Label(room, "RoomNumLabel");
				btn.UIRoomPeopleCnt = Label(room, "RoomPeopleCnt");
				btn.UIRoomStatusLabel = Label(room, "RoomStatusLabel");
				btn.DragCam = room.GetComponent<UIDragCamera>();
			}
			Child(prefab, "HULJ_PartCreateBtn", typeof(HULJ_PartCreateBtn), typeof(BoxCollider));
		});

		// The create screen: mode, players and public settings, confirm and back.
		Resources.RegisterPrefab("HULC_UserBattleLobby2Scene", prefab =>
		{
			HULC_Right_Group group = RightGroup(prefab, "HULC_Right_Group", "HULC_GM", "HULC_RmPer");
			GameObject right = group.gameObject;
			group.HULC_PubOpenBtn = Child(right, "HULC_PubOpenBtn", typeof(HULC_PubOpenBtn), typeof(BoxCollider));
			group.HULC_PubCloseBtn = Child(right, "HULC_PubCloseBtn", typeof(HULC_PubCloseBtn), typeof(BoxCollider));
			group.HULC_PubSelSprite = Child(right, "HULC_PubSelSprite", typeof(UISprite));
			Child(prefab, "HULC_ConfirmBtn", typeof(HULC_ConfirmBtn), typeof(BoxCollider));
			Child(prefab, "HULJ_PartJoinBtn", typeof(HULJ_PartJoinBtn), typeof(BoxCollider));
		});
		Resources.RegisterPrefab("HULC_MapListScrollView", prefab =>
		{
			Child(prefab, "HULCMapList_Offset", typeof(UITable));
			Child(prefab, "HULCMapListScrollViewCamera", typeof(Camera), typeof(UIDraggableCamera));
		});
		// One map of the create screen's list (the prefab carries HULC_MapBtn itself).
		Resources.RegisterPrefab("HULC_MapBtn", prefab =>
		{
			prefab.AddComponent<BoxCollider>();
			HULC_MapBtn btn = prefab.GetComponent<HULC_MapBtn>();
			btn.DragCam = prefab.AddComponent<UIDragCamera>();
			btn.MapNameLabel = Label(prefab, "MapNameLabel");
			btn.MapSprite = Sprite(prefab, "MapSprite");
			btn.MapSelSprite = Sprite(prefab, "MapSelSprite");
		});

		// The room: six seats (JRoomMng), the settings button, the room's number and map, and one
		// button that is start for the master and ready or cancel for the others.
		Resources.RegisterPrefab("HUW_UserBattleRoomScene", prefab =>
		{
			JRoomMng seats = Child(prefab, "JRoomMng", typeof(JRoomMng)).GetComponent<JRoomMng>();
			for (int i = 0; i < 6; i++)
				seats.PlayerBtnObj[i] = Seat(seats.gameObject, i);
			GameObject setting = Child(prefab, "HUW_SettingBtn", typeof(HUW_SettingBtn), typeof(BoxCollider));
			setting.GetComponent<HUW_SettingBtn>().BtnCol = setting.GetComponent<BoxCollider>();
			setting.GetComponent<HUW_SettingBtn>().BtnSprite = Sprite(setting, "Background");
			Label(prefab, "RoomNumLabel", typeof(JRoomNumLabel));
			Label(prefab, "MapLabel", typeof(HUW_MapLabel));
			Sprite(prefab, "MapSprite", typeof(HUW_MapSprite));
			GameObject btns = Child(prefab, "JRoomBtnMng", typeof(JRoomBtnMng));
			JRoomBtnMng mng = btns.GetComponent<JRoomBtnMng>();
			mng.StartCol = Child(btns, "StartBtn", typeof(JRoomStartBtn), typeof(BoxCollider)).GetComponent<BoxCollider>();
			mng.StartSprite = Sprite(mng.StartCol.gameObject, "Background");
			mng.ReadyCol = Child(btns, "ReadyBtn", typeof(JRoomStartBtn), typeof(BoxCollider)).GetComponent<BoxCollider>();
			mng.ReadySprite = Sprite(mng.ReadyCol.gameObject, "Background");
			mng.CancelCol = Child(btns, "CancelBtn", typeof(JRoomStartBtn), typeof(BoxCollider)).GetComponent<BoxCollider>();
			mng.CancelSprite = Sprite(mng.CancelCol.gameObject, "Background");
		});

		// The room's settings popup (HUW_SettingBtn): mode and players by the names that the buttons
		// read as the popup's, confirm and cancel; and its map list, which HUW_SettingBtn fills.
		Resources.RegisterPrefab("HUWPS_UserBattleRoomSettingPopup", prefab =>
		{
			RightGroup(prefab, "HUWPS_Right_Group", "HUWPS_GM", "HUWP_RmPer");
			Child(prefab, "HUWPS_ConfirmBtn", typeof(HUWPS_ConfirmBtn), typeof(BoxCollider));
			Child(prefab, "HUWPS_CancelBtn", typeof(HUWPS_ConfirmBtn), typeof(BoxCollider));
		});
		Resources.RegisterPrefab("HUWPS_UserBattleRoomSettingInMapListScrollView", prefab =>
		{
			Child(prefab, "HUWPS_MapList_Offset", typeof(UITable));
			Child(prefab, "HUWPS_MapListScrollViewCamera", typeof(Camera), typeof(UIDraggableCamera));
		});
		// A seat's character (JSetRoomCharImg), for every character and skin.
		foreach (int character in System.Enum.GetValues(typeof(ECharNum)))
			for (int skin = 0; skin < 10; skin++)
				Resources.RegisterPrefab("JChar" + (character + skin) + "Prefab", prefab => prefab.AddComponent<UISprite>());

		// The online result's button: back to the room.
		Resources.RegisterPrefab("JBottomRight_Offset(Button)(UB)", prefab =>
			Child(prefab, "ConfirmBtn", typeof(JResultConfirmBtn), typeof(BoxCollider)).GetComponent<JResultConfirmBtn>().SceneName = "10_GameRoom");

		// Each player's networked object (PhotonNetwork.Instantiate): its player's info and the room's RPCs.
		Resources.RegisterPrefab("JPhotonObj", prefab =>
		{
			prefab.AddComponent<PhotonView>();
			prefab.AddComponent<UserInfo>();
			prefab.AddComponent<JSetPhotonView>();
			prefab.AddComponent<ServerRPCMng>();
		});
	}

	/// <summary>
	/// The mode and players buttons of the create screen and of the room's settings popup, named
	/// with the prefixes that their scripts tell apart.
	/// </summary>
	static HULC_Right_Group RightGroup(GameObject parent, string name, string mode, string players)
	{
		GameObject right = Child(parent, name, typeof(HULC_Right_Group));
		HULC_Right_Group group = right.GetComponent<HULC_Right_Group>();
		group.HULC_GMFFABtnGam = Child(right, mode + "FFABtn", typeof(HULC_GMFFABtn), typeof(BoxCollider));
		group.HULC_GMTeamBtn = Child(right, mode + "TeamBtn", typeof(HULC_GMTeamBtn), typeof(BoxCollider));
		group.HULC_GMSelSprite = Child(right, mode + "SelSprite", typeof(UISprite));
		group.HULC_RmPer2Btn = Child(right, players + "2Btn", typeof(HULC_RmPerBtns), typeof(BoxCollider));
		group.HULC_RmPer3Btn = Child(right, players + "3Btn", typeof(HULC_RmPerBtns), typeof(BoxCollider));
		group.HULC_RmPer3Label = Label(group.HULC_RmPer3Btn, "Label");
		group.HULC_RmPer4Btn = Child(right, players + "4Btn", typeof(HULC_RmPerBtns), typeof(BoxCollider));
		group.HULC_RmPer5Btn = Child(right, players + "5Btn", typeof(HULC_RmPerBtns), typeof(BoxCollider));
		group.HULC_RmPer5Label = Label(group.HULC_RmPer5Btn, "Label");
		group.HULC_RmPer6Btn = Child(right, players + "6Btn", typeof(HULC_RmPerBtns), typeof(BoxCollider));
		group.HULC_ULRJmPerSelSprite = Child(right, players + "SelSprite", typeof(UISprite));
		return group;
	}

	/// <summary>
	/// A seat of the room (JPlayerBtn): its band, position and background sprites and lock, and
	/// the card of the player on it (JSetUserBattleInfo) that JRoomMng and the card read.
	/// </summary>
	static GameObject Seat(GameObject parent, int num)
	{
		GameObject seat = Child(parent, "JPlayerBtn" + num, typeof(JPlayerBtn), typeof(BoxCollider));
		JPlayerBtn btn = seat.GetComponent<JPlayerBtn>();
		btn.BtnNum = num;
		Widgets(btn);
		JSetUserBattleInfo info = btn.InfoGroup = Child(seat, "InfoGroup", typeof(JSetUserBattleInfo)).GetComponent<JSetUserBattleInfo>();
		info.MiniRoomPos = num;
		info.CharNameLabel = Label(info.gameObject, "CharNameLabel", typeof(HSetLabel));
		info.CharName = info.CharNameLabel.GetComponent<HSetLabel>();
		info.CharName.eTextKind = E_H_MULTILANGUAGE_KIND.E_CHARACTER;
		info.CharImg = Child(info.gameObject, "CharImg", typeof(JSetRoomCharImg)).GetComponent<JSetRoomCharImg>();
		Widgets(info);
		return seat;
	}
}
