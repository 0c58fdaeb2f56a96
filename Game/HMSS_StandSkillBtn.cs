/*
 * Holds inspector-set sprites, labels and a drag-camera reference for one skill entry button. Its
 * Start, Update and OnClick are all empty.
 */
using UnityEngine;

public class HMSS_StandSkillBtn : MonoBehaviour 
{
    #region 변수
    public UISprite SSCoinGemSprite;
    public UILabel  SSNameLabel;
    public UILabel  SSPriceLabel;
    public UISprite SSSelSprite;

    public UISprite SSSkillSlotSprite;// 아이템 슬롯의 베경 이미
    
    public UIDragCamera DRragCam;
    #endregion

    # region UnityEngine
    void Start () 
    {
    }
    void Update () 
    {
    }
    void OnClick()
    {
    }
    #endregion

}
