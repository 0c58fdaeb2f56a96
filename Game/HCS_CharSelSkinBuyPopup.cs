/*
 * Holds the skin purchase popup's name, info, price and state labels, its animation sprite offset
 * and its purchase and cancel button scripts; the purchase button parses the price label text as
 * the cost.
 */
using UnityEngine;

public class HCS_CharSelSkinBuyPopup : MonoBehaviour {
	
    public UILabel HCS_CharNameLabel;
    public UILabel HCS_InfoLabel;
    public UILabel HCS_PriceLabel;
    public UILabel HCS_StateLabel;
    public UILabel HCS_StateLabel2;

    public GameObject HCS_CharAnimationSpriteOffset;
    public HCS_SelSkinPurchaseBtn SkinPurchaseBtnCs;
    public HCS_SelSkinCancelBtn HCS_SelSkinCancelBtnCs;
}
