/*
 * Shows the rank-number sprite for the player's rank, named RankNo plus the index from
 * CalcRankNumImg, and swaps it on OnUpdateUserInfoMessage only when that index changes; index 3
 * gives RankNo3.
 */
using UnityEngine;

public class HMM_TopRankNumSprite : MonoBehaviour {
	public UISprite RankNumSprite;
	
	int nRankNumTemp;

	// Use this for initialization
	void Start () {
		nRankNumTemp = HEtcMng.I.CalcRankNumImg(Mng.I.MeUserInfo.UserTable.rank);
		RankNumSprite.spriteName = "RankNo" + nRankNumTemp;
		
		OnUpdateUserInfoMessage();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnUpdateUserInfoMessage() {
		int nCheck = HEtcMng.I.CalcRankNumImg(Mng.I.MeUserInfo.UserTable.rank);
		
		if(nRankNumTemp != nCheck) {
			nRankNumTemp = nCheck;
			RankNumSprite.spriteName = "RankNo" + nRankNumTemp;
		}
	}
}
