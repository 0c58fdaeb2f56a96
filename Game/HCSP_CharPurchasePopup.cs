/*
 * Holds the purchase popup's stat, level and name labels and the SpriteOffset object that
 * HCS_PurchaseBtn fills with the character sprite.
 */
using UnityEngine;

using GameCommon;

public class HCSP_CharPurchasePopup : MonoBehaviour
{
    public UILabel AttackLabel,
                   DefeLabel,
                   RangeLabel,
                   StaminaLabel;
    
    public UILabel LevelValueLabel;
    public UILabel CharNameLabel;
    public GameObject SpriteOffset;
    


	void Start ()
    {
	}

    void Update ()
    {
	}
}
