/*
 * Shows one ranking entry: score, nickname, rank text, optional rank sprites and a character
 * image. Start plays a fade animation that depends on eWho. For E_ME it loads the player's own
 * entry from JGameDataMng, while other entries rely on RankingData being filled in beforehand.
 */
using UnityEngine;

public class JBattleRankInfo : MonoBehaviour {

	public Animation	ani;

	/// <summary>
	/// Left at E_MAX, neither switch case runs, so no animation plays and RankingData is used as
	/// already set.
	/// </summary>
	public E_WHO		eWho = E_WHO.E_MAX;

	public GameCommon.PRanking_Data RankingData;
	
	public UILabel PointLabel;
	public UILabel NickLabel;
	public UILabel RankingLabel;
	public UISprite CharSprite;
    public UISprite	RankSprite;
	public UISprite	RankNumSprite;
	public UISprite	RankShpere;
	public UISprite	RankBG;
	public UISprite	RankLight;

	private int		nRankSpriteCurCheck;
	// Use this for initialization
	void Start () 
	{
		ani = GetComponent<Animation>();

		switch(eWho)
		{
		case E_WHO.E_OTHER:
			ani.Play("JCenterLeft_Battle_RankInfoFadeAni");
			break;
		case E_WHO.E_ME:
			ani.Play("JCenterLeft_Battle_RankInfoFadeRightAni");
			// The own entry is the element of RankData at index RankDataPos.
			RankingData = JGameDataMng.I.RankData[JGameDataMng.I.RankDataPos];
			break;
		}

		PointLabel.text = RankingData.score.ToString()+"p";
		NickLabel.text = RankingData.nick;
		RankingLabel.text = RankingData.rank.ToString()+"th";
		// Each rank sprite is optional; only the ones assigned are given a name built from prefix
		// plus computed number.
		if(null != RankSprite)
		{
			nRankSpriteCurCheck = HEtcMng.I.CalcRankImg(RankingData.rank);
			RankSprite.spriteName = "RankIcon" + nRankSpriteCurCheck;
        }

		if(null != RankNumSprite)
		{
			nRankSpriteCurCheck = HEtcMng.I.CalcRankNumImg(RankingData.rank);
			RankNumSprite.spriteName = "RankNo" + nRankSpriteCurCheck;
		}
		if(null != RankShpere)
		{
			nRankSpriteCurCheck = HEtcMng.I.CalcRankImg(RankingData.rank);
			RankShpere.spriteName = "RankSphere" + nRankSpriteCurCheck;
		}

		int tempChar = RankingData.character;

		// Base character numbers 1000 to 1400 map to sprite names "0" to "4", e.g. 1200 gives "2";
		// any other number is used as the name directly.
		switch(tempChar)
		{
		case 1000:
			CharSprite.spriteName = "0";
			break;
		case 1100:
			CharSprite.spriteName = "1";
			break;
		case 1200:
			CharSprite.spriteName = "2";
			break;
		case 1300:
			CharSprite.spriteName = "3";
			break;
		case 1400:
			CharSprite.spriteName = "4";
			break;
		default:
			CharSprite.spriteName = RankingData.character.ToString();
			break;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
