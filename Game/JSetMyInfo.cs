/*
 * Fills the local player's nickname, character level, character name index and rank sprites from
 * Mng.I.MeUserInfo in Start. Every field is optional, and null ones are skipped. Update keeps the
 * level label and rank sprites in step with later changes; the nickname and name index are set
 * only once.
 */
using UnityEngine;

// Mng.I.MeUserInfo 에서 값을 가져와서 셋팅함, 별도의 값 없음.
public class JSetMyInfo : MonoBehaviour
{
    public UILabel NickLabel;
    public UILabel LevelLabel;
    public HSetLabel CharName;
    public UISprite RankSprite;
    public UISprite RankNumSprite;
    public UISprite RankShpere;
    public UISprite RankBG;
    public UISprite RankLight;

    private short charNum = 0;
    private int nLevelCurCheck = 0;
    private int nRankSpriteCurCheck = 0;
    private int nRankLabelCurCheck = 0;

    // Use this for initialization
    void Start()
    {
        charNum = Mng.I.MeUserInfo.UserTable.character;
        // The last two digits are dropped to form the CharacterDic key: character 1234 reads the
        // level stored under 1200.
        short usingCharNum = ( short )( charNum / 100 * 100 );
        if ( NickLabel != null )
        {
            NickLabel.text = Mng.I.MeUserInfo.UserTable.nick;
        }
        if( LevelLabel != null )
        {
            nLevelCurCheck = Mng.I.MeUserInfo.UserTable.CharacterDic[ usingCharNum ].level;
            LevelLabel.text = nLevelCurCheck.ToString( );
        }
        if ( CharName != null )
        {
            // The hundreds digit selects the name text: 1234 gives 2, which HSetLabel picks up on
            // its next Update.
            CharName.nTextNum = charNum / 100 % 10;
        }
        if  ( RankSprite != null )
        {
            // The rank icon and rank sphere use the index from CalcRankImg; the number sprite uses
            // CalcRankNumImg.
            nRankSpriteCurCheck = HEtcMng.I.CalcRankImg( Mng.I.MeUserInfo.UserTable.rank );
            RankSprite.spriteName = "RankIcon" + nRankSpriteCurCheck;
        }
        if ( RankNumSprite != null )
        {
            nRankSpriteCurCheck = HEtcMng.I.CalcRankNumImg( Mng.I.MeUserInfo.UserTable.rank );
            RankNumSprite.spriteName = "RankNo" + nRankSpriteCurCheck;
        }
        if ( RankShpere != null )
        {
            nRankSpriteCurCheck = HEtcMng.I.CalcRankImg( Mng.I.MeUserInfo.UserTable.rank );
            RankShpere.spriteName = "RankSphere" + nRankSpriteCurCheck;
        }
    }
    void Update()
    {
        charNum = Mng.I.MeUserInfo.UserTable.character;
        short usingCharNum = ( short )( charNum / 100 * 100 );
        // The level label is rewritten only when the level differs from the one last shown.
        if ( LevelLabel != null && nLevelCurCheck != Mng.I.MeUserInfo.UserTable.CharacterDic[ usingCharNum ].level )
        {
            nLevelCurCheck = Mng.I.MeUserInfo.UserTable.CharacterDic[ usingCharNum ].level;
            LevelLabel.text = nLevelCurCheck.ToString( );
        }
        if ( RankSprite != null && nRankSpriteCurCheck != HEtcMng.I.CalcRankImg( Mng.I.MeUserInfo.UserTable.rank ) )
        {
            nRankSpriteCurCheck = HEtcMng.I.CalcRankImg( Mng.I.MeUserInfo.UserTable.rank );
            RankSprite.spriteName = "RankIcon" + nRankSpriteCurCheck;
        }
        // This block runs every frame whatever the check above decided, so the rank icon is
        // reassigned each frame.
        if ( RankSprite != null )
        {
            nRankSpriteCurCheck = HEtcMng.I.CalcRankImg( Mng.I.MeUserInfo.UserTable.rank );
            RankSprite.spriteName = "RankIcon" + nRankSpriteCurCheck;
        }
        // nRankSpriteCurCheck is shared by all three rank sprites. It ends each frame holding the
        // last value assigned, and the comparison above uses that value.
        if ( RankNumSprite != null )
        {
            nRankSpriteCurCheck = HEtcMng.I.CalcRankNumImg( Mng.I.MeUserInfo.UserTable.rank );
            RankNumSprite.spriteName = "RankNo" + nRankSpriteCurCheck;
        }
        if ( RankShpere != null )
        {
            nRankSpriteCurCheck = HEtcMng.I.CalcRankImg( Mng.I.MeUserInfo.UserTable.rank );
            RankShpere.spriteName = "RankSphere" + nRankSpriteCurCheck;
        }
    }
}
