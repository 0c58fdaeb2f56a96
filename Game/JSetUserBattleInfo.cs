/*
 * Fills one room slot's player card each frame from the Photon custom properties of whichever
 * player has a MiniRoomPos equal to this slot. The master and ready marks refresh every frame,
 * while the nickname, level, character image, character name and rank are redrawn only when the
 * nickname changes, with CurNick as the cache. When no player holds the slot, every element is
 * hidden, the character image is cleared through charNum 0, and CurNick is reset so the next
 * occupant is drawn in full.
 */
using UnityEngine;

public class JSetUserBattleInfo : MonoBehaviour
{
    /// <summary>
    /// Slot index this card shows; it is matched against each player's MiniRoomPos property and
    /// drawn only while it is below the room's maxPlayers.
    /// </summary>
    public int MiniRoomPos;                        //미니룸 상에서 위치

    public UILabel NickLabel;                      //닉네임
    public UILabel LvLabel;                        //레벨 인식 라벨
    public UILabel LevelLabel;                     //레벨
    public HSetLabel CharName;                     //캐릭터 이름
    public UILabel CharNameLabel;                  //캐릭터 라벨
    public JSetRoomCharImg CharImg;                //캐릭터 이미지

    public UISprite MasterSprite;                  //방장
    public UISprite ReadySprite;                   //레디
    public UILabel EmptyLabel;                     //비어있음
    public UISprite EmptySprite;                   //비어있음
    public UISprite RankSprite;                    //계급
    public UISprite RankNumSprite;                 //계급-넘버
    public UISprite RankShpere;                    //계급-구
    public UISprite RankBG;                        //계급-배경
    public UISprite RankLight;                     //계급-라이트

    short charNum;
    int nLevelCurCheck;                             //캐릭터를 체크하고 해당 값을 넣을 변수.
    int nRankSpriteCurCheck;
    int CurMaster;                                  //현재 마스터인지
    string CurNick;                                 //현재 닉네임(비교용)
    /// <summary>
    /// Whether the last Draw found a player in this slot.
    /// </summary>
    bool Exist;                                     //미니룸 상에서 존재 여부

    void Start () 
    {
	
	}
	
	void Update () 	          
    {
        // Slots at or past the room capacity are skipped, leaving their labels as they were.
        if (PhotonNetwork.connected == true && MiniRoomPos < PhotonNetwork.room.maxPlayers)    //방에 들어온 상태이고 정원 수 만큼만
        {
            Draw();
        }
	}

    void Draw()                                                                                   //그리는 함수
    {
        foreach (PhotonPlayer PlayerInfo in PhotonNetwork.playerList)                             //접속한 플레이어 목록을 돌면서 확인
        {
            // Reset for each player but set only on a match, after which the loop breaks, so it
            // ends true only when some player holds this slot.
            Exist = false;
            int CurMiniRoomPos = (int)PlayerInfo.customProperties["MiniRoomPos"];       //미니룸위치(비교용){멀티에는 유저 마다 번호가 다르기 때문에 uinfo.iMyCount 대자 못함}

            if (CurMiniRoomPos == MiniRoomPos)                                           //현재 플레이어의 미니룸 위치가 나의 미니룸 위치와 같다면
            {
                if (MasterSprite != null)                                               //MasterSprite가 있으면
                {
                    int CurIntMaster = (int)PlayerInfo.customProperties["nMaster"];
                
                    // An nMaster of 1 shows the master mark and hides the ready mark; 0 hides the
                    // master mark; any other value leaves both as they are.
                    if (CurIntMaster == 1)                                              //방장 스프라이트 보이고 준비 스프라이트 숨기기 - 방장은 하등의 준비가 필요하지 않다.
                    {
                        MasterSprite.enabled = true;
                        ReadySprite.enabled = false;
                    }

                    if (CurIntMaster == 0)
                    {
                        MasterSprite.enabled = false;                                    //방장이 되면 기존에 있던 방장 숨기기
                    }
                }

                if (ReadySprite != null)                                                //ReadySprite가 있으면
                {
                    int CurIntMaster = (int)PlayerInfo.customProperties["nMaster"];

                    // Ready is shown only for non-masters: E_CLICKREADY shows the mark, E_NOREADY
                    // hides it, and any other state leaves it unchanged.
                    if (CurIntMaster == 0)
                    {
                        E_STARTREADY CurPlayerStartReady = (E_STARTREADY)(int)PlayerInfo.customProperties["eStartReadyBtnState"];
                        if (CurPlayerStartReady == E_STARTREADY.E_CLICKREADY)
                        {
                            ReadySprite.enabled = true;
                        }
                       
                        if (CurPlayerStartReady == E_STARTREADY.E_NOREADY)
                        {
                            ReadySprite.enabled = false;
                        }
                    }
                }
                    
                // The nickname is the change key: CurNick starts null, so the first player seen
                // always triggers a full redraw, and later frames skip it until a different
                // nickname holds the slot.
                if (CurNick != (string)PlayerInfo.customProperties["sNickName"])            //닉네임이 다르면 다시 그리도록 
                {
                    CurNick = (string)PlayerInfo.customProperties["sNickName"];
                    // Unboxing needs the stored type to match exactly, so nCharNum must be held as
                    // a short and the other numeric properties as int.
                    charNum = (short)PlayerInfo.customProperties["nCharNum"];
                    
                    CharImg.charNum = charNum;                                                  //캐릭터 넘버 업데이트해주고
                    CharImg.ReDraw();
                    
                    if (NickLabel != null)                                                      //NickLabel이 있으면 
                    {
                        NickLabel.text = (string)PlayerInfo.customProperties["sNickName"];      //닉네임 표시 해주고
                        NickLabel.enabled = true;                                               //활성화
                    }

                    if (LevelLabel != null)                                                     //LevelLabel이 있으면
                    {   
                        nLevelCurCheck = (int)PlayerInfo.customProperties["nLevel"];
                        LevelLabel.text = nLevelCurCheck.ToString();                            //레벨 표시 해주고
                        LevelLabel.enabled = true;                                              //활성화
                        LvLabel.enabled = true;                                                 //활성화
                    }

                    if (CharName != null)                                                       //CharName이 있으면
                    {
                        // Takes the hundreds digit of the character number; for example, 205 / 100
                        // = 2 and 2 % 10 = 2.
                        CharName.nTextNum = charNum / 100 % 10;                                  //charName 스크립트의 변수를 charNum에 맞춰서 변경해주고
                        CharNameLabel.enabled = true;                                           //활성화
                    }

                    if (RankSprite != null)                                                     //RankSprite가 있다면
                    {
                        // The rank goes through HEtcMng to a sprite suffix; the sphere below
                        // reuses the CalcRankImg result, while the number sprite uses
                        // CalcRankNumImg.
                        nRankSpriteCurCheck = HEtcMng.I.CalcRankImg((int)PlayerInfo.customProperties["nRank"]);
                        RankSprite.spriteName = "RankIcon" + nRankSpriteCurCheck;           //Rank명에 넣어 준다.
                        RankSprite.enabled = true;
                    }

					if (RankNumSprite != null)                                                  //RankNumSprite가 있다면
                    {
                        nRankSpriteCurCheck = HEtcMng.I.CalcRankNumImg((int)PlayerInfo.customProperties["nRank"]);
                        RankNumSprite.spriteName = "RankNo" + nRankSpriteCurCheck;          //해당 RankNo명을 넣어 준다.
                        RankNumSprite.enabled = true;
                    }
					
                    if (RankShpere != null)                                                     //RankShpere가 있다면
                    {
                        nRankSpriteCurCheck = HEtcMng.I.CalcRankImg((int)PlayerInfo.customProperties["nRank"]);
                        RankShpere.spriteName = "RankSphere" + nRankSpriteCurCheck;       //해당 nRankShpere명을 넣어 준다.
                        RankShpere.enabled = true;           
                    }

					RankBG.enabled			= true;
					RankLight.enabled		= true;

                }

                Exist = true;
                break;
            }
        }

        // No player holds this slot, so every label and mark is hidden.
        if (Exist == false)
        {
            NickLabel.enabled = false;
            LevelLabel.enabled = false;
            LvLabel.enabled = false;
            CharNameLabel.enabled = false;
            MasterSprite.enabled = false;
            ReadySprite.enabled = false;
            RankSprite.enabled = false;
            RankNumSprite.enabled = false;
            RankShpere.enabled = false;
            RankBG.enabled = false;
            RankLight.enabled = false;

            // With charNum 0, ReDraw destroys the current image and returns before creating a new
            // one.
            CharImg.charNum = 0;
            CharImg.ReDraw();
			
            // Clearing the cached nickname makes the next occupant redraw in full, even one with
            // the previous nickname.
            CurNick = null;
        }
    }
}
