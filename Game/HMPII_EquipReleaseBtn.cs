/*
 * Unequip button of the item popup. Depending on the item kind, it sends a skill unmount for the
 * item's slot or an accessory unmount, and sets bCheckFlag. Response handlers act only while the
 * flag is set. Success refreshes the current scene's views, sends OnUpdateUserInfoMessage and
 * closes the popup; fail and error show popups and clear the flag. The item kind sends nothing.
 */
using UnityEngine;
using GameCommon;

public class HMPII_EquipReleaseBtn : MonoBehaviour {
	
	/// <summary>
	/// Set when a request is sent and cleared on success, fail or error; the inventory-full
	/// handlers leave it set.
	/// </summary>
	bool				bCheckFlag;
	HMPII_MyRoomItemPopup ItemPopupSc;

	// Use this for initialization
	//===============================================
	void Start () {
	
		ItemPopupSc = transform.parent.parent.GetComponent<HMPII_MyRoomItemPopup>();
		
	}
	
	// Update is called once per frame
	//===============================================
	void Update () {
	
	}

	// OnClick()
	//===============================================
	void OnClick()
	{
		// A null Data makes the click do nothing.
		if(ItemPopupSc.Data == null)
			return;
		
		// GetItemSkillAcc maps the item num to the skill, item or accessory kind.
		switch(HEtcMng.I.GetItemSkillAcc(ItemPopupSc.Data.num))
		{
		//스킬 장착해제
		case E_H_ITEM_SKILL_ACC_KIND.E_SKILL:
			HEtcMng.I.ShopRequest.SendShopSkillUnmount(Mng.I.MeUserInfo.UserTable.user.ToString(), ItemPopupSc.Data.slot);
			bCheckFlag	=	true;
			break;
		//아이템
		case E_H_ITEM_SKILL_ACC_KIND.E_ITEM:
			break;
		case E_H_ITEM_SKILL_ACC_KIND.E_ACC:
			// The accessory unmount passes only the user, with no slot.
			HEtcMng.I.ShopRequest.SendShopAccUnmount(Mng.I.MeUserInfo.UserTable.user.ToString());
			bCheckFlag	=	true;
			break;

		}
	}

	// OnSkillUnmountSuccess()
	//===============================================
	void OnSkillUnmountSuccess()
	{
		if(bCheckFlag == true)
		{
			// Views are refreshed before the popup is destroyed.
			UpdateSlots();
			
			HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
			bCheckFlag = false;
		}
	}
	
	// OnSkillUnmountInvenFull()
	//===============================================
	void OnSkillUnmountInvenFull()
	{
		if(bCheckFlag == true)
		{
			// Shows a message but keeps both the flag and the popup.
			HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0,0,-1), 19, -1,false,E_H_POPUPWINDOWTYPE.E_OK);
		}
	}

	// OnSkillUnmountFail()
	//===============================================
	void OnSkillUnmountFail()
	{
		if(bCheckFlag == true)
		{
			bCheckFlag	=	false;
			HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0,0,-5), 26, 27,false,E_H_POPUPWINDOWTYPE.E_OK);
			HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnSkillUnmountFail() [HMPII_EquipReleaseBtn.cs]");
		}
	}

	// OnSkillUnmountError()
	//===============================================
	void OnSkillUnmountError()
	{
		if(bCheckFlag == true)
		{
			bCheckFlag	=	false;
			HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0,0,-5), 1, 27,false,E_H_POPUPWINDOWTYPE.E_OK);
		}
	}

	// OnAccUnmountSuccess()
	//===============================================
	void OnAccUnmountSuccess()
	{
		if(bCheckFlag == true)
		{
			UpdateSlots();
			
			HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
			bCheckFlag	=	false;
		}
	}
	
	// OnAccUnmountInvenFull()
	//===============================================
	void OnAccUnmountInvenFull()
	{
		if(bCheckFlag == true)
		{
			HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0,0,-1), 19, -1,false,E_H_POPUPWINDOWTYPE.E_OK);
		}
	}

	// OnAccUnmountFail()
	//===============================================
	void OnAccUnmountFail()
	{
		if(bCheckFlag == true)
		{
			bCheckFlag	=	false;
			HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0,0,-5), 26, 27,false,E_H_POPUPWINDOWTYPE.E_OK);
			HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnAccUnmountFail() [HMPII_EquipReleaseBtn.cs]");
		}
	}

	// OnAccUnmountError()
	//===============================================
	void OnAccUnmountError()
	{
		if(bCheckFlag == true)
		{
			bCheckFlag = false;

			HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0,0,-5), 1, 27,false,E_H_POPUPWINDOWTYPE.E_OK);
		}
	}

	// UpdateSlots()
	//===============================================
	void UpdateSlots()
	{
		// Chooses the refresh by the current scene's class name. The battle-ready scene and any
		// unlisted scene refresh nothing here, but still get the user-info message below.
		switch(HMainMenuSceneMng.I.GetCurrentScene().GetClassName())
		{
		case "HMyRoomEquipScene":
			HMyRoomEquipScene HMyRoomEquipScene = HMainMenuSceneMng.I.GetCurrentScene() as HMyRoomEquipScene;
			//장착-스킬
			HMyRoomEquipScene.UpdateAccSkillInfo();
			//인벤토리
			HMyRoomEquipScene.UpdateInvenInfo();
			break;
		case "HMyRoomShopScene":
			// The shop scene refreshes inventory first and then accessory and skill info, the
			// reverse of the equip scene.
			HMyRoomShopScene HMyRoomShopScene = HMainMenuSceneMng.I.GetCurrentScene() as HMyRoomShopScene;
			HMyRoomShopScene.UpdateInvenInfo();
			HMyRoomShopScene.UpdateAccSkillInfo();
			break;
		case "HBattleReady1Scene":
			break;
		}

		// Sent for every scene, after any view refresh.
		HEtcMng.I.SendResponseMessage ("OnUpdateUserInfoMessage");
	}
}
