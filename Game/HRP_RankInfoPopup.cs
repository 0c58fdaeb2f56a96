using UnityEngine;

/// <summary>
/// Label and sprite references for the rank info popup. The class sets none of them itself.
/// </summary>
public class HRP_RankInfoPopup : MonoBehaviour
{
    public UILabel RankLevelTextLabel;
    public UILabel RankMyRankLabel;

    public UISprite HRP_RankSprite;
    public UISprite HRP_RankNumSprite;
    public UISprite HRP_RankSphereSpirte;
    public UILabel RankExpLabel;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
