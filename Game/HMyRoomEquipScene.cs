/*
 * Builds and refreshes a screen state showing the user's equipped accessory, skill slots and
 * inventory. Enter creates an equip panel prefab and an inventory scroll view prefab. It fills the
 * slot sprites from the user table, then spawns one button per inventory entry under the scroll
 * view. Message_UpdateAllInfo repaints both parts in place, but only while this state is the
 * current scene. SetInvenSpirteInfo is shared by the create and update paths, and it plays an
 * animation when a slot sprite goes from hidden to shown. Exit and OnDestroy remove the prefabs
 * and buttons by name.
 */
#region

using System.Collections.Generic;
using GameCommon;
using UnityEngine;

#endregion

public class HMyRoomEquipScene : State
{
    /// <summary>
    /// Equip panel instance and its script, created in Enter; the slot sprite and label lists are
    /// read from the script.
    /// </summary>
    private GameObject MyRoomEquipSceneGam;
    private HME_MyRoomEquipScene MyRoomEquipSceneSc;

    /// <summary>
    /// Scroll view instance; its Offset is the parent of every inventory button and its DragCamera
    /// is handed to each of them.
    /// </summary>
    private GameObject MyRoomInvenScrollViewGam;
    private HMPII_MyRoomInvenScrollView MyRoomInvenScrollViewSc;

    /// <summary>
    /// Inventory buttons in creation order; an entry with dictionary key k is drawn on element k -
    /// 1.
    /// </summary>
    public List<GameObject> InvenInfoGamList;

    /// <summary>
    /// Counter appended to button names and never reset, so buttons from a later Enter get new
    /// names; for example i = 2 with counter 7 concatenates to "HMSI_InvenSampleBtn_27".
    /// </summary>
    private int nOverLapCreate=0;


    // Use this for initialization
    private void Start()
    {
        // Keeps a list that was already assigned and only creates one when none exists.
        if (InvenInfoGamList == null)
        {
            InvenInfoGamList = new List<GameObject>();
        }
    }

    private void OnDestroy()
    {
        UserDestroy();
        // Nulling the list after teardown makes later UserDestroy calls skip the loop.
        InvenInfoGamList = null;
    }

    public void UserDestroy()
    {
        if (InvenInfoGamList != null)
        {
            foreach (GameObject t in InvenInfoGamList)
            {
                if (t != null)
                {
                    // Buttons are destroyed through Mng by the name given at creation, so renaming
                    // a button would leave it alive.
                    Mng.I.DestroyPrefab(t.transform.name);
                }
            }

            // Clearing lets the next CreateInvenList start again at index 0, which the key - 1
            // lookup depends on.
            InvenInfoGamList.Clear();
        }
    }

    public override void Enter()
    {
        MyRoomEquipSceneGam = HPrefabMng.I.CreatePrefab("PopupOffset_I",
            E_H_RESOURCELOAD.E_CURRENTSCENE, "HME_MyRoomEquipScene", -5f);
        MyRoomEquipSceneSc = MyRoomEquipSceneGam.GetComponent<HME_MyRoomEquipScene>();
        if (MyRoomEquipSceneSc != null)
        {
            // An accessory number of -1 marks an empty slot; element 0 is the only equip sprite
            // this state touches.
            if (Mng.I.MeUserInfo.UserTable.SlotAcc.num == -1)
            {
                MyRoomEquipSceneSc.SlotEquipSpriteList[0].enabled = false;
            }
            else
            {
                MyRoomEquipSceneSc.SlotEquipSpriteList[0].enabled = true;
                MyRoomEquipSceneSc.SlotEquipSpriteList[0].spriteName = "Acc" + Mng.I.MeUserInfo.UserTable.SlotAcc.num;
            }

            int n = 0;
            // Skill entries map to slot sprites by enumeration position, so the dictionary must
            // not hold more values than the sprite and label lists.
            foreach (PItem_Data SampleData in Mng.I.MeUserInfo.UserTable.SlotSkillDic.Values)
            {
                MyRoomEquipSceneSc.SlotItemSpriteList[n].spriteName = "Skill"+SampleData.num;
                // A zero count hides the sprite and label, while a nonzero count only sets text
                // and leaves visibility as the prefab had it.
                if (SampleData.count == 0)
                {
                    MyRoomEquipSceneSc.SlotItemCntLabelList[n].text = string.Empty;
                    MyRoomEquipSceneSc.SlotItemSpriteList[n].enabled = false;
                    MyRoomEquipSceneSc.SlotItemCntLabelList[n].enabled = false;
                }
                else
                {
                    MyRoomEquipSceneSc.SlotItemCntLabelList[n].text = SampleData.count.ToString();
                }
                n++;
            }
        }


        // Created after the panel and before CreateInvenList, because the buttons need this
        // script's Offset and DragCamera.
        MyRoomInvenScrollViewGam = HPrefabMng.I.CreatePrefab("PopupOffset_I",
            E_H_RESOURCELOAD.E_CURRENTSCENE, "HMPII_MyRoomInvenScrollView", -5f);
        MyRoomInvenScrollViewSc = MyRoomInvenScrollViewGam.GetComponent<HMPII_MyRoomInvenScrollView>();
        CreateInvenList();
    }


    public override void Execute(float fDt)
    {
    }


    public override void Exit()
    {
        // Instantiated objects carry the "(Clone)" suffix, so the names must match it; the buttons
        // go before the scroll view that parents them.
        HPrefabMng.I.DestroyPrefab("HME_MyRoomEquipScene(Clone)");
        UserDestroy();
        HPrefabMng.I.DestroyPrefab("HMPII_MyRoomInvenScrollView(Clone)");
    }

    public override string GetClassName()
    {
        return "HMyRoomEquipScene";
    }


    public void Message_UpdateAllInfo()
    {
        // Messages that arrive while another scene is active are ignored, so hidden widgets are
        // not touched.
        if (HMainMenuSceneMng.I.GetCurrentScene().GetClassName() != "HMyRoomEquipScene")
        {
            return;
        }

        UpdateAccSkillInfo();
        UpdateInvenInfo();
    }

    public void UpdateAccSkillInfo()
    {
        if (MyRoomEquipSceneSc != null)
        {
            if (Mng.I.MeUserInfo.UserTable.SlotAcc.num == -1)
            {
                MyRoomEquipSceneSc.SlotEquipSpriteList[0].enabled = false;
            }
            else
            {
                // Capturing the earlier state makes the animation play only when the sprite goes
                // from hidden to shown, not on every refresh.
                bool IsEnabled = MyRoomEquipSceneSc.SlotEquipSpriteList[0].enabled;
                MyRoomEquipSceneSc.SlotEquipSpriteList[0].enabled = true;
                MyRoomEquipSceneSc.SlotEquipSpriteList[0].spriteName = "Acc" + Mng.I.MeUserInfo.UserTable.SlotAcc.num;

                if (IsEnabled != MyRoomEquipSceneSc.SlotEquipSpriteList[0].enabled)
                {
                    MyRoomEquipSceneSc.SlotEquipSpriteList[0].animation.Play();
                }
            }

            int n = 0;
            foreach (PItem_Data SampleData in Mng.I.MeUserInfo.UserTable.SlotSkillDic.Values)
            {
                // An empty skill slot still advances n, which keeps later entries aligned with
                // their sprites.
                if (SampleData.num == -1)
                {
                    MyRoomEquipSceneSc.SlotItemSpriteList[n].enabled = false;
                    MyRoomEquipSceneSc.SlotItemCntLabelList[n].enabled = false;
                    n++;
                    continue;
                }

                bool IsEnabled = MyRoomEquipSceneSc.SlotItemSpriteList[n].enabled;
                MyRoomEquipSceneSc.SlotItemSpriteList[n].enabled = true;
                MyRoomEquipSceneSc.SlotItemCntLabelList[n].enabled = true;

                MyRoomEquipSceneSc.SlotItemSpriteList[n].spriteName = "Skill" + SampleData.num;


                if (IsEnabled != MyRoomEquipSceneSc.SlotItemSpriteList[n].enabled)
                {
                    MyRoomEquipSceneSc.SlotItemSpriteList[n].animation.Play();
                    MyRoomEquipSceneSc.SlotItemCntLabelList[n].animation.Play();
                }

                // Unlike Enter, a zero count here blanks only the text; the sprite stays shown.
                if (SampleData.count == 0)
                {
                    MyRoomEquipSceneSc.SlotItemCntLabelList[n].text = string.Empty;
                }
                else
                {
                    MyRoomEquipSceneSc.SlotItemCntLabelList[n].text = SampleData.count.ToString();
                }


                n++;

            }
        }
    }


    private void CreateInvenList()
    {
        // All buttons are spawned first and filled in a second pass, because entries are placed by
        // key and not by enumeration order.
        int n = Mng.I.MeUserInfo.UserTable.InvenItemDic.Count;
        int i = 0;
        GameObject SampleGam = null;
        for (; i < n; i++)
        {
            SampleGam = HPrefabMng.I.CreatePrefab(MyRoomInvenScrollViewSc.Offset,
                E_H_RESOURCELOAD.E_CURRENTSCENE,
                "HMSI_InvenSampleBtn", -1, "HMSI_InvenSampleBtn_" + i + nOverLapCreate);

            // Assigning the scroll view's camera lets dragging on a button scroll the list.
            var SampleSc = SampleGam.GetComponent<UIDragCamera>();
            SampleSc.draggableCamera = MyRoomInvenScrollViewSc.DragCamera;

            InvenInfoGamList.Add(SampleGam);

            nOverLapCreate++;
        }

        if (Mng.I.MeUserInfo.UserTable.InvenItemDic.Count != 0)
        {
            foreach (KeyValuePair<byte, PItem_Data> pair in Mng.I.MeUserInfo.UserTable.InvenItemDic)
            {
                HMSI_InvenSampleBtn SampleSc = null;
                // Keys must run from 1 to the entry count: for example, key 3 fills
                // InvenInfoGamList[2], while key 0 or a key above the count indexes out of range.
                int j = System.Convert.ToInt32(pair.Key);

                SampleSc = InvenInfoGamList[j - 1].GetComponent<HMSI_InvenSampleBtn>();
                // Data is assigned before SetInvenSpirteInfo, which clears it again when the count
                // is zero.
                SampleSc.Data = pair.Value;

                // The kind is stored on the button before each call, because SetInvenSpirteInfo
                // branches on the stored kind.
                switch (HEtcMng.I.GetItemSkillAcc(pair.Value.num))
                {
                    case E_H_ITEM_SKILL_ACC_KIND.E_SKILL:
                        SampleSc.E_ItemSkillAccKind = E_H_ITEM_SKILL_ACC_KIND.E_SKILL;
                        SetInvenSpirteInfo(SampleSc, pair.Value.num, pair.Value.count);
                        break;
                    case E_H_ITEM_SKILL_ACC_KIND.E_ITEM:
                        SampleSc.E_ItemSkillAccKind = E_H_ITEM_SKILL_ACC_KIND.E_ITEM;
                        SetInvenSpirteInfo(SampleSc, pair.Value.num, pair.Value.count);

                        break;
                    case E_H_ITEM_SKILL_ACC_KIND.E_ACC:
                        SampleSc.E_ItemSkillAccKind = E_H_ITEM_SKILL_ACC_KIND.E_ACC;
                        // Accessories are passed a count of 1 so the zero-count branch never hides
                        // them.
                        SetInvenSpirteInfo(SampleSc,pair.Value.num,1);

                        break;

                    case E_H_ITEM_SKILL_ACC_KIND.E_IDONTKNOW:
                        SampleSc.E_ItemSkillAccKind=E_H_ITEM_SKILL_ACC_KIND.E_IDONTKNOW;
                        // An unknown kind is passed count 0, which sends it down the zero-count
                        // branch: the slot is hidden, nNum becomes -1 and Data is cleared.
                        SetInvenSpirteInfo(SampleSc,-1,0);

                        break;
                }
            }
        }
    }

    /// <summary>
    /// Draws one inventory button from its stored E_ItemSkillAccKind, with nNum picking the sprite
    /// name and nCount the label text; the caller must set the kind first.
    /// </summary>
    private void SetInvenSpirteInfo(HMSI_InvenSampleBtn SampleSc, short nNum, int nCount)
    {
        // Zero count empties the slot whatever its kind, resetting nNum to -1 and dropping Data.
        if (nCount == 0)
        {
            
            SampleSc.AccSlotSprite.enabled = false;
            SampleSc.ItemSlotSprite.enabled = false;
            SampleSc.SkillSlotSprite.enabled = false;
            SampleSc.CountLabel.enabled = false;

            SampleSc.nNum = -1;
            SampleSc.Data = null;

            return;
        }

        switch (SampleSc.E_ItemSkillAccKind)
        {
            case E_H_ITEM_SKILL_ACC_KIND.E_SKILL:
            {


                    // The skill case checks the skill sprite's earlier visibility against the
                    // count label, which is always true after this block, so both animate when the
                    // skill sprite was hidden.
                    bool IsEnabled= SampleSc.SkillSlotSprite.enabled;

                SampleSc.AccSlotSprite.enabled = false;
                SampleSc.ItemSlotSprite.enabled = false;

                SampleSc.SkillSlotSprite.enabled = true;
                SampleSc.CountLabel.enabled = true;
                SampleSc.CountLabel.text = nCount.ToString();
                SampleSc.SkillSlotSprite.spriteName = "Skill" + nNum;
                SampleSc.nNum = nNum;

                if(IsEnabled!=SampleSc.CountLabel.enabled)
                {
                    SampleSc.CountLabel.animation.Play();
                    SampleSc.SkillSlotSprite.animation.Play();
                }

            }
                break;
            case E_H_ITEM_SKILL_ACC_KIND.E_ITEM:
                {

                    
                    // The item case shows the item sprite and count label and hides the accessory
                    // and skill sprites.
                    bool IsEnabled = SampleSc.ItemSlotSprite.enabled;
                    SampleSc.AccSlotSprite.enabled = false;
                    SampleSc.ItemSlotSprite.enabled = true;

                    SampleSc.CountLabel.enabled = true;
                    SampleSc.CountLabel.text = nCount.ToString();
                    SampleSc.ItemSlotSprite.spriteName = "Item" + nNum;
                    SampleSc.SkillSlotSprite.enabled = false;
                    SampleSc.nNum = nNum;

                    if (IsEnabled != SampleSc.ItemSlotSprite.enabled)
                    {
                        SampleSc.ItemSlotSprite.animation.Play();
                        SampleSc.CountLabel.animation.Play();
                    }

                }
                break;
            case E_H_ITEM_SKILL_ACC_KIND.E_ACC:
                {

                    // Accessories show no count label, so only the accessory sprite animates when
                    // it appears.
                    bool IsEnabled = SampleSc.AccSlotSprite.enabled;
                    SampleSc.AccSlotSprite.enabled = true;
                    SampleSc.AccSlotSprite.spriteName = "Acc" + nNum;
                    SampleSc.CountLabel.enabled = false;
                    SampleSc.ItemSlotSprite.enabled = false;
                    SampleSc.SkillSlotSprite.enabled = false;
                    SampleSc.nNum = nNum;

                    if (IsEnabled != SampleSc.AccSlotSprite.enabled)
                    {
                        SampleSc.AccSlotSprite.animation.Play();
                    }

                }
                break;

            // Hides every sprite and sets nNum to -1 but, unlike the zero-count branch, leaves
            // Data as it was.
            case E_H_ITEM_SKILL_ACC_KIND.E_IDONTKNOW:
            {

                SampleSc.AccSlotSprite.enabled = false;
                SampleSc.ItemSlotSprite.enabled = false;
                SampleSc.SkillSlotSprite.enabled = false;
                SampleSc.CountLabel.enabled = false;
                SampleSc.nNum = -1;
            }
                break;
        }
    }



	/// <summary>
	/// Repaints existing buttons in place and never creates buttons, so every key must still map to
	/// a button made in Enter.
	/// </summary>
	public void UpdateInvenInfo()
	{
		if (Mng.I.MeUserInfo.UserTable.InvenItemDic.Count !=0) 
		{
			foreach(KeyValuePair<byte,PItem_Data> pair in Mng.I.MeUserInfo.UserTable.InvenItemDic)
			{
				HMSI_InvenSampleBtn SampleSc = null;
				int j = System.Convert.ToInt32(pair.Key);
				
				SampleSc = InvenInfoGamList[j-1].GetComponent<HMSI_InvenSampleBtn>();
                int nValue = -1;

                // An entry whose number is -1 is an emptied slot; it is cleared without being
                // assigned as Data.
                if (pair.Value.num == System.Convert.ToInt16(nValue))
                {
                    SetInvenSpirteInfo(SampleSc, -1, 0);
                }
                else
                {
                    // Data is refreshed before the kind is worked out, so the button holds the
                    // entry's current values even if the slot is then cleared.
                    SampleSc.Data = pair.Value;

                    switch (HEtcMng.I.GetItemSkillAcc(pair.Value.num))
                    {
                        case E_H_ITEM_SKILL_ACC_KIND.E_SKILL:
                            SampleSc.E_ItemSkillAccKind = E_H_ITEM_SKILL_ACC_KIND.E_SKILL;
                            SetInvenSpirteInfo(SampleSc, pair.Value.num, pair.Value.count);
                            break;
                        case E_H_ITEM_SKILL_ACC_KIND.E_ITEM:
                            SampleSc.E_ItemSkillAccKind = E_H_ITEM_SKILL_ACC_KIND.E_ITEM;
                            SetInvenSpirteInfo(SampleSc, pair.Value.num, pair.Value.count);
                            break;
                        case E_H_ITEM_SKILL_ACC_KIND.E_ACC:
                            SampleSc.E_ItemSkillAccKind = E_H_ITEM_SKILL_ACC_KIND.E_ACC;
                            SetInvenSpirteInfo(SampleSc, pair.Value.num, 1);
                            break;
                        case E_H_ITEM_SKILL_ACC_KIND.E_IDONTKNOW:
                            SampleSc.E_ItemSkillAccKind = E_H_ITEM_SKILL_ACC_KIND.E_IDONTKNOW;
                            SetInvenSpirteInfo(SampleSc, -1, 0);
                            break;
                    }
                }

				
			}
		}
	}
}
