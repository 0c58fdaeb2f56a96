/*
 * Enchant button of the accessory item popup. It first guards against an empty item or one already
 * at its maximum enchant. It then opens the enchant-stone popup, hands the item data to it, and
 * fills its labels and sprites from that data in the active language.
 */
using UnityEngine;
using GameCommon;

public class HMPII_EnchantBtn : MonoBehaviour {

	HMPII_MyRoomItemPopup MyRoomItemPopupsc;

	// Use this for initialization
	//===============================================
	void Start () {
	
		// The popup script sits two levels up, on the grandparent.
		MyRoomItemPopupsc = transform.parent.parent.GetComponent<HMPII_MyRoomItemPopup>();
	}
	
	// 매 프레임마다 한번씩 실행된다
	//===============================================
	void Update () {
	
	}

	// OnClick()
	//===============================================
	void OnClick()
	{
		HPrefabMng.I.DestroyPrefab("HMPII_MyRoomEquipPopup(Clone)");
		// A num of -1 marks an empty item, so nothing opens; the equip popup above is destroyed
		// either way.
		if(MyRoomItemPopupsc.Data.num == -1)
			return;

		// Equality is the only check, so the stone popup opens for any enchant that differs from
		// the maximum.
		if(MyRoomItemPopupsc.Data.enchant == MyRoomItemPopupsc.Data.maxenchant)
		{
			HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0,0,-1), 46, -1,false,E_H_POPUPWINDOWTYPE.E_OK);
			return;
		}
		
		GameObject ChildGameObject = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HMPII_ShopEnchantPopup", -10);	//강화돌 팝업
		HMPII_MyRoomItemPopup HMPII_MyRoomItemPopupsc = ChildGameObject.GetComponent<HMPII_MyRoomItemPopup>();
		// Every label and sprite below reads Data from the new popup after this assignment.
		HMPII_MyRoomItemPopupsc.Data = MyRoomItemPopupsc.Data;

		//악세 이미지
		HMPII_MyRoomItemPopupsc.HMPII_AccSprite.spriteName = "Acc" + HMPII_MyRoomItemPopupsc.Data.num;

		//악세 정보
		string strUse = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 52);

		// Korean puts the level and name before the text, and English puts the text first. For
		// example, enchant 3 and name Ring give "+3 Ring" followed by the text, or the text
		// followed by " +3 Ring". Any other language leaves the label unchanged.
		if(HConfigMng.I.languageState == LanguageState.KOR)
		{
			HMPII_MyRoomItemPopupsc.HMPII_AccInfoLabel.text = "+" + HMPII_MyRoomItemPopupsc.Data.enchant + " "
			+ HMPII_MyRoomItemPopupsc.Data.name + strUse;
		}
		else if(HConfigMng.I.languageState == LanguageState.ENG)
		{
			HMPII_MyRoomItemPopupsc.HMPII_AccInfoLabel.text = strUse + " +"	
																+ HMPII_MyRoomItemPopupsc.Data.enchant + " "
																+ HMPII_MyRoomItemPopupsc.Data.name;
		}
		
		//아이템(강화돌) 이미지
		HMPII_MyRoomItemPopupsc.ItemImageSprite.spriteName = "Item" + HMPII_MyRoomItemPopupsc.Data.stonenum;
		
		//아이템(강화돌) 세부설명
		HMPII_MyRoomItemPopupsc.NameLabel.text = HMPII_MyRoomItemPopupsc.Data.stonename;

		//강화도
		strUse = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 54);

		// Shows progress as current/max, for example the text followed by " 3/10".
		HMPII_MyRoomItemPopupsc.HMPII_EnchantInfoLabel.text = strUse	+ " " + HMPII_MyRoomItemPopupsc.Data.enchant 	+ "/" 
																		+ HMPII_MyRoomItemPopupsc.Data.maxenchant;
	}
}
