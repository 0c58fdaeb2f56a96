using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class ShopTests
	{
		[Fact]
		public void Scratch()
		{
			World.ToLobby("310001");
			int n = Engine.LogLines.Count;
			Engine.RunFrames(30);
			GameObject b = new GameObject("HMS_CharSelBtn");
			b.AddComponent<HMS_CharSelBtn>();
			Engine.Frame();
			Engine.Click(b);
			Engine.RunFrames(30);
			System.IO.File.WriteAllLines("/tmp/shop/log.txt", Engine.LogLines);
		}
	}
}
