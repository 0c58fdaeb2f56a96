/*
 * Accessory slot button that shows the player's equipped accessory, UserTable.SlotAcc, in a popup.
 * OnClick first records whether the click came from a slot group or the inventory, then branches
 * on the current scene. The battle-ready scene gets an info popup whose state text is filled by
 * SetSlotAccAttribInfo. The equip and shop scenes go through CreatePopup, which also stores a
 * record built from the accessory on the popup. An accessory num of -1 opens nothing in either
 * branch.
 */
using UnityEngine;

public class HME_QuipIconSlotsBtn : MonoBehaviour
{
	public GameObject 	PopupGam;
	public HMPII_MyRoomEquipPopup 	PopupScript;
	

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}

	
	////////////////////////////////////////////////////////////////////////////////////////////
	/// callback function
	////////////////////////////////////////////////////////////////////////////////////////////
	private void OnClick()
	{		
		string tmp = HMainMenuSceneMng.I.GetCurrentScene().GetClassName();
			// Parents named HMEquipSlotGroup or SlotGroup count as slots; any other parent counts
			// as inventory.
			if (this.transform.parent.name == "HMEquipSlotGroup" || this.transform.parent.name == "SlotGroup")
				HMainMenuSceneMng.I.eSlotOrInven = E_H_SLOTORINVEN.E_SLOT;
			else
				HMainMenuSceneMng.I.eSlotOrInven = E_H_SLOTORINVEN.E_INVEN;
		
		
		switch (tmp) 
		{
		case "HBattleReady1Scene":
			// Returns with no popup when num is -1; the slot/inventory choice made above is still
			// kept.
			if (-1 == Mng.I.MeUserInfo.UserTable.SlotAcc.num)
				return;
				
			this.PopupGam = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HB_AccInfoPopup", -10f, string.Empty, string.Empty);
		
			this.PopupScript = this.PopupGam.GetComponent<HMPII_MyRoomEquipPopup>(); 
	
			PopupScript.AccImageSprite.spriteName = "Acc" + Mng.I.MeUserInfo.UserTable.SlotAcc.num;
			// The name reads as "+" followed by enchant, a space and the name, e.g. "+2 " then the
			// accessory name.
			PopupScript.NameLabel.text = "+" + Mng.I.MeUserInfo.UserTable.SlotAcc.enchant + " " + Mng.I.MeUserInfo.UserTable.SlotAcc.name; 
			PopupScript.InfoLabel.text = Mng.I.MeUserInfo.UserTable.SlotAcc.info; 
			
			// Must follow the PopupScript assignment, because it writes into
			// PopupScript.StateLabel.
			SetSlotAccAttribInfo();
			break;
			
		case "HMyRoomEquipScene":
		case "HMyRoomShopScene":
			if (-1 == Mng.I.MeUserInfo.UserTable.SlotAcc.num)
				return;
			
			CreatePopup();
			break;
		}


	}
	
	private void CreatePopup()
	{
		GameObject PopupObject = null;
		
		PopupObject = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HMPII_MyRoomEquipPopup", -10f, string.Empty, string.Empty);
		
		HMPII_MyRoomItemPopup CreateLabelScript = PopupObject.GetComponent<HMPII_MyRoomItemPopup>(); 
		
		CreateLabelScript.EquipImageSprite.spriteName = "Acc" + Mng.I.MeUserInfo.UserTable.SlotAcc.num;
		CreateLabelScript.NameLabel.text = "+" + Mng.I.MeUserInfo.UserTable.SlotAcc.enchant + " " + Mng.I.MeUserInfo.UserTable.SlotAcc.name; 
		CreateLabelScript.InfoLabel.text = Mng.I.MeUserInfo.UserTable.SlotAcc.info; 
				
		CreateLabelScript.HMPII_ItemUsingBtnGam.SetActiveRecursively(false);
		
		// A new PItem_Data is filled from SlotAcc field by field, with slot set to 1 rather than
		// taken from SlotAcc.
		CreateLabelScript.Data = new GameCommon.PItem_Data();
		CreateLabelScript.Data.addition_attributes = 	Mng.I.MeUserInfo.UserTable.SlotAcc.addition_attributes;
		CreateLabelScript.Data.attributes = 			Mng.I.MeUserInfo.UserTable.SlotAcc.attributes;
		
		CreateLabelScript.Data.coinPrice = 				Mng.I.MeUserInfo.UserTable.SlotAcc.coinPrice;
		CreateLabelScript.Data.count = 					Mng.I.MeUserInfo.UserTable.SlotAcc.count;
		CreateLabelScript.Data.enchant = 				Mng.I.MeUserInfo.UserTable.SlotAcc.enchant;
			
		CreateLabelScript.Data.info = 					Mng.I.MeUserInfo.UserTable.SlotAcc.info;
		CreateLabelScript.Data.name = 					Mng.I.MeUserInfo.UserTable.SlotAcc.name;
		CreateLabelScript.Data.num = 					Mng.I.MeUserInfo.UserTable.SlotAcc.num;
		CreateLabelScript.Data.slot = 					1;
		CreateLabelScript.Data.status = 				Mng.I.MeUserInfo.UserTable.SlotAcc.status;
		CreateLabelScript.Data.stonename = 				Mng.I.MeUserInfo.UserTable.SlotAcc.stonename;
		CreateLabelScript.Data.stonenum = 				Mng.I.MeUserInfo.UserTable.SlotAcc.stonenum;
		CreateLabelScript.Data.maxenchant = 			Mng.I.MeUserInfo.UserTable.SlotAcc.maxenchant;
		
		// Runs after every field is set, so the state text reflects the filled record, including
		// slot 1.
		CreateLabelScript.StateLabel.text = HEtcMng.I.GetAllStateInfo(CreateLabelScript.Data);
		
	}
	
	
	/// <summary>
	/// Builds the same field-by-field record as CreatePopup, but only to produce PopupScript's
	/// state text; the record is not kept.
	/// </summary>
	private void SetSlotAccAttribInfo()
	{
		GameCommon.PItem_Data Data = null;
		Data = new GameCommon.PItem_Data();
		Data.addition_attributes = 	Mng.I.MeUserInfo.UserTable.SlotAcc.addition_attributes;
		Data.attributes = 			Mng.I.MeUserInfo.UserTable.SlotAcc.attributes;
		
		Data.coinPrice = 			Mng.I.MeUserInfo.UserTable.SlotAcc.coinPrice;
		Data.count = 				Mng.I.MeUserInfo.UserTable.SlotAcc.count;
		Data.enchant = 				Mng.I.MeUserInfo.UserTable.SlotAcc.enchant;
			
		Data.info = 				Mng.I.MeUserInfo.UserTable.SlotAcc.info;
		Data.name = 				Mng.I.MeUserInfo.UserTable.SlotAcc.name;
		Data.num = 					Mng.I.MeUserInfo.UserTable.SlotAcc.num;
		Data.slot = 				1;
		Data.status = 				Mng.I.MeUserInfo.UserTable.SlotAcc.status;
		Data.stonename = 			Mng.I.MeUserInfo.UserTable.SlotAcc.stonename;
		Data.stonenum = 			Mng.I.MeUserInfo.UserTable.SlotAcc.stonenum;
		Data.maxenchant = 			Mng.I.MeUserInfo.UserTable.SlotAcc.maxenchant;
		
		PopupScript.StateLabel.text = HEtcMng.I.GetAllStateInfo(Data);
	}
}
