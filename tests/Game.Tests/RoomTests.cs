using System.Collections;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Online rooms: from the lobby's user-battle button to the room lobby (9_Room), creating and
	/// joining a room (10_GameRoom), and the master's start that takes the room to the loading scene.
	/// This process is one Photon client: another client's player is let in with the stand-in's
	/// OtherPlayerJoins.
	/// </summary>
	public class RoomTests
	{
		[Fact]
		public void ConnectingFromTheLobbyLandsInTheRoomLobby()
		{
			ToRoomLobby("room-connect");

			Assert.True(PhotonNetwork.connected);
			Assert.IsType<HUserBattleLobby1Scene>(HMainMenuSceneMng.I.GetCurrentScene());
		}

		[Fact]
		public void ACreatedRoomIsListedWithItsSettingsAndCanBeJoined()
		{
			ToRoomLobby("room-create");
			CreateRoom("HULC_GMTeamBtn", "Map3(Clone)", "HULC_RmPer4Btn", "HULC_PubOpenBtn");
			Assert.True(PhotonNetwork.isMasterClient);
			// Another player keeps the room open while this one goes back to the list.
			PhotonNetwork.OtherPlayerJoins("Other", new Hashtable());
			World.Click("HMM_TopExitBtn");
			World.Until("9_Room");
			Engine.RunFrames(2);

			HULJ_RoomBtn room = GameObject.Find("HULJ_RoomBtn1").GetComponent<HULJ_RoomBtn>();
			Assert.Equal("No.1", room.UIRoomNumLabel.text);
			Assert.Equal("1/4", room.UIRoomPeopleCnt.text);
			Assert.Equal("map3", room.UIMapSprite.spriteName);
			Assert.Equal(HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 29), room.UIRoomStatusLabel.text);
			Assert.Null(GameObject.Find("HULJ_RoomBtn2"));

			Engine.Click(room.gameObject);
			World.Until("10_GameRoom");
			Assert.Equal(2, PhotonNetwork.room.playerCount);
			Assert.False(PhotonNetwork.isMasterClient);

			// Not the master: the room's button is the ready button.
			Engine.Frame();
			World.Click("JRoomStartBtn");
			Assert.Equal(E_STARTREADY.E_CLICKREADY, Mng.I.MeUserInfo.GetStartReady());
		}

		[Fact]
		public void APrivateRoomIsLeftOutOfTheList()
		{
			ToRoomLobby("room-private");
			CreateRoom("HULC_PubCloseBtn");
			PhotonNetwork.OtherPlayerJoins("Other", new Hashtable());
			World.Click("HMM_TopExitBtn");
			World.Until("9_Room");
			Engine.RunFrames(2);

			Assert.NotEqual("No.1", GameObject.Find("HULJ_RoomBtn1").GetComponent<HULJ_RoomBtn>().UIRoomNumLabel.text);
		}

		[Fact]
		public void TheMastersStartWaitsForEveryoneReadyThenTakesTheRoomToLoading()
		{
			ToRoomLobby("room-start");
			CreateRoom();
			PhotonPlayer other = PhotonNetwork.OtherPlayerJoins("Other", new Hashtable { { "eStartReadyBtnState", (int)E_STARTREADY.E_NOREADY } });
			Engine.Frame();

			World.Click("JRoomStartBtn");
			Assert.False(Engine.RunUntil(() => Application.loadedLevelName == "4_Loading", 300));
			Assert.True(PhotonNetwork.room.open);

			other.SetCustomProperties(new Hashtable { { "eStartReadyBtnState", (int)E_STARTREADY.E_CLICKREADY } });
			World.Click("JRoomStartBtn");
			World.Until("4_Loading");
			Assert.False(PhotonNetwork.room.open);
		}

		[Fact]
		public void TheMastersMatchGoesFromTheRoomThroughTheBattleToTheResultAndIsRecorded()
		{
			World.ToLobby("310901");
			World.Click("HMM_CustomBtn");
			World.Until("9_Room");
			CreateRoom();
			// The seat the master takes (JPlayerBtn).
			Mng.I.MeUserInfo.SetMiniRoomPos(0);
			// Alone in the room: the start waits only for the others' ready. Another client's character
			// would come from that client's PhotonNetwork.Instantiate, which no client here makes, so
			// the master's is the battle's only one: its team is left standing at the first turn, and
			// the master, the MVP, has won.
			World.Click("JRoomStartBtn");
			World.Until("4_Loading");
			World.Until("5_Game");
			World.Until("6_Result");
			Engine.RunFrames(300);

			GameServer.Account me = World.Server.FindByFbId("310901");
			Assert.Equal((1, 0), (me.UserBattleWin, me.UserBattleLose));
			Assert.Equal(me.Nick, ((JMvpInfo)Object.FindObjectOfType(typeof(JMvpInfo))).NickLabel.text);
		}

		/// <summary>From the lobby, the main menu's user-battle button up to the room lobby.</summary>
		static void ToRoomLobby(string fbid)
		{
			World.Boot(fbid);
			// What the login would have set: the account on the server and in the player's info.
			GameServer.Account account = World.Server.NewAccount();
			account.FbId = fbid;
			account.AddCharacter(1000);
			account.Character = 1000;
			Mng.I.MeUserInfo.UserTable.user = account.User;
			Mng.I.MeUserInfo.sNickName = "Nick" + fbid;
			// Unity's serializer gives the account's room settings their instance.
			Mng.I.MeUserInfo.cRoomInfo = new UserRoomInfo();
			Application.LoadLevel("3_Lobby");
			World.Until("3_Lobby");
			World.Click("HMM_CustomBtn");
			World.Until("9_Room");
			Engine.Frame();
		}

		/// <summary>The create screen, the settings buttons named, then confirm: into the new room.</summary>
		static void CreateRoom(params string[] settings)
		{
			World.Click("HULJ_PartCreateBtn");
			foreach (string setting in settings)
			{
				Engine.Click(GameObject.Find(setting));
				Engine.Frame();
			}
			World.Click("HULC_ConfirmBtn");
			World.Until("10_GameRoom");
			Engine.Frame();
		}
	}
}
