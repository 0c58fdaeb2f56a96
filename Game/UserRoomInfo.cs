using System;
using UnityEngine;
using GameCommon;

/// <summary>
/// Room settings mirrored from the Photon room's custom properties; setters write the property and
/// push it, getters read it back and cache it in the field.
/// </summary>
[Serializable]
public class UserRoomInfo
{
    public int nMaxUserInRoom = 6;

    public E_OT eOneTeam; // 방 입장 조건: TEAM  = 1
    public E_QF eQuickFind; // 방 입장 조건: QUICK   = 0
    public E_TT eTurnTime;
    public GameObject RoomGame;
    public UILabel RoomNameLabel;
    public UnityEngine.Object RoomObject;
    public int nRoomNum; // 방 번호
    public int nMapNum; // 맵 번호
    public UILabel TotalUserLabel;
    public int nPlayers; // 현재 플레이어 수;
    public int nMaxPlayers; // 최대수
    public int nOffsetNum;
    public UILabel UIRoomStatusLabel;
    public UILabel UIRoomModeLabel;
    public bool bMatch;
    public UISprite MapSprite;
    public E_PROTECTED_PUBLIC ePublicOnOff; // 보호_비공개 방 구분
    public UserRoomInfo() {}

    void Start ()
    {
	
	}
    /// <summary>
    /// 팀원 체크
    /// </summary>
    public void SetOneTeam(E_OT eChoice)
    {
        // Without a connection and a room nothing is stored, not even the local field.
        if ( !PhotonNetwork.connected || PhotonNetwork.room == null ) return;
        Room room = PhotonNetwork.room;

        eOneTeam = eChoice;
        // Stored as an int so every client reads the same value back with Convert.ToInt32.
        room.customProperties[ "OneTeam" ] = System.Convert.ToInt32( eOneTeam );
        // Sends the whole property table again, so any other key changed locally goes out too.
        PhotonNetwork.room.SetCustomProperties( PhotonNetwork.room.customProperties );
    }

    /// <summary>
    /// 팀원 체크 콜
    /// </summary>
    public E_OT GetOneTeam()
    {
        if ( PhotonNetwork.connected && PhotonNetwork.room != null )
        {
            Room room = PhotonNetwork.room;

            int nInt = 0;

            // A missing key converts from null to 0, which reads as E_ONEPLAY.
            nInt = System.Convert.ToInt32( room.customProperties[ "OneTeam" ] );
            if ( nInt == 0 )
            {
                eOneTeam = E_OT.E_ONEPLAY;
            }
            else if ( nInt == 1 )
            {
                eOneTeam = E_OT.E_TEAMPLAY;
            }
            else
            {
                // Any value other than 0 or 1 maps to E_MAX.
                eOneTeam = E_OT.E_MAX;
            }
            return eOneTeam;
        }
        // E_MAX means not connected or not in a room.
        return E_OT.E_MAX;
    }

    /// <summary>
    /// 퀵 & 파인드 체크
    /// </summary>
    public void SetQuickFind(E_QF eChoice)
    {
        if ( !PhotonNetwork.connected || PhotonNetwork.room == null ) return;
        Room room = PhotonNetwork.room;

        eQuickFind = eChoice;
        room.customProperties[ "QuickFind" ] = System.Convert.ToInt32( eQuickFind );
        PhotonNetwork.room.SetCustomProperties( PhotonNetwork.room.customProperties );
    }

    /// <summary>
    /// 퀵 & 파인드 체크 콜
    /// </summary>
    public E_QF GetQuickFind()
    {
        if ( PhotonNetwork.connected && PhotonNetwork.room != null )
        {
            Room room = PhotonNetwork.room;

            int nInt = 0;

            // A missing key reads as 0, so it maps to E_QUICK.
            nInt = System.Convert.ToInt32( room.customProperties[ "QuickFind" ] );
            if ( nInt == 0 )
            {
                eQuickFind = E_QF.E_QUICK;
            }
            else
            {
                // Every nonzero value maps to E_FIND.
                eQuickFind = E_QF.E_FIND;
            }
            return eQuickFind;
        }
        return E_QF.E_MAX;
    }


    /// <summary>
    /// 맵 번호 설정
    /// </summary>
    public void SetMapNum(int nNum)
    {
        if ( !PhotonNetwork.connected || PhotonNetwork.room == null ) return;
        Room room = PhotonNetwork.room;

        nMapNum = nNum;
        room.customProperties[ "MapNum" ] = System.Convert.ToInt32( nMapNum );
        PhotonNetwork.room.SetCustomProperties( PhotonNetwork.room.customProperties );
    }

    /// <summary>
    /// 맵 번호
    /// </summary>
    public int GetMapNum()
    {
        if ( PhotonNetwork.connected && PhotonNetwork.room != null )
        {
            Room room = PhotonNetwork.room;

            // A missing key reads as map 0.
            nMapNum = System.Convert.ToInt32( room.customProperties[ "MapNum" ] );
            return nMapNum;
        }
        // -1000 signals not connected or not in a room; a missing key gives 0 instead.
        return -1000;
    }

    /// <summary>
    /// 업데이트
    /// </summary>
    public void UpdateRoomInfo()
    {
        // Refreshes the three cached fields from the room; the null check covers being connected
        // without a room.
        if ( PhotonNetwork.connected )
        {
            Room room = PhotonNetwork.room;
            if ( room != null )
            {
                GetOneTeam();
                GetQuickFind();
                GetMapNum();
            }
        }
    }
}
