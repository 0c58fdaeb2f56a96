/*
 * Tests the offline battle scene by building its objects by hand and driving them through the
 * game's own ServerFunction, TurnManager and key states, with Engine running frames between steps.
 * BuildBattle resets the world and lays out cameras, managers, a 200 x 100 map and the Director's
 * components; AddCharacter then adds characters, which must come after it because it uses
 * CAIPlayerManager.I and FindMyObject.I. BFires builds a three-character battle and fires B's
 * shot, returning the missile. The last two tests instead reach 5_Game from the lobby and play
 * against the AI the program sets up.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The offline battle (5_Game): the scene's objects as its scene file and prefabs lay them out,
	/// characters built like the Char_/CharAI_ prefabs, driven by the game's own methods.
	/// </summary>
	public class BattleTests
	{
		/// <summary>
		/// Each character's max and starting life, and also the missile's damage, so a Hit of Life
		/// kills at once.
		/// </summary>
		const int Life = 100;

		[Fact]
		public void TurnPassesToTheNextLivePlayerSkippingTheDead()
		{
			// A and C are blue, B and D red, standing at x 40 to 160; A, the first added, is
			// expected to hold the first turn.
			BuildBattle();
			GameObject a = AddCharacter("A", E_TEAMCOLOR.E_BLUE, E_WHO.E_ME, 40f);
			GameObject b = AddCharacter("B", E_TEAMCOLOR.E_RED, E_WHO.E_AI, 80f);
			GameObject c = AddCharacter("C", E_TEAMCOLOR.E_BLUE, E_WHO.E_AI, 120f);
			AddCharacter("D", E_TEAMCOLOR.E_RED, E_WHO.E_AI, 160f);
			Engine.RunFrames(2);
			Assert.Same(a, TurnManager.I.GetNowTurn());

			// A kills B; after the frames B is gone from the player list, so the turn change from
			// A skips B and lands on C. WinTeam stays E_MAX because red still has D alive.
			ServerFunction.I.Hit(Life, "A", "B");
			Engine.RunFrames(2);
			ServerFunction.I.ChangeTurn();

			Assert.Same(c, TurnManager.I.GetNowTurn());
			Assert.DoesNotContain(b, TurnManager.I.GetAllTeamPlayer());
			Assert.Equal(E_TEAMCOLOR.E_MAX, TurnManager.I.WinTeam);
		}

		[Fact]
		public void TurnHolderDyingPassesTheTurnAtOnce()
		{
			BuildBattle();
			// Here the turn holder A is the one killed, by B, and no ChangeTurn is called: the
			// death alone must pass the turn to B and leave the turn updating.
			GameObject a = AddCharacter("A", E_TEAMCOLOR.E_BLUE, E_WHO.E_AI, 40f);
			GameObject b = AddCharacter("B", E_TEAMCOLOR.E_RED, E_WHO.E_AI, 80f);
			AddCharacter("C", E_TEAMCOLOR.E_BLUE, E_WHO.E_ME, 120f);
			Engine.RunFrames(2);
			Assert.Same(a, TurnManager.I.GetNowTurn());

			ServerFunction.I.Hit(Life, "B", "A");
			Engine.RunFrames(2);

			Assert.Same(b, TurnManager.I.GetNowTurn());
			Assert.True(TurnManager.I.GetUpdateTurn());
		}

		[Fact]
		public void ShotDriftsWithTheWindAndHurtsTheCharacterItLandsOn()
		{
			// B fires straight up: with no wind the missile would come down on B about two seconds
			// later; the wind carries it 100 to the left, onto C.
			BFires(-4, 0f, -Physics.gravity.y / Time.deltaTime);

			// C stands 100 to the left of B (40 against 140), where the wind should carry the
			// shell; B keeping its full life shows the shell did not fall back on it.
			Assert.True(Engine.RunUntil(() => LifeOf(GameObject.Find("C")) < Life, 300));
			Assert.Equal(Life, LifeOf(GameObject.Find("B")));
		}

		[Fact]
		public void ShotStraightAtACharacterBurstsOnIt()
		{
			// B fires flat to the left, through C's middle: the shell bursts on C, not on B as it
			// leaves, nor on the ground far beyond C.
			CMissileMng missile = BFires(0, 90f, 1200f / Time.deltaTime);

			// Angle 90 with power 1200 per frame sends the shell flat to the left, from B at 140
			// through C at 40.
			Assert.True(Engine.RunUntil(() => LifeOf(GameObject.Find("C")) < Life, 60));
			Assert.Equal("C", missile.HitUnitName);
			// A character in a corner of the blast's square, outside its radius, takes nothing.
			float radius = missile.fDamageRadius;
			// An offset of (0.8r, 0.8r) is about 1.13r from the centre, so it lies past the radius
			// and must take 0 damage.
			Assert.Equal(0, missile.Damage(Vector3.zero, new Vector3(0.8f * radius, 0.8f * radius, 0f), radius));
		}

		[Fact]
		public void LastOfATeamDyingEndsTheGameWithTheOtherTeamWinning()
		{
			// One character per team, so killing B leaves only blue standing: blue wins and the
			// turns stop updating.
			BuildBattle();
			AddCharacter("A", E_TEAMCOLOR.E_BLUE, E_WHO.E_ME, 40f);
			AddCharacter("B", E_TEAMCOLOR.E_RED, E_WHO.E_AI, 140f);
			Engine.RunFrames(2);

			ServerFunction.I.Hit(Life, "A", "B");
			Engine.RunFrames(2);

			Assert.Equal(E_TEAMCOLOR.E_BLUE, TurnManager.I.WinTeam);
			Assert.False(TurnManager.I.GetUpdateTurn());
		}

		/// <summary>
		/// The player A at 190 and the AI's B at 140 and C at 40; in B's turn, in the wind given, B
		/// aims and fires as CAIControlManager does it, at the angle and power given. Returns B's missile.
		/// </summary>
		static CMissileMng BFires(int wind, float angle, float distance)
		{
			// A is the blue player at 190; B and C are red AIs at 140 and 40, so C is on B's own
			// team.
			BuildBattle();
			AddCharacter("A", E_TEAMCOLOR.E_BLUE, E_WHO.E_ME, 190f);
			GameObject b = AddCharacter("B", E_TEAMCOLOR.E_RED, E_WHO.E_AI, 140f);
			AddCharacter("C", E_TEAMCOLOR.E_RED, E_WHO.E_AI, 40f);
			Engine.RunFrames(2);
			// Moves the first turn from A to B before the wind is set.
			ServerFunction.I.ChangeTurn();
			ServerFunction.I.Wind(wind);
			CMotionMng shooter = b.GetComponentInChildren<CMotionMng>();
			// A frame with the aim key held puts B in its aim state; the CMotionAim is then given
			// the angle and distance, and releasing the key on the next frame fires the missile
			// found as B_Missile0.
			shooter.pnKeyStates[(int)E_CHAR_KEY_STATE.E_CH_KEY_AIM] = 1;
			Engine.Frame();
			CMotionAim aim = b.GetComponentInChildren<CMotionAim>();
			aim.fAngle = angle;
			aim.fDistance = distance;
			shooter.pnKeyStates[(int)E_CHAR_KEY_STATE.E_CH_KEY_AIM] = 0;
			Engine.Frame();
			return GameObject.Find("B_Missile0").GetComponent<CMissileMng>();
		}

		static int LifeOf(GameObject character)
		{
			// Life is kept in the CCharRoot of the MotionState child, not on the root.
			return character.GetComponentInChildren<CMotionMng>().cCharRoot.nLife;
		}

		// The scene's own objects. The map image is 200 x 100 pixels with ground in its lowest 40
		// rows, so the ground's top is at world y -60.
		static void BuildBattle()
		{
			// Clears the world, so each battle starts without the previous test's objects.
			Engine.Reset();
			new GameObject("2D Camera").AddComponent<Camera>();
			GameObject main = new GameObject("Main Camera");
			main.tag = "MainCamera";
			Camera cam = main.AddComponent<Camera>();
			new GameObject("BackgroundCamera").AddComponent<Camera>();
			CCameraManager camMng = main.AddComponent<CCameraManager>();
			camMng.TargetScript = main.AddComponent<CCameraTarget>();
			// The one main camera stands in for all three map cameras.
			camMng.MapCamera = camMng.MapBackCamera = camMng.MapFrontCamera = cam;

			GameObject mng = new GameObject("Mng");
			mng.AddComponent<UserInfo>().cRoomInfo = new UserRoomInfo();
			mng.AddComponent<Mng>();
			GameObject etc = new GameObject("HEtcMng");
			etc.AddComponent<HEtcMng>();
			etc.AddComponent<HPrefabMng>();
			etc.AddComponent<ServerFunction>();
			GameObject sound = new GameObject("GameSoundManager");
			// The eight Sound children exist before GameSoundManager is added.
			for (int i = 0; i < 8; i++)
				new GameObject("Sound" + i).transform.parent = sound.transform;
			sound.AddComponent<GameSoundManager>();
			new GameObject("SoundBGM");

			// Rows 0 to 39 are painted white as the ground; the remaining 60 rows stay empty as
			// the sky.
			Texture2D map = new Texture2D(200, 100);
			for (int y = 0; y < 40; y++)
				for (int x = 0; x < 200; x++)
					map.SetPixel(x, y, Color.white);
			GameObject mapImg = new GameObject("MapImg");
			mapImg.AddComponent<MeshRenderer>().material.mainTexture = map;
			mapImg.AddComponent<CPlaneModify>();
			// Blank square textures at the sizes listed, one per collision image.
			foreach (int size in new int[] { 32, 58, 70, 82, 105 })
				new GameObject("CollisionImage" + size).AddComponent<MeshRenderer>().material.mainTexture = new Texture2D(size, size);

			GameObject director = new GameObject("Director");
			director.AddComponent<FindMyObject>();
			director.AddComponent<CUnitMapCollision>();
			director.AddComponent<CMapCollisionData>();
			director.AddComponent<CMapBoomPos>();
			director.AddComponent<MapLineColor>();
			director.AddComponent<CAIPlayerManager>();
			director.AddComponent<JGameTimer>();
			director.AddComponent<JWindMng>();
			director.AddComponent<TurnManager>();
			ItemManager items = director.AddComponent<ItemManager>();
			// One Item per ItemEnum value, each at the index equal to its value.
			for (int i = 0; i < items.cItemActive.Length; i++)
				items.cItemActive[i] = new Item { ItemName = (ItemEnum)i };

			GameObject scene = new GameObject("GameScene");
			HGameScene gameScene = scene.AddComponent<HGameScene>();
			// The game scene is the manager's only state.
			scene.AddComponent<HGameSceneMng>().cSceneList = new System.Collections.Generic.List<State> { gameScene };
		}

		// A character as the Char_<n> / CharAI_<n> prefabs make it, standing on the ground at x.
		static GameObject AddCharacter(string name, E_TEAMCOLOR team, E_WHO who, float x)
		{
			GameObject root = new GameObject(name);
			// y -50 puts the character ten above the ground's top at -60.
			root.transform.position = new Vector3(x, -50f, -1f);
			UserInfo info = root.AddComponent<UserInfo>();
			info.eWho = who;
			info.eTeamColor = team;
			info.sNickName = name;
			info.cRoomInfo = new UserRoomInfo();
			// AI characters are registered with CAIPlayerManager; the player gets ItemCharManager
			// instead.
			if (who == E_WHO.E_AI)
			{
				root.AddComponent<ItemAIManager>();
				CAIPlayerManager.I.AddAIPlayer(root);
			}
			else
				root.AddComponent<ItemCharManager>();

			Child(root, "Img").AddComponent<CSpriteControl>();
			Child(root, "AimCollision").AddComponent<BoxCollider>();
			GameObject ui = Child(root, "CharUI");
			Child(ui, "IDLabelBack");
			ui.AddComponent<DamageCreateUI>().DamageUIText = DamageTextPrefab();
			GameObject effect = Child(root, "ItemEffect");
			CItemStartEffect itemEffect = effect.AddComponent<CItemStartEffect>();
			itemEffect.StateEvent = Child(effect, "StateEvent");
			itemEffect.UseItemKind = new Item { ItemName = ItemEnum.NULL };

			GameObject motion = Child(root, "MotionState");
			motion.tag = "Character";
			// The 40 x 40 box is what shells and blasts strike; the Character tag marks it.
			motion.AddComponent<BoxCollider>().size = new Vector3(40f, 40f, 10f);
			CMotionMng cMng = motion.AddComponent<CMotionMng>();
			// Every character shares the one missile prefab that MissilePrefab returns.
			cMng.cCharRoot = new CCharRoot
			{
				nMaxLife = Life, nLife = Life, fRadius = 20f, fSpeed = 30f, fJump = 60f, fDistancePower = 1f, fPowerBasic = 0f,
				GaugeBar = new StateGaugeBar(), Missile = new MissileRoot { Missile1Game = MissilePrefab() },
			};
			motion.AddComponent<CMotionAim>();
			motion.AddComponent<CMotionJump>();
			motion.AddComponent<CMotionFall>();
			motion.AddComponent<CMotionShot>();
			motion.AddComponent<CMotionDie>();
			motion.AddComponent<CMotionDamage>();

			// Only the player's character is registered with FindMyObject.
			if (who == E_WHO.E_ME)
				FindMyObject.I.SetObejct(root);
			return root;
		}

		// The ordinary missile prefab: flight, event and boom states, a 70-pixel crater, 100 damage.
		static GameObject MissilePrefab()
		{
			GameObject missile = Resources.Load("5_Game/1_Prefabs/Missile/Missile1") as GameObject;
			// The loaded prefab is the same object on later calls, so a CMissileMng already on it
			// means it was built; without this check its components would be added again for every
			// character.
			if (missile.GetComponent<CMissileMng>() != null)
				return missile;
			missile.AddComponent<Rigidbody>();
			missile.AddComponent<SphereCollider>().isTrigger = true;
			CMissileMng mng = missile.AddComponent<CMissileMng>();
			mng.pcStates[0] = missile.AddComponent<CMissileWing>();
			mng.pcStates[1] = missile.AddComponent<CMissileEvent>();
			mng.pcStates[2] = missile.AddComponent<CMissileBoom>();
			mng.fDamage = Life;
			mng.ExplosionGame = Resources.Load("5_Game/1_Prefabs/Explosion/Explosion1") as GameObject;
			// NextTurn is added to the explosion only if missing, for the same reason.
			if (mng.ExplosionGame.GetComponent<NextTurn>() == null)
				mng.ExplosionGame.AddComponent<NextTurn>();
			GameObject img = new GameObject("Img");
			img.AddComponent<NcBillboard>();
			img.transform.parent = missile.transform;
			return missile;
		}

		// The floating damage number: a label the DamageUI script fills.
		static GameObject DamageTextPrefab()
		{
			GameObject text = Resources.Load("5_Game/1_Prefabs/UI/DamageUI") as GameObject;
			// UILabel likewise is added only once to the loaded prefab.
			if (text.GetComponent<UILabel>() == null)
				text.AddComponent<UILabel>();
			return text;
		}

		static GameObject Child(GameObject parent, string name)
		{
			GameObject child = new GameObject(name);
			child.transform.parent = parent.transform;
			child.transform.localPosition = Vector3.zero;
			return child;
		}

		[Fact]
		public void PlayerDyingFirstInItsTurnEndsTheAIBattleWithTheAIWinning()
		{
			World.ToLobby("610021");
			Mng.I.MeUserInfo.UserTable.Ai.character = 1100;
			Mng.I.MeUserInfo.GameMode = E_J_GAMEMODE.E_J_GAMEMODE_BATTLE;
			Application.LoadLevel("5_Game");
			Assert.True(Engine.RunUntil(() => TurnManager.I != null && TurnManager.I.GetUpdateTurn() && TurnManager.I.GetNowTurn() == FindMyObject.I.MeObject, 600));
			// The one player in the turn list that is not the player's own object is the AI.
			GameObject ai = TurnManager.I.GetAllTeamPlayer().Find(player => player != FindMyObject.I.MeObject);

			// The AI hits the player for all of the player's current life, during the player's
			// turn.
			ServerFunction.I.Hit(FindMyObject.I.MotionMng.cCharRoot.nLife, ai.name, FindMyObject.I.MeObject.name);
			Assert.True(Engine.RunUntil(() => TurnManager.I.WinTeam != E_TEAMCOLOR.E_MAX, 60));

			Assert.Equal(ai.GetComponent<UserInfo>().eTeamColor, TurnManager.I.WinTeam);
			Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "6_Result", 3000));
			// The round must also reach the result with no log line naming CAIControlManager.
			Assert.DoesNotContain(Engine.LogLines, line => line.Contains("CAIControlManager"));
		}

		[Fact]
		public void SelensShotFliesAsTwoCrossMissilesThatBothBurst()
		{
			// The first visit creates the account; character 1200 is then added and chosen on the
			// server, and the second visit loads the lobby with it.
			World.ToLobby("610022");
			GameServer.Account account = World.Server.FindByFbId("610022");
			account.AddCharacter(1200);
			account.Character = 1200;
			World.ToLobby("610022");
			Mng.I.MeUserInfo.UserTable.Ai.character = 1100;
			Mng.I.MeUserInfo.GameMode = E_J_GAMEMODE.E_J_GAMEMODE_BATTLE;
			Application.LoadLevel("5_Game");
			Assert.True(Engine.RunUntil(() => TurnManager.I != null && TurnManager.I.GetUpdateTurn() && TurnManager.I.GetNowTurn() == FindMyObject.I.MeObject, 600));
			Engine.RunFrames(30);
			Vector3 at = Program.OnScreen(FindMyObject.I.MeObject);

			Program.Drag(at, at + new Vector3(-200f, -100f, 0f), 10);

			// The one drag must make two missiles, _Missile0 and _Missile1, each carrying
			// CrossMissile.
			GameObject[] bolts = { GameObject.Find(FindMyObject.I.MeObject.name + "_Missile0"), GameObject.Find(FindMyObject.I.MeObject.name + "_Missile1") };
			Assert.All(bolts, bolt => Assert.NotNull(bolt.GetComponent<CrossMissile>()));
			// NextTurn objects are collected into a set over the frames, so each burst counts once
			// however many frames it lasts; the wait ends when both bolts are destroyed, and it
			// must have seen exactly two.
			System.Collections.Generic.HashSet<Object> bursts = new System.Collections.Generic.HashSet<Object>();
			Assert.True(Engine.RunUntil(() =>
			{
				foreach (Object burst in Object.FindObjectsOfType(typeof(NextTurn)))
					bursts.Add(burst);
				return bolts[0] == null && bolts[1] == null;
			}, 600));
			Assert.Equal(2, bursts.Count);
		}
	}
}
