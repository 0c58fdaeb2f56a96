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

			// One of them died, and the result reached the server and the result screen (the exp
			// gained from level 1: the levels' exp and what is left over).
			GameServer.Account me = World.Server.FindByFbId("610001");
			Assert.Equal(1, me.BattleWin + me.BattleLose);
			int exp = me.Current.Exp;
			for (int level = 1; level < me.Current.Level; level++)
				exp += GameServer.Catalog.NextExp(level);
			Assert.Equal("+" + exp, GameObject.Find("JBottomRight_Offset(AddExp)(Clone)").GetComponent<UILabel>().text);
			Assert.Equal(me.Score.ToString(), GameObject.Find("TotalRankLabel").GetComponent<UILabel>().text);
		}

		[Fact]
		public void MoveButtonWalksTheHeroSpendingTheGaugeAndJumpButtonJumps()
		{
			CMotionMng hero = ToMyTurn("610011");
			float x = hero.transform.parent.position.x;
			Vector3 left = Program.OnScreen(GameObject.Find("MoveButton")) + new Vector3(-60f, 0f, 0f);

			Engine.SetPointer(left, true);
			Engine.RunFrames(30);
			Engine.SetPointer(left, false);
			Engine.Frame();

			Assert.Equal(x - 30f, hero.transform.parent.position.x, 0);
			Assert.Equal(7f, hero.MoveGauge.NowStateGuage, 1);
			float ground = hero.transform.parent.position.y;
			Engine.SetPointer(Program.OnScreen(GameObject.Find("JumpBtn")), true);
			Engine.Frame();
			Assert.IsType<CMotionJump>(hero.cStateCurrent);
			// The jump rises above where the hero stood, then lands on the ground again, near that height.
			float top = ground;
			Assert.True(Engine.RunUntil(() => (top = System.Math.Max(top, hero.transform.parent.position.y)) > ground + 5f && !(hero.cStateCurrent is CMotionJump), 300));
			Assert.InRange(hero.transform.parent.position.y, ground - 5f, ground + 5f);
		}

		[Fact]
		public void DragFromTheHeroAimsAndReleaseFiresAndItAimsAgainNextTurn()
		{
			CMotionMng hero = ToMyTurn("610012");
			Vector3 at = Program.OnScreen(hero.transform.parent.gameObject);

			Program.Drag(at, at + new Vector3(-200f, -100f, 0f), 10);

			CMissileMng missile = GameObject.Find(hero.transform.parent.name + "_Missile0").GetComponent<CMissileMng>();
			Assert.Equal(Mathf.Sqrt(200f * 200f + 100f * 100f) * 0.72f * hero.cCharRoot.fDistancePower, missile.fPower, 0);
			// The turn goes to the AI and back; the camera follows the hero again, so a drag where
			// it stood at its first turn aims again.
			Assert.True(Engine.RunUntil(() => TurnManager.I.GetNowTurn() != hero.transform.parent.gameObject, 900));
			Assert.True(Engine.RunUntil(() => TurnManager.I.GetUpdateTurn() && TurnManager.I.GetNowTurn() == hero.transform.parent.gameObject, 900));
			Engine.RunFrames(2);
			Engine.SetPointer(at, true);
			Engine.Frame();
			Assert.IsType<CMotionAim>(hero.cStateCurrent);
		}

		[Fact]
		public void MountedSkillIsUsedOnceAndMakesTheNextShotItsItemShot()
		{
			CMotionMng hero = ToMyTurn("610013", 9000);

			World.Click("ItemBtn");
			World.Click("ItemBtn");

			Assert.True(hero.UseItem);
			Assert.Equal(ItemEnum.POWERUP, hero.cItem.UseItemKind.ItemName);
			Vector3 at = Program.OnScreen(hero.transform.parent.gameObject);
			Program.Drag(at, at + new Vector3(-200f, -100f, 0f), 10);
			CMissileMng missile = GameObject.Find(hero.transform.parent.name + "_Missile0").GetComponent<CMissileMng>();
			Assert.True(missile.ItemMissile);
			Assert.Equal(ItemEnum.POWERUP, missile.ItemName);
			Assert.Null(GameObject.Find(hero.transform.parent.name + "_Missile1"));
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

		[Fact]
		public void ExitButtonPausesTheBattleInItsPopupAndCancelResumesIt()
		{
			ToMyTurn("610015");

			World.Click("ExitBtn");
			Assert.NotNull(GameObject.Find("HMsgPopup(Clone)"));
			Assert.Equal(0f, Time.timeScale);
			World.Click("JGameExitCancelBtn");
			Engine.Frame();

			Assert.Null(GameObject.Find("HMsgPopup(Clone)"));
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal("5_Game", Application.loadedLevelName);
		}

		/// <summary>From the lobby into an AI battle, with the skill given mounted, until the player's turn.</summary>
		static CMotionMng ToMyTurn(string fbid, short skill = -1)
		{
			World.ToLobby(fbid);
			Mng.I.MeUserInfo.UserTable.Ai.character = 1100;
			Mng.I.MeUserInfo.GameMode = E_J_GAMEMODE.E_J_GAMEMODE_BATTLE;
			Mng.I.MeUserInfo.Skill1 = skill;
			Application.LoadLevel("5_Game");
			Assert.True(Engine.RunUntil(() => TurnManager.I != null && TurnManager.I.GetUpdateTurn() && TurnManager.I.GetNowTurn() == FindMyObject.I.MeObject, 600));
			Engine.RunFrames(30);
			return FindMyObject.I.MotionMng;
		}
	}
}
