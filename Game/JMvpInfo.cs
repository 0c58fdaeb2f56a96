/*
 * Fills the MVP panel from the game data: the character name, nickname, level and rank sprites.
 */
using UnityEngine;

public class JMvpInfo : MonoBehaviour {

	// Use this for initialization

    public HSetLabel CharName;
    public UILabel NickLabel;
    public UILabel LevelLabel;
    public UISprite RankSprite;
    public UISprite RankNumSprite;
    public UISprite RankShpere;
    public UISprite RankBG;
    public UISprite RankLight;

    public int nRankSpriteCurCheck;


    void Start()
    {
        // The hundreds digit of the character id picks the name text, so 1300 gives 3.
        CharName.nTextNum = (JGameDataMng.I.MvpChar / 100) % 10;

        int imgNum;
        imgNum = HEtcMng.I.CalcRankImg(JGameDataMng.I.MvpRank);
        RankSprite.spriteName = "RankIcon" + imgNum.ToString();

        NickLabel.text = JGameDataMng.I.MvpNick;

        LevelLabel.text = JGameDataMng.I.MvpLevel.ToString();

        // Each rank sprite is set only if it is assigned. The rank icon and the sphere use the
        // same CalcRankImg number, and the rank number uses CalcRankNumImg.
        if (RankSprite != null)
        {
            imgNum = HEtcMng.I.CalcRankImg(JGameDataMng.I.MvpRank);
            RankSprite.spriteName = "RankIcon" + imgNum;
        }
        if (RankNumSprite != null)
        {
            imgNum = HEtcMng.I.CalcRankNumImg(JGameDataMng.I.MvpRank);
            RankNumSprite.spriteName = "RankNo" + imgNum;
        }
        if (RankShpere != null)
        {
            imgNum = HEtcMng.I.CalcRankImg(JGameDataMng.I.MvpRank);
            RankShpere.spriteName = "RankSphere" + imgNum;
        }
    }
	
	// Update is called once per frame
	void Update () 
    {
        
	}
}
