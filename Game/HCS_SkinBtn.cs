/*
 * Opens the skin list for the character picked in the character select scene and keeps its slots
 * in step with that pick. A click builds the scroll-view popup, then CreateSkinBtn spawns a slot
 * for each skin whose number shares its first two digits with the character, and fills the slot's
 * labels according to whether the skin is owned. Each slot is stored in SkinSlotBtnList, keyed by
 * skin number, and the highlight and in-use helpers walk that map.
 */
using UnityEngine;
using System.Collections.Generic;
using GameCommon;

public class HCS_SkinBtn : MonoBehaviour
{
	//Ïä§ÌÇ® ÏÉùÏÑ± Ïò§ÌîÑÏÖã
	public	GameObject	ScrollViewGam;
	public	HCS_CharSkinSlotListScrollView  ScrollViewcs;
	
	//Ïä§ÌÇ® Î¶¨Ïä§Ìä∏
	public Dictionary<string, HCS_SkinSlotBtn> SkinSlotBtnList;

	// Use this for initialization
	void Start () {
		// The map is created in Start, so OnClick, Destroy and the update helpers rely on Start
		// having run first.
		SkinSlotBtnList = new Dictionary<string, HCS_SkinSlotBtn>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnDestroy()
	{		
		// Slot instances are found by name: "HCS_SkinSlot_" plus the slot's sCharNum plus
		// "(Clone)", which matches the name CreatePrefab gave them.
		foreach(HCS_SkinSlotBtn _Value in SkinSlotBtnList.Values)		
		{			
			if(_Value != null)			
			{				
				HPrefabMng.I.DestroyPrefab("HCS_SkinSlot" + "_" + _Value.sCharNum + "(Clone)");			
			}		
		}
		
		SkinSlotBtnList.Clear();
		SkinSlotBtnList = null;
		
	}
	
	/// <summary>
	/// Unlike OnDestroy, this keeps the map for reuse and also removes the scroll-view popup, so
	/// the list can be opened again.
	/// </summary>
	public void Destroy()
	{
		foreach(HCS_SkinSlotBtn _Value in SkinSlotBtnList.Values)		
		{			
			if(_Value != null)			
			{				
				HPrefabMng.I.DestroyPrefab("HCS_SkinSlot" + "_" + _Value.sCharNum + "(Clone)");			
			}		
		}	
		SkinSlotBtnList.Clear();		
		
		HPrefabMng.I.DestroyPrefab("HCS_CharSkinSlotListScrollView(Clone)");
	}
	
	void OnClick()
	{
		HCharSelScene Scene = null;
		if(Scene == null)
		{
			Scene = HMainMenuSceneMng.I.GetCurrentScene() as HCharSelScene;
		}
		
		short nCharNum = System.Convert.ToInt16(Scene.nSelectCharNum);
		
		// The popup component supplies both the offset object that slots are created under and the
		// drag camera that they share.
		ScrollViewGam = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HCS_CharSkinSlotListScrollView", -1.0f, "", "");
		ScrollViewcs  = ScrollViewGam.GetComponent<HCS_CharSkinSlotListScrollView>();
				
		CreateSkinBtn(nCharNum.ToString());
	}
	
	
	void CreateSkinBtn(string sCharNum)
	{
		// ÎîïÏÖîÎÑàÎ¶¨Î•º ÎèåÎ©∞ Ïù¥ÎØ∏ÏßÄ Î°úÎî©
		foreach(PCharacter_Data _Value in Mng.I.StoreData.SkinData.Values)
		{
			// Compares the first two characters. For character 1100, skin 1103 gives "11" and is
			// listed, while skin 1203 gives "12" and is skipped.
			if(_Value.num.ToString().Substring(0,2) == sCharNum.Substring(0,2))
			{
				GameObject Gam = HPrefabMng.I.CreatePrefab(ScrollViewcs.CSkinSList_OffsetGam,
														E_H_RESOURCELOAD.E_CURRENTSCENE,
														"HCS_SkinSlot" + "_" + _Value.num,
														-1.0f,
														"",
														"");
				
				HCS_SkinSlotBtn	BtnSc = Gam.GetComponent<HCS_SkinSlotBtn>();
				// Dictionary.Add throws on a key that is already present, so Destroy must run
				// between two calls to CreateSkinBtn.
				SkinSlotBtnList.Add(_Value.num.ToString(), BtnSc);
				BtnSc.DragCam.draggableCamera = ScrollViewcs.DragCam;
				
				//----------------------------------
				// Ïä§ÌÇ® Ïä¨Î°ØÏùò Ï∫êÎ¶≠ÌÑ∞Ï†ïÎ≥¥		
				//----------------------------------
					
				string			stat1	= string.Empty;
				string			stat2	= string.Empty;
				Mng.I.GetSkinSlotSubAttribStateExt(_Value.num.ToString(), ref stat1, ref stat2);
				
				{
					// Owned skins hide the gem sprite and unowned skins show it.
					// HCS_SkinSlotBtn.OnClick reads that sprite to choose between switching skins
					// and opening the purchase popup.
					if(Mng.I.IsBuyedSkinCharacter(_Value.num.ToString()) == true)
					{
						BtnSc.ChSkinSlotNameLabel.text = _Value.skinname;
						BtnSc.ChSkinSlotInfoLabel.text = _Value.skininfo;
						BtnSc.ChSkinSlotStatLabel.text = stat1;
						
						if(stat2 == null)
						{
							BtnSc.ChSkinSlotStatLabel2.enabled = false;
						}
						else
						{
							BtnSc.ChSkinSlotStatLabel2.enabled = true;
							BtnSc.ChSkinSlotStatLabel2.text = stat2;
						}
						
						BtnSc.ChSkinSlotGemSprite.enabled = false;
						BtnSc.ChSkinSlotPirceLabel.enabled = false;
						BtnSc.ChSkinSlotUseLabelGam.SetActiveRecursively(false);
						
						BtnSc.chSkinSlotSelectSprite.enabled = false;
						BtnSc.sCharNum	 = _Value.num.ToString();
					}
							
					else
					{
						BtnSc.ChSkinSlotNameLabel.text = _Value.skinname;
						BtnSc.ChSkinSlotInfoLabel.text = _Value.skininfo;
						BtnSc.ChSkinSlotStatLabel.text = stat1;
						
						if(stat2 == null)
						{
							BtnSc.ChSkinSlotStatLabel2.enabled = false;
						}
						else
						{
							BtnSc.ChSkinSlotStatLabel2.enabled = true;
							BtnSc.ChSkinSlotStatLabel2.text = stat2;
						}
						
						BtnSc.ChSkinSlotPirceLabel.text = _Value.gemPrice.ToString();
						BtnSc.ChSkinSlotGemSprite.enabled = true;
						BtnSc.ChSkinSlotUseLabelGam.SetActiveRecursively(false);
						BtnSc.chSkinSlotSelectSprite.enabled = false;
						BtnSc.sCharNum	 = _Value.num.ToString();
					}
				}				
			}
		}
		
		
		// Highlights the slot whose number equals the character number, then marks the slot of the
		// scene's selected character as in use.
		UpdateSelectSprite(sCharNum);
		UpdateUsingLabel();
	}
	
	//Ïä§ÌÇ¨ Ïä¨Î°Ø ÏÑ†ÌÉù Ïù¥ÎØ∏ÏßÄ ÏóÖÎç∞Ïù¥Ìä∏ Ìï®Ïàò
	public void UpdateSelectSprite(string sCharNum)
	{
		foreach(HCS_SkinSlotBtn _Value in SkinSlotBtnList.Values)
		{
			if(_Value.sCharNum == sCharNum  )
			{
				_Value.chSkinSlotSelectSprite.enabled = true;
			}
			else
			{
				_Value.chSkinSlotSelectSprite.enabled = false;
			}
		}
	}
	
	
	
	//Ïä§ÌÇ¨ Ïä¨Î°Ø ÏÇ¨Ïö© Ï§ë ÌÖçÏä§Ï≥ê Ïù¥ÎØ∏ÏßÄ ÏóÖÎç∞Ïù¥Ìä∏ Ìï®Ïàò
	public void UpdateUsingLabel()
	{
		HCharSelScene Scene = null;
		if(Scene == null)
		{
			Scene = HMainMenuSceneMng.I.GetCurrentScene() as HCharSelScene;
		}
		
		short nCharNum = System.Convert.ToInt16(Scene.nSelectCharNum);
		
		foreach(HCS_SkinSlotBtn _Value in SkinSlotBtnList.Values)
		{
			// The selection is re-read from the scene on each call, so the mark follows
			// nSelectCharNum as it stands at call time.
			if(_Value.sCharNum == nCharNum.ToString() )
			{
				_Value.ChSkinSlotUseLabelGam.SetActiveRecursively(true);
			}
			else
			{
				_Value.ChSkinSlotUseLabelGam.SetActiveRecursively(false);
			}
		}
	}
	
	void SpriteDisableInBtns()
	{
		foreach(HCS_SkinSlotBtn _Value in SkinSlotBtnList.Values)
		{
			_Value.chSkinSlotSelectSprite.enabled = false;
		}
	}
	
	public void SpriteEnableInBtn(GameObject Obj)
	{
		// Clears every highlight first so that at most one slot keeps its select sprite; a null
		// argument just clears them all.
		SpriteDisableInBtns();
		if(Obj != null)
		{
			HCS_SkinSlotBtn _Value = Obj.GetComponent<HCS_SkinSlotBtn>();
			_Value.chSkinSlotSelectSprite.enabled = true;
		}
	}
}
