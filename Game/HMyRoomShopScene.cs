/*
 * Builds and refreshes a shop screen made of two scroll views: one shows the equipped accessory,
 * the skill slots and the owned inventory, and the other lists store skills, enchants and potions
 * as buttons. Enter creates both views from Mng.I user and store data. Exit or OnDestroy destroys
 * the spawned buttons and views through HPrefabMng by object name, which is why each button gets a
 * generated name. Message_UpdateAllInfo re-reads user data into the existing widgets while this
 * scene is current. CreateAllShopList rebuilds the shop buttons for the kind chosen in the menu
 * view.
 */
using UnityEngine;
using System.Collections.Generic;
using GameCommon;

/// <summary>
/// Driven by a scene manager through Enter, Execute and Exit; Execute has no per-frame work.
/// </summary>
public class HMyRoomShopScene : State {

	// 착용중인 악세서리와 스킬이 등록된 스크롤뷰
	private GameObject ShopInvenScrollViewGam = null;
	/// <summary>
	/// Null until Enter builds the inventory view; UpdateAccSkillInfo does nothing while it is
	/// null.
	/// </summary>
	private HMSI_ShopInvenScrollView ShopInvenScrollViewSc = null;

	// 보유둥인 아이템을 저장하는 리스트
	public List<GameObject> InvenInfoGamList;

	// 스킬,부스터, 악세서리 메뉴 버튼이 있는 스크롤뷰
	private GameObject ShopMenuScrollViewGam = null;
	/// <summary>
	/// Its e_SkillEnchantPotionKind picks which categories CreateAllShopList builds, and its Offset
	/// is where shop buttons are created.
	/// </summary>
	private HMSI_ShopMenuScrollView ShopMenuScrollViewSc = null;
	/// <summary>
	/// Shop buttons in creation order; a button's nIndexNum is its position here, which is the
	/// index SelectShopMenuList takes.
	/// </summary>
	private List<GameObject> ShopInfoGamList;

	// 생성된 프리팹이 중복생성되지 않도록 리네임에 사용될 숫자
	private int nCreateOverLapCheck;

	/// <summary>
	/// Allocates the lists and resets the name counter; Enter, the destroy methods and the Create
	/// methods all use these lists, so Start must have run first.
	/// </summary>
	void Start(){
		InvenInfoGamList = new List<GameObject>();
		ShopInfoGamList = new List<GameObject>();
		nCreateOverLapCheck = 0;
	}

	public override void Enter()
	{
		CrateScrollView();
	}

	public override void Execute(float fDt)
	{		
	}

	public override void Exit()
	{
		// UserDestroy also empties ShopInfoGamList, so the following ShopInfoListDestroy finds
		// nothing left; both run before the scroll views are removed.
		UserDestroy();
		ShopInfoListDestroy();

		// The scroll views themselves are destroyed by their clone names once their button lists
		// are emptied.
		HPrefabMng.I.DestroyPrefab("HMSI_ShopInvenScrollView(Clone)");
		HPrefabMng.I.DestroyPrefab("HMSI_ShopMenuScrollView(Clone)");
	}

	public override string GetClassName()
	{
		// Message_UpdateAllInfo compares the current scene's name against this string to tell
		// whether this scene is active.
		return "HMyRoomShopScene"; 
	}

	/// <summary>
	/// Destroys any remaining buttons, then drops both lists, so the destroy and update methods
	/// cannot run on this object afterwards.
	/// </summary>
	void OnDestroy() {
		UserDestroy();
		InvenInfoGamList = null;
		ShopInfoGamList = null;
	}

	public void Message_UpdateAllInfo() {
		// Refreshes only while HMainMenuSceneMng's current scene reports this class name, so
		// widgets are left alone when the scene is not shown.
		if (HMainMenuSceneMng.I.GetCurrentScene().GetClassName() == "HMyRoomShopScene") {
			UpdateAccSkillInfo();
			UpdateInvenInfo();
		}
	}

	/// <summary>
	/// Destroys every button in both lists by its object name, skipping null entries, and empties
	/// both lists.
	/// </summary>
	public void UserDestroy() {
		foreach (GameObject GamePrefab in InvenInfoGamList){
			if(GamePrefab != null)
			{
				HPrefabMng.I.DestroyPrefab(GamePrefab.transform.name);
			}			
		}
		InvenInfoGamList.Clear();
		
		foreach (GameObject GamePrefab in ShopInfoGamList){
			if(GamePrefab != null)
			{
				HPrefabMng.I.DestroyPrefab(GamePrefab.transform.name);
			}			
		}
		ShopInfoGamList.Clear();
	}

	/// <summary>
	/// Destroys only the shop buttons and leaves the inventory buttons in place.
	/// </summary>
	public void ShopInfoListDestroy() {

		foreach (GameObject GamePrefab in ShopInfoGamList){
			if(GamePrefab != null)
			{
				HPrefabMng.I.DestroyPrefab(GamePrefab.transform.name);
			}			
		}
		ShopInfoGamList.Clear();
	}
	
	/// <summary>
	/// Order matters: the inventory view must exist before CreateInvenList places buttons under its
	/// Offset, and the menu view must exist before CreateAllShopList reads its kind and Offset.
	/// </summary>
	private void CrateScrollView() {
		//==================================================
		// ShopInvenScrollView Init

		ShopInvenScrollViewGam = HPrefabMng.I.CreatePrefab("PopupOffset_I", E_H_RESOURCELOAD.E_CURRENTSCENE, "HMSI_ShopInvenScrollView");
		ShopInvenScrollViewSc = ShopInvenScrollViewGam.GetComponent<HMSI_ShopInvenScrollView>();

		//악세서리/스킬 테이블 데이터
		if(ShopInvenScrollViewSc != null) {
			// SlotAcc.num of -1 hides the equip sprite; otherwise the sprite name is Acc plus the
			// number, e.g. num 3 gives Acc3.
			if(Mng.I.MeUserInfo.UserTable.SlotAcc.num == -1) {
				ShopInvenScrollViewSc.SlotEquipSpriteList[0].enabled = false;
			}else {
				ShopInvenScrollViewSc.SlotEquipSpriteList[0].enabled = true;
				ShopInvenScrollViewSc.SlotEquipSpriteList[0].spriteName = "Acc"+Mng.I.MeUserInfo.UserTable.SlotAcc.num;
			}
			

			// nIndex pairs each SlotSkillDic value, in enumeration order, with the slot widget at
			// the same position; a count of 0 hides both the sprite and the count label.
			int nIndex = 0;
			foreach (PItem_Data SlotSkillData in Mng.I.MeUserInfo.UserTable.SlotSkillDic.Values)
			{
				ShopInvenScrollViewSc.SlotItemSpriteList[nIndex].spriteName = "Skill"+SlotSkillData.num;
				if(SlotSkillData.count == 0) {
					ShopInvenScrollViewSc.SlotItemCntLabelList[nIndex].text = string.Empty;
					ShopInvenScrollViewSc.SlotItemSpriteList[nIndex].enabled = false;  
					ShopInvenScrollViewSc.SlotItemCntLabelList[nIndex].enabled = false;  
				}else {
					ShopInvenScrollViewSc.SlotItemCntLabelList[nIndex].text = SlotSkillData.count.ToString();
				}
				nIndex ++;
			}
		}
		
		//==================================================
		// InvenList/ShopList Init
		CreateInvenList();

		ShopMenuScrollViewGam = HPrefabMng.I.CreatePrefab("PopupOffset_I", E_H_RESOURCELOAD.E_CURRENTSCENE, "HMSI_ShopMenuScrollView");
		ShopMenuScrollViewSc = ShopMenuScrollViewGam.GetComponent<HMSI_ShopMenuScrollView>();

		CreateAllShopList();
	}

	//악세서리와 스킬 Sprite는 변할 수 있기때문에
	//바꿀때마다 해준다.
	public void UpdateAccSkillInfo() {
		// Unlike the first build, this pass records each widget's visibility before changing it
		// and plays its animation only when a hidden slot becomes visible.
		if(ShopInvenScrollViewSc != null) {
			
			if(Mng.I.MeUserInfo.UserTable.SlotAcc.num == -1) {
				ShopInvenScrollViewSc.SlotEquipSpriteList[0].enabled = false;
			}else {
				bool bCheck = ShopInvenScrollViewSc.SlotEquipSpriteList[0].enabled;
				ShopInvenScrollViewSc.SlotEquipSpriteList[0].enabled = true;
				ShopInvenScrollViewSc.SlotEquipSpriteList[0].spriteName = "Acc"+Mng.I.MeUserInfo.UserTable.SlotAcc.num;

				if(bCheck != ShopInvenScrollViewSc.SlotEquipSpriteList[0].enabled){
					ShopInvenScrollViewSc.SlotEquipSpriteList[0].animation.Play();
				}
			}

			int nIndex = 0;
			foreach (PItem_Data SlotSkillData in Mng.I.MeUserInfo.UserTable.SlotSkillDic.Values)
			{
				// A skill slot with num -1 is hidden; nIndex still advances so later slots stay
				// aligned with their widgets.
				if(SlotSkillData.num == -1) {
					ShopInvenScrollViewSc.SlotItemSpriteList[nIndex].enabled = false;  
					ShopInvenScrollViewSc.SlotItemCntLabelList[nIndex].enabled = false; 
					nIndex++;
					continue;
				}

				// bCheck holds the sprite's old visibility; e.g. false before and true after plays
				// both the sprite and label animations.
				bool bCheck = ShopInvenScrollViewSc.SlotItemSpriteList[nIndex].enabled;
				ShopInvenScrollViewSc.SlotItemSpriteList[nIndex].enabled = true;  
				ShopInvenScrollViewSc.SlotItemCntLabelList[nIndex].enabled = true; 
				ShopInvenScrollViewSc.SlotItemSpriteList[nIndex].spriteName = "Skill" + SlotSkillData.num;

				if(bCheck != ShopInvenScrollViewSc.SlotItemSpriteList[nIndex].enabled){
					ShopInvenScrollViewSc.SlotItemSpriteList[nIndex].animation.Play();
					ShopInvenScrollViewSc.SlotItemCntLabelList[nIndex].animation.Play();
				}

				// A zero count blanks the label text but, unlike num -1, leaves the slot sprite
				// shown.
				if(SlotSkillData.count == 0) {
					ShopInvenScrollViewSc.SlotItemCntLabelList[nIndex].text = string.Empty;
				}else {
					ShopInvenScrollViewSc.SlotItemCntLabelList[nIndex].text = SlotSkillData.count.ToString();
				}
				nIndex ++;
			}
		}
	}
	
	public void CreateAllShopList() {
		// Old shop buttons are destroyed first, so a rebuild never adds a second set to the table.
		ShopInfoListDestroy();
		// E_ALL builds skills, enchants and potions in that order, so nIndexNum runs on across all
		// three categories; any other kind builds one category.
		switch(ShopMenuScrollViewSc.e_SkillEnchantPotionKind){
			case E_H_SKILL_ENCHANT_POTION_KIND.E_ALL:
				CreateSkillList();
				CreateEnchantList();
				CreatePotionList();
				break;
			case E_H_SKILL_ENCHANT_POTION_KIND.E_SKILL:
				CreateSkillList();
				ShopMenuScrollViewSc.Table.Reposition();
				break;
			case E_H_SKILL_ENCHANT_POTION_KIND.E_ENCHANT:
				CreateEnchantList();
				break;
			case E_H_SKILL_ENCHANT_POTION_KIND.E_POTION:
				CreatePotionList();
				break;
		}
		// The first button of the rebuilt list starts selected.
		SelectShopMenuList(0);

		// Bumped after each build so the next build's names differ; parts are concatenated as
		// text, e.g. loop count 1000 and counter 2 give HMSI_ShopSampleBtn10002.
		nCreateOverLapCheck++;
	}

	private void CreateSkillList() {
		// Numbering starts at 1000 for skills, 2000 for enchants and 3000 for potions, so buttons
		// of different categories in one build get different names.
		int nLoopCount = 1000;
		GameObject SkillGamePrefab = null;
		foreach (PItem_Data SkillStoreData in Mng.I.StoreData.SkillData.Values) {
			// Only entries with status set become buttons, and nLoopCount advances only for them.
			if(SkillStoreData.status) {
				SkillGamePrefab = HPrefabMng.I.CreatePrefab(ShopMenuScrollViewSc.Offset, E_H_RESOURCELOAD.E_CURRENTSCENE, "HMSI_ShopSampleBtn",-1,"HMSI_ShopSampleBtn"+nLoopCount+nCreateOverLapCheck);
				
				UIDragCamera Dragcamera = SkillGamePrefab.GetComponent<UIDragCamera>();
				// Each button drags the menu view's camera, so scrolling still works when a drag
				// starts on a button.
				Dragcamera.draggableCamera = ShopMenuScrollViewSc.DragCamera;

				HMSI_ShopSampleBtn SkillSampleSc = SkillGamePrefab.GetComponent<HMSI_ShopSampleBtn>();	
				// A gemPrice of 0 shows the coin icon and coinPrice; any nonzero gemPrice shows
				// the gem icon and the gem price instead.
				if(SkillStoreData.gemPrice == 0){
					SkillSampleSc.SSGemSprite.enabled = false;
					SkillSampleSc.SSCoinSprite.enabled = true;
					SkillSampleSc.SSPriceLabel.text = SkillStoreData.coinPrice.ToString();
				}else {
					SkillSampleSc.SSGemSprite.enabled = true;
					SkillSampleSc.SSCoinSprite.enabled = false;
					SkillSampleSc.SSPriceLabel.text = SkillStoreData.gemPrice.ToString();
				}
				// Skill buttons show the skill slot sprite and hide the item slot sprite; enchant
				// and potion buttons do the reverse.
				SkillSampleSc.SSItemSlotSprite.enabled = false;
				SkillSampleSc.SSSkillSlotSprite.enabled = true;
				SkillSampleSc.SSSkillSlotSprite.spriteName = string.Format("Skill{0}",SkillStoreData.num);
				SkillSampleSc.SSNameLabel.text = SkillStoreData.name;
				SkillSampleSc.eSkillEnchantPointKind = E_H_SKILL_ENCHANT_POTION_KIND.E_SKILL;
				SkillSampleSc.nNum = SkillStoreData.num;
				// Read before Add, so nIndexNum is the button's zero-based position in
				// ShopInfoGamList.
				SkillSampleSc.nIndexNum = ShopInfoGamList.Count;
				SkillSampleSc.Data = SkillStoreData;

				ShopInfoGamList.Add(SkillGamePrefab);
				nLoopCount++;
			}
			// Asks the table to sort and lay out its children again; this runs once per store
			// entry, whether or not it was shown.
			ShopMenuScrollViewSc.Table.sorted = true;
			ShopMenuScrollViewSc.Table.repositionNow = true;
			ShopMenuScrollViewSc.Table.Reposition();
		} 
	}

	private void CreateEnchantList() {
		int nLoopCount = 2000;
		GameObject EnchantGamePrefab = null;
		foreach (PItem_Data EnchantStoreData in Mng.I.StoreData.ItemData.Values) {

			// Enchants and potions share ItemData and are split by num: below 2000 is an enchant,
			// 2000 and above a potion, e.g. 1999 lands here and 2000 in CreatePotionList.
			if(EnchantStoreData.status && EnchantStoreData.num < 2000) {
				EnchantGamePrefab = HPrefabMng.I.CreatePrefab(ShopMenuScrollViewSc.Offset, E_H_RESOURCELOAD.E_CURRENTSCENE, "HMSI_ShopSampleBtn",-1,"HMSI_ShopSampleBtn"+nLoopCount+nCreateOverLapCheck);

				UIDragCamera Dragcamera = EnchantGamePrefab.GetComponent<UIDragCamera>();
				Dragcamera.draggableCamera = ShopMenuScrollViewSc.DragCamera;

				HMSI_ShopSampleBtn EnchantSampleSc = EnchantGamePrefab.GetComponent<HMSI_ShopSampleBtn>();
				if(EnchantStoreData.gemPrice == 0){
					EnchantSampleSc.SSGemSprite.enabled = false;
					EnchantSampleSc.SSCoinSprite.enabled = true;
					EnchantSampleSc.SSPriceLabel.text = EnchantStoreData.coinPrice.ToString();
				}else {
					EnchantSampleSc.SSGemSprite.enabled = true;
					EnchantSampleSc.SSCoinSprite.enabled = false;
					EnchantSampleSc.SSPriceLabel.text = EnchantStoreData.gemPrice.ToString();
				}
				EnchantSampleSc.eSkillEnchantPointKind = E_H_SKILL_ENCHANT_POTION_KIND.E_ENCHANT;
				EnchantSampleSc.SSItemSlotSprite.enabled = true;
				EnchantSampleSc.SSSkillSlotSprite.enabled = false;
				EnchantSampleSc.SSItemSlotSprite.spriteName = string.Format("Item{0}",EnchantStoreData.num);
				EnchantSampleSc.SSNameLabel.text = EnchantStoreData.name;
				EnchantSampleSc.nNum = EnchantStoreData.num;
				EnchantSampleSc.nIndexNum = ShopInfoGamList.Count;
				EnchantSampleSc.Data = EnchantStoreData;

				ShopInfoGamList.Add(EnchantGamePrefab);
				nLoopCount++;
			}
		ShopMenuScrollViewSc.Table.sorted = true;
		ShopMenuScrollViewSc.Table.repositionNow = true;
		ShopMenuScrollViewSc.Table.Reposition();
		}
	}

	private void CreatePotionList() {

		int nLoopCount = 3000;
		GameObject PotionGamePrefab = null;
		foreach (PItem_Data PotionStoreData in Mng.I.StoreData.ItemData.Values) {

			// Complement of the enchant filter, so each active item lands in exactly one of the
			// two lists.
			if(PotionStoreData.status && PotionStoreData.num >= 2000) {
					PotionGamePrefab = HPrefabMng.I.CreatePrefab(ShopMenuScrollViewSc.Offset, E_H_RESOURCELOAD.E_CURRENTSCENE, "HMSI_ShopSampleBtn",-1,"HMSI_ShopSampleBtn"+nLoopCount+nCreateOverLapCheck);

					UIDragCamera Dragcamera = PotionGamePrefab.GetComponent<UIDragCamera>();
					Dragcamera.draggableCamera = ShopMenuScrollViewSc.DragCamera;

					HMSI_ShopSampleBtn PotionSampleSc = PotionGamePrefab.GetComponent<HMSI_ShopSampleBtn>();
					if(PotionStoreData.gemPrice == 0){
						PotionSampleSc.SSGemSprite.enabled = false;
						PotionSampleSc.SSCoinSprite.enabled = true;
						PotionSampleSc.SSPriceLabel.text = PotionStoreData.coinPrice.ToString();
					}else {
						PotionSampleSc.SSGemSprite.enabled = true;
						PotionSampleSc.SSCoinSprite.enabled = false;
						PotionSampleSc.SSPriceLabel.text = PotionStoreData.gemPrice.ToString();
					}
					PotionSampleSc.eSkillEnchantPointKind = E_H_SKILL_ENCHANT_POTION_KIND.E_POTION;
					PotionSampleSc.SSItemSlotSprite.enabled = true;
					PotionSampleSc.SSSkillSlotSprite.enabled = false;
					PotionSampleSc.SSItemSlotSprite.spriteName = string.Format("Item{0}",PotionStoreData.num);
					PotionSampleSc.SSNameLabel.text = PotionStoreData.name;
					PotionSampleSc.nNum = PotionStoreData.num;
					PotionSampleSc.nIndexNum = ShopInfoGamList.Count;
					PotionSampleSc.Data = PotionStoreData;

					ShopInfoGamList.Add(PotionGamePrefab);

				nLoopCount++;
			}
		ShopMenuScrollViewSc.Table.sorted = true;
		ShopMenuScrollViewSc.Table.repositionNow = true;
		ShopMenuScrollViewSc.Table.Reposition();
		}
	}

	/// <summary>
	/// Highlights the button at nIndex by reference comparison and turns off the selection sprite
	/// on all others; nIndex must be a valid position in ShopInfoGamList.
	/// </summary>
	public void SelectShopMenuList(int nIndex) {
		if(ShopInfoGamList != null)
		{
			foreach (GameObject GamePrefab in ShopInfoGamList){
				HMSI_ShopSampleBtn GamePrefabSc = GamePrefab.GetComponent<HMSI_ShopSampleBtn>();
				if(GamePrefab == ShopInfoGamList[nIndex]){
					GamePrefabSc.SSSelSprite.enabled = true;
				}else {
					GamePrefabSc.SSSelSprite.enabled = false;
				}			
			}
		}
	}

	/// <summary>
	/// Only clears the shop buttons; rebuilding is left to CreateAllShopList.
	/// </summary>
	public void UpdateShopList () {
		ShopInfoListDestroy();
	} 

	//보유중인 아이템 리스트를 생성함
	private void CreateInvenList() {

		// One button is created per inventory entry before any is filled, so the list length
		// equals the dictionary count.
		int nInvenCount = Mng.I.MeUserInfo.UserTable.InvenItemDic.Count;
		int nIndex = 0;

		GameObject InvenGamePrefab = null;
		for(int i = 0 ; i < nInvenCount  ; i++){
			// Names use a zero-based index followed by the build counter, e.g. index 4 and counter
			// 1 give HMSI_InvenSampleBtn41.
			InvenGamePrefab = HPrefabMng.I.CreatePrefab(ShopInvenScrollViewSc.Offset, E_H_RESOURCELOAD.E_CURRENTSCENE, "HMSI_InvenSampleBtn",-1,"HMSI_InvenSampleBtn"+nIndex+nCreateOverLapCheck);

			UIDragCamera Dragcamera = InvenGamePrefab.GetComponent<UIDragCamera>();
			Dragcamera.draggableCamera = ShopInvenScrollViewSc.DragCamera;

			InvenInfoGamList.Add(InvenGamePrefab);
			nIndex++;
		}		

		if(Mng.I.MeUserInfo.UserTable.InvenItemDic.Count != 0)
		{
			foreach (KeyValuePair<byte,PItem_Data> Values in Mng.I.MeUserInfo.UserTable.InvenItemDic) {

				HMSI_InvenSampleBtn InvenSampleSc = null;

				// Byte keys are used as 1-based slot numbers: key 1 fills InvenInfoGamList[0], so
				// keys must run from 1 to the entry count to match the created buttons.
				int nKey = System.Convert.ToInt32(Values.Key);
				InvenSampleSc = InvenInfoGamList[nKey -1].GetComponent<HMSI_InvenSampleBtn>();
				InvenSampleSc.Data = Values.Value;

				// The kind is stored on the button before SetInvenSpirteInfo runs, because that
				// method switches on it.
				switch(HEtcMng.I.GetItemSkillAcc(Values.Value.num)) {
					//스킬
					case E_H_ITEM_SKILL_ACC_KIND.E_SKILL :
						InvenSampleSc.E_ItemSkillAccKind = E_H_ITEM_SKILL_ACC_KIND.E_SKILL;
						SetInvenSpirteInfo(InvenSampleSc,Values.Value.num,Values.Value.count);
						break;
					//아이템
					case E_H_ITEM_SKILL_ACC_KIND.E_ITEM :
						InvenSampleSc.E_ItemSkillAccKind = E_H_ITEM_SKILL_ACC_KIND.E_ITEM;
						SetInvenSpirteInfo(InvenSampleSc,Values.Value.num,Values.Value.count);
						break;
					//악세서리
					case E_H_ITEM_SKILL_ACC_KIND.E_ACC :
						InvenSampleSc.E_ItemSkillAccKind = E_H_ITEM_SKILL_ACC_KIND.E_ACC;
						// Accessories pass count 1, so they skip the empty-slot branch and show
						// without a count label.
						SetInvenSpirteInfo(InvenSampleSc,Values.Value.num,1);
						break;
					case E_H_ITEM_SKILL_ACC_KIND.E_IDONTKNOW :
						InvenSampleSc.E_ItemSkillAccKind = E_H_ITEM_SKILL_ACC_KIND.E_IDONTKNOW;
						// An unknown kind passes count 0, which empties the slot and clears its
						// Data.
						SetInvenSpirteInfo(InvenSampleSc,-1,0);
						break;
				}
			}
		}
	}

	private void SetInvenSpirteInfo(HMSI_InvenSampleBtn SampleSc,short nNum,int nCount) {

		// A zero count empties the slot: all sprites and the label hide, nNum becomes -1 and Data
		// is cleared.
		if(nCount == 0) {
			SampleSc.AccSlotSprite.enabled = false;
			SampleSc.ItemSlotSprite.enabled = false;
			SampleSc.SkillSlotSprite.enabled = false;
			SampleSc.CountLabel.enabled = false;
			SampleSc.nNum = -1;
			SampleSc.Data = null;
			return;
		}

		switch(SampleSc.E_ItemSkillAccKind) {
			//스킬
			case E_H_ITEM_SKILL_ACC_KIND.E_SKILL :
				// Each case keeps the old visibility of its sprite and plays the animations only
				// if the sprite was hidden before and is shown now.
				bool bCheck1 = SampleSc.SkillSlotSprite.enabled;
				
				SampleSc.AccSlotSprite.enabled = false;
				SampleSc.ItemSlotSprite.enabled = false;
				SampleSc.SkillSlotSprite.enabled = true;
				SampleSc.CountLabel.enabled = true;
				SampleSc.CountLabel.text = nCount.ToString();
				SampleSc.SkillSlotSprite.spriteName = "Skill"+nNum;
				SampleSc.nNum = nNum;

				if(bCheck1 != SampleSc.CountLabel.enabled){
					SampleSc.CountLabel.animation.Play();
					SampleSc.SkillSlotSprite.animation.Play();
				}
				break;
			//아이템
			case E_H_ITEM_SKILL_ACC_KIND.E_ITEM :
				bool bCheck2 = SampleSc.ItemSlotSprite.enabled;

				SampleSc.AccSlotSprite.enabled = false;
				SampleSc.ItemSlotSprite.enabled = true;
				SampleSc.CountLabel.enabled = true;
				SampleSc.CountLabel.text = nCount.ToString();
				SampleSc.ItemSlotSprite.spriteName = "Item"+nNum;
				SampleSc.SkillSlotSprite.enabled = false;
				SampleSc.nNum = nNum;

				if(bCheck2 != SampleSc.ItemSlotSprite.enabled){
					SampleSc.ItemSlotSprite.animation.Play();
					SampleSc.CountLabel.animation.Play();
				}

				break;
			//악세서리
			case E_H_ITEM_SKILL_ACC_KIND.E_ACC :
				bool bCheck3 = SampleSc.AccSlotSprite.enabled;

				SampleSc.AccSlotSprite.enabled = true;
				SampleSc.AccSlotSprite.spriteName = "Acc"+nNum;
				SampleSc.CountLabel.enabled = false;
				SampleSc.ItemSlotSprite.enabled = false;
				SampleSc.SkillSlotSprite.enabled = false;
				SampleSc.nNum = nNum;

				if(bCheck3 != SampleSc.AccSlotSprite.enabled){
					SampleSc.AccSlotSprite.animation.Play();
				}
				break;
			// Reached only with a nonzero count; unlike the zero-count branch it leaves Data as
			// the caller set it.
			case E_H_ITEM_SKILL_ACC_KIND.E_IDONTKNOW :
				SampleSc.AccSlotSprite.enabled = false;
				SampleSc.ItemSlotSprite.enabled = false;
				SampleSc.SkillSlotSprite.enabled = false;
				SampleSc.CountLabel.enabled = false;
				SampleSc.nNum = -1;
				break;
		}
	}

	/// <summary>
	/// Refreshes existing inventory buttons in place without creating any, so keys must still fit
	/// InvenInfoGamList; null entries are skipped, and nothing happens if either collection is
	/// empty.
	/// </summary>
	public void UpdateInvenInfo(){

		//인벤토리 아이템 목록을 업데이트한다.
		if(Mng.I.MeUserInfo.UserTable.InvenItemDic.Count != 0 && InvenInfoGamList.Count != 0)
		{
			foreach (KeyValuePair<byte,PItem_Data> Values in Mng.I.MeUserInfo.UserTable.InvenItemDic) {

				if(Values.Value == null) continue;

				HMSI_InvenSampleBtn InvenSampleSc = null;

				int nKey = System.Convert.ToInt32(Values.Key);
				InvenSampleSc = InvenInfoGamList[nKey -1].GetComponent<HMSI_InvenSampleBtn>();
				InvenSampleSc.Data = Values.Value;

				switch(HEtcMng.I.GetItemSkillAcc(Values.Value.num)) {
					//스킬
					case E_H_ITEM_SKILL_ACC_KIND.E_SKILL :
						InvenSampleSc.E_ItemSkillAccKind = E_H_ITEM_SKILL_ACC_KIND.E_SKILL;
						SetInvenSpirteInfo(InvenSampleSc,Values.Value.num,Values.Value.count);
						break;
					//아이템
					case E_H_ITEM_SKILL_ACC_KIND.E_ITEM :
						InvenSampleSc.E_ItemSkillAccKind = E_H_ITEM_SKILL_ACC_KIND.E_ITEM;
						SetInvenSpirteInfo(InvenSampleSc,Values.Value.num,Values.Value.count);
						break;
					//악세서리
					case E_H_ITEM_SKILL_ACC_KIND.E_ACC :
						InvenSampleSc.E_ItemSkillAccKind = E_H_ITEM_SKILL_ACC_KIND.E_ACC;
						SetInvenSpirteInfo(InvenSampleSc,Values.Value.num,1);
						break;
					case E_H_ITEM_SKILL_ACC_KIND.E_IDONTKNOW :
						InvenSampleSc.E_ItemSkillAccKind = E_H_ITEM_SKILL_ACC_KIND.E_IDONTKNOW;
						SetInvenSpirteInfo(InvenSampleSc,-1,0);
						break;
				}
			}
		}
	}
}
