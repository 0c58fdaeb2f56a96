/*
 * Switches from a shop item popup to its set version. The click destroys the item popup, spawns an
 * HMPISP_MyRoomShopSetitemPopup, hands over the same PItem_Data and fills the icon, name, info and
 * price according to the source popup's kind. Set prices are ten times the unit price with a 10
 * percent discount. They are shown in coins when the gem price is zero and in gems otherwise.
 */
using UnityEngine;
using GameCommon;

public class HMPISP_SetPurchaseBtn : MonoBehaviour
{
    public HMyRoomShopScene Scene;
    HMPISP_MyRoomShopitemPopup MyRoomShopItemPopupSc;

    void Start()
    {
        // The item popup is this button's grandparent, found once in Start.
        MyRoomShopItemPopupSc = transform.parent.parent.GetComponent<HMPISP_MyRoomShopitemPopup>();
    }

    void Update()
    {

    }

    void OnClick()
    {
        HPrefabMng.I.DestroyPrefab("HMPISP_MyRoomShopitemPopup(Clone)");
        GameObject Obj = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE,
            "HMPISP_MyRoomShopSetitemPopup", -5, string.Empty, string.Empty);
        HMPISP_MyRoomShopSetitemPopup SetitemPopupSc = Obj.GetComponent<HMPISP_MyRoomShopSetitemPopup>();
        SetitemPopupSc.Data = MyRoomShopItemPopupSc.Data;
        HMyRoomShopScene Scene = HMainMenuSceneMng.I.GetCurrentScene() as HMyRoomShopScene;
        // Chooses the layout by the kind set on the item popup; E_ALL, its default, matches no
        // case, so the new popup keeps its prefab state apart from Data.
        switch (MyRoomShopItemPopupSc.eSkillEnchantPointKind)
        {
            case E_H_SKILL_ENCHANT_POTION_KIND.E_SKILL:
                SetitemPopupSc.HMPISP_ItemImageSprite.enabled = false;
                SetitemPopupSc.HMPISP_SkillImageSprite.enabled = true;
                SetitemPopupSc.HMPISP_SkillImageSprite.spriteName = "Skill" +
                    SetitemPopupSc.Data.num;
                SetitemPopupSc.HMPISP_ItemNameLabel.text = SetitemPopupSc.Data.name;
                SetitemPopupSc.HMPISP_ItemInfoLabel.text = SetitemPopupSc.Data.info;
                // The set popup checks the gem price, so coins are shown only when there is no gem
                // price; for example coinPrice 100 gives 100 times 10 times 0.9, shown as 900.
                if (SetitemPopupSc.Data.gemPrice == 0)
                {
                    SetitemPopupSc.HMPISP_ItemCoinSprite.enabled = true;
                    SetitemPopupSc.HMPISP_ItemGemSprite.enabled = false;
                    float fPrice = SetitemPopupSc.Data.coinPrice * 10 * 0.9f;
                    SetitemPopupSc.HMPISP_ItemPriceLabel.text = fPrice.ToString();
                }
                else
                {
                    SetitemPopupSc.HMPISP_ItemCoinSprite.enabled = false;
                    SetitemPopupSc.HMPISP_ItemGemSprite.enabled = true;
                    float fPrice = SetitemPopupSc.Data.gemPrice * 10 * 0.9f;
                    SetitemPopupSc.HMPISP_ItemPriceLabel.text = fPrice.ToString();

                }

                break;
            // Enchant and potion sets share the item image layout and are priced the same way as
            // skills.
            case E_H_SKILL_ENCHANT_POTION_KIND.E_ENCHANT:
            case E_H_SKILL_ENCHANT_POTION_KIND.E_POTION:
                SetitemPopupSc.HMPISP_ItemImageSprite.enabled = true;
                SetitemPopupSc.HMPISP_SkillImageSprite.enabled = false;
                SetitemPopupSc.HMPISP_ItemImageSprite.spriteName = "Item" +
                    SetitemPopupSc.Data.num;
                SetitemPopupSc.HMPISP_ItemNameLabel.text = SetitemPopupSc.Data.name;
                SetitemPopupSc.HMPISP_ItemInfoLabel.text = SetitemPopupSc.Data.info;
                if (SetitemPopupSc.Data.gemPrice == 0)
                {
                    SetitemPopupSc.HMPISP_ItemCoinSprite.enabled = true;
                    SetitemPopupSc.HMPISP_ItemGemSprite.enabled = false;
                    float fPrice = SetitemPopupSc.Data.coinPrice * 10f * 0.9f;
                    SetitemPopupSc.HMPISP_ItemPriceLabel.text = fPrice.ToString();
                }
                else
                {
                    SetitemPopupSc.HMPISP_ItemCoinSprite.enabled = false;
                    SetitemPopupSc.HMPISP_ItemGemSprite.enabled = true;
                    float fPrice = SetitemPopupSc.Data.gemPrice * 10f * 0.9f;
                    SetitemPopupSc.HMPISP_ItemPriceLabel.text = fPrice.ToString();

                }
                break;
        }
    }
}
