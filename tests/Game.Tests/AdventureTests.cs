using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The adventure: the ready screen's start, the block puzzle's round and its result.
	/// </summary>
	public class AdventureTests
	{
		[Fact]
		public void Scratch()
		{
			World.ToLobby("adv-scratch");
			new GameObject("HMM_AdventureBtn").AddComponent<HMM_AdventureBtn>();
			World.Click("HMM_AdventureBtn");
			World.Until("7_Adventure");
			Assert.True(Engine.RunUntil(() => GameObject.Find("DTopInfoOffset(Clone)") != null, 300), string.Join("\n", Engine.LogLines));
			World.Click("GameStartBtn");
			World.Until("8_DAdvScene");
			DAdvSceneMng.I.m_sCountDownScale = new[] { Vector3.one, Vector3.one, Vector3.one, Vector3.one };
			bool ok = Engine.RunUntil(() => GameObject.Find("JResultPopup(Clone)") != null, 3000);
			Console.WriteLine("STATE " + DObjectCtrlMng.I.eGameState + " timer " + DGameTimer.I.fTimeValue + " on " + DGameTimer.I.m_bIsTimerOn + " score " + DObjectCtrlMng.I.m_nScore);
			Assert.True(ok, string.Join("\n", Engine.LogLines));
			Console.WriteLine(string.Join("\n", Engine.LogLines));
		}
	}
}
