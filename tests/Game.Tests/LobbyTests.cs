using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class LobbyTests
	{
		[Fact]
		public void Explore()
		{
			World.ToLobby("310001");
			Engine.RunFrames(200);
			System.IO.File.WriteAllLines("/tmp/menu/log.txt", Engine.LogLines);
		}
	}
}
