using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

namespace Game.Tests
{
	/// <summary>
	/// The program as the host starts it: a fresh engine world with the host's scenes and boot objects,
	/// the game server stand-in on a free loopback port, and the Facebook test identity.
	/// </summary>
	public static class World
	{
		static GameServer.Server s_Server;
		static int s_Port;

		public static GameServer.Server Server
		{
			get
			{
				if (s_Server == null)
				{
					TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
					probe.Start();
					s_Port = ((IPEndPoint)probe.LocalEndpoint).Port;
					probe.Stop();
					s_Server = new GameServer.Server();
					s_Server.Start(s_Port);
				}
				return s_Server;
			}
		}

		/// <summary>A fresh world signed in as fbid, loaded up to 1_FacebookLogin.</summary>
		public static void Boot(string fbid)
		{
			Engine.Reset();
			PhotonNetwork.Reset();
			FacebookAndroid.logout();
			Server.Maintenance = false;
			Server.Version = "1.0";
			Server.Published.Clear();
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + s_Port);
			Environment.SetEnvironmentVariable("FACEBOOK_TEST_ID", fbid);
			Environment.SetEnvironmentVariable("FACEBOOK_TEST_NAME", "Tester " + fbid);
			Environment.SetEnvironmentVariable("FACEBOOK_TEST_EMAIL", fbid + "@example.com");
			Scenes.RegisterAll();
			Scenes.Boot();
			Until("1_FacebookLogin");
		}

		/// <summary>Runs frames until the scene is loaded, failing the test if it never is.</summary>
		public static void Until(string scene)
		{
			if (!Engine.RunUntil(() => Application.loadedLevelName == scene))
				throw new Exception(scene + " was not reached; in " + Application.loadedLevelName + "\n" + string.Join("\n", Engine.LogLines));
		}

		/// <summary>Clicks the object carrying the script once one is live and started, then runs a frame.</summary>
		public static void Click(string script)
		{
			if (!Scenes.Click(script))
				throw new Exception("no live " + script + "\n" + string.Join("\n", Engine.LogLines));
			Engine.Frame();
		}

		/// <summary>
		/// Boots, signs in with the Facebook button and logs in to the game server, registering a new
		/// account (character 1000, nick) first when the server doesn't know fbid, and runs to the lobby.
		/// The server publishes the lines given (as of its Notices.txt).
		/// </summary>
		public static void ToLobby(string fbid, params string[][] published)
		{
			Boot(fbid);
			Server.Published.AddRange(published);
			Click("HFBLoginBtn");
			Until(Scenes.Login);
			if (Server.FindByFbId(fbid) == null)
			{
				Click("HNareBtnIn4");
				GameObject.Find("InputNickName").transform.FindChild("Label").GetComponent<UILabel>().text = "Nick" + fbid;
				Click("HCompletBtnIn4");
			}
			Until("3_Lobby");
		}
	}
}
