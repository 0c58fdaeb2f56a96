/*
 * Fills one player's info panel in a networked room from Photon player custom properties.
 * UpdateInfo scans the room's player list for the player whose "MiniRoomPos" property equals the
 * given slot. It then copies nickname, character, level, four ability values and rank into the
 * public fields and labels, passing the character number on to a JInfoCharLD. Rank sprites are set
 * only for the sprite references that are assigned.
 */
using UnityEngine;

public class JInfoLD : MonoBehaviour
{
    public JInfoCharLD InfoChar;
    public int nChar;

    public UILabel NickLabel;
    public string sNick;

    public UILabel LevelLabel;
    public int nLevel;

    //서버로부터 받아온 값
    public UILabel AttackLabel;
    public int nAttack;
    public UILabel DefenceLabel;
    public int nDefence;
    public UILabel RangeLabel;
    public int nRange;
    public UILabel StaminaLabel;
    public int nStamina;

    public UISprite RankSprite;
    public UISprite RankNumSprite;
    public UISprite RankShpere;
    public UISprite RankBG;
    public UISprite RankLight;

    /// <summary>
    /// Holds the last rank image number computed in UpdateInfo; each rank step overwrites it, so
    /// after a call it matches the last sprite that was set.
    /// </summary>
    public int nRankSpriteCurCheck = 0;

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    //각 플레이어의 UI에 CustomPropertiese 값을 반영
    public void UpdateInfo(int MiniRoomPos)
    {
        foreach (PhotonPlayer Player in PhotonNetwork.playerList)
        {
            // The cast unboxes, so every player in the list must carry this property as a boxed
            // int; a value of another type throws before the slot test.
            int LocalMiniRoomPos = (int)Player.customProperties["MiniRoomPos"];
        
            if (LocalMiniRoomPos == MiniRoomPos)
            {
                //닉네임
                sNick = (string)Player.customProperties["sNickName"];
                NickLabel.text = sNick;
                //캐릭터
                nChar = (short)Player.customProperties["nCharNum"];
                InfoChar.UpdateChar(nChar);
                //레벨
                nLevel = (int)Player.customProperties["nLevel"];
                LevelLabel.text = nLevel.ToString();
                //공력
                nAttack = (int)Player.customProperties["nAbilityAttack"];
                AttackLabel.text = nAttack.ToString();
                //수비
                nDefence = (int)Player.customProperties["nAbilityDefence"];
                DefenceLabel.text = nDefence.ToString();
                //사거리
                nRange = (int)Player.customProperties["nAbilityRange"];
                RangeLabel.text = nRange.ToString();
                //스테미나
                nStamina = (int)Player.customProperties["nAbilityStamina"];
                StaminaLabel.text = nStamina.ToString();

                //등급 설정
                if(RankSprite != null)
                {
                    // Icon and sphere both use CalcRankImg and the number sprite uses
                    // CalcRankNumImg; each sprite name is a fixed prefix plus the computed number.
                    nRankSpriteCurCheck = HEtcMng.I.CalcRankImg((int)Player.customProperties["nRank"]);
                    RankSprite.spriteName = "RankIcon" + nRankSpriteCurCheck;
                }

                //등급 숫자
                if (RankNumSprite != null)
                {
                    nRankSpriteCurCheck = HEtcMng.I.CalcRankNumImg((int)Player.customProperties["nRank"]);
                    RankNumSprite.spriteName = "RankNo" + nRankSpriteCurCheck;
                }

                //구체
                if(RankShpere != null)
                {
                    nRankSpriteCurCheck = HEtcMng.I.CalcRankImg((int)Player.customProperties["nRank"]);
                    RankShpere.spriteName = "RankSphere" + nRankSpriteCurCheck;
                }
                // Stops at the first matching player; if no player holds the slot, no field or
                // label changes.
                break;
            }
        }
    }
 }
