/*
 * Fills the weekly ranking panel: entry 0 of JWeekRankMng's list goes to MeInfo, and every other
 * entry goes to a row in RankPlayerInfo.
 */
using UnityEngine;

[System.Serializable]
public class WeekRankPrefabInfo{
    public UISprite		charImg;
    public UILabel 		Nick;
    public UILabel 		Ranking;
    public UILabel		Socre;
	
	public UISprite		RankNum;
	public UISprite		RankImg;
	public UISprite		RankSphere;
}

public class JWeekRankPrefab : MonoBehaviour {
	
	public WeekRankPrefabInfo			MeInfo;
	public WeekRankPrefabInfo[]			RankPlayerInfo;
	
	void Start()
	{
        // JWeekRankMng._Info must not be empty, or index 0 throws.
        SetInfo(MeInfo, JWeekRankMng.I._Info[0]);

        for (int i = 1; i < JWeekRankMng.I._Info.Count; i++ )
        {
			// Entry i fills row i-1, so RankPlayerInfo needs at least Count-1 rows.
			SetInfo(RankPlayerInfo[i-1], JWeekRankMng.I._Info[i]);
		}
	}
	
	void Update()
	{
		
	}
	
	void SetInfo(WeekRankPrefabInfo _prefabInfo, WeekRankInfo _info)
	{
        _prefabInfo.charImg.spriteName  = HEtcMng.I.CalcCharSpriteName(_info.charNum.ToString());
        _prefabInfo.Nick.text			= _info.Nick;

        // Rows with no RankNum sprite get only the character image and nickname, with no rank,
        // position or score.
        if (_prefabInfo.RankNum == null) return;

        _prefabInfo.RankNum.spriteName = "RankNo" + HEtcMng.I.CalcRankNumImg(_info.Rank);
		_prefabInfo.RankImg.spriteName = "RankIcon" + HEtcMng.I.CalcRankImg(_info.Rank);
		_prefabInfo.RankSphere.spriteName = "RankSphere" + HEtcMng.I.CalcRankImg(_info.Rank);
	
        // A Ranking of 12 is shown as "12th".
        _prefabInfo.Ranking.text = _info.Ranking.ToString() + "th";
        _prefabInfo.Socre.text = _info.score;
	}
}
