/*
 * Shows the rank sphere sprite, RankSphere plus the CalcRankImg index for the player's rank. It is
 * set in Start and changed on OnUpdateUserInfoMessage only when the index differs from the cached
 * one.
 */
using UnityEngine;

public class HMM_TopRankShpereSprite : MonoBehaviour {
	public UISprite RankSprite;

	int nRankSpriteTemp;

	// Use this for initialization
	void Start () {
		nRankSpriteTemp = HEtcMng.I.CalcRankImg(Mng.I.MeUserInfo.UserTable.rank);
		RankSprite.spriteName = "RankSphere" + nRankSpriteTemp;
		
		OnUpdateUserInfoMessage();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnUpdateUserInfoMessage() {
		if(nRankSpriteTemp != HEtcMng.I.CalcRankImg(Mng.I.MeUserInfo.UserTable.rank)) {
			nRankSpriteTemp = HEtcMng.I.CalcRankImg(Mng.I.MeUserInfo.UserTable.rank);
			RankSprite.spriteName = "RankSphere" + nRankSpriteTemp;
		}
	}
}
