using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The AI battle as the program runs it: from the lobby through the loading scene into the
	/// battle, where the player and the AI take turns until one of them is left, and on to the result.
	/// </summary>
	public class BattleSceneTests
	{
		[Fact]
		public void AIBattleFromTheLobbyEndsInTheResultSceneWithTheBattleRecorded()
		{
			GameServer.Account rival = World.Server.NewAccount();
			rival.Nick = "Rival610001";
			rival.AddCharacter(1100);
			rival.Character = 1100;
			World.ToLobby("610001");
			string user = Mng.I.MeUserInfo.UserTable.user.ToString();

			// The battle menu's ranking, the rival's profile, then the challenge as HB_ChallengeBtn makes it.
			HEtcMng.I.BattleRequest.SendBattleRanking(user);
			Assert.True(Engine.RunUntil(() => Mng.I.MeUserInfo.UserTable.BattleRanking.ContainsKey(rival.User), 300));
			HEtcMng.I.BattleRequest.SendBattleSelect(user, rival.User.ToString());
			Assert.True(Engine.RunUntil(() => Mng.I.MeUserInfo.UserTable.Ai.nick == rival.Nick, 300));
			short tickets = Mng.I.MeUserInfo.UserTable.ticket;
			HEtcMng.I.BattleRequest.SendBattleStart(user, rival.User.ToString());
			Mng.I.MeUserInfo.BattleIndex = rival.User;
			Assert.True(Engine.RunUntil(() => Mng.I.MeUserInfo.UserTable.ticket == tickets - 1, 300));
			Mng.I.MeUserInfo.GameMode = E_J_GAMEMODE.E_J_GAMEMODE_BATTLE;
			ServerFunction.I.UseNetwork = false;
			HEtcMng.I.LoadLevelAsync("4_Loading");

			World.Until("5_Game");
			Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "6_Result", 30000));
			Engine.RunFrames(300);

			// One of them died, and the result reached the server and the result screen.
			GameServer.Account me = World.Server.FindByFbId("610001");
			Assert.Equal(1, me.BattleWin + me.BattleLose);
			Assert.Equal("+" + me.Current.Exp, GameObject.Find("JBottomRight_Offset(AddExp)(Clone)").GetComponent<UILabel>().text);
			Assert.Equal(me.Score.ToString(), GameObject.Find("TotalRankLabel").GetComponent<UILabel>().text);
		}

		[Fact]
		public void SuddenDeathDropsMeteorsUntilTheBattleEnds()
		{
			ToMyTurn("610014");
			int meteors = 0;

			ServerFunction.I.GameSuddenDeath();

			Assert.True(Engine.RunUntil(() =>
			{
				meteors += UnityEngine.Object.FindObjectsOfType(typeof(CMeteorMissileMng)).Length;
				return Application.loadedLevelName == "6_Result";
			}, 9000));
			Assert.True(meteors > 0);
		}

		/// <summary>From the lobby into an AI battle, until the player's turn.</summary>
		static CMotionMng ToMyTurn(string fbid)
		{
			World.ToLobby(fbid);
			Mng.I.MeUserInfo.UserTable.Ai.character = 1100;
			Mng.I.MeUserInfo.GameMode = E_J_GAMEMODE.E_J_GAMEMODE_BATTLE;
			Application.LoadLevel("5_Game");
			Assert.True(Engine.RunUntil(() => TurnManager.I != null && TurnManager.I.GetUpdateTurn() && TurnManager.I.GetNowTurn() == FindMyObject.I.MeObject, 600));
			Engine.RunFrames(30);
			return FindMyObject.I.MotionMng;
		}
	}
}
