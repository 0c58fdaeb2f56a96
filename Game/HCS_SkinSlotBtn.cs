/*
 * One slot in the skin list. A click either asks the server to switch to an owned skin or opens a
 * purchase popup filled from the skin's store data. The skin number comes from the object's own
 * name, and the HCS_SkinBtn found in Start is used to move the selection highlight.
 */
using UnityEngine;
using GameCommon;

public class HCS_SkinSlotBtn : MonoBehaviour {
	public UILabel ChSkinSlotPirceLabel;
	public UILabel ChSkinSlotStatLabel;
	public UILabel ChSkinSlotStatLabel2;
	
	public UILabel ChSkinSlotNameLabel;
	public UILabel ChSkinSlotInfoLabel;
	
	public GameObject ChSkinSlotUseLabelGam;
	public GameObject ChSkinSlotGemSpriteGam;	
	public GameObject ChSkinSlotPirceLabelGam;
	public UISprite 
		chSkinSlotSelectSprite;
	public UISprite ChSkinSlotGemSprite;
	
	public UIDragCamera	DragCam;
	
	public string sCharNum = "";
	public HCS_SkinBtn SkinBtnCs;
		
	private GameObject 	PopupGam = null;
	private GameObject		CreateHeroGam = null;
	private HCS_CharSelSkinBuyPopup CharSelSkinBuyPopupSc;

	private int nCharNum;
		
	// Use this for initialization
	void Start () 
	{
		// The purchase branch of OnClick needs this lookup to have found an object named
		// HCS_SkinBtn.
		GameObject Gam = GameObject.Find("HCS_SkinBtn");
		
		if(Gam)
		{			
			SkinBtnCs = Gam.GetComponent<HCS_SkinBtn>();
		}
		
		else
		{
			return;
		}
	}
	
	void OnClick()
	{
		HCharSelScene Scene = null;
		if(Scene == null)
		{
			Scene = HMainMenuSceneMng.I.GetCurrentScene() as HCharSelScene;
		}		
		
		//Î≥¥Ïú†Ìïú ÏõÄÏßÅÏù¥Îäî ÏõÄÏßÅÏù¥
		string name = transform.name.Substring(13, 4);
		// The name above takes the four characters after the 13-character prefix "HCS_SkinSlot_".
		// For example, HCS_SkinSlot_1103(Clone) gives "1103", which parses to 1103. The slice
		// assumes skin numbers of four digits.
		nCharNum = int.Parse(name);
				
		//----------------------
		// ÌÅ¥Î¶≠Ìïú Ïö¥ÏòÅÌÉÄÏùºÏù¥ ÏÄçÏò§Î©¥
		//----------------------
		if(ChSkinSlotGemSprite.enabled == false)
		{
			// The gem sprite is enabled only for skins that are not owned, so a hidden sprite
			// leads here. The change request sends the four-character string, not the parsed
			// number.
			HEtcMng.I.ShopRequest.SendBasicSkinChange(Mng.I.MeUserInfo.UserTable.user.ToString(), name);
		}
		
		//----------------------
		// ÌÅ¥Î¶≠Ìïú Ïö¥ÏòÅÌÉÄÏùºÏù¥ Ï†úÌôîÎ°ú Íµ¨Îß§Ìè¨Ìï®Îêú Ïö¥ÏòÅÏù¥Î©¥
		//----------------------
		else
		{
			//----------------------
			// Ïä§ÌÇ® ÏïÑÏù¥ÏΩò ÏÑ†ÌÉùÎêú Î∞±ÏÇ¨Ïù¥Ï¶à ImgÏ∂îÍ∞Ä
			//----------------------
			SkinBtnCs.SpriteEnableInBtn(this.gameObject);
			
			//----------------------
			// Ï∫êÎ¶≠ÌÑ∞ ÏÑ†ÌÉù Ï∞Ω ÏÉùÏÑ±
			//----------------------
			PopupGam = HPrefabMng.I.CreatePrefab("PopupOffset_III", E_H_RESOURCELOAD.E_CURRENTSCENE, "HCS_CharSelSkinBuyPopup", -1.0f, "", "");
			// Both popup buttons receive the skin number, so cancel and purchase act on this slot.
			CharSelSkinBuyPopupSc = PopupGam.GetComponent<HCS_CharSelSkinBuyPopup>();
			
			CharSelSkinBuyPopupSc.HCS_SelSkinCancelBtnCs.nCharNum = nCharNum;
			CharSelSkinBuyPopupSc.SkinPurchaseBtnCs.nCharNum		= nCharNum;
			
			
			//Ï∫êÎ¶≠ÌÑ∞ ÏÑ†ÌÉù Ï∞ΩÏóê ÌëúÏãúÎêòÎäî ÌÖçÏä§Ï≥ê Í∞íÏÑ§Ï†ï
			CharSelSkinBuyPopupSc.HCS_CharNameLabel.text   = Mng.I.StoreData.SkinData[(short)nCharNum].name;
			CharSelSkinBuyPopupSc.HCS_InfoLabel.text 	    = Mng.I.StoreData.SkinData[(short)nCharNum].skininfo;
			
			PCharacter_Data Delta = Mng.I.StoreData.SkinData[(short)nCharNum];	
				
			string			stat1	= string.Empty;
			string			stat2	= string.Empty;
				
			Mng.I.GetSkinSlotSubAttribStateExt(Delta.num.ToString(), ref stat1, ref stat2);
			
			CharSelSkinBuyPopupSc.HCS_StateLabel.text = stat1;
			
			// A null second stat hides the second label, matching the slot layout in HCS_SkinBtn.
			if(stat2 == null)
			{
				CharSelSkinBuyPopupSc.HCS_StateLabel2.enabled = false;
			}
			
			else
			{
				CharSelSkinBuyPopupSc.HCS_StateLabel2.enabled = true;
				CharSelSkinBuyPopupSc.HCS_StateLabel2.text    = stat2;
			}
			
			CharSelSkinBuyPopupSc.HCS_PriceLabel.text		= Delta.gemPrice.ToString();
			
			//ÏÑ†ÌÉùÌïú Ï∫êÎ¶≠ÌÑ∞ ÏïÑÏù¥ÏΩò Ïù¥ÎØ∏ÏßÄ ÏÉùÏÑ±
			HPrefabMng.I.CreatePrefab(CharSelSkinBuyPopupSc.HCS_CharAnimationSpriteOffset, E_H_RESOURCELOAD.E_CURRENTSCENE, 
											  "HMCH_Sprite_"+nCharNum.ToString(), -1.5f, "Popup_HCS_Spirte"+nCharNum.ToString(), "");	
		}
	}
}
