/*
 * Holds a shop item popup's references and its selection: nItemSkillNum, which HMPISP_PurchaseBtn
 * sends as the thing to buy, and eSkillEnchantPointKind, which HMPISP_SetPurchaseBtn uses to
 * choose the set popup's layout.
 */
using UnityEngine;
using GameCommon;

public class HMPISP_MyRoomShopitemPopup : MonoBehaviour
{
    public int nItemSkillNum;
    public E_H_SKILL_ENCHANT_POTION_KIND eSkillEnchantPointKind = E_H_SKILL_ENCHANT_POTION_KIND.E_ALL;

    public UISprite HMPISP_ItemCoinSprite;
    public UISprite HMPISP_ItemGemSprite;
    public UISprite HMPISP_ItemImageSprite;
    public UISprite HMPISP_SkillImageSprite;
    public UILabel HMPISP_ItemNameLabel;
    public UILabel HMPISP_ItemPriceLabel;
    public UILabel HMPISP_ItemInfoLabel;
    public UILabel HMPISP_ItemStatLabel;
    public UILabel DCLabel;

    public PItem_Data Data;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
