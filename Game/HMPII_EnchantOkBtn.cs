/*
 * Confirms an accessory enchant. OnClick records the item's slot and the count of occupied
 * inventory entries, then sends the enchant request for either the equipped accessory or an
 * inventory slot. On success the stone popup closes, user info is refreshed, and CreatePopup shows
 * the enchanted item. CreatePopup uses the recorded slot and count to find where the item now
 * sits. Fail, stone-empty and max-enchant results close the stone popup and show their own message
 * popups.
 */
using UnityEngine;
using GameCommon;

public class HMPII_EnchantOkBtn : MonoBehaviour {

	HMPII_MyRoomItemPopup PopupSc;

	/// <summary>
	/// Both values are taken just before the request so CreatePopup can compare them with the
	/// inventory after the response.
	/// </summary>
	byte	beforeEnchantSlot;
	byte	beforeEnchantSlotCount;

	// Use this for initialization
	//===============================================
	void Start () {
	
		PopupSc = transform.parent.parent.GetComponent<HMPII_MyRoomItemPopup>();
	
	}
	
	// Update is called once per frame
	//===============================================
	void Update () {
	
	}

	// OnClick()
	//===============================================
	void OnClick()
	{
		if(PopupSc.Data.num == -1)
			return;
		
		beforeEnchantSlot	=	PopupSc.Data.slot;
		// Counts occupied entries, those whose num is not -1.
		foreach(PItem_Data Item in Mng.I.MeUserInfo.UserTable.InvenItemDic.Values){
			if(Item.num != -1)
				beforeEnchantSlotCount++;
		}
		
		// The equipped accessory is sent with 1 and slot 0; an inventory item is sent with 0 and
		// its own slot. Any other eSlotOrInven value sends nothing.
		switch(HMainMenuSceneMng.I.eSlotOrInven)
		{
		case E_H_SLOTORINVEN.E_SLOT:
			HEtcMng.I.ShopRequest.SendShopAccEnchant(Mng.I.MeUserInfo.UserTable.user.ToString(), 1, 0);
			break;
		case E_H_SLOTORINVEN.E_INVEN:
			HEtcMng.I.ShopRequest.SendShopAccEnchant(Mng.I.MeUserInfo.UserTable.user.ToString(), 0, PopupSc.Data.slot);
			break;
		}
	}
	
	// OnAccEnchantSuccess()
	//===============================================
	void OnAccEnchantSuccess()
	{
		// The popup is destroyed and the refresh messages are sent before CreatePopup, which reads
		// InvenItemDic or SlotAcc from the user table.
		HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
		HEtcMng.I.SendResponseMessage("Message_UpdateAllInfo");
		HEtcMng.I.SendResponseMessage("OnUpdateUserInfoMessage");
		
		CreatePopup();
		
	}
	
	// OnAccEnchantFail()
	//===============================================
	void OnAccEnchantFail()
	{
		HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0,0,-5), 26, 27,false,E_H_POPUPWINDOWTYPE.E_OK);
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnAccEnchantFail() [HMPII_EnchantOkBtn.cs]");

	}

	// OnAccEnchantStoneEmpty()
	//===============================================
	void OnAccEnchantStoneEmpty()
	{
		HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0,0,-1), 45, -1,false,E_H_POPUPWINDOWTYPE.E_OK);
	}

	// OnAccEnchantMaxEnchant()
	//===============================================
	void OnAccEnchantMaxEnchant()
	{
		HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0,0,-1), 46, -1,false,E_H_POPUPWINDOWTYPE.E_OK);
	}
	
	// OnAccEnchantError()
	//===============================================
	void OnAccEnchantError()
	{
		// On error, only the first-scene popup is shown and the stone popup is left in place.
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0,0,-5), 1, 27, false,E_H_POPUPWINDOWTYPE.E_OK);
	}

	// CreatePopup()
	//===============================================
	void CreatePopup()
	{
		GameObject ChildGameObject = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HMPER_MyRoomEnchantSuccessPopup", -10);
		HMPER_MyRoomEnchantSuccessPopup HMPER_MyRoomEnchantSuccessPopup = ChildGameObject.GetComponent<HMPER_MyRoomEnchantSuccessPopup>();

		// Inventory case: the enchanted item may have moved, so the slot to show is worked out
		// from the occupied count.
		if(HMainMenuSceneMng.I.eSlotOrInven == E_H_SLOTORINVEN.E_INVEN) 
		{
			byte	curslot = 0;
			byte	rightslot = 0;
			
			foreach(PItem_Data Item in Mng.I.MeUserInfo.UserTable.InvenItemDic.Values){
				if(Item.num != -1)
					curslot++;
			}
			
			// If the count is unchanged from before the request, the item is shown from its
			// original slot.
			if(beforeEnchantSlotCount == curslot)
			{
				rightslot = PopupSc.Data.slot;
			}
			else
			{
				// If the count changed and the original slot holds the same num with enchant one
				// higher, that slot is still the enchanted item.
				if(Mng.I.MeUserInfo.UserTable.InvenItemDic[PopupSc.Data.slot].num == PopupSc.Data.num
				&& Mng.I.MeUserInfo.UserTable.InvenItemDic[PopupSc.Data.slot].enchant == PopupSc.Data.enchant + 1)
				{
					rightslot = PopupSc.Data.slot;
				}
				else
				{
					// Otherwise the slot is shifted down by the number of entries that
					// disappeared. For example, slot 7 with 10 entries before and 9 after gives 7
					// - (10 - 9) = 6, cast back to byte.
					rightslot = (byte)(beforeEnchantSlot - (beforeEnchantSlotCount - curslot));
				}
			}
			
			// InvenItemDic is indexed by the byte slot key chosen above.
			HMPER_MyRoomEnchantSuccessPopup.RightEquipImageSprite.spriteName = "Acc" + Mng.I.MeUserInfo.UserTable.InvenItemDic[rightslot].num;
			HMPER_MyRoomEnchantSuccessPopup.RightNameLabel.text = "+"	+ Mng.I.MeUserInfo.UserTable.InvenItemDic[rightslot].enchant + " "
																		+ Mng.I.MeUserInfo.UserTable.InvenItemDic[rightslot].name;
			HMPER_MyRoomEnchantSuccessPopup.RightStatLabel.text = HEtcMng.I.GetEncnantTypeAndValue(rightslot);
			HMPER_MyRoomEnchantSuccessPopup.RightStatNormalLabel.text 	= 	HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 54) + " " 
																			+ Mng.I.MeUserInfo.UserTable.InvenItemDic[rightslot].enchant
																			+ "/" + Mng.I.MeUserInfo.UserTable.InvenItemDic[rightslot].maxenchant;
			
		}
		else
		{
			// Equipped case: the enchanted accessory is read directly from SlotAcc.
			HMPER_MyRoomEnchantSuccessPopup.RightEquipImageSprite.spriteName = "Acc" + Mng.I.MeUserInfo.UserTable.SlotAcc.num;
			HMPER_MyRoomEnchantSuccessPopup.RightNameLabel.text =	"+" + Mng.I.MeUserInfo.UserTable.SlotAcc.enchant + " "
																	+ Mng.I.MeUserInfo.UserTable.SlotAcc.name;
			HMPER_MyRoomEnchantSuccessPopup.RightStatLabel.text = HEtcMng.I.GetEncnantTypeAndValue(Mng.I.MeUserInfo.UserTable.SlotAcc);
			HMPER_MyRoomEnchantSuccessPopup.RightStatNormalLabel.text 	= 	HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 54) + " " 
																			+ Mng.I.MeUserInfo.UserTable.SlotAcc.enchant + "/" 
																			+ Mng.I.MeUserInfo.UserTable.SlotAcc.maxenchant;
			
		}
	}
}
