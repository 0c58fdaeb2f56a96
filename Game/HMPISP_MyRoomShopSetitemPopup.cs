/*
 * Only holds a set purchase popup's references: coin and gem icons, item and skill sprites, name,
 * price, info and stat labels, and its PItem_Data, which HMPISP_SetPurchaseBtn fills.
 */
using UnityEngine;
using GameCommon;

public class HMPISP_MyRoomShopSetitemPopup : MonoBehaviour
{
    public UISprite HMPISP_ItemCoinSprite;
    public UISprite HMPISP_ItemGemSprite;
    public UISprite HMPISP_ItemImageSprite;
    public UISprite HMPISP_SkillImageSprite;
    public UILabel HMPISP_ItemNameLabel;
    public UILabel HMPISP_ItemPriceLabel;
    public UILabel HMPISP_ItemInfoLabel;
    public UILabel HMPISP_ItemStatLabel;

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
