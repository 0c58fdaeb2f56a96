/*
 * Equip or use button of the item popup. Skills and accessories are mounted from their inventory
 * slot, and items with num 2000 or above are used. Each of these sends a request and sets
 * bCheckFlag. Handlers act only while the flag is set. Success refreshes the current scene through
 * UpdateSlots and closes the popup; fail and error show popups and clear the flag. A full skill
 * slot only shows a message.
 */
using UnityEngine;
using GameCommon;

public class HMPII_EquipUsingBtn : MonoBehaviour {

	/// <summary>
	/// Pending-request flag; the success, fail and error handlers clear it, but the slot-full
	/// handler does not.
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
		// The item kind comes from the item num through GetItemSkillAcc.
		switch(HEtcMng.I.GetItemSkillAcc(ItemPopupSc.Data.num))
		{
		//스킬 장착
		case E_H_ITEM_SKILL_ACC_KIND.E_SKILL:
			HEtcMng.I.ShopRequest.SendShopSkillMount(Mng.I.MeUserInfo.UserTable.user.ToString(), ItemPopupSc.Data.slot);
			bCheckFlag	=	true;
			break;
		//아이템
			
		case E_H_ITEM_SKILL_ACC_KIND.E_ITEM:
			//Room1의 소모품
			if(ItemPopupSc.Data.num >= 2000)
			{
				// Only nums of 2000 and above are sent. For example, 1999 sends nothing and leaves
				// the flag false, so no handler reacts.
				HEtcMng.I.ShopRequest.SendShopItemUse(Mng.I.MeUserInfo.UserTable.user.ToString(), ItemPopupSc.Data.slot);
				bCheckFlag	=	true;
			}
			break;
		case E_H_ITEM_SKILL_ACC_KIND.E_ACC:
			HEtcMng.I.ShopRequest.SendShopAccMount(Mng.I.MeUserInfo.UserTable.user.ToString(), ItemPopupSc.Data.slot);
			bCheckFlag	=	true;
			break;
		}
	}

	// OnSkillMountSuccess()
	//===============================================
	void OnSkillMountSuccess()
	{
		if(bCheckFlag == true)
		{
			UpdateSlots();
			
			HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
			bCheckFlag = false;
		}
	}
	
	// OnSkillMountSlotFull()
	//===============================================
	void OnSkillMountSlotFull()
	{
		if(bCheckFlag == true)
		{
			// Slot full: a message shows, and the flag and the popup both stay.
			HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0,0,-1), 55, -1,false,E_H_POPUPWINDOWTYPE.E_OK);
		}
	}
	
	// OnSkillMountFail()
	//===============================================
	void OnSkillMountFail()
	{
		if(bCheckFlag == true)
		{
			bCheckFlag	=	false;
			HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0,0,-5), 26, 27,false,E_H_POPUPWINDOWTYPE.E_OK);
			HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnSkillMountFail() [HMPII_EquipUsingBtn.cs]");
		}
	}
	
	// OnSkillMountError()
	//===============================================
	void OnSkillMountError()
	{
		if(bCheckFlag == true)
		{
			bCheckFlag = false;
			HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0,0,-5), 1, 27,false,E_H_POPUPWINDOWTYPE.E_OK);
		}
	}

	// OnItemUseSuccess()
	//===============================================
	void OnItemUseSuccess()
	{
		if(bCheckFlag == true)
		{
			// Used items follow the same refresh-and-close path as mounts.
			UpdateSlots();
			
			HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
			bCheckFlag = false;
		}
	}
	
	// OnItemUseFail()
	//===============================================
	void OnItemUseFail()
	{
		if(bCheckFlag == true)
		{
			bCheckFlag	=	false;
			HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0,0,-5), 26, 27,false,E_H_POPUPWINDOWTYPE.E_OK);
			HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnItemUseFail() [HMPII_EquipUsingBtn.cs]");
		}
	}
	
	// OnItemUseError()
	//===============================================
	void OnItemUseError()
	{
		if(bCheckFlag == true)
		{
			bCheckFlag = false;
			HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0,0,-5), 1, 27,false,E_H_POPUPWINDOWTYPE.E_OK);
		}
	}

	// OnAccMountSuccess()
	//===============================================
	void OnAccMountSuccess()
	{
		if(bCheckFlag == true)
		{
			UpdateSlots();
			
			HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
			
			bCheckFlag = false;
		}
	}
	
	// OnAccMountFail()
	//===============================================
	void OnAccMountFail()
	{
		if(bCheckFlag == true)
		{
			bCheckFlag	=	false;
			HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0,0,-5), 26, 27,false,E_H_POPUPWINDOWTYPE.E_OK);
			HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnAccMountFail() [HMPII_EquipUsingBtn.cs]");
		}
	}
	
	// OnAccMountError()
	//===============================================
	void OnAccMountError()
	{
		if(bCheckFlag == true)
		{
			bCheckFlag	=	false;
			HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0,0,-5), 1, 27,false,E_H_POPUPWINDOWTYPE.E_OK);
		}
	}


	// UpdateSlots()
	//===============================================
	void UpdateSlots()
	{
		// Equip and shop scenes refresh their accessory/skill and inventory views; the
		// battle-ready scene and any other scene get only the user-info message below.
		switch(HMainMenuSceneMng.I.GetCurrentScene().GetClassName())
		{
		case "HMyRoomEquipScene":
			HMyRoomEquipScene HMyRoomEquipScene = HMainMenuSceneMng.I.GetCurrentScene() as HMyRoomEquipScene;
			//장착-스킬, 악세
			HMyRoomEquipScene.UpdateAccSkillInfo();
			//인벤토리
			HMyRoomEquipScene.UpdateInvenInfo();
			break;
		case "HMyRoomShopScene":
			HMyRoomShopScene HMyRoomShopScene = HMainMenuSceneMng.I.GetCurrentScene() as HMyRoomShopScene;
			HMyRoomShopScene.UpdateAccSkillInfo();
			HMyRoomShopScene.UpdateInvenInfo();
			break;
		case "HBattleReady1Scene":
			break;
		}

		// Sent for every scene, after any view refresh.
		HEtcMng.I.SendResponseMessage ("OnUpdateUserInfoMessage");
	}
}
