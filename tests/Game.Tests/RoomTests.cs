using System.Collections;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Online rooms: from the lobby's user-battle button to the room lobby (9_Room), creating and
	/// joining a room (10_GameRoom), seats and settings, the master's start, and the match with
	/// another player up to the result and back. This process is one Photon client: the other
	/// players' clients act through the host's OtherPlayers, as the program's steps do.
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
			OtherPlayers.Step("join", "Other");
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
			OtherPlayers.Step("join", "Other");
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
			OtherPlayers.Step("join", "Other");
			Engine.Frame();

			World.Click("JRoomStartBtn");
			Assert.False(Engine.RunUntil(() => Application.loadedLevelName == "4_Loading", 300));
			Assert.True(PhotonNetwork.room.open);

			OtherPlayers.Step("ready", "Other");
			World.Click("JRoomStartBtn");
			World.Until("4_Loading");
			Assert.False(PhotonNetwork.room.open);
		}

		[Fact]
		public void SeatsShowTheirPlayersAndTheSettingsPopupChangesTheMode()
		{
			ToRoomLobby("room-seats");
			CreateRoom();
			World.Click("JPlayerBtn");
			OtherPlayers.Step("join", "Other");
			OtherPlayers.Step("seat", "Other,2");
			Engine.RunFrames(2);
			JPlayerBtn seat = GameObject.Find("JPlayerBtn2").GetComponent<JPlayerBtn>();
			Assert.Equal((0, E_TEAMCOLOR.E_BLUE), (Mng.I.MeUserInfo.GetMiniRoomPos(), Mng.I.MeUserInfo.GetTeamColor()));
			Assert.Equal(("Other", "UWRedbandSprite"), (seat.InfoGroup.NickLabel.text, seat.BandSprite.spriteName));

			// In teams, the even seats are the blue team's.
			World.Click("HUW_SettingBtn");
			World.Click("HULC_GMTeamBtn");
			World.Click("HUWPS_ConfirmBtn");
			Assert.Equal(E_OT.E_TEAMPLAY, Mng.I.MeUserInfo.cRoomInfo.GetOneTeam());
			Assert.Equal("UWBluebandSprite", seat.BandSprite.spriteName);
			Assert.Null(GameObject.Find("HUWPS_UserBattleRoomSettingPopup(Clone)"));
		}

		[Fact]
		public void AnotherPlayersRoomIsJoinedButAFullOrStartedOneIsRefused()
		{
			ToRoomLobby("room-others");
			// No room yet: an empty slot joins nothing.
			World.Click("HULJ_RoomBtn");
			OtherPlayers.Step("room", "Ann,2,2");
			OtherPlayers.Step("room", "Bob,4,1,started");
			OtherPlayers.Step("room", "Cid,4,1");
			Engine.RunFrames(2);
			Assert.DoesNotContain(Engine.LogLines, line => line.Contains("HULJ_RoomBtn.OnClick"));

			for (int i = 1; i <= 2; i++)
			{
				Engine.Click(GameObject.Find("HULJ_RoomBtn" + i));
				Assert.Equal(HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 56 + i), GameObject.Find("Line1Label").GetComponent<UILabel>().text);
				HPrefabMng.I.DestroyMessagePopupPrefab();
				Engine.Frame();
			}
			Engine.Click(GameObject.Find("HULJ_RoomBtn3"));
			World.Until("10_GameRoom");
			Assert.Equal(("3", 2, false), (PhotonNetwork.room.name, PhotonNetwork.room.playerCount, PhotonNetwork.isMasterClient));
		}

		[Fact]
		public void AMatchRunsUntilOneTeamIsOutAndItsResultLeadsBackToTheRoomForAnother()
		{
			ToMatch("310901", "HULC_GMTeamBtn");
			LoseToRival("310901", "45,17400");
			Assert.NotNull(GameObject.Find("JTopLeft_Offset(Loser)(Clone)"));

			World.Click("JResultConfirmBtn");
			World.Until("10_GameRoom");
			OtherPlayers.Step("ready", "Rival");
			World.Click("JRoomStartBtn");
			World.Until("5_Game");
			Assert.True(Engine.RunUntil(() => TurnManager.I.GetAllTeamPlayer().Count == 2, 300));
			Assert.Equal(2, Object.FindObjectsOfType(typeof(ServerRPCMng)).Length);
			Assert.DoesNotContain(Engine.LogLines, line => line.StartsWith("Error"));
		}

		[Fact]
		public void APlayersShotThatPutsTheOtherOutWinsTheMatch()
		{
			ToMatch("310902");
			Assert.True(Engine.RunUntil(() => TurnManager.I.GetUpdateTurn() && TurnManager.I.GetNowTurn() == FindMyObject.I.MeObject, 300));
			Engine.RunFrames(30);
			// Rival's life is worn down; this player's shot bursts by it, and Rival's client reports the hit.
			CMotionMng rival = GameObject.Find("Rival").GetComponentInChildren<CMotionMng>();
			rival.cCharRoot.nLife = 10;
			Vector3 at = Program.OnScreen(FindMyObject.I.MeObject);
			Program.Drag(at, at + new Vector3(-155f, -155f, 0f), 10);
			World.Until("6_Result");
			Engine.RunFrames(300);

			GameServer.Account me = World.Server.FindByFbId("310902");
			Assert.Equal((1, 0), (me.UserBattleWin, me.UserBattleLose));
			Assert.False(rival.bLive);
			Assert.Equal("GR1Sprite", GameObject.Find("GradeSprite").GetComponent<UISprite>().spriteName);
			Assert.Equal(Mng.I.MeUserInfo.sNickName, ((JMvpInfo)Object.FindObjectOfType(typeof(JMvpInfo))).NickLabel.text);
		}

		[Fact]
		public void AJoinersMatchIsStartedAndRunByTheOwnersClientUpToTheResultAndBack()
		{
			World.ToLobby("310903");
			World.Click("HMM_CustomBtn");
			World.Until("9_Room");
			OtherPlayers.Step("room", "Rival,2,1");
			World.Click("HULJ_RoomBtn");
			World.Until("10_GameRoom");
			World.Click("JPlayerBtn1");
			World.Click("JRoomStartBtn");
			Assert.True(OtherPlayers.Step("start", "Rival"));
			World.Until("5_Game");
			LoseToRival("310903", "-45,17400");
			World.Click("JResultConfirmBtn");
			World.Until("10_GameRoom");
			Assert.Equal(("Rival", true), (PhotonNetwork.masterClient.name, PhotonNetwork.room.open));
			Assert.DoesNotContain(Engine.LogLines, line => line.StartsWith("Error"));
		}

		/// <summary>
		/// Rival fires on its turns (at ANGLE,POWER) and this player's run out, up to sudden death
		/// (phase 10), where the meteors hold the turn until they put a team out: to the result, with
		/// this player's loss recorded and Rival the MVP.
		/// </summary>
		static void LoseToRival(string fbid, string aim)
		{
			for (int phase = 1; phase < 10; phase++)
				Assert.True(OtherPlayers.Step("turn", "Rival," + aim));
			World.Until("6_Result");
			Engine.RunFrames(300);

			GameServer.Account me = World.Server.FindByFbId(fbid);
			Assert.Equal((0, 1), (me.UserBattleWin, me.UserBattleLose));
			Assert.Equal("Rival", ((JMvpInfo)Object.FindObjectOfType(typeof(JMvpInfo))).NickLabel.text);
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

		/// <summary>From the lobby into a new room with the settings named, where Rival joins, takes seat 1 and readies, and the start into the match.</summary>
		static void ToMatch(string fbid, params string[] settings)
		{
			World.ToLobby(fbid);
			World.Click("HMM_CustomBtn");
			World.Until("9_Room");
			CreateRoom(settings);
			World.Click("JPlayerBtn");
			OtherPlayers.Step("join", "Rival");
			OtherPlayers.Step("seat", "Rival,1");
			OtherPlayers.Step("ready", "Rival");
			World.Click("JRoomStartBtn");
			World.Until("5_Game");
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
