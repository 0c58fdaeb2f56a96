/*
 * Fills the ranking header once on start with the player's ranking and its ordinal suffix, and
 * sets the reset-time label to fixed text.
 */
using UnityEngine;

public class HRP_RankingScrollView : MonoBehaviour
{
    public UILabel RankMyRankingLabel;
    public UILabel RankOrdinalLabel;
    public UILabel RankResetTimeLabel;

    // Use this for initialization
    void Start()
    {
        RankMyRankingLabel.text         = Mng.I.MeUserInfo.UserTable.ranking.ToString();
        // SetRankOrdinal returns the suffix text for the same ranking value shown beside it.
        RankOrdinalLabel.text           = Mng.I.SetRankOrdinal(Mng.I.MeUserInfo.UserTable.ranking);
        RankResetTimeLabel.text         = "서버ㅠㅠ";
    }

    // Update is called once per frame
    void Update()
    {
    }
}
