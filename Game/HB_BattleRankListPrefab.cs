using UnityEngine;

/// <summary>
/// One row of the battle ranking list. nIndex is the key that the info popup and the battle request
/// use.
/// </summary>
public class HB_BattleRankListPrefab : MonoBehaviour
{
    public UISprite HB_BattleBackground2;       // 밑의 줄
    public UIDragPanelContents DPContents;      // DarePanelContents
    public UISprite CharSprite;                    // 캐릭터 이미지

    public UILabel NickNameLabel;               // 닉네임
    public UILabel PointLabel;                  // 포인트

    public UISprite HB_RankIconNumSprite;       // 숫자 이미지
    public UISprite HB_RankIconSprite;          // 증표 이미지
    public UILabel HB_RankingLabel;             // 순위 
    public UISprite HB_RankSphereSprite;        // 원형 이미지

    public BoxCollider BtnCollider;        // BtnCollider

    public UISprite HB_CharInfoPopupBtn;        // 캐릭터 정보창 버튼

    public UILabel CHLvLabel;                   // 캐릭터 레벨창 
    public UILabel CHNameLabel;                 // 캐릭터 이름창
    

    /// <summary>
    /// Profile id and ranking index of the player shown in this row.
    /// </summary>
    public string sFbid;
    public long nIndex;

    void Start()
    {

    }

    void Update()
    {
    }
}
