using UnityEngine;

/// <summary>
/// One seat slot; clicking moves the local player to this seat if it is open.
/// </summary>
public class JPlayerBtn : MonoBehaviour {

    public UISprite BandSprite;                                                                     //밴드
    public UISprite MePosSprite;                                                                    //내 위치 표시
    public UISprite MeBgSprite;                                                                     //내 배경
    public UISprite OtherBgSprite;                                                                  //다른 유저 배경
    public UISprite LockSprite;                                                                     //방 잠금

    public int BtnNum;                                                                              //버튼 번호
    public JSetUserBattleInfo InfoGroup;                                                            //이 버튼이 어떤 유저 정보를 보여줘야 하는가
	
	void Start () 
    {
	
	}
	
	void Update ()
    {
	
	}

    void OnClick()
    {
        // Seats at or beyond the room's max players are locked and ignore clicks.
        if (BtnNum < PhotonNetwork.room.maxPlayers)                                                 //실제로 들어올 수 있는 칸만 가능하도록
        {
            if (Mng.I.MeUserInfo.GetStartReady() == E_STARTREADY.E_NOREADY || Mng.I.MeUserInfo.GetStartReady() == E_STARTREADY.E_NOSTART)
            {                                                                                       //준비하지 않은 상태이거나 방장 대기 상태일 때만 이동 가능
                bool Overlap = false;
                // Any player already on this seat, including the local player, blocks the move; a
                // player lacking "MiniRoomPos" makes the cast throw.
                foreach (PhotonPlayer PlayerInfo in PhotonNetwork.playerList)
                {
                    int CurMiniRoomPos = (int)PlayerInfo.customProperties["MiniRoomPos"];
                    if (CurMiniRoomPos == BtnNum)
                    {
                        Overlap = true;
                        break;
                    }
                }

                if (!Overlap)                                                                       //누군가 있다면 이동 못하도록 하기
                {
                    Mng.I.MeUserInfo.SetMiniRoomPos(BtnNum);

                    // Team follows seat parity: even seats blue, odd seats red, e.g. seat 3 goes
                    // red.
                    if (BtnNum % 2 == 0)                                                            //나눠서 번호가 0,2,4 이면 블루팀
                    {
                        Mng.I.MeUserInfo.SetTeamColor(E_TEAMCOLOR.E_BLUE);
                    }
                    else if (BtnNum % 2 == 1)                                                       //1,3,5 이면 레드팀
                    {
                        Mng.I.MeUserInfo.SetTeamColor(E_TEAMCOLOR.E_RED);
                    }
                }
            }
        }
    }
}
