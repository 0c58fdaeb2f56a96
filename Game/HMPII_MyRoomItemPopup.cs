using UnityEngine;
using GameCommon;

/// <summary>
/// Item popup data holder; the use, release and sell buttons find it two levels above themselves
/// and read Data from it.
/// </summary>
public class HMPII_MyRoomItemPopup : MonoBehaviour
{
    public UISprite EquipImageSprite;
    public UISprite ItemImageSprite;
    public UISprite SkillImageSprite;
     public GameObject HMPII_ItemUsingBtnGam;
    public GameObject HMPII_ItemReleaseBtnGam;
    public GameObject HMPII_SellBtnGam;
    public UILabel NameLabel;
    public UILabel InfoLabel;
    public UILabel StateLabel;
    public UISprite HMPII_AccSprite; // 능력치 아이콘
    public UILabel HMPII_AccInfoLabel; // 능력치 설명
    public UILabel HMPII_EnchantInfoLabel; // 인챈트 여부
    public UILabel LevelUpLabel; // 레벨업 가능여부 표시 (23레벨스킬)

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
