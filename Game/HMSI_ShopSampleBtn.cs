/*
 * One entry in the shop list. In the shop scene, a click marks the entry as selected with
 * SelectShopMenuList(nIndexNum), creates an HMPISP_MyRoomShopitemPopup and fills it according to
 * the entry's category. The skill, enchant and potion cases each set the image, name, info,
 * number, Data and kind. The price shows gems when gemPrice is nonzero and coins otherwise.
 */
using GameCommon;
using UnityEngine;

public class HMSI_ShopSampleBtn : MonoBehaviour
{
	/// <summary>
	/// Chooses which fields the popup gets. The default E_ALL matches no case, so such an entry
	/// opens an empty popup.
	/// </summary>
	public E_H_SKILL_ENCHANT_POTION_KIND	eSkillEnchantPointKind	= E_H_SKILL_ENCHANT_POTION_KIND.E_ALL;
	public int				nNum = -1;
	/// <summary>
	/// Passed to SelectShopMenuList to mark this entry as the selected one.
	/// </summary>
	public int				nIndexNum = -1;
	public UISprite			SSCoinSprite = null;
	public UISprite 		SSGemSprite = null;
	public UISprite			SSItemSlotSprite = null;
	public UILabel			SSNameLabel = null;
	public UILabel			SSPriceLabel = null;
	public UISprite			SSSelSprite = null;
	public UISprite			SSSkillSlotSprite = null;

	public PItem_Data Data = null;

	/// <summary>
	/// Each click creates a new popup and overwrites both fields with it.
	/// </summary>
	private GameObject MyRoomShopItemPopupGam = null;
	private HMPISP_MyRoomShopitemPopup MyRoomShopitemPopupSc = null;
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}

	void OnClick()
	{
		HMyRoomShopScene HMRSSc = HMainMenuSceneMng.I.GetCurrentScene () as HMyRoomShopScene;
		
		// Unity's null check: outside the shop scene, the cast yields null and the click does
		// nothing.
		if (HMRSSc)
		{
			HMRSSc.SelectShopMenuList( nIndexNum );
			
			//장비 팝업
			MyRoomShopItemPopupGam			= HPrefabMng.I.CreatePrefab ( "PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HMPISP_MyRoomShopitemPopup", -10, string.Empty, string.Empty );
			MyRoomShopitemPopupSc	= MyRoomShopItemPopupGam.GetComponent < HMPISP_MyRoomShopitemPopup > ();
			
//********************************************************************************************
			switch (eSkillEnchantPointKind)
			{
			case E_H_SKILL_ENCHANT_POTION_KIND.E_SKILL:
				MyRoomShopitemPopupSc.HMPISP_ItemImageSprite.enabled = false;
				MyRoomShopitemPopupSc.HMPISP_SkillImageSprite.enabled = true;
				// Skills use the skill sprite, so number 9001 shows Skill9001.
				MyRoomShopitemPopupSc.HMPISP_SkillImageSprite.spriteName = "Skill" + Data.num;
				MyRoomShopitemPopupSc.HMPISP_ItemNameLabel.text = Data.name;
				MyRoomShopitemPopupSc.HMPISP_ItemInfoLabel.text = Data.info;
				MyRoomShopitemPopupSc.nItemSkillNum = Data.num;
				MyRoomShopitemPopupSc.Data = Data;
				MyRoomShopitemPopupSc.eSkillEnchantPointKind = E_H_SKILL_ENCHANT_POTION_KIND.E_SKILL;
				
				// A zero gemPrice means the entry costs coins. With gemPrice 0 and coinPrice 500
				// the label shows 500 with the coin icon. With gemPrice 30 it shows 30 with the
				// gem icon, whatever coinPrice is.
				if (Data.gemPrice == 0)
				{
					MyRoomShopitemPopupSc.HMPISP_ItemCoinSprite.enabled = true;
					MyRoomShopitemPopupSc.HMPISP_ItemGemSprite.enabled = false;
					MyRoomShopitemPopupSc.HMPISP_ItemPriceLabel.text = Data.coinPrice.ToString ();
				}
				else
				{
					MyRoomShopitemPopupSc.HMPISP_ItemCoinSprite.enabled = false;
					MyRoomShopitemPopupSc.HMPISP_ItemGemSprite.enabled = true;
					MyRoomShopitemPopupSc.HMPISP_ItemPriceLabel.text = Data.gemPrice.ToString ();
				}
				break;
			case E_H_SKILL_ENCHANT_POTION_KIND.E_ENCHANT:
				// Enchant entries fill the popup like skills but show the item sprite Item +
				// number.
				MyRoomShopitemPopupSc.HMPISP_ItemImageSprite.enabled = true;
				MyRoomShopitemPopupSc.HMPISP_SkillImageSprite.enabled = false;
				MyRoomShopitemPopupSc.HMPISP_ItemImageSprite.spriteName = "Item" + Data.num;
				MyRoomShopitemPopupSc.HMPISP_ItemNameLabel.text = Data.name;
				MyRoomShopitemPopupSc.HMPISP_ItemInfoLabel.text = Data.info;
				MyRoomShopitemPopupSc.nItemSkillNum = Data.num;
				MyRoomShopitemPopupSc.Data = Data;
				MyRoomShopitemPopupSc.eSkillEnchantPointKind = E_H_SKILL_ENCHANT_POTION_KIND.E_ENCHANT;
				
				if (Data.gemPrice == 0)
				{
					MyRoomShopitemPopupSc.HMPISP_ItemCoinSprite.enabled = true;
					MyRoomShopitemPopupSc.HMPISP_ItemGemSprite.enabled = false;
					MyRoomShopitemPopupSc.HMPISP_ItemPriceLabel.text = Data.coinPrice.ToString ();
				}
				else
				{
					MyRoomShopitemPopupSc.HMPISP_ItemCoinSprite.enabled = false;
					MyRoomShopitemPopupSc.HMPISP_ItemGemSprite.enabled = true;
					MyRoomShopitemPopupSc.HMPISP_ItemPriceLabel.text = Data.gemPrice.ToString ();
				}
				break;
			case E_H_SKILL_ENCHANT_POTION_KIND.E_POTION:
				// Potions are filled the same way as enchant entries, with only the stored kind
				// differing.
				MyRoomShopitemPopupSc.HMPISP_ItemImageSprite.enabled = true;
				MyRoomShopitemPopupSc.HMPISP_SkillImageSprite.enabled = false;
				MyRoomShopitemPopupSc.HMPISP_ItemImageSprite.spriteName = "Item" + Data.num;
				MyRoomShopitemPopupSc.HMPISP_ItemNameLabel.text = Data.name;
				MyRoomShopitemPopupSc.HMPISP_ItemInfoLabel.text = Data.info;
				MyRoomShopitemPopupSc.nItemSkillNum = Data.num;
				MyRoomShopitemPopupSc.Data = Data;
				MyRoomShopitemPopupSc.eSkillEnchantPointKind = E_H_SKILL_ENCHANT_POTION_KIND.E_POTION;
				
				if (Data.gemPrice == 0)
				{
					MyRoomShopitemPopupSc.HMPISP_ItemCoinSprite.enabled = true;
					MyRoomShopitemPopupSc.HMPISP_ItemGemSprite.enabled = false;
					MyRoomShopitemPopupSc.HMPISP_ItemPriceLabel.text = Data.coinPrice.ToString ();
				}
				else
				{
					MyRoomShopitemPopupSc.HMPISP_ItemCoinSprite.enabled = false;
					MyRoomShopitemPopupSc.HMPISP_ItemGemSprite.enabled = true;
					MyRoomShopitemPopupSc.HMPISP_ItemPriceLabel.text = Data.gemPrice.ToString ();
				}
				break;
			}
		}
	}
}
