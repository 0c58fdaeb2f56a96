using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The program's start: Facebook sign-in, then the game-server login chain to the lobby.</summary>
	public class StartTests
	{
		[Fact]
		public void NewIdentitySignsUpAndReachesTheLobbyWithItsAccount()
		{
			// The server doesn't know 200001 yet, so ToLobby takes the sign-up path and sets the
			// nick and character 1000.
			World.ToLobby("200001");

			GameServer.Account account = World.Server.FindByFbId("200001");
			GameCommon.PTypes_User user = Mng.I.MeUserInfo.UserTable;
			Assert.Equal("Nick200001", account.Nick);
			Assert.Equal(account.User, user.user);
			Assert.Equal(account.Coin, user.coin);
			Assert.Equal(account.Gem, user.gem);
			Assert.Equal(1000, user.character);
			Assert.Equal("Tester 200001", HFBookMng.I.sFacebookName);
		}

		[Fact]
		public void KnownIdentityLogsInStraightToTheLobby()
		{
			World.ToLobby("200002");
			// ToLobby already registered 200002 on the server. A fresh boot against that same
			// server therefore logs in as a known identity.
			World.Boot("200002");
			World.Click("HFBLoginBtn");
			World.Until("3_Lobby");
			// The sign-up step never appeared here.
			Assert.Null(Object.FindObjectOfType(typeof(HCompletBtnIn4)));
		}

		[Fact]
		public void ServerClosedOpensItsPopupAndStopsThere()
		{
			World.ToLobby("200003");
			World.Boot("200003");
			// This has to follow Boot, because Boot resets Maintenance to false.
			World.Server.Maintenance = true;
			World.Click("HFBLoginBtn");
			World.Until(Scenes.Login);
			Engine.RunUntil(() => GameObject.Find("SServerCheckOkBtn") != null || Object.FindObjectOfType(typeof(SServerCheckOkBtn)) != null, 300);
			Engine.RunFrames(60);

			Assert.NotNull(Object.FindObjectOfType(typeof(SServerCheckOkBtn)));
			Assert.Equal(HConfigMng.I.MessageTextList[63], GameObject.Find("Line1Label").GetComponent<UILabel>().text);
			Assert.Equal(Scenes.Login, Application.loadedLevelName);
		}

		[Fact]
		public void AnOlderVersionOpensTheUpdatePopupWhoseButtonOpensTheStore()
		{
			World.Boot("200004");
			// Boot sets the server's version to 1.0, so 1.1 leaves the client's version behind.
			World.Server.Version = "1.1";
			World.Server.Published.Add(new[] { "store", "store.example/game" });
			World.Click("HFBLoginBtn");
			World.Until(Scenes.Login);
			Engine.RunUntil(() => Object.FindObjectOfType(typeof(JVersionOkBtn)) != null, 300);

			Assert.Equal(HConfigMng.I.MessageTextList[47], GameObject.Find("Line1Label").GetComponent<UILabel>().text);
			World.Click("JVersionOkBtn");
			Assert.Contains("Application.OpenURL: https://store.example/game", Engine.LogLines);
		}

		[Fact]
		public void SigningInOnAnotherDeviceSendsTheOlderOneBackToTheFacebookLogin()
		{
			World.ToLobby("200005");
			// What the account's sign-in on another device leaves.
			World.Server.FindByFbId("200005").DeviceId = "another";
			// Reloading the lobby meets the server's new device id for this account.
			Application.LoadLevel("3_Lobby");
			Engine.RunUntil(() => Object.FindObjectOfType(typeof(HGotoFacebookLoginScene)) != null, 300);

			Assert.Equal(HConfigMng.I.MessageTextList[53], GameObject.Find("Line1Label").GetComponent<UILabel>().text);
			World.Click("HGotoFacebookLoginScene");
			World.Until("1_FacebookLogin");
		}
	}
}
