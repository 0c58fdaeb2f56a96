/*
 * Builds the character selection screen as a state. Enter creates the menu and slot scroll view
 * and looks up their helper objects. It then adds one slot for each owned character and one
 * locked, priced slot for each store character the user does not own. SlotDicList keeps every slot
 * by its number string, and its size names each slot's parent offset. MoveSelectSprite and
 * CreateIllustChar track the chosen character, while UpdateCharBuyInfo unlocks owned entries. A
 * successful skin change tears the slots down and rebuilds them in the same order.
 */
using UnityEngine;
using System.Collections.Generic;
using GameCommon;

public class HCharSelScene : State
{
	/// <summary>
	/// Keyed by character or skin number as a string. Enter creates it, DestroyCharacter empties it
	/// for a rebuild, and DestroySlots sets it to null, so nothing may use it after Exit until the
	/// next Enter.
	/// </summary>
	private Dictionary< string, HCS_SlotsBtn > SlotDicList;
	
	//CS_CharSlotListScrollView
	private	GameObject	HCS_CharSlotListScrollViewGam;
	
	//CharSelScene
	public	GameObject							HCS_CharSelSceneGam;
	private GameObject						CSIllustSpriteOffsetGam;
	
	//ScrollViewFindScript
	private	HCS_CharSlotListScrollView				CharSlotListScrollViewSc;
	public	HCS_CharSelScene 						CharSelScenecs;
	public 	HCS_BtnGroup				Purchase_Select_BtnGroup;
	private UIDraggableCamera					   DraggableCamera;

	
	//Karu group object
	public int	nSelectCharNum;

	//Purchase popup	
	public	HCSP_CharPurchasePopup CharPurchasePopup;
	public 	int nOffsetListCnt;//Since the storage information is added.
	
	//CharSlotPrefabName
	private	string sPrefabName = "HCS_Slot_";
	
	//SkinChange_SkinListIllust
	private string sIllustPrefName = string.Empty;
	
	public HCharSelScene()
	{
		
	}
	
	public override void Enter()
	{
		SlotDicList = new Dictionary<string, HCS_SlotsBtn>();
		
		// CreateMenu must run first, because the slot builders use the draggable camera, the
		// button group and the scroll view it looks up.
		CreateMenu();
		CreateBuyCharSlot();
		CreateNoBuyCharSlot();
	}

	public override void Execute(float fDt)
	{
	}

	public override void Exit()
	{
		DestroySlots();
	}
	
	public override string GetClassName()
	{
		return "HCharSelScene";
	}
	
	//Destroy the characters of the slot
	public void DestroySlots()
	{
		// Unlike DestroyCharacter, this also drops the dictionary and removes the illustration and
		// both menu prefabs. Slot objects are destroyed by "<num>(Clone)" for every store
		// character and skin entry, whether or not a slot was made for it.
		SlotDicList.Clear();
		SlotDicList = null;
		
		foreach( PCharacter_Data data in Mng.I.StoreData.CharacterData.Values)
		{
			HPrefabMng.I.DestroyPrefab( data.num + "(Clone)");
		}
		
		foreach( PCharacter_Data data in Mng.I.StoreData.SkinData.Values)
		{
			HPrefabMng.I.DestroyPrefab( data.num + "(Clone)");
		}
		
		HPrefabMng.I.DestroyPrefab( sIllustPrefName + "(Clone)");
		
		HPrefabMng.I.DestroyPrefab( "HCS_CharSelScene(Clone)" );	
		HPrefabMng.I.DestroyPrefab( "HCS_CharSlotListScrollView(Clone)" );		
	}
	
	public void DestroyCharacter()
	{
		// Keeps the dictionary, menu and scroll view so the slot builders can refill the same
		// screen; clearing first restarts the offset numbering at 0 and avoids duplicate keys.
		SlotDicList.Clear();
		
		foreach( PCharacter_Data data in Mng.I.StoreData.CharacterData.Values)
		{
			HPrefabMng.I.DestroyPrefab( data.num + "(Clone)");
		}
		
		foreach( PCharacter_Data data in Mng.I.StoreData.SkinData.Values)
		{
			HPrefabMng.I.DestroyPrefab( data.num + "(Clone)");
		}	
	}

	//CreateSlots Character
	private void CreateMenu()
	{
		HCS_CharSelSceneGam = HPrefabMng.I.CreatePrefab( "3_CenterAnchor", E_H_RESOURCELOAD.E_CURRENTSCENE, "HCS_CharSelScene" ,-1.0f);
		CharSelScenecs		= HCS_CharSelSceneGam.GetComponent<HCS_CharSelScene>();
		HCS_CharSlotListScrollViewGam = HPrefabMng.I.CreatePrefab( "3_CenterAnchor", E_H_RESOURCELOAD.E_CURRENTSCENE, "HCS_CharSlotListScrollView" ,-2.0f);
		// These GameObject.Find lookups expect the named objects to exist once the two prefabs
		// above have been created.
		Purchase_Select_BtnGroup	= GameObject.Find( "HCS_BtnGroup" ).GetComponent<HCS_BtnGroup>();          
		CharSlotListScrollViewSc= HCS_CharSlotListScrollViewGam.GetComponent<HCS_CharSlotListScrollView>();
		DraggableCamera			= GameObject.Find("CSScrollViewCamera").GetComponent<UIDraggableCamera>();
		CSIllustSpriteOffsetGam	= GameObject.Find( "CSIllustSpriteOffset" );
	}
	
	//Character information search function
	public	void UpdateCharBuyInfo()
	{
		//Refresh if you can buy the character
		foreach(KeyValuePair<string, HCS_SlotsBtn> kvp in SlotDicList)
		{
			string sChKey = kvp.Key;
			
			// IsSkinInfo decides whether the key is checked against owned skins or owned
			// characters; a match hides the lock, price and gem sprites and shows the owned name.
			if( Mng.I.IsSkinInfo( sChKey ) )//Skin check
			{
				foreach(  GameCommon.PTypes_Character  buyData  in  Mng.I.MeUserInfo.UserTable.SkinDic.Values )
				{
					if( buyData.character.ToString() == kvp.Key )
					{	
						//Off character shop
						kvp.Value.UILockSprite.enabled = false;
						
						//Off price label
						kvp.Value.UIPriceLabel.enabled = false;
						
						//Name label ON
						kvp.Value.NameLabel.enabled = true;
						kvp.Value.NameLabel.text = buyData.name;
						
						kvp.Value.ChSloGemSprite.enabled = false;//People who buy 20130418
						
						break;
					}						
				}					
			}
			else//Character check
			{
				foreach(  GameCommon.PTypes_Character  buyData  in  Mng.I.MeUserInfo.UserTable.CharacterDic.Values )
				{
					if( buyData.character.ToString() == kvp.Key )
					{						
						//Off character shop
						kvp.Value.UILockSprite.enabled = false;
						
						//Off price label
						kvp.Value.UIPriceLabel.enabled = false;
						
						//Name label ON
						kvp.Value.NameLabel.enabled = true;
						kvp.Value.NameLabel.text = buyData.name;

						kvp.Value.ChSloGemSprite.enabled = false;//People who buy 20130418						
						break;
					}						
				}
			}
		}

		Purchase_Select_BtnGroup.PurchaseBtnActivite( false );
		Purchase_Select_BtnGroup.SelectBtnActivite( true );	
		Purchase_Select_BtnGroup.SkinBtnActivite( true );
		
		HCharSelScene Scene	= null;
		if( Scene == null ) 
			Scene	= HMainMenuSceneMng.I.GetCurrentScene() as HCharSelScene;
		
		// The selection is passed on through the manager's current scene, which is expected to be
		// this state; Convert.ToInt16 throws OverflowException for numbers above 32767.
		Scene.CharSelScenecs.SetSelectCharInfo( System.Convert.ToInt16( nSelectCharNum) );		
	}
	
	public void CreateBuyCharSlot()
	{
		foreach( GameCommon.PTypes_Character chData in Mng.I.MeUserInfo.UserTable.CharacterDic.Values )
		{
			// Parents are named from the current slot count, so the first owned character goes
			// under "0_Offset" and the next under "1_Offset"; the slot prefab is "HCS_Slot_" plus
			// the skin number.
			GameObject CharactorGam = HPrefabMng.I.CreatePrefab( SlotDicList.Count + "_Offset", E_H_RESOURCELOAD.E_CURRENTSCENE,  sPrefabName + chData.skin, -3.0f, chData.skin.ToString(), string.Empty);
			HCS_SlotsBtn Slot		= CharactorGam.transform.GetComponent<HCS_SlotsBtn>();
			Slot.DragCam.draggableCamera	= DraggableCamera;
			
			Slot.UISelectSprite.enabled = false;//Hide the selection box
			Slot.UILockSprite.enabled 	= false;//Hide the password
			Slot.UIPriceLabel.enabled	= false;//Hide the purchase price
			Slot.ChSloGemSprite.enabled	= false;//People who bought 20130417 hide
			
			GameCommon.PCharacter_Data ChData	= Mng.I.GetCharInfoInStore( chData.skin.ToString() );
			Slot.NameLabel.text = ChData.name;
			
			// The slot that matches the user's current character is highlighted and recorded; if
			// none matches, nSelectCharNum keeps its earlier value for the illustration below.
			if( Mng.I.MeUserInfo.UserTable.character == short.Parse( chData.skin.ToString( ) ) )
			{
				Slot.UISelectSprite.enabled = true;//Display the selection box
				nSelectCharNum	= Mng.I.MeUserInfo.UserTable.character;
			}
			
			SlotDicList.Add( chData.skin.ToString( ), Slot );
		}
		
		//Character standing illustration
		CreateIllustChar( nSelectCharNum );
		

		//Better set default purchase button selected.
		Purchase_Select_BtnGroup.PurchaseBtnActivite( false );
		Purchase_Select_BtnGroup.SelectBtnActivite( true );			
	}

	public void CreateNoBuyCharSlot()
	{
		foreach( GameCommon.PCharacter_Data ChData in Mng.I.StoreData.CharacterData.Values )
		{
			// Store characters whose number is already a key of the owned dictionary are skipped.
			if( Mng.I.MeUserInfo.UserTable.CharacterDic.ContainsKey( ChData.num ) == true )
				continue;
			
			// Offsets continue from the owned count, e.g. with 3 owned slots the first locked one
			// goes under "3_Offset".
			GameObject CharactorGam = HPrefabMng.I.CreatePrefab(  SlotDicList.Count + "_Offset", E_H_RESOURCELOAD.E_CURRENTSCENE, sPrefabName + ChData.num, -3.0f, ChData.num.ToString(), string.Empty);
			HCS_SlotsBtn Slot		= CharactorGam.transform.GetComponent<HCS_SlotsBtn>();
			Slot.DragCam.draggableCamera	= DraggableCamera;
			
			Slot.UISelectSprite.enabled = false;//Hide the selection box
			Slot.UILockSprite.enabled 	= true;//Display the password
			Slot.UIPriceLabel.text	= ChData.gemPrice.ToString();//Purchase price label

			Slot.NameLabel.enabled		= false;
			
			SlotDicList.Add( ChData.num.ToString(), Slot );
		}
		
		CharSlotListScrollViewSc.ScrollView_UITable.repositionNow = true;
		CharSlotListScrollViewSc.ScrollView_UITable.Reposition();
	}
	
	/// <summary>
	/// Clears every highlight, then shows the one for sSelNum. The key must exist in SlotDicList
	/// and parse as an int, e.g. "3" highlights that slot and sets nSelectCharNum to 3.
	/// </summary>
	public void MoveSelectSprite( string sSelNum )
	{
		foreach( HCS_SlotsBtn data in SlotDicList.Values )
		{
			data.UISelectSprite.enabled = false;
		}
		
		SlotDicList[ sSelNum ].UISelectSprite.enabled = true;//Display the selection box
		nSelectCharNum = int.Parse( sSelNum );
	}	

	/// <summary>
	/// Removes the previous illustration by its recorded name, creates "HCS_IIIustSprite_" plus the
	/// number under the illustration offset (3 gives "HCS_IIIustSprite_3"), then records that name.
	/// </summary>
	public void CreateIllustChar( int nSelcharNum )
	{
		HPrefabMng.I.DestroyPrefab( sIllustPrefName + "(Clone)");
		HPrefabMng.I.CreatePrefab( CSIllustSpriteOffsetGam, E_H_RESOURCELOAD.E_CURRENTSCENE, "HCS_IIIustSprite_" + nSelcharNum ,-3.0f, "HCS_IIIustSprite_" + nSelcharNum, string.Empty);
		
		sIllustPrefName = "HCS_IIIustSprite_" + nSelcharNum;
	}
	
	//Skin Change Success
	private void	OnBasicSkinChangeSuccess()
	{	
		HCS_SkinBtn btn = null;
		GameObject obj =  GameObject.Find( "HCS_SkinBtn" );
		if ( obj ) {
			btn = obj.GetComponent<HCS_SkinBtn>();
		} else {
			// Without the skin button the method returns here, and no slots are rebuilt.
			Debug.Log("Find Fail is HCS_SkinBtn [Start()/HCS_SkinSlotBtn.cs]");
			return;
		}
		btn.Destroy();
		HPrefabMng.I.DestroyPrefab( "HCS_CharSkinSlotListScrollView(Clone)" );
		
		// The rebuild repeats Enter's order, then UpdateCharBuyInfo reapplies ownership and the
		// selection.
		DestroyCharacter();
		CreateBuyCharSlot();		
		CreateNoBuyCharSlot();
		UpdateCharBuyInfo();
	}
	
	private void	OnBasicSkinChangeFail()
	{
		// Shows an OK popup and sends a failure log with the user number and this method's name.
		HPrefabMng.I.CreateMessagePopupPrefab( "HCommon_Exit3Btn", new Vector3( 0f, 0f, -5f ), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK );		
		HEtcMng.I.AuthenticationRequest.SendLogFail( Mng.I.MeUserInfo.UserTable.user.ToString(), "OnBasicSkinChangeFail() [HCharSelScene.cs]" );
	}
	
	private void	OnBasicSkinChangeError()
	{
		HPrefabMng.I.CreateMessagePopupPrefab( "HGotoFirstScene", new Vector3( 0f, 0f, -5f ), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK );
	}	
}
