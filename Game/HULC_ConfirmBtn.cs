using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameCommon;

public class HULC_ConfirmBtn : MonoBehaviour 
{
	// Private Variable //
	private Hashtable customRoomProps;			// Hashtable 변수

	/// <summary>
	/// Room names must parse as integers, or Convert.ToInt32 throws while the new number is being
	/// chosen.
	/// </summary>
	private List<int> RoomNameCheck;
	
	void Start () 
	{
		customRoomProps = new Hashtable();	// Hashtable 동적할당
		RoomNameCheck = new List<int>();
	}
	
	void Update () 
	{
	}
	
	void OnClick()
	{
		if( RoomNameCheck == null )
		{
			RoomNameCheck = new List<int>();
		}

		CreateRoom();
		
		// The list is dropped after each click, and OnClick re-creates it before the next use.
		RoomNameCheck.Clear();
		RoomNameCheck = null;
	}

	void OnDestroy()
	{
		customRoomProps.Clear();
		customRoomProps = null;
	}
	
	// 새로 방을 만드는 함수 
	void CreateRoom()
	{
		if( PhotonNetwork.connected )
	    {
			// 방에 만들어질 순번을 생성할 변수 
			int nCurrentRoomNum = 0;
			
			// 현재 방 리스트를 받아서 순서에 어긋나는 방번호가 있으면 해당 값을 생성시킨다. 
			foreach(RoomInfo Info in PhotonNetwork.networkingPeer.mGameListCopy)
			{
				RoomNameCheck.Add(System.Convert.ToInt32(Info.name));
			}
			
			
			// Picks the lowest free room number. Existing rooms 1, 2, 4 give 3; rooms 1, 2, 3 give
			// 4; no rooms gives 1.
			if( RoomNameCheck.Count == 0 )
			{
				nCurrentRoomNum = 1;
			}
			else if( RoomNameCheck.Count > 0 )
			{
				bool bCheck = false;
				
				// The gap search depends on ascending order. Duplicate numbers shift the
				// comparison and yield the first mismatching index.
				RoomNameCheck.Sort();

				for(int i = 1 ; i < RoomNameCheck.Count+1 ; i++)
				{
					if( RoomNameCheck[i-1] != i )
					{						
						bCheck = true;
						nCurrentRoomNum = i;
						break;
					}
				}
				
				if( !bCheck )
				{
					nCurrentRoomNum = RoomNameCheck.Count + 1;
				}
			}
			
			string sRoomName = nCurrentRoomNum.ToString();
			
			// 전역 변수에 방번호를 저장한다. 
	        Mng.I.MeUserInfo.cRoomInfo.nRoomNum = int.Parse(sRoomName);
	            
	        HUserBattleLobby2Scene stage = HMainMenuSceneMng.I.GetCurrentScene() as HUserBattleLobby2Scene;
	        
	        // 커스텀 프라퍼피 (값 추가) 
	        customRoomProps["MapNum"] = Mng.I.MeUserInfo.cRoomInfo.nMapNum;
	        customRoomProps["OneTeam"] = (int)Mng.I.MeUserInfo.cRoomInfo.eOneTeam;
	        customRoomProps["TurnTime"] = (int)Mng.I.MeUserInfo.cRoomInfo.eTurnTime;
	        
	        // 커스텀 프라퍼피 적용할 키를 지정 
	        string[] Keys = new string[3];
	        Keys[0] = "MapNum";
	        Keys[1] = "OneTeam";
	        Keys[2] = "TurnTime";

			bool bPublicOpen = true;

            switch( Mng.I.MeUserInfo.cRoomInfo.ePublicOnOff )
            {
                case E_PROTECTED_PUBLIC.E_PUBLIC :
              					bPublicOpen = true;
                    break;
                case E_PROTECTED_PUBLIC.E_PROTECTED :
                        bPublicOpen = false;
                    break;
            }
            
            // 방 만들기 (상황에 따른 옵션 적용) 
            PhotonNetwork.CreateRoom(Mng.I.MeUserInfo.cRoomInfo.nRoomNum.ToString(), bPublicOpen, true, Mng.I.MeUserInfo.cRoomInfo.nMaxUserInRoom , customRoomProps, Keys);
	    }
	}
	
	// 포톤 함수 - 방을 생성시에 불러짐 
	void OnCreatedRoom()
	{
		// Photon callback fired only when this client created the room. It moves on to the game
		// room scene.
		HEtcMng.I.LoadLevelAsync("10_GameRoom");
	}
	
	// 포톤 함수 - 방을 생성시 오류 발생시 불러짐 
	void OnPhotonCreateRoomFailed()
	{
	}
}
