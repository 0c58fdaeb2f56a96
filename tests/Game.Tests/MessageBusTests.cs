/*
 * Checks HEtcMng on its own. Adding it to a fresh object puts all nine request components on that
 * same object. SendResponseMessage then reaches a live component that defines the handler method
 * and not one that was destroyed.
 */
using GameCommon;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The path that every network job rests on: HEtcMng's request components and its reply bus.</summary>
	public class MessageBusTests
	{
		class LoginWatcher : MonoBehaviour
		{
			public int nLoginOk;
			void OnLoginOk() { nLoginOk++; }
		}

		[Fact]
		public void HEtcMngAddsItsRequestComponentsAndRepliesReachOnlyLiveHandlers()
		{
			Engine.Reset();
			new GameObject("HPrefabMng").AddComponent<HPrefabMng>();
			HEtcMng etc = new GameObject("HEtcMng").AddComponent<HEtcMng>();
			Assert.All(new Component[] { etc.AuthenticationRequest, etc.FriendRequest, etc.BattleRequest, etc.AdventureRequest, etc.ShopRequest, etc.UserRequest,
				etc.InfoRequest, etc.MailBoxRequest, etc.UserBattleRequest }, c => Assert.Same(etc.gameObject, c.gameObject));

			LoginWatcher live = new GameObject("live").AddComponent<LoginWatcher>();
			LoginWatcher gone = new GameObject("gone").AddComponent<LoginWatcher>();
			// Destroy takes effect at the frame's end, so a frame runs before the reply is sent.
			Object.Destroy(gone.gameObject);
			Engine.Frame();
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnLoginOk);
			Assert.Equal(1, live.nLoginOk);
			Assert.Equal(0, gone.nLoginOk);
		}
	}
}
