/*
 * Shows the rank icon, RankIcon plus the CalcRankImg index, and checks it every frame in Update,
 * renaming the sprite only when the index for the current rank changes.
 */
using UnityEngine;

public class HMM_TopRankSprite : MonoBehaviour {
	public UISprite RankSprite;

	int nRankSpriteTemp;

	// Use this for initialization
	void Start () {
		nRankSpriteTemp = HEtcMng.I.CalcRankImg(Mng.I.MeUserInfo.UserTable.rank);
		RankSprite.spriteName = "RankIcon" + nRankSpriteTemp;
	}
	
	// Update is called once per frame
	void Update () {
		if(nRankSpriteTemp != HEtcMng.I.CalcRankImg(Mng.I.MeUserInfo.UserTable.rank)) {
			nRankSpriteTemp = HEtcMng.I.CalcRankImg(Mng.I.MeUserInfo.UserTable.rank);

			RankSprite.spriteName = "RankIcon" + nRankSpriteTemp;
		}
	}
}
