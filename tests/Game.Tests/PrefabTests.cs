/*
 * Tests HPrefabMng's screens and message popups on a minimal boot. Boot builds a camera, three
 * named popup parents, the Mng object with UserInfo, and one object per manager. Screen changes in
 * a scene manager make and remove prefabs under PopupOffset_I. Fail and error replies from HEtcMng
 * open HMsgPopup under PopupOffset_IV, and its buttons either close the popup or load the first
 * scene.
 */
using System;
using System.Collections.Generic;
using GameCommon;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Screens and message popups made and removed by HPrefabMng, on the objects the boot scene and
	/// a scene file hold: the persistent managers and the named popup parents.
	/// </summary>
	public class PrefabTests
	{
		[Fact]
		public void ScreenEnterMakesItsPrefabUnderItsParentAndExitRemovesIt()
		{
			Boot();
			GameObject manager = new GameObject("HGSLoginSceneMng");
			HGSLoginSceneMng scenes = manager.AddComponent<HGSLoginSceneMng>();
			// The list holds the login scene and then the subscribe scene; the first frame enters
			// the login scene, which makes its prefab.
			scenes.cSceneList = new List<State> { manager.AddComponent<HGSLoginScene>(), manager.AddComponent<HGSSubscribeScene>() };
			Engine.Frame();
			Transform parent = GameObject.Find("PopupOffset_I").transform;
			Assert.NotNull(parent.Find("HGSLoginInfoPrefab(Clone)"));

			scenes.ChangeScene(E_H_2_LOGINSCENE.E_GAMESERVER_SUBSCRIBE_SCENE);
			Engine.Frame();

			Assert.Null(parent.Find("HGSLoginInfoPrefab(Clone)"));
			// The subscribe prefab is placed at a z of -3 under the same parent.
			Assert.Equal(-3f, parent.Find("HGSSubscribePrefab(Clone)").localPosition.z);
		}

		[Fact]
		public void FailReplyOpensTheMessagePopupWithTheLinesOfItsIndices()
		{
			Boot();

			// A Fail reply opens a popup whose two lines and OK button come from the config texts.
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnTicketTimeUpdateFail);

			Transform group = GameObject.Find("PopupOffset_IV").transform.Find("HMsgPopup(Clone)/PopupGroup");
			Assert.Equal("Server is jammed.", group.Find("Line1Label").GetComponent<UILabel>().text);
			Assert.Equal("Try it again after a while", group.Find("Line2Label").GetComponent<UILabel>().text);
			Assert.NotNull(group.Find("BtnGroup/OkBtn").GetComponent<HCommon_Exit3Btn>());
		}

		[Fact]
		public void ClickOnTheFatalErrorPopupLoadsTheFirstScene()
		{
			Boot();
			// The scene is registered so that the load the error popup triggers has something to
			// load.
			Engine.RegisterScene("1_FacebookLogin", () => { });
			HEtcMng.I.SendResponseMessage(PGameNetworkingMessage.OnTicketTimeUpdateError);

			Engine.Click(GameObject.Find("OkBtn"));

			Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "1_FacebookLogin", 10));
		}

		[Fact]
		public void CancelButtonClosesItsPopupOnly()
		{
			Boot();
			Engine.RegisterScene("1_FacebookLogin", () => { });
			// The popup is made naming HMsgPopupCancelBtn and HGotoFirstScene. Clicking OkBtn only
			// closes it, and the registered first scene is never loaded.
			HPrefabMng.I.CreateMessagePopupPrefab(new Vector3(0f, 0f, -1f), 1, 41, false, E_H_POPUPWINDOWTYPE.E_OK_CALCEL, "HMsgPopupCancelBtn", "HGotoFirstScene");

			Engine.Click(GameObject.Find("OkBtn"));
			Engine.RunFrames(3);

			Assert.Null(GameObject.Find("HMsgPopup(Clone)"));
			Assert.NotEqual("1_FacebookLogin", Application.loadedLevelName);
		}

		// The boot objects that persist (as the host makes them) and a scene's popup parents.
		static void Boot()
		{
			// Reset clears the engine's objects so each test builds its boot from scratch.
			Engine.Reset();
			new GameObject("2D Camera").AddComponent<Camera>();
			foreach (string parent in new[] { "PopupOffset_I", "PopupOffset_III", "PopupOffset_IV" })
				new GameObject(parent);
			GameObject mng = new GameObject("Mng");
			mng.AddComponent<UserInfo>();
			mng.AddComponent<Mng>();
			foreach (Type type in new[] { typeof(HConfigMng), typeof(HEtcMng), typeof(HPrefabMng), typeof(ServerFunction) })
				new GameObject(type.Name).AddComponent(type);
			// One frame runs the managers' start-up before tests use HEtcMng.I and HPrefabMng.I.
			Engine.Frame();
		}
	}
}
