using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The adventure: from the lobby's adventure button through the ready screen's start to the
	/// block puzzle's round, its bombs, and the result that the round's end sends.
	/// </summary>
	public class AdventureTests
	{
		[Fact]
		public void BombBlockClearsTheBlocksAroundIt()
		{
			StartRound("adv-bomb");
			DBlockMotionMng bomb = Block(3, 3);
			DBlockMotionMng[] around = { Block(2, 3), Block(3, 2), Block(2, 2), Block(4, 3), Block(2, 4), Block(3, 4) };

			// What a tap on a bomb block does (DObjectCtrlMng); the popped blocks go back to the top.
			bomb.SetObject(6);
			bomb.pnKeyStates[5] = 1;

			Assert.True(Engine.RunUntil(() => Array.TrueForAll(around, b => b.m_nYIndex <= 1), 30));
			Assert.True(Engine.RunUntil(() => bomb.m_nObjectIndex < 5, 60));
			// The bomb, its six neighbours and the twelve cells around them.
			Assert.Equal(19 * 19 * DObjectCtrlMng.I.NormalPerScore, DObjectCtrlMng.I.m_nScore);
		}

		[Fact]
		public void FeverStartBoosterStartsTheRoundInFeverWhereScoresDouble()
		{
			StartRound("adv-fever", "1");
			Assert.True(Engine.RunUntil(() => DAdvSceneMng.I.m_bIsFeverMode, 30));
			DBlockMotionMng bomb = Block(3, 3);
			bomb.SetObject(6);
			bomb.pnKeyStates[5] = 1;

			Assert.True(Engine.RunUntil(() => bomb.m_nObjectIndex < 5, 60));
			Assert.Equal(2 * 19 * 19 * DObjectCtrlMng.I.NormalPerScore, DObjectCtrlMng.I.m_nScore);
		}

		[Fact]
		public void TimeRunningOutEndsTheRoundAndSendsItsScore()
		{
			StartRound("adv-result");
			// A bomb left on the board goes off in the finale after the time-up.
			Block(3, 3).SetObject(6);

			Assert.True(Engine.RunUntil(() => GameObject.Find("JResultPopup(Clone)") != null, 3000));
			Assert.Equal(E_D_GAMESTATE.E_D_GAMESTATE_RESULT, DObjectCtrlMng.I.eGameState);
			Assert.True(DObjectCtrlMng.I.m_nScore >= 19 * 19 * DObjectCtrlMng.I.NormalPerScore);
			Assert.Equal(DObjectCtrlMng.I.m_nScore, World.Server.FindByFbId("adv-result").AdventureScore);
		}

		/// <summary>
		/// From the lobby's adventure button to a round of the puzzle, once its countdown is over,
		/// started with the booster boxes named ("1".."5") ticked once the ready screen shows the
		/// ranking and the prices. The countdown's scales are the scene's inspector values.
		/// </summary>
		static void StartRound(string fbid, params string[] boosters)
		{
			World.ToLobby(fbid);
			new GameObject("HMM_AdventureBtn").AddComponent<HMM_AdventureBtn>();
			World.Click("HMM_AdventureBtn");
			World.Until("7_Adventure");
			Assert.True(Engine.RunUntil(() => GameObject.Find("DTopInfoOffset(Clone)") != null, 300));
			foreach (string box in boosters)
				Engine.Click(GameObject.Find(box));
			World.Click("GameStartBtn");
			World.Until("8_DAdvScene");
			Assert.True(Engine.RunUntil(() => DObjectCtrlMng.I.eGameState == E_D_GAMESTATE.E_D_GAMESTATE_GAMEING, 300));
		}

		static DBlockMotionMng Block(int y, int x)
		{
			return DObjectCtrlMng.I.BlockObjectArray[y, x];
		}
	}
}
