// Does Unity's part for the battle scenes (4_Loading, 5_Game, 6_Result): their managers and the
// scene objects that the battle scripts find by name or by type.
// Animation events: these scenes move on by AnimationCtrlEvent methods that their animation clips
// call (JSceneAnimation plays JLoading_Battle or JLoading_UserBattle and JResultTotalBattleAni or
// JResultTotalUserBattleAni by game mode; the battle's "Start" banner ends by starting the first
// phase). The engine stand-in plays no clip and sends no event, so the object that carries the clip
// calls those event methods itself here, in the clip's order (ClipEvents); nothing else in the
// program calls them.
using System.Collections;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The map's size in pixels (one pixel a world unit) and the rows of its ground: a band with
	/// open air above and a void below, which is also what the collision reads above the map's top
	/// edge (the image repeats), up to where missiles leave the map. The left half stands LeftRise
	/// higher: on level ground the AI's aim would shoot left harder than right.
	/// </summary>
	public const int MapWidth = 1024, MapHeight = 1140, GroundFrom = 500, GroundTo = 660, LeftRise = 40;

	/// <summary>The VS loading: the manager, and the object that plays the loading clip.</summary>
	static void LoadingScene()
	{
		Manager<HLoadingSceneMng>(typeof(HLoadingScene)).cSceneList = States;
		Parents("1_Top", "3_CenterLeft_BG", "4_Center", "4_Center_BG", "5_CenterRight_BG", "6_BottomLeft", "8_BottomRight");
		AnimationCtrlEvent clip = SceneAnimation("JLoading");
		// JLoading_Battle: the frame, the two characters, then the battle.
		if (Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_BATTLE)
			clip.StartCoroutine(ClipEvents(clip, 0.2f, "LoadingBattleBasic", null, 0.5f, "LoadingBattle", null, 2f, "LoadingEndChageScene", "5_Game"));
		// JLoading_UserBattle: the frame, a card for each player of the room on its seat, then the
		// battle. Every client plays it, so each goes on to the battle by itself.
		else if (Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_USERBATTLE)
		{
			Parents("Offset_UserChar0", "Offset_UserChar1", "Offset_UserChar2", "Offset_UserChar3", "Offset_UserChar4", "Offset_UserChar5");
			clip.StartCoroutine(ClipEvents(clip, 0.2f, "LoadingUserBattleBasic", null, 0.5f, "LoadingUserBattle", null, 2f, "LoadingEndChageScene", "5_Game"));
		}
	}

	/// <summary>
	/// The battle: the map (SpawnMap loads it), the spawn areas, the Director with the battle's
	/// managers, the cameras and the sound players.
	/// </summary>
	static void GameScene()
	{
		HGameSceneMng manager = Manager<HGameSceneMng>(typeof(HGameScene));
		manager.cSceneList = States;

		// The map comes first: the Director's collision finds its image when it starts.
		new GameObject("Panel(3D)");
		GameObject spawnMap = new GameObject("SpawnMap");
		spawnMap.AddComponent<CCreateMap>();
		foreach (int size in new[] { 32, 58, 70, 82, 105 })
			new GameObject("CollisionImage" + size).AddComponent<MeshRenderer>().material.mainTexture = new Texture2D(size, size);

		// Four areas above the ground, two at each end, so that the AI always stands two areas
		// from the player, across the map. They are set before SpawnUnitPos wakes, as the
		// inspector's are.
		GameObject spawnPos = new GameObject("SpawnUnitPos");
		spawnPos.active = false;
		SpawnUnitPos spawn = spawnPos.AddComponent<SpawnUnitPos>();
		spawn.SpawnPos = new SpawnPos[4];
		float[] from = { 80f, 110f, 880f, 910f };
		for (int i = 0; i < spawn.SpawnPos.Length; i++)
			spawn.SpawnPos[i] = new SpawnPos { StartX = from[i], EndX = from[i] + 30f, StartY = MapHeight - GroundTo - (i < 2 ? LeftRise : 0) - 40 };
		spawnPos.active = true;

		// The turns, whose winning team the result's title reads: kept into 6_Result.
		GameObject turns = new GameObject("TurnManager");
		turns.AddComponent<TurnManager>();
		turns.AddComponent<JMngDestroy>().LiveSceneLevel = new[] { 5, 6 };
		GameObject director = new GameObject("Director");
		foreach (System.Type type in new[] { typeof(FindMyObject), typeof(CUnitMapCollision), typeof(CMapCollisionData), typeof(CMapBoomPos),
			typeof(MapLineColor), typeof(CAIPlayerManager), typeof(JGameTimer), typeof(JWindMng), typeof(CJAIMng),
			typeof(ItemManager), typeof(MatchMakingManager), typeof(CTouchManager), typeof(SuddenDeathMng) })
			director.AddComponent(type);
		// The battle's gravity, in the map's units (a pixel): a full shot crosses the map in about
		// three seconds. The wind's force a step, in proportion to it.
		Physics.gravity = new Vector3(0f, -400f, 0f);
		director.GetComponent<JWindMng>().StepWind = 6.5f;
		CJAIMng ai = director.GetComponent<CJAIMng>();
		for (int i = 0; i < ai.AI.Length; i++)
			ai.AI[i] = new CAIMode { AIMode = (E_J_AI)i, ErrorRange_Power = 6 - 2 * i, ErrorRange_Angle = 3 - i };
		// The heals (life and stamina) work on their user as soon as they are used.
		ItemManager items = director.GetComponent<ItemManager>();
		for (int i = 0; i < items.cItemActive.Length; i++)
		{
			bool heal = (ItemEnum)i == ItemEnum.HEAL || (ItemEnum)i == ItemEnum.STHEAL;
			items.cItemActive[i] = new Item { ItemName = (ItemEnum)i, SelfDirectApplyActive = heal, DirectApplyActive = heal };
		}

		// Sudden death's meteors start above the map, one over each eighth of it; each launcher
		// waits disabled until sudden death enables it.
		GameObject meteors = new GameObject("MeteorPos");
		meteors.active = false;
		for (int i = 0; i < 8; i++)
		{
			GameObject launcher = new GameObject("MeteorPos" + i);
			launcher.transform.parent = meteors.transform;
			CMeteorMissileCreate create = launcher.AddComponent<CMeteorMissileCreate>();
			create.StartPos = new Vector3(MapWidth / 8 * i, 300f, -1f);
			create.EndPos = new Vector3(MapWidth / 8 * (i + 1), 400f, -1f);
			create.MaxPower = create.MinPower = 0f;
			create.enabled = false;
		}
		meteors.active = true;

		GameObject main = GameObject.Find("Main Camera");
		Camera cam = main.GetComponent<Camera>();
		new GameObject("BackgroundCamera").AddComponent<Camera>();
		CCameraManager camMng = main.AddComponent<CCameraManager>();
		camMng.TargetScript = main.AddComponent<CCameraTarget>();
		camMng.MapCamera = camMng.MapBackCamera = camMng.MapFrontCamera = cam;
		// The camera looks at the map from in front of the characters (z -1), near enough that a
		// touch's ray reaches them; it stands over the ground's middle while it follows no one.
		camMng.CaemraFixPos = main.transform.position = new Vector3(512f, -460f, -600f);
		// NGUI's camera is orthographic, a unit a screen pixel, and reaches the panels in front of it.
		Camera ui = GameObject.Find("2D Camera").camera;
		ui.orthographic = true;
		ui.orthographicSize = Screen.height / 2f;
		ui.nearClipPlane = -10f;

		GameObject sound = new GameObject("GameSoundManager");
		for (int i = 0; i < 8; i++)
			new GameObject("Sound" + i).transform.parent = sound.transform;
		sound.AddComponent<GameSoundManager>();
		new GameObject("SoundBGM").AddComponent<AudioSource>().gameObject.AddComponent<JSetVolume>().type = E_J_AUDIO.E_J_AUDIO_BG;

		// The "Start" banner that GameStart shows ends its clip by starting the first phase and,
		// as the your-turn banner and a skill's cut-in banners do, by removing itself; the
		// hurry-up banner stays until the game is over, its clip starting a round of meteors each
		// time round.
		manager.StartCoroutine(BannerEvents("Center_Offset_GameScene(Start)(Clone)", 1.5f, "StartPhase"));
		foreach (string banner in new[] { "Start", "YourTurn" })
			manager.StartCoroutine(BannerEvents("Center_Offset_GameScene(" + banner + ")(Clone)", 1.5f, "DestroyThisPrefab"));
		foreach (string cutIn in new[] { "CutInBg", "lightning", "Char" })
			manager.StartCoroutine(BannerEvents("Center_Offset_GameScene(" + cutIn + ")(Clone)", 1.1f, "DestroyThisPrefab"));
		manager.StartCoroutine(BannerEvents("Center_Offset_GameScene(SuddenDeath)(Clone)", 5f, "SuddenPhase", true));
	}

	/// <summary>The result: the manager, and the object that plays the result clip.</summary>
	static void ResultScene()
	{
		Manager<HResultSceneMng>(typeof(HResultScene)).cSceneList = States;
		AnimationCtrlEvent clip = SceneAnimation("JResultTotal");
		// JResultTotalBattleAni: the panel, the rank points counting into the total, the coins,
		// the character's exp, the button back and the share button.
		if (Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_BATTLE)
			clip.StartCoroutine(ClipEvents(clip, 0.2f, "ResultSceneStyle", 0, 0.3f, "ResultSceneResultInfo", 30, 0.3f, "ResultSceneResultInfo", 31,
				0.3f, "ResultSceneResultInfo", 32, 0.3f, "ResultSceneCoinInfo", null, 0.3f, "ResultSceneCoinLabel", null, 0.3f, "ResultSceneCharInfo", null,
				0.3f, "ResultSceneAddExp", null, 0.3f, "ResultSceneConfirmBtn", null, 0.3f, "ResultSceneFaceBookBtn", null));
		// JResultTotalUserBattleAni: the panel with the MVP, the title, the grade, kills and damage
		// rows, the coins, the character's exp, and the button.
		else if (Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_USERBATTLE)
		{
			Parents("01_TopLeft_Offset(Loser)", "02_TopLeft_Offset(Winner)", "03_TopLeft_Offset(Result)");
			clip.StartCoroutine(ClipEvents(clip, 0.2f, "ResultSceneStyle", 1, 0.3f, "ResultSceneTitle", null,
				0.3f, "ResultSceneResultInfo", 8, 0.3f, "ResultSceneResultInfo", 9, 0.3f, "ResultSceneResultInfo", 10,
				0.3f, "ResultSceneResultInfo", 11, 0.3f, "ResultSceneResultInfo", 12, 0.3f, "ResultSceneResultInfo", 13,
				0.3f, "ResultSceneCoinInfo", null, 0.3f, "ResultSceneCoinLabel", null, 0.3f, "ResultSceneCharInfo", null,
				0.3f, "ResultSceneAddExp", null, 0.3f, "ResultSceneConfirmBtn", null));
		}
	}

	static void Parents(params string[] names)
	{
		Transform ui = GameObject.Find("2D Camera").transform;
		foreach (string name in names)
			new GameObject(name).transform.parent = ui;
	}

	/// <summary>The scene's animated object: JSceneAnimation picks the clip by game mode.</summary>
	static AnimationCtrlEvent SceneAnimation(string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = GameObject.Find("2D Camera").transform;
		go.AddComponent<Animation>();
		go.AddComponent<JSceneAnimation>();
		return go.AddComponent<AnimationCtrlEvent>();
	}

	/// <summary>
	/// A clip's events: triples of the wait before it (seconds), the method and its argument (null
	/// for none), sent to the clip's object as the clip would send them.
	/// </summary>
	static IEnumerator ClipEvents(Component clip, params object[] events)
	{
		for (int i = 0; i < events.Length; i += 3)
		{
			yield return new WaitForSeconds((float)events[i]);
			if (events[i + 2] == null)
				clip.SendMessage((string)events[i + 1]);
			else
				clip.SendMessage((string)events[i + 1], events[i + 2]);
		}
	}

	/// <summary>
	/// Each time a banner of that name appears, its clip's event comes after its length; a looping
	/// clip's comes again each time round while the banner stays.
	/// </summary>
	static IEnumerator BannerEvents(string banner, float length, string method, bool loop = false)
	{
		while (true)
		{
			GameObject shown = null;
			while ((shown = GameObject.Find(banner)) == null)
				yield return null;
			do
			{
				yield return new WaitForSeconds(length);
				if (shown != null)
					shown.SendMessage(method);
			} while (loop && shown != null);
			while (shown != null && GameObject.Find(banner) == shown)
				yield return null;
		}
	}
}
