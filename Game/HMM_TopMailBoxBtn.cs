/*
 * Builds and tears down the mailbox's two tabbed lists. The received-notice list comes from
 * MailAlrimeeList and the stored-mail list from MailStorageList, and each row is a prefab placed
 * under its scroll view's list offset. Stored-mail rows also get reward icons from SetOutBoxInfo.
 * Opening one tab destroys the other tab's objects first, and each created row or icon is kept in
 * a list so the matching Destroy method can remove it by object name. Server responses arrive
 * through the On handlers: import successes rebuild a tab, a claimed mail asks for a storage
 * update, and that update's success rebuilds the stored list and refreshes the current my-room
 * scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameCommon;

public class HMM_TopMailBoxBtn : MonoBehaviour {
	/// <summary>
	/// Notice scroll view object and its script, created on demand in CreateNoticePopup; the button
	/// list holds the rows made for that view so DestroyNoticePopup can remove them.
	/// </summary>
	GameObject NoticeScrollViewGam;
	HP_TabNoticePopupScrollView NoticeScrollViewSc;
	List<GameObject> NoticeBtnGamList;

	/// <summary>
	/// Stored-mail scroll view and its script. DestroyOutBoxPopup sets both to null so the next
	/// build creates a new view. OutBoxBtnGamList holds the rows, and ItemList holds the reward
	/// icons of all rows together.
	/// </summary>
	GameObject OutBoxScrollViewGam;
	HP_TabOutboxPopupScrollView OutBoxScrollViewSc;
	List<GameObject> OutBoxBtnGamList;
	List<GameObject> ItemList;

	/// <summary>
	/// Next free slot in the current row's OffsetList; reset to 0 at the start of each
	/// SetOutBoxInfo call and advanced once per icon created.
	/// </summary>
	int nIndex;
	
	/// <summary>
	/// Loop flag of DeleteOutBoxListCheck; it turns true once the stored-mail list offset has no
	/// children left.
	/// </summary>
	bool bDestroyOutBoxListCheck;
	// Use this for initialization
	void Start () {
		// Every Create and Destroy method adds to or clears these lists, so they need Start to
		// have run before any of those methods is called.
		NoticeBtnGamList = new List<GameObject>();
		OutBoxBtnGamList = new List<GameObject>();
		ItemList = new List<GameObject>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDestroy() {
		// Clears and drops the lists only; the scene objects they refer to are not destroyed here.
		ItemList.Clear();
		ItemList = null;

		NoticeBtnGamList.Clear();
		NoticeBtnGamList = null;

		OutBoxBtnGamList.Clear();
		OutBoxBtnGamList = null;
	}

	/// <summary>
	/// Opens the received tab from the data already held in MailAlrimeeList, then tells the server
	/// everything is read.
	/// </summary>
	void OnClick() {
		//"가져오기" (수신함) 팝업 띄우기 [공지 리스트 가져오기]
		CreateNoticePopup();

		// 수신함 팝업을 띄우면 읽지 않은 알림 개수를 없애주기 위해 전부 읽었다고 setbag 날림
		HEtcMng.I.MailBoxRequest.SendMailAlrimeeRead(Mng.I.MeUserInfo.UserTable.user.ToString());
	}

	// "수신함" 팝업을 없앨때 사용 -  팝업 돌면서 팝업 오브젝트 이름으로 뺍니다.
	public void DestroyNoticePopup() {
		// Each row is removed through the prefab manager by its object name, so the names given at
		// creation are what identifies them.
		foreach(GameObject NoticeBtnGam in NoticeBtnGamList) {
			HPrefabMng.I.DestroyPrefab(NoticeBtnGam.transform.name);
		}
		NoticeBtnGamList.Clear();

		// The view is removed by its clone name rather than through NoticeScrollViewGam, which
		// keeps its reference.
		HPrefabMng.I.DestroyPrefab("HP_TabNoticePopupScrollView(Clone)");
	}

	// 보낸함 내부 항목들 삭제
	public void DestroyOutBoxList() {
		// Reward icons go first, then the rows that held them. Both lists are emptied so the next
		// build starts from nothing, while the scroll view itself is left in place.
		foreach(GameObject ItemGam in ItemList) {
			HPrefabMng.I.DestroyPrefab(ItemGam.transform.name);
		}
		ItemList.Clear();

		foreach(GameObject OutBoxBtnGam in OutBoxBtnGamList) {
			HPrefabMng.I.DestroyPrefab(OutBoxBtnGam.transform.name);
		}
		OutBoxBtnGamList.Clear();
	}
	
	// 보낸함 팝업을 없앨때 사용
	public void DestroyOutBoxPopup() {
		DestroyOutBoxList();

		// Nulling both makes the next Create or Update build a fresh scroll view through its
		// !OutBoxScrollViewGam check.
		OutBoxScrollViewGam = null;
		OutBoxScrollViewSc = null;
		HPrefabMng.I.DestroyPrefab("HP_TabOutboxPopupScrollView(Clone)");
	}

	// "수신함" 팝업 만들기
	public void CreateNoticePopup() {
		int nCnt = 0;
		// 보낸함 팝업 제거.
		DestroyOutBoxPopup();

		// Searched after DestroyOutBoxPopup has run. A non-null result means an outbox view is
		// still found in the scene, and that is the case that turns off the notice view's
		// animation below.
		GameObject tempAni = GameObject.Find("HP_TabOutboxPopupScrollView(Clone)");

		GameObject MailboxGam = GameObject.Find("HP_MailboxPopup(Clone)");
		// The mailbox frame is created only when none exists, and its reference is not kept.
		if(MailboxGam == null) {
			HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HP_MailboxPopup", -1.0f, "", "");
		}

		// Unity's bool conversion is false for a null or destroyed object, so the view is made
		// again when it is missing and reused otherwise.
		if(!NoticeScrollViewGam) {
			NoticeScrollViewGam = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HP_TabNoticePopupScrollView", -1.0f, "", "");
			NoticeScrollViewSc = NoticeScrollViewGam.GetComponent<HP_TabNoticePopupScrollView>();
		}

		if (tempAni)
			NoticeScrollViewSc.Ani.enabled = false; // 받은우편->보낸우편->받은우편 Tween 버그 땜에...

		// The dictionary values are copied into a list so they can be sorted newest first by
		// MailBoxComparer.
		List<GameCommon.PMailbox_Data> tempList = new List<PMailbox_Data>();

		foreach(PMailbox_Data Data in Mng.I.MeUserInfo.UserTable.MailAlrimeeList.Values) {
			tempList.Add(Data);
		}


		tempList.Sort(new MailBoxComparer());

		foreach(PMailbox_Data Data in tempList) {
			string sTitleName;
			// Counts below 10 get a leading zero: 3 gives NoticeBtn_03 and 12 gives NoticeBtn_12,
			// so the names keep numeric order when compared as strings, up to 99.
			if(nCnt < 10) {
				sTitleName = "NoticeBtn_0" + (nCnt);
			}
			else {
				sTitleName = "NoticeBtn_" + (nCnt);
			}

			GameObject NoticeBtnGam = HPrefabMng.I.CreatePrefab(NoticeScrollViewSc.PPTabNoticeList_Offset, E_H_RESOURCELOAD.E_CURRENTSCENE, "HP_TabNoticeBtnPreab", -2.0f, sTitleName, "");
			HP_TabNoticeBtnPreab NoticeBtnSc = NoticeBtnGam.GetComponent<HP_TabNoticeBtnPreab>();

			// Giving each row the view's drag camera lets a drag on a row scroll the list. The
			// lines after it fill the sprite, message, date and sender id from the mail data.
			NoticeBtnSc.DragCam = NoticeScrollViewSc.DraggableCam;
			NoticeBtnSc.PNP_CharSprite.spriteName = HEtcMng.I.CalcCharSpriteName(Data.character.ToString());
			NoticeBtnSc.PNP_MessageLabel.text = Data.msg;
			NoticeBtnSc.PNP_TimeLabel.text = Data.date.ToString();
			NoticeBtnSc.UserID = Data.who.ToString();

			NoticeBtnGamList.Add(NoticeBtnGam);

			nCnt++;
		}

		// 팝업 오픈 Reposition.
		NoticeScrollViewSc.UserTable.repositionNow = true;
		// Reposition lays out the rows just added under the table.
		NoticeScrollViewSc.UserTable.Reposition();
	}

	// "보낸함" 팝업 만들기
	public void CreateOutBoxPopup() {
		int nCnt = 0;

		// 수신함 팝업 제거.
		DestroyNoticePopup();

		GameObject OutBoxMessageGam = null;

		// The view is built only when missing, and the loading object inside a new view is
		// switched off right away.
		if(!OutBoxScrollViewGam) {
			OutBoxScrollViewGam = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HP_TabOutboxPopupScrollView", -1.0f, "", "");
			OutBoxScrollViewSc = OutBoxScrollViewGam.GetComponent<HP_TabOutboxPopupScrollView>();
			OutBoxScrollViewSc.HP_LoadingGam.SetActiveRecursively(false);
		}

		List<GameCommon.PMailbox_Data> tempList = new List<PMailbox_Data>();
		
		// Stored mail comes from MailStorageList and is sorted newest first, like the notice list.
		foreach(PMailbox_Data Data in Mng.I.MeUserInfo.UserTable.MailStorageList.Values) {
			tempList.Add(Data);
		}

		tempList.Sort(new MailBoxComparer());

		foreach(PMailbox_Data Data in tempList) {
			string sTitleName;
			
			// Same zero padding as the notice rows: nCnt 7 gives OutToxBtn_07.
			if(nCnt < 10) {
				sTitleName = "OutToxBtn_0" + (nCnt);
			}
			else {
				sTitleName = "OutToxBtn_" + (nCnt);
			}

			OutBoxMessageGam = HPrefabMng.I.CreatePrefab(OutBoxScrollViewSc.PPTatOutboxList_Offset, E_H_RESOURCELOAD.E_CURRENTSCENE, "HP_TabOutBoxBtnPreab", -2.0f, sTitleName, "");
			HP_TabOutBoxBtnPreab OutBoxBtnSc = OutBoxMessageGam.GetComponent<HP_TabOutBoxBtnPreab>();

			// NGUI's UIDragCamera on the row and the row script both get the view's drag camera,
			// so a drag on a row moves the list.
			UIDragCamera Cam = OutBoxMessageGam.GetComponent<UIDragCamera>();

			Cam.draggableCamera = OutBoxScrollViewSc.DraggableCam;

			OutBoxBtnSc.DragCam = OutBoxScrollViewSc.DraggableCam;
			OutBoxBtnSc.POP_MessageLabel.text = Data.msg;
			OutBoxBtnSc.POP_DataLabel.text = Data.date.ToString();
			OutBoxBtnSc.ReceiveBtnCs.sIndex = Data.index.ToString();

			// 보상 아이템 setting
			SetOutBoxInfo(Data, OutBoxBtnSc, nCnt);

			nCnt++;

			OutBoxBtnGamList.Add(OutBoxMessageGam);
		}

		// 팝업 오픈 Reposition.
		OutBoxScrollViewSc.UserTable.sorted = true;
		OutBoxScrollViewSc.UserTable.repositionNow = true;
		OutBoxScrollViewSc.UserTable.Reposition();
	}

	/// <summary>
	/// Rebuilds the stored list after a change. The old view, rows and icons are destroyed, then
	/// UpdateOutBox makes them again from MailStorageList.
	/// </summary>
	public void UpdateOutBoxPopup() {
		DestroyOutBoxPopup();
		UpdateOutBox();
	}

	// "보낸함" 팝업 만들기
	public void UpdateOutBox() {
		// Differs from CreateOutBoxPopup in a few ways: the notice tab is left alone, the fourth
		// CreatePrefab argument for rows is -3.0f, and the table's sorted flag is not set here.
		bDestroyOutBoxListCheck = false;

		GameObject OutBoxMessageGam = null;

		if(!OutBoxScrollViewGam) {
			OutBoxScrollViewGam = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HP_TabOutboxPopupScrollView", -1.0f, "", "");
			OutBoxScrollViewSc = OutBoxScrollViewGam.GetComponent<HP_TabOutboxPopupScrollView>();
			OutBoxScrollViewSc.HP_LoadingGam.SetActiveRecursively(false);
		}

		List<GameCommon.PMailbox_Data> tempList = new List<PMailbox_Data>();
		
		foreach(PMailbox_Data Data in Mng.I.MeUserInfo.UserTable.MailStorageList.Values) {
			tempList.Add(Data);
		}

		tempList.Sort(new MailBoxComparer());

		int nCnt = 0;
		foreach(PMailbox_Data Data in tempList) {
			string sTitleName;
			
			if(nCnt < 10) {
				sTitleName = "OutToxBtn_0" + (nCnt);
			}
			else {
				sTitleName = "OutToxBtn_" + (nCnt);
			}

			OutBoxMessageGam = HPrefabMng.I.CreatePrefab(OutBoxScrollViewSc.PPTatOutboxList_Offset, E_H_RESOURCELOAD.E_CURRENTSCENE, "HP_TabOutBoxBtnPreab", -3.0f, sTitleName, "");
			HP_TabOutBoxBtnPreab OutBoxBtnSc = OutBoxMessageGam.GetComponent<HP_TabOutBoxBtnPreab>();

			UIDragCamera Cam = OutBoxMessageGam.GetComponent<UIDragCamera>();

			Cam.draggableCamera = OutBoxScrollViewSc.DraggableCam;

			OutBoxBtnSc.DragCam = OutBoxScrollViewSc.DraggableCam;
			OutBoxBtnSc.POP_MessageLabel.text = Data.msg;
			OutBoxBtnSc.POP_DataLabel.text = Data.date.ToString();
			OutBoxBtnSc.ReceiveBtnCs.sIndex = Data.index.ToString();

			// 보상 아이템 setting
			SetOutBoxInfo(Data, OutBoxBtnSc, nCnt);

			nCnt++;

			OutBoxBtnGamList.Add(OutBoxMessageGam);
		}

		// 팝업 오픈 Reposition.
		OutBoxScrollViewSc.UserTable.repositionNow = true;
		OutBoxScrollViewSc.UserTable.Reposition();
	}

	/// <summary>
	/// Waits one frame at a time until the stored-mail list offset has no children, then hides the
	/// loading object and fills the list again. Unlike UpdateOutBox, it walks MailStorageList in
	/// dictionary order without sorting and names rows OutToxBtn plus the count with no padding,
	/// such as OutToxBtn12.
	/// </summary>
	IEnumerator DeleteOutBoxListCheck() {
		while(!bDestroyOutBoxListCheck) {
			if(OutBoxScrollViewSc.PPTatOutboxList_Offset.transform.childCount == 0) {
				bDestroyOutBoxListCheck = true;
			}
			yield return null;
		}

		OutBoxScrollViewSc.HP_LoadingGam.SetActiveRecursively(false);

		// Reset so that a later run of this coroutine waits again.
		bDestroyOutBoxListCheck = false;

		GameObject OutBoxMessageGam = null;
		
		if(!OutBoxScrollViewGam) {
			OutBoxScrollViewGam = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HP_TabOutboxPopupScrollView", -1.0f, "", "");
			OutBoxScrollViewSc = OutBoxScrollViewGam.GetComponent<HP_TabOutboxPopupScrollView>();
			OutBoxScrollViewSc.HP_LoadingGam.SetActiveRecursively(false);
		}
		
		int nCnt = 0;
		
		foreach(PMailbox_Data Data in Mng.I.MeUserInfo.UserTable.MailStorageList.Values) {
			string sTitleName = "OutToxBtn" + nCnt;
			
			OutBoxMessageGam = HPrefabMng.I.CreatePrefab(OutBoxScrollViewSc.PPTatOutboxList_Offset, E_H_RESOURCELOAD.E_CURRENTSCENE, "HP_TabOutBoxBtnPreab", -2.0f, sTitleName, "");
			HP_TabOutBoxBtnPreab OutBoxBtnSc = OutBoxMessageGam.GetComponent<HP_TabOutBoxBtnPreab>();

			UIDragCamera Cam = OutBoxMessageGam.GetComponent<UIDragCamera>();

			Cam.draggableCamera = OutBoxScrollViewSc.DraggableCam;

			OutBoxBtnSc.DragCam = OutBoxScrollViewSc.DraggableCam;
			OutBoxBtnSc.POP_MessageLabel.text = Data.msg;
			OutBoxBtnSc.POP_DataLabel.text = Data.date.ToString();
			OutBoxBtnSc.ReceiveBtnCs.sIndex = Data.index.ToString();

			// 보상 아이템 setting
			SetOutBoxInfo(Data, OutBoxBtnSc, nCnt);
			
			nCnt++;

			OutBoxBtnGamList.Add(OutBoxMessageGam);
		}
		
		// 팝업 오픈 Reposition.
		OutBoxScrollViewSc.UserTable.repositionNow = true;
		OutBoxScrollViewSc.UserTable.Reposition();
	}

	/// <summary>
	/// Handlers for the notice import request. Success rebuilds the received tab; fail shows a
	/// reconnect popup and logs the failure to the server with this handler's name; error shows the
	/// error popup.
	/// </summary>
	void OnMailAlrimeeImportSuccess() {
		CreateNoticePopup();
	}

	void OnMailAlrimeeImportFail() {
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f),
		                                      (int)E_H_POPUPINFO.E_RECONNECT, (int)E_H_POPUPTYPE.E_EXIT_3BTN,
		                                      false, E_H_POPUPWINDOWTYPE.E_OK);

		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnMailAlrimeeImportFail() [HMM_TopMailBoxBtn.cs]");
	}

	void OnMailAlrimeeImportError() {
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f),
		                                      (int)E_H_POPUPINFO.E_ERROR_TEXT, (int)E_H_POPUPTYPE.E_EXIT_3BTN,
		                                      false, E_H_POPUPWINDOWTYPE.E_OK);
	}

	/// <summary>
	/// The storage import handlers follow the same pattern, with success building the stored tab.
	/// </summary>
	void OnMailStorageImportSuccess() {
		CreateOutBoxPopup();
	}
	
	void OnMailStorageImportFail() {
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f),
		                                      (int)E_H_POPUPINFO.E_RECONNECT, (int)E_H_POPUPTYPE.E_EXIT_3BTN,
		                                      false, E_H_POPUPWINDOWTYPE.E_OK);

                HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnMailStorageImportFail() [HMM_TopMailBoxBtn.cs]");
	}

	void OnMailStorageImportError() {
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f),
		                                      (int)E_H_POPUPINFO.E_ERROR_TEXT, (int)E_H_POPUPTYPE.E_EXIT_3BTN,
		                                      false, E_H_POPUPWINDOWTYPE.E_OK);
	}

	/// <summary>
	/// After a mail is claimed, a ticket message is sent out and a storage update is requested;
	/// that request's success handler below rebuilds the list.
	/// </summary>
	void OnMailReceiveSuccess() {
		HEtcMng.I.SendResponseMessage("OnSetTicketMessage");

		HEtcMng.I.MailBoxRequest.SendMailStorageUpdate(Mng.I.MeUserInfo.UserTable.user.ToString());
	}

	/// <summary>
	/// A full inventory only shows the inventory-full popup; the list is not rebuilt.
	/// </summary>
	void OnMailReceiveInvenFull() {
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -1.0f),
		                                      (int)E_H_POPUPINFO.E_COMMON_INVENFULL, -1,
		                                      false, E_H_POPUPWINDOWTYPE.E_OK);
	}
	
	void OnMailReceiveFail() {
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f),
		                                      (int)E_H_POPUPINFO.E_RECONNECT, (int)E_H_POPUPTYPE.E_EXIT_3BTN,
		                                      false, E_H_POPUPWINDOWTYPE.E_OK);

		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnMailReceiveFail() [HMM_TopMailBoxBtn.cs]");
	}
	
	void OnMailReceiveError() {
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f),
		                                      (int)E_H_POPUPINFO.E_ERROR_TEXT, (int)E_H_POPUPTYPE.E_EXIT_3BTN,
		                                      false, E_H_POPUPWINDOWTYPE.E_OK);
	}

	/// <summary>
	/// Rebuilds the stored list and sends OnUpdateUserInfoMessage, which the rank widgets in this
	/// document handle. It then refreshes inventory and skill info when the current scene is one of
	/// the two my-room scenes; any other scene gets no extra refresh.
	/// </summary>
	void OnMailStorageUpdateSuccess() {
		UpdateOutBoxPopup();

		//수락후 업데이트~
		HEtcMng.I.SendResponseMessage("OnUpdateUserInfoMessage");

		// Matched by class name string; both cases call the same two refreshes, only in a
		// different order.
		switch(HMainMenuSceneMng.I.GetCurrentScene().GetClassName()) {
		case "HMyRoomEquipScene": {
			HMyRoomEquipScene HMyRoomEquipSceneSc = HMainMenuSceneMng.I.GetCurrentScene() as HMyRoomEquipScene;
			HMyRoomEquipSceneSc.UpdateAccSkillInfo();
			HMyRoomEquipSceneSc.UpdateInvenInfo();
		}break;
		case "HMyRoomShopScene": {
			HMyRoomShopScene HMyRoomShopSceneSc = HMainMenuSceneMng.I.GetCurrentScene() as HMyRoomShopScene;
			HMyRoomShopSceneSc.UpdateInvenInfo();
			HMyRoomShopSceneSc.UpdateAccSkillInfo();
		}break;
		}
	}
	
	void OnMailStorageUpdateFail() {
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f),
		                                      (int)E_H_POPUPINFO.E_RECONNECT, (int)E_H_POPUPTYPE.E_EXIT_3BTN,
		                                      false, E_H_POPUPWINDOWTYPE.E_OK);

		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnMailStorageUpdateFail() [HMM_TopMailBoxBtn.cs]");
	}
	
	void OnMailStorageUpdateError() {
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f),
		                                      (int)E_H_POPUPINFO.E_ERROR_TEXT, (int)E_H_POPUPTYPE.E_EXIT_3BTN,
		                                      false, E_H_POPUPWINDOWTYPE.E_OK);
	}

	// 체력이나 보상 설정
	void SetOutBoxInfo(PMailbox_Data Data, HP_TabOutBoxBtnPreab OutBoxBtnSc, int nCnt) {
		// Fills a row's reward slots in order: the ticket, then up to seven items, seven coin
		// entries and seven gem entries. Each non-zero entry takes OffsetList[nIndex] and advances
		// nIndex, so mail with a ticket and two coins uses slots 0, 1 and 2. Icon names join the
		// kind, the array position and the row count, so item position 2 on row 13 becomes
		// POP_SkillGroupPrefab213.
		GameObject ItemGam = null;
		POP_GroupPreafb GroupSc = null;

		nIndex = 0;

		// 은혜
		if(Data.ticket != 0) {
			ItemGam = HPrefabMng.I.CreatePrefab(OutBoxBtnSc.OffsetList[nIndex], E_H_RESOURCELOAD.E_CURRENTSCENE, "POP_TicketGroupPrefab", -1.0f, "POP_TicketGroupPrefab" + nCnt, "");
			GroupSc = ItemGam.GetComponent<POP_GroupPreafb>();
			GroupSc.CountLabel.text = Data.ticket.ToString();

			ItemList.Add(ItemGam);

			nIndex++; 
		}

		// 스킬
		for(int i=0; i<7; i++) {
			// Zero marks an empty item position, which takes no slot.
			if(Data.item[i] == 0) continue;

			// Item codes are classed by range: 9000 and above as skill, 1000 to 4999 as item, and
			// 5000 to 8999 as Acc, since 9000 and above is caught first. Codes 1 to 999 or below
			// zero match no branch and take no slot.
			if(Data.item[i] >= 9000) {
				ItemGam = HPrefabMng.I.CreatePrefab(OutBoxBtnSc.OffsetList[nIndex], E_H_RESOURCELOAD.E_CURRENTSCENE, "POP_SkillGroupPrefab", -1.0f, "POP_SkillGroupPrefab" + i + nCnt, "");
				GroupSc = ItemGam.GetComponent<POP_GroupPreafb>();
				// The sprite name is the prefix plus the code, so code 9012 shows sprite
				// Skill9012.
				GroupSc.ObjectSprite.spriteName = "Skill" + Data.item[i];
				GroupSc.CountLabel.text = Data.itemcnt[i].ToString();

				ItemList.Add(ItemGam);

				nIndex++;
			}
			else if(Data.item[i] >= 1000 && Data.item[i] <= 4999) {
				ItemGam = HPrefabMng.I.CreatePrefab(OutBoxBtnSc.OffsetList[nIndex], E_H_RESOURCELOAD.E_CURRENTSCENE, "POP_ItemGroupPrefab", -1.0f, "POP_ItemGroupPrefab" + i + nCnt, "");
				GroupSc = ItemGam.GetComponent<POP_GroupPreafb>();
				GroupSc.ObjectSprite.spriteName = "Item" + Data.item[i];
				GroupSc.CountLabel.text = Data.itemcnt[i].ToString();

				ItemList.Add(ItemGam);

				nIndex++;
			}
			else if(Data.item[i] >= 5000) {
				ItemGam = HPrefabMng.I.CreatePrefab(OutBoxBtnSc.OffsetList[nIndex], E_H_RESOURCELOAD.E_CURRENTSCENE, "POP_AccGroupPrefab", -1.0f, "POP_AccGroupPrefab" + i + nCnt, "");
				GroupSc = ItemGam.GetComponent<POP_GroupPreafb>();
				GroupSc.ObjectSprite.spriteName = "Acc" + Data.item[i];
				GroupSc.CountLabel.text = Data.itemcnt[i].ToString();

				ItemList.Add(ItemGam);

				nIndex++;
			}
		}

		// 코인
		for(int i=0; i<7; i++) {
			// Coin and gem entries show only the amount, with no sprite change.
			if(Data.coin[i] == 0) continue;

			ItemGam = HPrefabMng.I.CreatePrefab(OutBoxBtnSc.OffsetList[nIndex], E_H_RESOURCELOAD.E_CURRENTSCENE, "POP_CoinGroupPrefab", -1.0f, "POP_CoinGroupPrefab" + i + nCnt, "");
			GroupSc = ItemGam.GetComponent<POP_GroupPreafb>();
			GroupSc.CountLabel.text = Data.coin[i].ToString();

			ItemList.Add(ItemGam);

			nIndex++;
		}

		// 젬
		for(int i=0; i<7; i++) {
			if(Data.gem[i] == 0) continue;

			ItemGam = HPrefabMng.I.CreatePrefab(OutBoxBtnSc.OffsetList[nIndex], E_H_RESOURCELOAD.E_CURRENTSCENE, "POP_GemGroupPrefab", -1.0f, "POP_GemGroupPrefab" + i + nCnt, "");
			GroupSc = ItemGam.GetComponent<POP_GroupPreafb>();
			GroupSc.CountLabel.text = Data.gem[i].ToString();

			ItemList.Add(ItemGam);

			nIndex++;
		}
	}

	#region 리스트의 정렬을 위한 클래스
	/// <summary>
	/// Orders mail by date, newest first. Compare negates the ascending result, so x.date 5 and
	/// y.date 3 give iResult 1 and a return of -1, placing x ahead. Equal dates return 0, and
	/// List.Sort does not keep the previous order of such entries.
	/// </summary>
	public class MailBoxComparer : IComparer<PMailbox_Data> {		// 날짜 내림차순 정렬을 위한 클래스
		public MailBoxComparer() {
			
		}
		
		public int Compare(PMailbox_Data x , PMailbox_Data y) {
			int iResult = 0;
			
			if (x.date == y.date)
				iResult = 0;
			else if (x.date < y.date)
				iResult = -1;
			else
				iResult = 1;
			
			return -iResult;
		}
	}
	#endregion
}
