using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The end of an AI battle: the game over sends the match's result to the game server, and the
	/// reply takes the game to the result scene, whose labels show what the reply granted.
	/// </summary>
	public class ResultTests
	{
		[Fact]
		public void WonBattleSendsItsResultAndTheResultShowsTheExpAndCoinsGranted()
		{
			EndBattle("result-won", E_TEAMCOLOR.E_BLUE);

			GameServer.Account account = World.Server.FindByFbId("result-won");
			Assert.Equal(1, account.BattleWin);
			Assert.Equal(200, account.Current.Exp);
			Assert.Equal("+200", Label("JBottomRight_Offset(AddExp)(Clone)"));
			Assert.Equal("0", Label("JBottomRight_Offset(CoinLabel)(Clone)"));
			Assert.Equal("10", Label("TotalRankLabel"));
			// The share button posts the screen's shot.
			World.Click("HFacebookUploadBtn");
			Engine.RunFrames(3);
			Assert.Contains(Engine.LogLines, line => line.StartsWith("Facebook: postImage"));
		}

		[Fact]
		public void LostBattleIsSentAsALossAndTheResultShowsItsPoints()
		{
			EndBattle("result-lost", E_TEAMCOLOR.E_RED);

			GameServer.Account account = World.Server.FindByFbId("result-lost");
			Assert.Equal(0, account.BattleWin);
			Assert.Equal(1, account.BattleLose);
			Assert.Equal("3", Label("TotalRankLabel"));
		}

		/// <summary>
		/// From the lobby into an AI battle, as it stands at its end: my character (blue) has dealt
		/// 200 damage, the AI's (red) 100. The team named wins, and the game over runs as the turn
		/// manager calls it; the test goes on in the result scene once its clip has run.
		/// </summary>
		static void EndBattle(string fbid, E_TEAMCOLOR winner)
		{
			World.ToLobby(fbid);
			Mng.I.MeUserInfo.UserTable.Ai.character = 1100;
			Mng.I.MeUserInfo.GameMode = E_J_GAMEMODE.E_J_GAMEMODE_BATTLE;
			Application.LoadLevel("5_Game");
			Assert.True(Engine.RunUntil(() => TurnManager.I != null && TurnManager.I.GetNowTurn() != null, 300));
			FindMyObject.I.MotionMng.TotalDamage = 200;
			CAIPlayerManager.I.GetAIPlayer(0).GetComponentInChildren<CMotionMng>().TotalDamage = 100;

			ServerFunction.I.WinTeam((int)winner);
			ServerFunction.I.GameOver();

			World.Until("6_Result");
			Engine.RunFrames(300);
		}

		static string Label(string name)
		{
			return GameObject.Find(name).GetComponent<UILabel>().text;
		}

		[Fact]
		public void RankUpResultOpensTheRankPopupAndItsOkClosesIt()
		{
			World.ToLobby("result-rankup");
			World.Server.FindByFbId("result-rankup").RankExp = 900;
			EndBattle("result-rankup", E_TEAMCOLOR.E_BLUE);

			Assert.NotNull(GameObject.Find("DCenter_Offset(Rank_Popup)(Clone)"));
			World.Click("JRankUpPopUpOkBtn");
			Assert.Null(GameObject.Find("DCenter_Offset(Rank_Popup)(Clone)"));
		}
	}
}
