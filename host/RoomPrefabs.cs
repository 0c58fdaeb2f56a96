// Does Unity's part for the online rooms' prefabs (9_Room, 10_GameRoom): their children and scripts,
// found by the names and fields that the room scripts read.
using UnityEngine;

public static partial class Prefabs
{
	static partial void RegisterRoomPrefabs()
	{
		// The room list: six room buttons a page, and the button to the create screen.
		Resources.RegisterPrefab("HULJ_UserBattleLobby1Scene", prefab =>
		{
			GameObject group = Child(prefab, "HULJ_RoomBtnGroup", typeof(HULJ_RoomBtnGroup));
			group.GetComponent<HULJ_RoomBtnGroup>().HULJ_PageLabel = Label(group, "HULJ_PageLabel");
			for (int i = 1; i <= 6; i++)
			{
				GameObject room = Child(group, "HULJ_RoomBtn" + i, typeof(HULJ_RoomBtn), typeof(BoxCollider), typeof(UIDragCamera));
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
			GameObject right = Child(prefab, "HULC_Right_Group", typeof(HULC_Right_Group));
			HULC_Right_Group group = right.GetComponent<HULC_Right_Group>();
			group.HULC_GMFFABtnGam = Child(right, "HULC_GMFFABtn", typeof(HULC_GMFFABtn), typeof(BoxCollider));
			group.HULC_GMTeamBtn = Child(right, "HULC_GMTeamBtn", typeof(HULC_GMTeamBtn), typeof(BoxCollider));
			group.HULC_GMSelSprite = Child(right, "HULC_GMSelSprite", typeof(UISprite));
			group.HULC_RmPer2Btn = Child(right, "HULC_RmPer2Btn", typeof(HULC_RmPerBtns), typeof(BoxCollider));
			group.HULC_RmPer3Btn = Child(right, "HULC_RmPer3Btn", typeof(HULC_RmPerBtns), typeof(BoxCollider));
			group.HULC_RmPer3Label = Label(group.HULC_RmPer3Btn, "Label");
			group.HULC_RmPer4Btn = Child(right, "HULC_RmPer4Btn", typeof(HULC_RmPerBtns), typeof(BoxCollider));
			group.HULC_RmPer5Btn = Child(right, "HULC_RmPer5Btn", typeof(HULC_RmPerBtns), typeof(BoxCollider));
			group.HULC_RmPer5Label = Label(group.HULC_RmPer5Btn, "Label");
			group.HULC_RmPer6Btn = Child(right, "HULC_RmPer6Btn", typeof(HULC_RmPerBtns), typeof(BoxCollider));
			group.HULC_ULRJmPerSelSprite = Child(right, "HULC_ULRJmPerSelSprite", typeof(UISprite));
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

		// The room: one button that is start for the master and ready or cancel for the others.
		Resources.RegisterPrefab("HUW_UserBattleRoomScene", prefab =>
		{
			GameObject btns = Child(prefab, "JRoomBtnMng", typeof(JRoomBtnMng));
			JRoomBtnMng mng = btns.GetComponent<JRoomBtnMng>();
			mng.StartCol = Child(btns, "StartBtn", typeof(JRoomStartBtn), typeof(BoxCollider)).GetComponent<BoxCollider>();
			mng.StartSprite = Sprite(mng.StartCol.gameObject, "Background");
			mng.ReadyCol = Child(btns, "ReadyBtn", typeof(JRoomStartBtn), typeof(BoxCollider)).GetComponent<BoxCollider>();
			mng.ReadySprite = Sprite(mng.ReadyCol.gameObject, "Background");
			mng.CancelCol = Child(btns, "CancelBtn", typeof(JRoomStartBtn), typeof(BoxCollider)).GetComponent<BoxCollider>();
			mng.CancelSprite = Sprite(mng.CancelCol.gameObject, "Background");
		});

		// Each player's networked object (PhotonNetwork.Instantiate): its player's info and the room's RPCs.
		Resources.RegisterPrefab("JPhotonObj", prefab =>
		{
			prefab.AddComponent<PhotonView>();
			prefab.AddComponent<UserInfo>();
			prefab.AddComponent<JSetPhotonView>();
			prefab.AddComponent<ServerRPCMng>();
		});
	}
}
