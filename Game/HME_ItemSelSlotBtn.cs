/*
 * Skill slot button. Start reads its slot index from the object name. OnClick looks that index up
 * in the player's SlotSkillDic and opens a popup chosen by the current lobby scene: a skill-info
 * popup in the battle-ready scene, an item popup via CreatePopup in the equip and shop scenes, and
 * nothing in any other scene.
 */
using UnityEngine;

public class HME_ItemSelSlotBtn : MonoBehaviour
{
	public GameCommon.PItem_Data ItemData;
	public GameObject 	PopupGam;
	public HMPII_MyRoomEquipPopup 	PopupScript;
	private byte 		nIndex;
	
	// Use this for initialization
	void Start ()
	{
		// Takes the single character at index 9 of the name, so only slots 0 to 9 are possible; a
		// non-digit there makes int.Parse throw.
		string tmpString = this.transform.name.Substring(9, 1);
		int	nNum = int.Parse(tmpString);
		this.nIndex = System.Convert.ToByte(nNum);
	}

	// Update is called once per frame
	void Update ()
	{
	}

	////////////////////////////////////////////////////////////////////////////////////////////
	/// callback function
	////////////////////////////////////////////////////////////////////////////////////////////
	public GameCommon.PItem_Data Data;
	private void OnClick()
	{
		// The selection is marked as coming from a slot before any lookup, so the mark is kept
		// even when the entry is empty.
		HMainMenuSceneMng.I.eSlotOrInven = E_H_SLOTORINVEN.E_SLOT;
		
		string tmp = HMainMenuSceneMng.I.GetCurrentScene().GetClassName();
		switch (tmp) 
		{
		case "HBattleReady1Scene":
			Data = Mng.I.MeUserInfo.UserTable.SlotSkillDic[nIndex];
			
			// A num of -1 means the slot opens nothing.
			if (-1 == Data.num)
				return;
			
			if (null != Data)
			{
				this.PopupGam = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HB_SkillInfoPopup", -15f, string.Empty, string.Empty);
				this.PopupScript = PopupGam.GetComponent<HMPII_MyRoomEquipPopup>(); 
				
				PopupScript.AccImageSprite.enabled = false;
				PopupScript.ItemImageSprite.enabled = false;
		
				PopupScript.SkillImageSprite.spriteName = "Skill" + Mng.I.MeUserInfo.UserTable.SlotSkillDic[this.nIndex].num;
				PopupScript.NameLabel.text = Mng.I.MeUserInfo.UserTable.SlotSkillDic[this.nIndex].name;
				PopupScript.InfoLabel.text = Mng.I.MeUserInfo.UserTable.SlotSkillDic[this.nIndex].info;
			}
			break;
			
		case "HMyRoomEquipScene":
		case "HMyRoomShopScene":
			CreatePopup();
			break;
		}
	}
	
	private void CreatePopup()
	{
		GameObject PopupObject = null;
		
		// Data keeps this entry afterwards, and it is also handed to the popup below.
		Data = Mng.I.MeUserInfo.UserTable.SlotSkillDic[nIndex];
		if (-1 == Data.num)
			return;
				
		if (null != Data)
		{
			PopupObject = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HMPII_MyRoomItemPopup", -15f, string.Empty, string.Empty);
			
			HMPII_MyRoomItemPopup CreateLabelScript = PopupObject.GetComponent<HMPII_MyRoomItemPopup>(); 
			CreateLabelScript.ItemImageSprite.enabled = false;
			CreateLabelScript.SkillImageSprite.spriteName = "Skill" + Data.num;
			CreateLabelScript.NameLabel.text = Data.name;
			CreateLabelScript.InfoLabel.text = Data.info;
			
			CreateLabelScript.HMPII_ItemUsingBtnGam.SetActiveRecursively(false);
			
			CreateLabelScript.Data = Data;
		}	
	}
}
