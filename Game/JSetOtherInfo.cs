/*
 * Fills another player's nickname, level, character name index and rank sprites in Start, then
 * keeps the level and rank sprites updated each frame. The who field picks the source record once
 * in Start: the support player, or the UserTable Ai record for both the AI and user-battle
 * choices.
 */
using UnityEngine;
using GameCommon;

// Mng.I.MeUserInfo 에서 값을 가져와서 셋팅함, 별도의 값 없음.
public class JSetOtherInfo : MonoBehaviour 
{
    public E_J_SETINFOWHO who = E_J_SETINFOWHO.E_MAX;
    private PTypes_Friend OtherInfo;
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
        // who must be set to one of the three listed values before Start; any other value selects
        // no record.
        switch ( who )
        {
            case E_J_SETINFOWHO.E_J_SETINFOWHO_SUPPORT:
            {
                OtherInfo = Mng.I.MeUserInfo.Support;
                break;
            }
            case E_J_SETINFOWHO.E_J_SETINFOWHO_AI:
            {
                OtherInfo = Mng.I.MeUserInfo.UserTable.Ai;
                break;
            }
            case E_J_SETINFOWHO.E_J_SETINFOWHO_USERBATTLE:
            {
                OtherInfo = Mng.I.MeUserInfo.UserTable.Ai;
                break;
            }
        }
        charNum = OtherInfo.character;
        
        if ( NickLabel != null )
        {
            NickLabel.text = OtherInfo.nick;
        }
        if( LevelLabel != null )
        {
            // Unlike JSetMyInfo, the level comes straight from the record and not from a character
            // dictionary.
            nLevelCurCheck = OtherInfo.level;
            LevelLabel.text = nLevelCurCheck.ToString();
        }
        if ( CharName != null )
        {
            // The hundreds digit selects the name text: character 305 gives 3.
            CharName.nTextNum = charNum / 100 % 10;
        }
        if  ( RankSprite != null )
        {
            nRankSpriteCurCheck = HEtcMng.I.CalcRankImg( OtherInfo.rank );
            RankSprite.spriteName = "RankIcon" + nRankSpriteCurCheck;
        }
        if ( RankNumSprite != null )
        {
            nRankSpriteCurCheck = HEtcMng.I.CalcRankNumImg( OtherInfo.rank );
            RankNumSprite.spriteName = "RankNo" + nRankSpriteCurCheck;
        }
        if ( RankShpere != null )
        {
            nRankSpriteCurCheck = HEtcMng.I.CalcRankImg( OtherInfo.rank );
            RankShpere.spriteName = "RankSphere" + nRankSpriteCurCheck;
        }
    }
    void Update()
    {
        // Level and rank are read again from the record chosen in Start; the source itself is not
        // chosen again.
        if ( LevelLabel != null && nLevelCurCheck != OtherInfo.level )
        {
            nLevelCurCheck = OtherInfo.level;
            LevelLabel.text = nLevelCurCheck.ToString();
        }
        if ( RankSprite != null && nRankSpriteCurCheck != HEtcMng.I.CalcRankImg( OtherInfo.rank ) )
        {
            nRankSpriteCurCheck = HEtcMng.I.CalcRankImg( OtherInfo.rank );
            RankSprite.spriteName = "RankIcon" + nRankSpriteCurCheck;
        }
        // This block runs every frame whatever the check above decided, so the rank icon is
        // reassigned each frame.
        if ( RankSprite != null )
        {
            nRankSpriteCurCheck = HEtcMng.I.CalcRankImg( OtherInfo.rank );
            RankSprite.spriteName = "RankIcon" + nRankSpriteCurCheck;
        }
        // nRankSpriteCurCheck is shared by the three rank sprites, so after this block the
        // comparison above uses whichever sprite was set last.
        if ( RankNumSprite != null )
        {
            nRankSpriteCurCheck = HEtcMng.I.CalcRankNumImg( OtherInfo.rank );
            RankNumSprite.spriteName = "RankNo" + nRankSpriteCurCheck;
        }
        if ( RankShpere != null )
        {
            nRankSpriteCurCheck = HEtcMng.I.CalcRankImg( OtherInfo.rank );
            RankShpere.spriteName = "RankSphere" + nRankSpriteCurCheck;
        }
    }
}
