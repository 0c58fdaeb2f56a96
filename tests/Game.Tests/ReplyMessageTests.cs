using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Server replies, fed to the game's reply parsers as the web requests hand them on (a JSON
	/// string holding the XML), reach the screens' handlers by the name of the message they raise.
	/// </summary>
	public class ReplyMessageTests
	{
		[Fact]
		public void LoginReplyReachesTheLoginButtonWhichAsksForTheAccount()
		{
			BuildLoginScene();

			// Binding to port 0 lets the system choose a free port; the listener is stopped at
			// once so HttpListener can take that port.
			TcpListener port = new TcpListener(IPAddress.Loopback, 0);
			port.Start();
			string server = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
			port.Stop();
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(server);
			listener.Start();
			try
			{
				Environment.SetEnvironmentVariable("GAME_SERVER_URL", server);
				// The wait for a request starts before the reply is parsed, so the request the
				// reply sends is not missed.
				var request = listener.GetContextAsync();

				// The reply's ret, 42, must come back as the user in the request's body.
				PAuthenticationResponse.ReceiveLogin("\"<server><info><ret>42</ret><gcmonoff>1</gcmonoff></info></server>\"");

				Assert.True(request.Wait(5000));
				Assert.EndsWith("authentication/user_info_account.php", request.Result.Request.Url.AbsolutePath);
				Assert.Contains("\"user\":\"42\"", new StreamReader(request.Result.Request.InputStream).ReadToEnd());
				// Closing the response lets the request's background send finish.
				request.Result.Response.Close();
			}
			finally
			{
				// Unset again so that later tests' requests fail at once.
				Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
				listener.Stop();
			}
		}

		[Fact]
		public void FailedLoginReplySendsTheLoginSceneToSubscription()
		{
			HGSLoginSceneMng scene = BuildLoginScene();

			PAuthenticationResponse.ReceiveLogin("\"<server><info><ret>0</ret><gcmonoff>0</gcmonoff></info></server>\"");

			Assert.IsType<HGSSubscribeScene>(scene.cSceneCurrent);
		}

		[Fact]
		public void ItemBuyReplyChangesCoinsAndInventory()
		{
			BuildAccount();
			// Starting at 500 makes the reply's 380 (500 less the 120 coin price) a visible
			// change.
			Mng.I.MeUserInfo.UserTable.coin = 500;

			PShopResponse.ReceiveShopItemBuy("\"<server><info><ret>1</ret><coin>380</coin></info>"
				+ "<inven><ret>1</ret><slot>0</slot><num>2001</num><count>3</count><name>Potion</name><coinprice>120</coinprice>"
				+ "<gemprice></gemprice><set>0</set><enchant></enchant><maxenchant></maxenchant><attack></attack><info>heal</info></inven></server>\"");

			Assert.Equal(380, Mng.I.MeUserInfo.UserTable.coin);
			Assert.Equal(2001, Mng.I.MeUserInfo.UserTable.InvenItemDic[0].num);
			Assert.Equal(3, Mng.I.MeUserInfo.UserTable.InvenItemDic[0].count);
		}

		[Fact]
		public void ItemBuyRefusedForCoinsTellsTheShopButtonAndKeepsTheCoins()
		{
			BuildAccount();
			Mng.I.MeUserInfo.UserTable.coin = 50;
			// The shop button must exist to show the refusal.
			new GameObject("HMPISP_PurchaseBtn").AddComponent<HMPISP_PurchaseBtn>();

			PShopResponse.ReceiveShopItemBuy("\"<server><info><ret>-1</ret><coin>0</coin></info></server>\"");

			Assert.Equal(50, Mng.I.MeUserInfo.UserTable.coin);
			Assert.Equal(HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 42), GameObject.Find("Line1Label").GetComponent<UILabel>().text);
		}

		[Fact]
		public void FriendAddAllReplyWithARefusedFriendShowsTheFailPopup()
		{
			BuildLoginScene();

			PFriendsResponse.ReceiveFriendAddALL("\"<server><friend><ret>-1</ret></friend></server>\"");

			Assert.Equal(HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 26), GameObject.Find("Line1Label").GetComponent<UILabel>().text);
		}

		// The managers that persist from boot, started.
		static void BuildAccount()
		{
			Engine.Reset();
			new GameObject("2D Camera").AddComponent<Camera>();
			foreach (string parent in new[] { "PopupOffset_I", "PopupOffset_IV" })
				new GameObject(parent);
			GameObject mng = new GameObject("Mng");
			mng.AddComponent<UserInfo>();
			mng.AddComponent<Mng>();
			foreach (Type type in new[] { typeof(HConfigMng), typeof(HEtcMng), typeof(HFBookMng), typeof(HPrefabMng), typeof(JVersionMng), typeof(JWeekRankMng) })
				new GameObject(type.Name).AddComponent(type);
			// One frame runs the managers' Awake and Start before any reply arrives.
			Engine.Frame();
		}

		// The game-server login scene: its manager with its two states, and the login prefab's
		// button, which sends its login at Start (no server is set, so that request fails).
		static HGSLoginSceneMng BuildLoginScene()
		{
			BuildAccount();
			GameObject go = new GameObject("HGSLoginSceneMng");
			HGSLoginSceneMng scene = go.AddComponent<HGSLoginSceneMng>();
			// The subscription state, second in the list, is what a failed login switches to.
			scene.cSceneList = new List<State> { go.AddComponent<HGSLoginScene>(), go.AddComponent<HGSSubscribeScene>() };

			GameObject prefab = new GameObject("HGSLoginInfoPrefab");
			Child(prefab, "GSverLogingInfoLabel").AddComponent<UILabel>();
			Child(prefab, "LoadingAnimation");
			GameObject button = Child(prefab, "HGServerLoginBtn");
			button.AddComponent<BoxCollider>();
			Child(button, "Background").AddComponent<UISlicedSprite>();
			button.AddComponent<HGServerLoginBtn>();
			// This frame runs the button's Start, so its login request is sent and fails before
			// the test goes on.
			Engine.Frame();
			return scene;
		}

		static GameObject Child(GameObject parent, string name)
		{
			// A plain object, not a prefab child, so its scripts run as soon as they are added.
			GameObject child = new GameObject(name);
			child.transform.parent = parent.transform;
			return child;
		}
	}
}
