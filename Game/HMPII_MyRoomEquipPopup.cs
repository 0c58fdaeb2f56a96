/*
 * Only holds an equipment popup's references: accessory, item and skill sprites, release, use and
 * enchant button objects, three labels, and the PItem_Data it shows; it has no behavior.
 */
using UnityEngine;
using GameCommon;

public class HMPII_MyRoomEquipPopup : MonoBehaviour
{
    public UISprite AccImageSprite;
    public UISprite ItemImageSprite;
    public UISprite SkillImageSprite;
    public GameObject HMPII_EquipReleaseBtnGam;
    public GameObject HMPII_EquipUsingBtnGam;
    public GameObject HMPII_EnchantBtnGam;
    public UILabel NameLabel;
    public UILabel InfoLabel;
    public UILabel StateLabel;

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
