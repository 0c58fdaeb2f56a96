using UnityEngine;
using System.Collections.Generic;                                                                   //List 사용해서 연산하기 위해서

/// <summary>
/// Draws all six seat slots each frame, and on the master client moves players off locked or shared
/// seats.
/// </summary>
public class JRoomMng : MonoBehaviour {

    /// <summary>
    /// Fixed at six slots; maxPlayers above six would index past the array.
    /// </summary>
    public GameObject[] PlayerBtnObj = new GameObject[6];                                           //플레이어 버튼들

    private JPlayerBtn[] PlayerBtn = new JPlayerBtn[6];                                             //위 오브젝트들의 JPlayerBtn 스크립트
    private List<int> Empty = new List<int>();                                                      //비어있는 플레이어 자리를 확인하기 위한 List
    private List<int> Overlap = new List<int>();                                                    //겹치는 플레이어 자리를 확인하기 위한 List

    private static JRoomMng m_Instance = null;
    public static JRoomMng I                                                                        //JRoomMng 스크립트에 접근할 때 쓰는 함수
    {
        get
        {
            if ((null == m_Instance))
            {
                // Lazily found in the scene; returns null if no JRoomMng exists.
                m_Instance = FindObjectOfType(typeof(JRoomMng)) as JRoomMng;
                if ((null == m_Instance))
                {
                }
            }
            return m_Instance;
        }
    }

	void Start () 
    {
        for (int i = 0; i < PlayerBtnObj.Length; i++)
        {
            PlayerBtn[i] = PlayerBtnObj[i].GetComponent<JPlayerBtn>();                              //플레이어 버튼 오브젝트들(배열)에서 JPlayerBtn 스크립트들 가져오기
        }

        SetPlayerBtn();                                                                             //세팅하기
	}
	
	void Update () 
    {
        SetPlayerBtn();                                                                             //세팅
	}

    public void SetPlayerBtn()                                                                      //플레이어 버튼들 세팅 함수
    {
        if (PhotonNetwork.connected == true)
        {
            E_OT OneTeam = Mng.I.MeUserInfo.cRoomInfo.GetOneTeam();                                 //원팀인지 팀플인지
            int MiniRoomPos = Mng.I.MeUserInfo.GetMiniRoomPos();

            for (int i = 0; i < PhotonNetwork.room.maxPlayers; i++)                                 //방에 들어올 수 있는 정원 수 만큼만 보여줄 수 있도록
            {
                PlayerBtn[i].LockSprite.enabled = false;

                if (MiniRoomPos != i)                                                               //내 미니룸위치가 아니면
                {
                    PlayerBtn[i].OtherBgSprite.enabled = true;                                      //다른 유저 배경 켜고
                    PlayerBtn[i].MePosSprite.enabled = false;                                       //내 위치 스프라이트와 내 배경 스프라이트는 끄고
                    PlayerBtn[i].MeBgSprite.enabled = false;
                }
                else                                                                                //내 미니룸위치라면
                {
                    PlayerBtn[i].OtherBgSprite.enabled = false;                                     //다른 유저 배경 끄고
                    PlayerBtn[i].MeBgSprite.enabled = true;                                         //내 위치 스프라이트와 내 배경 스프라이트는 켜고
                    PlayerBtn[i].MePosSprite.enabled = true;
                }

                if (OneTeam == E_OT.E_ONEPLAY)                                                      //만약 원팀이면
                {
                    // In one-team mode only the local player's seat is blue and every other seat
                    // is red.
                    if (Mng.I.MeUserInfo.GetMiniRoomPos() != i)                                     //내 자리가 아닌 곳은 빨간팀 밴드로 설정(원팀은 애초에 미니룸위치가 0이니까 그 외에는 다 빨간팀)
                    {
                        PlayerBtn[i].BandSprite.spriteName = "UWRedbandSprite";
                    }
                    else                                                                            //첫번째 자리면 파란색으로 설정
                    {
                        PlayerBtn[i].BandSprite.spriteName = "UWBluebandSprite";
                    }

                }
                else if (OneTeam == E_OT.E_TEAMPLAY)                                                //팀플레이어면
                {
                    if (i % 2 == 0)                                                                 //0과 2와 4번째 자리는 파란색
                    {
                        PlayerBtn[i].BandSprite.spriteName = "UWBluebandSprite";
                    }
                    else                                                                            //1과 3과 5번째 자리는 빨간색
                    {
                        PlayerBtn[i].BandSprite.spriteName = "UWRedbandSprite";
                    }
                }

                PlayerBtn[i].BandSprite.enabled = true;                                             //밴드 보일 수 있도록

                if (ServerFunction.I.GetMasterControl() == true)
                {
                    
                }
            }

            // Seats from maxPlayers up to 5 are shown locked and all their info is hidden.
            for (int i = PhotonNetwork.room.maxPlayers; i < 6; i++)                                 //방에 들어올 수 있는 정원 수 보다 큰 자리는 막기
            {
                PlayerBtn[i].OtherBgSprite.enabled = true;                                          //다른 유저 배경 보여주기
                PlayerBtn[i].LockSprite.enabled = true;                                             //자물쇠 보여주기
                PlayerBtn[i].MePosSprite.enabled = false;                                           //위치 보여주기 끄기

                PlayerBtn[i].BandSprite.enabled = false;                                            //밴드 끄기

                PlayerBtn[i].InfoGroup.CharImg.Hide();                                              //캐릭터 이미지 오브젝트 삭제
                // 보일 필요 없는 스프라이트, 레이블들 다 비활성화
                PlayerBtn[i].InfoGroup.CharImg.enabled = false;
                PlayerBtn[i].InfoGroup.CharNameLabel.enabled = false;
                PlayerBtn[i].InfoGroup.EmptyLabel.enabled = false;
                PlayerBtn[i].InfoGroup.EmptySprite.enabled = false;
                PlayerBtn[i].InfoGroup.LvLabel.enabled = false;
                PlayerBtn[i].InfoGroup.LevelLabel.enabled = false;
                PlayerBtn[i].InfoGroup.MasterSprite.enabled = false;
                PlayerBtn[i].InfoGroup.NickLabel.enabled = false;
                PlayerBtn[i].InfoGroup.ReadySprite.enabled = false;
                PlayerBtn[i].InfoGroup.RankSprite.enabled = false;
                PlayerBtn[i].InfoGroup.RankLight.enabled = false;
                PlayerBtn[i].InfoGroup.RankBG.enabled = false;
                PlayerBtn[i].InfoGroup.RankNumSprite.enabled = false;
                PlayerBtn[i].InfoGroup.RankShpere.enabled = false;

                // Only the master client relocates players, so each move is sent once instead of
                // by every client.
                if (ServerFunction.I.GetMasterControl() == true)                                    //방장이면
                {
                    foreach (PhotonPlayer PlayerInfo in PhotonNetwork.playerList)                   //현재 접속하고 있는 유저 리스트 중에서
                    {
                        int CurMiniRoomPos = (int)PlayerInfo.customProperties["MiniRoomPos"];       //그 유저의 미니룸 위치가 
                        if (i == CurMiniRoomPos)                                                    //막은 자리에 위치한다면 
                        {
                            Empty.Clear();                                                          //비어있는 자리 계산해주기

                            // Free seats are 0..maxPlayers-1 minus every occupied seat; if none
                            // are free, Empty[0] throws.
                            for (int j = 0; j < PhotonNetwork.room.maxPlayers; j++)                 //Empty에 0~정원 수 추가
                            {
                                Empty.Add(j);
                            }

                            foreach (PhotonPlayer PlayerInfo2 in PhotonNetwork.playerList)          //그 중에서 현재 유저들의 미니룸 위치를 확인해서 추가한거 제거
                            {
                                int inCurMiniRoomPos = (int)PlayerInfo2.customProperties["MiniRoomPos"];
                                Empty.Remove(inCurMiniRoomPos);
                            }

                            foreach (PhotonPlayer PlayerInfo2 in PhotonNetwork.playerList)          //해당 유저 찾아서
                            {
                                int inCurMiniRoomPos = (int)PlayerInfo2.customProperties["MiniRoomPos"];
                                if (i == inCurMiniRoomPos)                                          //i(현재위치)에 있다면? 비어있는 첫번째 자리로 이동시키기
                                {
                                    ServerRPCMng.I.SetMiniRoomPosRPC(PlayerInfo2, Empty[0]);        //모두에게 Local로 옮겨지고 Server로 한번 가서 db에 저장 - 이후 방에 있는 모두에게 바뀜
                                    // The local copy is written at once so later checks in this
                                    // same frame see the new seat before the RPC comes back.
                                    PlayerInfo2.customProperties["MiniRoomPos"] = Empty[0];         //그리고 자기 자신에게도 바꾸기
                                }
                            }
                        }
                    }
                }
            }
            
            // Runs after the lock pass so moves from it are already in the local properties. A
            // seat change per player per frame lets several shared seats resolve over successive
            // frames.
            if (ServerFunction.I.GetMasterControl() == true)                                        //방장이면 - (겹치는 지 계산 하기 위해서는 한번 턴이 도는 시간 차이가 필요해서 0~5반복문 밖으로 뺐어요) - 미니룸위치를 변경에 대한 가장 ID가 낮은 사람 우선권
            {
                foreach (PhotonPlayer PlayerInfo in PhotonNetwork.playerList)                       //현재 접속하고 있는 유저 리스트 중에서
                {
                    int PlayerMiniRoomPos = (int)PlayerInfo.customProperties["MiniRoomPos"];              //그 유저의 미니룸 위치가 ☆중복된 경우가 있는지
                    
                    Overlap.Clear();                                                                //겹치는 자리 계산해주기

                    // Collects every other player's seat; a match means two players share the same
                    // seat.
                    foreach (PhotonPlayer PlayerInfo2 in PhotonNetwork.playerList)                  //유저 리스트 찾아서                  
                    {
                        if (PlayerInfo != PlayerInfo2)                                              //원래 접속자는 빼고 나머지만
                        {
                            int CurMiniRoomPos2 = (int)PlayerInfo2.customProperties["MiniRoomPos"];
                            Overlap.Add(CurMiniRoomPos2);                                           //Overlap리스트에 미니룸위치에 대한 수를 넣어준다
                        }
                    }

                    Overlap.Sort();                                                                 //정렬

                    bool IsOverlap = false;
                    for (int i = 0; i < Overlap.Count; i++)
                    {
                        if (PlayerMiniRoomPos == Overlap[i])                                              //현재 미니룸위치와 겹치는 Overlap[i]에서의 i가 있는지 확인
                        {
                            IsOverlap = true;
                            break;
                        }
                    }

                    if (IsOverlap == true)                                                          //겹치는 경우 있다면
                    {
                        Empty.Clear();

                        for (int i = 0; i < PhotonNetwork.room.maxPlayers; i++)                     //감지를 하고
                        {
                            Empty.Add(i);                                                           //Empty에 전체 자리 수 만큼넣어주기
                        }

                        foreach (PhotonPlayer PlayerInfo2 in PhotonNetwork.playerList)              //그 중에서
                        {
                            int inCurMiniRoomPos2 = (int)PlayerInfo2.customProperties["MiniRoomPos"];
                            Empty.Remove(inCurMiniRoomPos2);                                        //현재 접속한 유저들의 미니룸위치들만 다 제거 해준다
                        }

                        // Sorted so the lowest free seat is picked.
                        Empty.Sort();                                                               //정렬

                        // Every player on a shared seat sees the match, so the first in playerList
                        // order is moved and later ones then no longer clash.
                        ServerRPCMng.I.SetMiniRoomPosRPC(PlayerInfo, Empty[0]);                     //남은 Empty의 0번 째의 자리만 서버에 옮기기 - 여러명도 겹칠 수있으니까 한사람만 옮기면 턴 끝난 뒤에 나머지도 순차적으로 옮겨짐
                        PlayerInfo.customProperties["MiniRoomPos"] = Empty[0];                      //그리고 자기 자신에게도 바꾸기
                    }
                }
            }
        }   
    }
}
