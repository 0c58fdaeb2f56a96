/*
 * Opens the sell confirmation from an item popup. The click closes any open equip, item or enchant
 * popup, spawns an HMPIS_MyRoomSellPopup and copies the item data, icon, name and sale price into
 * it, then refreshes the current scene's panels. The sale price is 30 percent of unit price times
 * count, worked out by CalcSalePrice.
 */
using UnityEngine;

public class HMPII_SellBtn : MonoBehaviour
{
    /// <summary>
    /// Filled in Start from the grandparent, replacing any value set in the editor.
    /// </summary>
    public HMPII_MyRoomItemPopup PopupSc;
    // Use this for initialization
    void Start()
    {
        // 부모의 부모 컴포넌트를 가져옴.
        PopupSc = transform.parent.parent.GetComponent<HMPII_MyRoomItemPopup>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnClick()
    {
        HPrefabMng.I.DestroyPrefab("HMPII_MyRoomEquipPopup(Clone)");
        HPrefabMng.I.DestroyPrefab("HMPII_MyRoomItemPopup(Clone)");
        HPrefabMng.I.DestroyPrefab("HMPII_MyRoomEnchantPopup(Clone)");
        
        // The open popups are destroyed before this check, so a click without a source popup still
        // closes them.
        if (PopupSc == null)
            return;
        GameObject obj = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE,
            "HMPIS_MyRoomSellPopup", -15, string.Empty, string.Empty);

        HMPIS_MyRoomSellPopup SellPopupSc = obj.GetComponent<HMPIS_MyRoomSellPopup>();
        SellPopupSc.Data = PopupSc.Data;
        E_H_ITEM_SKILL_ACC_KIND eItemSkill = HEtcMng.I.GetItemSkillAcc(PopupSc.Data.num);
        switch (eItemSkill)
        {
            case E_H_ITEM_SKILL_ACC_KIND.E_SKILL:
                SellPopupSc.AccImageSprite.enabled = false;
                SellPopupSc.ItemImageSprite.enabled = false;
                SellPopupSc.SkillImageSprite.enabled = true;
                // Sprite names join a kind prefix with the item number; for example Skill plus
                // 9001 gives Skill9001.
                SellPopupSc.SkillImageSprite.spriteName = "Skill" + PopupSc.Data.num;
                break;
            case E_H_ITEM_SKILL_ACC_KIND.E_ITEM:
                SellPopupSc.AccImageSprite.enabled = false;
                SellPopupSc.ItemImageSprite.enabled = true;
                SellPopupSc.ItemImageSprite.spriteName = "Item" + PopupSc.Data.num;
                SellPopupSc.SkillImageSprite.enabled = false;
                break;
            case E_H_ITEM_SKILL_ACC_KIND.E_ACC:
                SellPopupSc.ItemImageSprite.enabled = false;
                SellPopupSc.SkillImageSprite.enabled = false;
                SellPopupSc.AccImageSprite.enabled = true;
                SellPopupSc.AccImageSprite.spriteName = "Acc" + PopupSc.Data.num;
                break;
        }
        SellPopupSc.NameLabel.text = PopupSc.Data.name;
        

        // A zero coin price means the item is priced in gems, so the coin icon is hidden and the
        // gem price is used; otherwise the gem icon is hidden.
        if (PopupSc.Data.coinPrice == 0)
        {
            SellPopupSc.CoinSprite.enabled = false;
            int nPrice = CalcSalePrice(PopupSc.Data.gemPrice * PopupSc.Data.count);
            SellPopupSc.PriceLabel.text = nPrice.ToString();
        }
        else
        {
            int nPrice = CalcSalePrice(PopupSc.Data.coinPrice * PopupSc.Data.count);
            SellPopupSc.GemSprite.enabled = false;
            SellPopupSc.PriceLabel.text = nPrice.ToString();
        }

        // 최신 인벤 update
        string CurrentScene = HMainMenuSceneMng.I.GetCurrentScene().GetClassName();
        switch (CurrentScene)
        {
            case "HMyRoomEquipScene":
                HMyRoomEquipScene MyRoomEquipScene = HMainMenuSceneMng.I.GetCurrentScene() as HMyRoomEquipScene;
                MyRoomEquipScene.UpdateAccSkillInfo();
                MyRoomEquipScene.UpdateInvenInfo();
                break;
            case "HMyRoomShopScene":
                HMyRoomShopScene MyRoomShopScene = HMainMenuSceneMng.I.GetCurrentScene() as HMyRoomShopScene;
                MyRoomShopScene.UpdateAccSkillInfo();
                MyRoomShopScene.UpdateInvenInfo();
                break;
        }
        
    }

    /// <summary>
    /// Takes 30 percent. Totals up to 3 are rounded, so 3 gives 0.9 and then 1, and 1 gives 0.3 and
    /// then 0. Larger totals are floored, so 7 gives 2.1 and then 2.
    /// </summary>
    int CalcSalePrice(int nPrice)
    {
        if (nPrice <= 3)
        {
            nPrice = System.Convert.ToInt32(System.Math.Round(nPrice * (0.3)));
        }
        else
        {
            nPrice = System.Convert.ToInt32(System.Math.Floor(nPrice * (0.3)));
        }
        return nPrice;
    }
}
