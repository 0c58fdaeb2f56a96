using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The adventure: from the lobby's adventure button through the ready screen's start to the
	/// block puzzle's round, its bombs, drags and monsters, and the result that the round's end
	/// sends and shows.
	/// </summary>
	public class AdventureTests
	{
		[Fact]
		public void BombBlockClearsTheBlocksAroundIt()
		{
			StartRound("adv-bomb");
			DBlockMotionMng bomb = Block(4, 3);
			// Its six neighbours, then the twelve cells around them.
			DBlockMotionMng[] around = { Block(3, 3), Block(4, 2), Block(3, 2), Block(5, 3), Block(3, 4), Block(4, 4),
				Block(2, 3), Block(2, 2), Block(3, 1), Block(4, 1), Block(5, 1), Block(5, 2), Block(6, 3), Block(5, 4), Block(5, 5), Block(4, 5), Block(3, 5), Block(2, 4) };

			// What a tap on a bomb block does (DObjectCtrlMng); the popped blocks go back to the top.
			bomb.SetObject(6);
			bomb.pnKeyStates[5] = 1;

			Assert.True(Popped(around));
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
		public void TimeRunningOutEndsTheRoundAndTheResultShowsTheRankUpAndTheRankingWithItsScore()
		{
			// Someone ahead in the ranking, whom the round's score passes.
			GameServer.Account ahead = World.Server.NewAccount();
			ahead.FbId = ahead.Nick = "adv-ahead";
			ahead.AddCharacter(ahead.Character = 1000);
			StartRound("adv-result");
			// A bomb left on the board goes off in the finale after the time-up.
			Block(3, 3).SetObject(6);

			Assert.True(Engine.RunUntil(() => GameObject.Find("JResultPopup(Clone)") != null, 3000));
			Assert.Equal(E_D_GAMESTATE.E_D_GAMESTATE_RESULT, DObjectCtrlMng.I.eGameState);
			int score = DObjectCtrlMng.I.m_nScore;
			Assert.True(score >= 19 * 19 * DObjectCtrlMng.I.NormalPerScore);
			Assert.Equal(score, World.Server.FindByFbId("adv-result").AdventureScore);
			// The result's clip shows the score, then the button, which opens the rank-up popup: the
			// player walks up to first place, then its button goes back to the ranking.
			Assert.True(Engine.RunUntil(() => GameObject.Find("Button(Clone)") != null, 60));
			Assert.Equal(score.ToString("#,###"), GameObject.Find("TotalScoreNum").GetComponent<UILabel>().text);
			World.Click("DOKBtn");
			Assert.True(Engine.RunUntil(() => GameObject.Find("DRankUpOkButton(Clone)") != null, 300));
			Assert.Equal("Rank_1Sprite", GameObject.Find("PlayerInfo(Clone)").GetComponent<DPlayerInfo>().RankSprite.spriteName);
			World.Click("DRankUpOkBtn");
			World.Until("7_Adventure");
			Assert.True(Engine.RunUntil(() => UnityEngine.Object.FindObjectOfType(typeof(DAR_AdventureScrollViewListItem)) != null, 300));
			Assert.Equal(score.ToString("#,###"), ((DAR_AdventureScrollViewListItem)UnityEngine.Object.FindObjectOfType(typeof(DAR_AdventureScrollViewListItem))).Score.text);
		}

		[Fact]
		public void AChainsMissileHitsTheMonsterAndWhenItDiesTheNextComes()
		{
			StartRound("adv-hit");
			DMonsterMng first = (DMonsterMng)UnityEngine.Object.FindObjectOfType(typeof(DMonsterMng));
			first.nHp = 10;

			// The chain's third block sends a missile, which takes 10.
			Drag(Chain());
			Assert.True(Engine.RunUntil(() => first.nHp == 0, 60));
			Assert.True(Engine.RunUntil(() => DAdvSceneMng.I.EventNumber == 2, 90));
			Engine.RunFrames(2);
			Assert.Equal(2 * 50, ((DMonsterMng)UnityEngine.Object.FindObjectOfType(typeof(DMonsterMng))).nHp);
		}

		[Fact]
		public void DragChainOfThreeBlocksOfOneKindPopsThemAndScores()
		{
			StartRound("adv-drag");
			DBlockMotionMng[] chain = Chain();
			int before = DObjectCtrlMng.I.m_nScore;

			Drag(chain);
			Assert.True(Popped(chain));
			// Count squared times NormalPerScore; the round's first clear has a combo of 0.
			Assert.Equal(before + 3 * 3 * DObjectCtrlMng.I.NormalPerScore, DObjectCtrlMng.I.m_nScore);
		}

		[Fact]
		public void InFeverADragChainPopsItsNeighboursTooAndScoresDouble()
		{
			StartRound("adv-drag-fever", "1");
			Assert.True(Engine.RunUntil(() => DAdvSceneMng.I.m_bIsFeverMode, 30));
			DBlockMotionMng[] chain = Chain();
			DBlockMotionMng[] around = { Block(2, 3), Block(3, 2), Block(2, 2), Block(2, 4), Block(5, 3), Block(4, 2), Block(4, 4), Block(3, 5), Block(4, 5) };
			int before = DObjectCtrlMng.I.m_nScore;

			Drag(chain);
			Assert.True(Popped(around));
			// The chain and its nine neighbours, doubled.
			Assert.Equal(before + 2 * 12 * 12 * DObjectCtrlMng.I.NormalPerScore, DObjectCtrlMng.I.m_nScore);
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

		// Three neighbouring blocks (row, column) 3,3 / 4,3 / 3,4 made one kind.
		static DBlockMotionMng[] Chain()
		{
			DBlockMotionMng[] chain = { Block(3, 3), Block(4, 3), Block(3, 4) };
			foreach (DBlockMotionMng b in chain)
				b.SetObject(0);
			return chain;
		}

		// Presses the pointer where the first block shows on the screen, moves it over the others a
		// frame each, and releases it.
		static void Drag(DBlockMotionMng[] chain)
		{
			foreach (DBlockMotionMng block in chain)
			{
				Engine.SetPointer(Camera.main.WorldToScreenPoint(block.transform.position), true);
				Engine.Frame();
			}
			Engine.SetPointer(Camera.main.WorldToScreenPoint(chain[chain.Length - 1].transform.position), false);
			Engine.Frame();
		}

		// A popped block goes back to the top of its column (row 1 or above) before it falls again.
		static bool Popped(DBlockMotionMng[] blocks)
		{
			List<DBlockMotionMng> seen = new List<DBlockMotionMng>();
			return Engine.RunUntil(() =>
			{
				foreach (DBlockMotionMng b in blocks)
					if (b.m_nYIndex <= 1 && !seen.Contains(b))
						seen.Add(b);
				return seen.Count == blocks.Length;
			}, 30);
		}

		static DBlockMotionMng Block(int y, int x)
		{
			return DObjectCtrlMng.I.BlockObjectArray[y, x];
		}

		[Fact]
		public void PauseStopsTheRoundsClockAndResumeGoesOn()
		{
			StartRound("adv-pause");
			Engine.RunFrames(30);
			World.Click("DPauseBtn");
			float left = DGameTimer.I.fTimeValue;

			Engine.RunFrames(300);
			Assert.True(DAdvSceneMng.I.PausePopup.active);
			Assert.Equal(left, DGameTimer.I.fTimeValue);
			World.Click("DResumeBtn");
			Engine.RunFrames(30);
			Assert.False(DAdvSceneMng.I.PausePopup.active);
			// A second (30 frames) of the round has gone since the pause.
			Assert.Equal(left - 1f, DGameTimer.I.fTimeValue, 2);
		}

		[Fact]
		public void TheRoundAfterOneLeftByThePausePopupShowsItsResultOnce()
		{
			StartRound("adv-pause-exit");
			World.Click("DPauseBtn");
			World.Click("DExitPopupBtn");
			World.Until("7_Adventure");
			Assert.True(Engine.RunUntil(() => GameObject.Find("DTopInfoOffset(Clone)") != null, 300));
			World.Click("GameStartBtn");
			World.Until("8_DAdvScene");

			// The next round's result shows its score once, with one button.
			Assert.True(Engine.RunUntil(() => GameObject.Find("Button(Clone)") != null, 3000));
			Engine.RunFrames(60);
			Assert.Equal(1, GameObject.Find("1_TotalScore_Offset").transform.childCount);
			Assert.Equal(1, GameObject.Find("11_OkBtn").transform.childCount);
		}
	}
}
