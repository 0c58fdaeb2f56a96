// Does Unity's part for the scenes: the .unity files are not in the project, so each scene is
// built here from what the scripts show of it: the scene's manager object with its
// State components in the order of the scene's enum, and the named parent objects that the
// scripts hang prefabs on. Boot() makes the managers that the first scene holds and that persist.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The game-server login scene; the code loads it by no name, so the host names it.</summary>
	public const string Login = "2_Login";

	static readonly string[] PopupParents = { "PopupOffset_I", "PopupOffset_II", "PopupOffset_III", "PopupOffset_III_Panel", "PopupOffset_IV", "PopupPanel", "UIAnchor" };

	public static void RegisterAll()
	{
		Prefabs.RegisterAll();
		Register("1_FacebookLogin", () => Manager<HFBLoginSceneMng>(typeof(HFBLoginScene)).cSceneList = States, 1);
		Register(Login, () => Manager<HGSLoginSceneMng>(typeof(HGSLoginScene), typeof(HGSSubscribeScene)).cSceneList = States, 2);
		Register("3_Lobby", () => Lobby(typeof(HMainMenuScene), typeof(HCharSelScene), typeof(HMyRoomEquipScene),
			typeof(HBattleReady1Scene), typeof(HBattleReady2Scene), typeof(HMyRoomShopScene), typeof(HAdventureScene), typeof(HAdvReadyScene),
			typeof(HUserBattleLobby1Scene), typeof(HUserBattleLobby2Scene), typeof(HUserBattleLobbyScene)), 3, "JNoticeStart", "3_CenterAnchor", "JNoticeEnd", "PopupScrollViewOffset_I");
		Register("4_Loading", LoadingScene, 4,
			"Bottom_BattleOffset_LoadingLabel", "Offset_CenterLeft_BattleChar", "Offset_CenterRight_BattleChar", "Offset_UserChar");
		Register("5_Game", GameScene, 5,
			"0_LeftTopIn[GameScene]", "1_TopCenterIn[GameScene]", "2_RightTopIn[GameScene]", "4_CenterIn[GameScene]",
			"6_LeftBottomIn[GameScene]", "7_CenterBottomIn[GameScene]", "8_RightBottomIn[GameScene]");
		Register("6_Result", ResultScene, 6,
			"1_Top", "2_ResultScene", "2_TopRight", "3_CenterLeft", "3_CenterLeft_BG", "4_Center", "4_Center_BG", "5_CenterRight",
			"5_CenterRight_BG", "6_BottomLeft", "8_BottomRight");
		Register("7_Adventure", () => Manager<DAdvReadySceneMng>(), 7, "BottomItemSelectPanel", "CenterWeekRankingPanel", "TopInfoPanel");
		Register("8_DAdvScene", AdventureScene, 8,
			"2_MyCharOffset", "3_EnermyCharOffset", "Center_Offset", "GameAnchor", "MapAnchor", "StateAnchor", "DragBarLayout");
		Register("9_Room", () =>
		{
			HMainMenuSceneMng manager = Manager<HMainMenuSceneMng>(typeof(HUserBattleLobby1Scene), typeof(HUserBattleLobby2Scene),
				typeof(HCharSelScene), typeof(HMyRoomEquipScene), typeof(HMyRoomShopScene));
			manager.cSceneList = States;
			// The room list's page buttons find the manager by its name in the scene (HULJ_LRBtn).
			manager.gameObject.name = "Root_I";
		}, 9, "3_CenterAnchor");
		Register("10_GameRoom", () => GameRoom(typeof(HUserBattleLobbyScene), typeof(HCharSelScene), typeof(HMyRoomEquipScene),
			typeof(HMyRoomShopScene)), 10, "3_CenterAnchor");
		Register("11_AdventureLoading", () => Manager<DAdventureLoadingSceneMng>(), 11);
	}

	/// <summary>The boot scene: the managers that persist, then the first scene.</summary>
	public static void Boot()
	{
		new GameObject("2D Camera").AddComponent<Camera>();
		GameObject mng = new GameObject("Mng");
		mng.AddComponent<UserInfo>();
		mng.AddComponent<Mng>();
		foreach (Type type in new[] { typeof(HConfigMng), typeof(HEtcMng), typeof(HFBookMng), typeof(HPhotonMng), typeof(HPrefabMng),
			typeof(ServerFunction), typeof(JGameDataMng), typeof(JVersionMng), typeof(JUrlViewMng), typeof(JWeekRankMng), typeof(JAudioManager) })
		{
			GameObject go = new GameObject(type.Name);
			go.AddComponent(type);
			UnityEngine.Object.DontDestroyOnLoad(go);
		}
		UnityEngine.Object.DontDestroyOnLoad(mng);
		// the build's version, an inspector value, which the login sends
		GameObject.Find("JVersionMng").GetComponent<JVersionMng>().versioncode = "1.0";
		Application.LoadLevel("1_FacebookLogin");
	}

	static void Register(string name, Action build, int index, params string[] parents)
	{
		Engine.RegisterScene(name, () =>
		{
			GameObject main = new GameObject("Main Camera");
			main.tag = "MainCamera";
			main.AddComponent<Camera>();
			GameObject uiCamera = new GameObject("2D Camera");
			uiCamera.AddComponent<Camera>();
			uiCamera.AddComponent<UICamera>();
			foreach (string parent in PopupParents)
				new GameObject(parent).transform.parent = uiCamera.transform;
			foreach (string parent in parents)
				new GameObject(parent).transform.parent = uiCamera.transform;
			build();
		}, index);
	}

	/// <summary>
	/// Clicks the first live object that carries the named script (else one of that name that carries a script, as the room
	/// list's HULJ_LBtn and HULJ_RBtn) and has no collider turned off, waiting up to 300 frames for one and then a frame more,
	/// so that its Start has run, as it has before anything can be touched.
	/// </summary>
	public static bool Click(string script)
	{
		GameObject target = null;
		if (!Engine.RunUntil(() => (target = Find(script)) != null, 300))
			return false;
		Engine.Frame();
		// Its Start may have turned its collider off: the click goes to the next one that can take it.
		Engine.Click(Find(script) ?? target);
		return true;
	}

	static GameObject Find(string script)
	{
		GameObject named = null;
		foreach (MonoBehaviour behaviour in (MonoBehaviour[])UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)))
			if (behaviour.gameObject.active && (behaviour.collider == null || behaviour.collider.enabled))
			{
				if (behaviour.GetType().Name == script)
					return behaviour.gameObject;
				if (named == null && behaviour.gameObject.name == script)
					named = behaviour.gameObject;
			}
		return named;
	}

	static List<State> States;

	/// <summary>
	/// The lobby's managers: the menu with its screens, the notice marquee, and the back key's
	/// listener, under NGUI's UI root. A notice popup leaves by its exit clip, which JUrlExitBtn
	/// plays: the marquee's object does the clip's part, removing the popup as the clip ends.
	/// </summary>
	static void Lobby(params Type[] states)
	{
		new GameObject("JNoticeMng").AddComponent<JNoticeMng>().StartCoroutine(ClipRemoves("JUrlViewPopupExit", 0.5f));
		// The marquee's markers: the right and left ends of the notice bar across the screen's bottom.
		GameObject.Find("JNoticeStart").transform.localPosition = new Vector3(640f, -340f, 0f);
		GameObject.Find("JNoticeEnd").transform.localPosition = new Vector3(-640f, -340f, 0f);
		new GameObject("JAndBackBtn").AddComponent<JAndBackBtn>();
		Manager<HMainMenuSceneMng>(states).cSceneList = States;
		UIRoot();
	}

	/// <summary>
	/// NGUI's UIRoot makes a screen pixel 2 / Screen.height units (the marquee's speed is for it), and its UI camera shows
	/// them orthographically, so that a pixel of the UI is one of the screen.
	/// </summary>
	static void UIRoot()
	{
		Camera ui = GameObject.Find("2D Camera").camera;
		ui.transform.localScale = Vector3.one * (2f / Screen.height);
		ui.orthographic = true;
		ui.orthographicSize = 1f;
	}

	/// <summary>Each object whose Animation has played the clip is destroyed the clip's length after.</summary>
	static IEnumerator ClipRemoves(string clip, float length)
	{
		while (true)
		{
			Animation played = null;
			while ((played = Array.Find((Animation[])UnityEngine.Object.FindObjectsOfType(typeof(Animation)), a => a[clip] != null)) == null)
				yield return null;
			yield return new WaitForSeconds(length);
			UnityEngine.Object.Destroy(played.gameObject);
			yield return null;
		}
	}

	/// <summary>
	/// The game room: the menu with its screens, and the player's networked object (its RPCs), kept
	/// through the loading, battle and result scenes and back in the room, so it is made once a room.
	/// </summary>
	static void GameRoom(params Type[] states)
	{
		if (GameObject.Find("3_JPhotonViewMng") == null)
		{
			new GameObject("3_JPhotonViewMng").AddComponent<JMngDestroy>().LiveSceneLevel = new[] { 4, 5, 6, 10 };
			new GameObject("JCreatePhotonView").AddComponent<JCreatePhotonView>();
		}
		Manager<HMainMenuSceneMng>(states).cSceneList = States;
	}

	/// <summary>The scene's manager with its State components in enum order.</summary>
	static T Manager<T>(params Type[] states) where T : MonoBehaviour
	{
		GameObject go = new GameObject(typeof(T).Name);
		T manager = go.AddComponent<T>();
		States = new List<State>();
		foreach (Type state in states)
			States.Add((State)go.AddComponent(state));
		return manager;
	}
}
