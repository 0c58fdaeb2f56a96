// Does Unity's part for the battle's prefabs (4_Loading, 5_Game, 6_Result): the characters, maps,
// missiles and screens that the battle scripts load, with the children, scripts and inspector
// values that the scripts read.
using System;
using UnityEngine;

public static partial class Prefabs
{
	static partial void RegisterBattlePrefabs()
	{
		// The loading's map panel: in an AI battle it draws the battle's map.
		Resources.RegisterPrefab("JCommon_Top_Offset(MapInfo)", prefab =>
		{
			JSetMap map = prefab.AddComponent<JSetMap>();
			map.MapLabel = Child(prefab, "MapLabel", typeof(UILabel), typeof(HSetLabel)).GetComponent<HSetLabel>();
			map.MapLabel.eTextKind = E_H_MULTILANGUAGE_KIND.E_MAP;
			map.MapSprite = Child(prefab, "MapSprite", typeof(UISprite)).GetComponent<UISprite>();
		});

		// The user battle's loading: a card for each player of the room (JInfoLD fills it from the
		// player's properties), on the left for even seats and on the right for odd ones.
		foreach (string side in new[] { "L", "R" })
		{
			Resources.RegisterPrefab("JUserBattle_Center_Offset(UserChar" + side + ")", prefab =>
			{
				JInfoLD info = prefab.AddComponent<JInfoLD>();
				info.InfoChar = Child(prefab, "InfoChar", typeof(JInfoCharLD)).GetComponent<JInfoCharLD>();
				info.InfoChar.charSprite = Child(info.InfoChar.gameObject, "CharSprite", typeof(UISprite)).GetComponent<UISprite>();
				info.NickLabel = Child(prefab, "NickLabel", typeof(UILabel)).GetComponent<UILabel>();
				info.LevelLabel = Child(prefab, "LevelLabel", typeof(UILabel)).GetComponent<UILabel>();
				info.AttackLabel = Child(prefab, "AttackLabel", typeof(UILabel)).GetComponent<UILabel>();
				info.DefenceLabel = Child(prefab, "DefenceLabel", typeof(UILabel)).GetComponent<UILabel>();
				info.RangeLabel = Child(prefab, "RangeLabel", typeof(UILabel)).GetComponent<UILabel>();
				info.StaminaLabel = Child(prefab, "StaminaLabel", typeof(UILabel)).GetComponent<UILabel>();
			});
		}

		// The maps (CCreateMap): the image whose opaque pixels are ground, and the background.
		for (int n = 0; n < 6; n++)
		{
			Resources.RegisterPrefab("GameMap_" + n, prefab =>
			{
				GameObject img = Resources.AddPrefabChild(prefab, "MapImg");
				img.AddComponent<MeshRenderer>().material.mainTexture = Ground();
				img.AddComponent<CPlaneModify>();
			});
			Resources.RegisterPrefab("GameMapBg_" + n, prefab =>
			{
				prefab.AddComponent<MapBgColorTint>();
				Child(prefab, "Bg", typeof(UISprite));
			});
		}

		// The characters: the player's Char_<n> and the AI's CharAI_<n>, for every character and skin.
		foreach (int character in Enum.GetValues(typeof(ECharNum)))
		{
			for (int skin = 0; skin < 10; skin++)
			{
				Resources.RegisterPrefab("Char_" + (character + skin), prefab => Character(prefab, false, character));
				Resources.RegisterPrefab("CharAI_" + (character + skin), prefab => Character(prefab, true, character));
			}
		}
		Resources.RegisterPrefab("DamageUI", prefab => prefab.AddComponent<UILabel>());
		// The explosion ends with its clip (DAutoDestroy), which passes the turn (NextTurn).
		Resources.RegisterPrefab("Explosion1", prefab =>
		{
			prefab.AddComponent<Animation>();
			prefab.AddComponent<DAutoDestroy>();
			prefab.AddComponent<NextTurn>();
		});
		foreach (string missile in new[] { "Missile1", "Missile2", "Missile_Power", "Missile_Scale", "Missile_Ice", "Missile_Posion" })
			Resources.RegisterPrefab(missile, Missile);
		// Selen's bolts also swing from side to side (CrossMissile), each the way her shot sets.
		foreach (string missile in new[] { "Missile1_Selen", "Missile2_Selen" })
			Resources.RegisterPrefab(missile, prefab => { Missile(prefab); prefab.AddComponent<CrossMissile>(); });
		// The aim marker: its gauge fills with the drag's power.
		Resources.RegisterPrefab("AimMarker", prefab => Child(prefab, "AimGauge", typeof(UIFilledSprite)));
		// Sudden death's meteor: it flies and bursts, and its explosion passes no turn.
		Resources.RegisterPrefab("Missile_Meteor", prefab =>
		{
			prefab.AddComponent<Rigidbody>();
			Shell(prefab);
			CMeteorMissileMng mng = prefab.AddComponent<CMeteorMissileMng>();
			mng.pcStates[0] = prefab.AddComponent<CMeteorMissileWing>();
			mng.pcStates[1] = prefab.AddComponent<CMeteorMissileBoom>();
			mng.fDamage = 800;
			mng.ExplosionGame = Resources.Load("5_Game/1_Prefabs/Explosion/Explosion_Meteor") as GameObject;
		});
		Resources.RegisterPrefab("Explosion_Meteor", prefab => { prefab.AddComponent<Animation>(); prefab.AddComponent<DAutoDestroy>(); });

		// The battle screen's panels, laid out in screen pixels from the screen's middle: the turn
		// time; the move buttons (left and right halves of one) with the move gauge; the jump
		// button; the skills mounted in the three slots and the special button; the exit button
		// and the life bars of the player and the AI. Online the "(UB)" panels come instead, the
		// own life bar there being JHPSliderUB. The turn panel also has the skip button.
		Resources.RegisterPrefab("TopCenterIn_Offset_GameScene(Time_Turn_Zoom)", prefab =>
		{
			Child(prefab, "TimeNumber", typeof(UILabel), typeof(PrintTime));
			Button(prefab, "SkipBtn", 120f, 310f, 100f, 60f, typeof(SkipBtn));
		});
		foreach (string ub in new[] { "", "(UB)" })
		{
			Resources.RegisterPrefab("LeftBottom_Offset_GameScene(MoveLR)" + ub, prefab =>
			{
				UIShow show = prefab.AddComponent<UIShow>();
				show.HideName = show.AlphaName = new string[0];
				Button(prefab, "MoveButton", -480f, -260f, 240f, 120f, typeof(MoveButton));
				Child(prefab, "MoveGauge", typeof(UIFilledSprite), typeof(StateGauge));
			});
			Resources.RegisterPrefab("RightBottom_Offset_GameScene(Jump)" + ub, prefab => Button(prefab, "JumpBtn", 540f, -260f, 120f, 120f));
			Resources.RegisterPrefab("LeftTop_Offset_GameScene(Info)" + ub, prefab =>
			{
				Button(prefab, "ExitBtn", -590f, 310f, 80f, 80f, typeof(ExitBtn));
				if (ub == "")
					Sprite(prefab, "HPBar", typeof(JHPSlider)).GetComponent<JHPSlider>().who = "Me";
				else
					Sprite(prefab, "HPBar", typeof(JHPSliderUB));
			});
		}
		Resources.RegisterPrefab("CenterBottom_Offset_GameScene(Item)", prefab =>
		{
			for (int slot = 1; slot <= 3; slot++)
			{
				ItemBtn item = Button(prefab, "ItemBtn" + slot, -240f + 120f * slot, -280f, 100f, 100f, typeof(ItemBtn)).GetComponent<ItemBtn>();
				item.nSlot = slot;
				item.ItemSprite = Sprite(item.gameObject, "ItemSprite");
			}
			Child(prefab, "Special2Btn", typeof(Special2Btn), typeof(BoxCollider));
		});
		Resources.RegisterPrefab("RightTop_Offset_GameScene(Info)", prefab => Sprite(prefab, "HPBar", typeof(JHPSlider)).GetComponent<JHPSlider>().who = "Other");
		// The banners whose clips send events: the start banner's and the your-turn and skill cut-in
		// banners' (which end by removing themselves); the hurry-up banner starts sudden death, whose
		// meteors fall while its apply banner's clip plays (DAutoDestroy).
		foreach (string banner in new[] { "Start", "YourTurn", "CutInBg", "lightning" })
			Resources.RegisterPrefab("Center_Offset_GameScene(" + banner + ")", prefab => { prefab.AddComponent<Animation>(); prefab.AddComponent<AnimationCtrlEvent>(); });
		Resources.RegisterPrefab("Center_Offset_GameScene(SuddenDeath)", prefab =>
		{
			prefab.AddComponent<Animation>();
			prefab.AddComponent<AnimationCtrlEvent>();
			prefab.AddComponent<SuddenDeathActive>();
		});
		Resources.RegisterPrefab("Center_Offset_GameScene(SuddenApply)", prefab =>
		{
			prefab.AddComponent<Animation>();
			prefab.AddComponent<DAutoDestroy>();
			prefab.AddComponent<SuddenDeathApply>();
		});
		Resources.RegisterPrefab("Center_Offset_GameScene(Char)", prefab =>
		{
			prefab.AddComponent<Animation>();
			prefab.AddComponent<AnimationCtrlEvent>();
			Child(prefab, "Char", typeof(UISprite));
		});

		// The result screen's panels and labels.
		Resources.RegisterPrefab("JCenterLeft_Offset(ResultInfo_Style4)", prefab =>
		{
			Child(prefab, "01_Offset_Coin");
			Child(prefab, "02_Offset_Point");
			Child(prefab, "03_Offset_TotalPoint");
		});
		// The user battle's result: the rows of the grade, kills and damage, and the MVP.
		Resources.RegisterPrefab("JCenterLeft_Offset(ResultInfo_Style1)", prefab =>
		{
			foreach (string row in new[] { "00_Offset_GameRank", "00_Offset_GameRankNum", "01_Offset_Kill", "01_Offset_KillNum", "02_Offset_Damage", "02_Offset_DamageNum" })
				Child(prefab, row);
		});
		Resources.RegisterPrefab("JCenterLeft_Offset(GameRankNum)", prefab =>
			prefab.AddComponent<JGameRanking>().sprite = Child(prefab, "GradeSprite", typeof(UISprite)).GetComponent<UISprite>());
		Resources.RegisterPrefab("JCenterLeft_Offset(KillNum)", prefab =>
			prefab.AddComponent<JUBKillNum>().KillNum = Child(prefab, "KillNum", typeof(UISprite)).GetComponent<UISprite>());
		Resources.RegisterPrefab("JCenterLeft_Offset(DamageNum)", prefab =>
		{
			JUBTotalDamage damage = prefab.AddComponent<JUBTotalDamage>();
			damage.Damage1000 = Child(prefab, "Damage1000", typeof(UISprite)).GetComponent<UISprite>();
			damage.Damage100 = Child(prefab, "Damage100", typeof(UISprite)).GetComponent<UISprite>();
			damage.Damage10 = Child(prefab, "Damage10", typeof(UISprite)).GetComponent<UISprite>();
			damage.Damage1 = Child(prefab, "Damage1", typeof(UISprite)).GetComponent<UISprite>();
		});
		Resources.RegisterPrefab("JBottomLeft_Offset(MVP)", prefab =>
		{
			JMvpInfo mvp = Child(prefab, "MvpInfo", typeof(JMvpInfo)).GetComponent<JMvpInfo>();
			mvp.CharName = Child(mvp.gameObject, "CharNameLabel", typeof(UILabel), typeof(HSetLabel)).GetComponent<HSetLabel>();
			mvp.CharName.eTextKind = E_H_MULTILANGUAGE_KIND.E_CHARACTER;
			mvp.NickLabel = Child(mvp.gameObject, "NickLabel", typeof(UILabel)).GetComponent<UILabel>();
			mvp.LevelLabel = Child(mvp.gameObject, "LevelLabel", typeof(UILabel)).GetComponent<UILabel>();
			mvp.RankSprite = Child(mvp.gameObject, "RankSprite", typeof(UISprite)).GetComponent<UISprite>();
			JMvpChar mvpChar = Child(prefab, "MvpChar", typeof(JMvpChar)).GetComponent<JMvpChar>();
			mvpChar.charSprite = Child(mvpChar.gameObject, "CharSprite", typeof(UISprite)).GetComponent<UISprite>();
		});
		Resources.RegisterPrefab("JCenterLeft_Offset(RankPoint)", prefab => Child(prefab, "GetPointLabel", typeof(UILabel), typeof(JRankPoint)));
		Resources.RegisterPrefab("JCenterLeft_Offset(TotalRank)", prefab => Child(prefab, "TotalRankLabel", typeof(UILabel), typeof(JTotalRankPoint)));
		Resources.RegisterPrefab("JBottomRight_Offset(CoinInfo)", prefab => Child(prefab, "Offset_CoinLabel"));
		Resources.RegisterPrefab("JBottomRight_Offset(CoinLabel)", prefab => { prefab.AddComponent<UILabel>(); prefab.AddComponent<DCoinLabel>(); });
		Resources.RegisterPrefab("JBottomRight_Offset(CharInfo)", prefab =>
		{
			Child(prefab, "ExpLabel", typeof(UILabel));
			Child(prefab, "LevelLabel", typeof(UILabel));
			Child(prefab, "Offset_AddLabel");
			prefab.AddComponent<DBottomRight_CharInfo>();
			// The exp bar: the exp before the battle, and over it the exp gained filling up.
			JExpBar bar = Child(prefab, "ExpBar", typeof(JExpBar)).GetComponent<JExpBar>();
			bar.BeforeBar = Sprite(bar.gameObject, "BeforeBar");
			bar.AddBar = Sprite(bar.gameObject, "AddBar");
		});
		Resources.RegisterPrefab("JBottomRight_Offset(AddExp)", prefab => { prefab.AddComponent<UILabel>(); prefab.AddComponent<DBottomRight_AddExp>(); });
		Resources.RegisterPrefab("JTopRight_Offset(FacebookButton)", prefab =>
		{
			HFacebookUploadBtn share = Child(prefab, "FacebookBtn", typeof(HFacebookUploadBtn), typeof(BoxCollider)).GetComponent<HFacebookUploadBtn>();
			share.Sprite = Sprite(share.gameObject, "Background");
			share.Label = Label(share.gameObject, "Label");
		});
		Resources.RegisterPrefab("JBottomRight_Offset(Button)", prefab =>
		{
			JResultConfirmBtn confirm = Child(prefab, "ConfirmBtn", typeof(JResultConfirmBtn), typeof(BoxCollider)).GetComponent<JResultConfirmBtn>();
			confirm.SceneName = "3_Lobby";
			confirm.LobbyMode = E_H_3_LOBBYSCENE.E_HMAINMENUSCENE;
		});

		// The VS loading's fighters: this player on the left, the AI on the right, each with its
		// info (nick, level, character name, rank), its character's big image and its small one.
		Resources.RegisterPrefab("JCommon_BottomLeft_Offset(CharInfo)", prefab => FighterInfo(prefab.AddComponent<JSetMyInfo>()));
		Resources.RegisterPrefab("JCommon_BottomRight_Offset(CharInfo)", prefab =>
			FighterInfo(prefab.AddComponent<JSetOtherInfo>()).who = E_J_SETINFOWHO.E_J_SETINFOWHO_AI);
		foreach (string side in new[] { "Left", "Right" })
		{
			E_J_SETINFOWHO who = side == "Left" ? E_J_SETINFOWHO.E_J_SETINFOWHO_ME : E_J_SETINFOWHO.E_J_SETINFOWHO_AI;
			Resources.RegisterPrefab("JCommon_Center" + side + "_Offset(Char)", prefab => prefab.AddComponent<JSelectBigChar>().who = who);
			Resources.RegisterPrefab("JCommon_Center" + side + "_Offset(MiniChar)", prefab =>
			{
				JSelectChar mini = prefab.AddComponent<JSelectChar>();
				mini.who = who;
				mini.charObj = Sprite(prefab, "CharSprite").gameObject;
			});
		}
		// The result's popups that the exp bar opens: the level-up, whose OK goes on to the rank-up
		// or the missions; the rank-up, whose OK goes on to the missions completed; and a completed
		// mission, one at a time, with the button to the next.
		Resources.RegisterPrefab("DCenter_Offset(LevelUp_Popup)", prefab => Child(prefab, "OkBtn", typeof(DLevelUpPopUpOkBtn), typeof(BoxCollider)));
		Resources.RegisterPrefab("DCenter_Offset(Rank_Popup)", prefab => Child(prefab, "OkBtn", typeof(JRankUpPopUpOkBtn), typeof(BoxCollider)));
		Resources.RegisterPrefab("JCenter_Offset(MissionComplete)", prefab =>
		{
			prefab.AddComponent<JCreateMissionComplete>();
			Child(prefab, "MissionInfoOffset");
			Child(prefab, "OkBtn", typeof(JMissionCompletePopUpOkBtn), typeof(BoxCollider));
		});
	}

	/// <summary>A fighter's info on the loading: the labels and sprites that JSetMyInfo or JSetOtherInfo fill.</summary>
	static T FighterInfo<T>(T info) where T : MonoBehaviour
	{
		Widgets(info);
		HSetLabel charName = Label(info.gameObject, "CharName", typeof(HSetLabel)).GetComponent<HSetLabel>();
		charName.eTextKind = E_H_MULTILANGUAGE_KIND.E_CHARACTER;
		typeof(T).GetField("CharName").SetValue(info, charName);
		return info;
	}

	/// <summary>
	/// A character: its info (the player's also its network view), its item rules, the sprite, the
	/// aim and hit colliders, the name bar with the damage numbers, the item effects, and the motions
	/// with the battle values and the missiles of its character (Selen's own); the AI's motions are driven by its AI.
	/// </summary>
	static void Character(GameObject prefab, bool ai, int character)
	{
		prefab.AddComponent<UserInfo>().fSpeed = 30f;
		// The player's character is also spawned online (PhotonNetwork.Instantiate): its view ties
		// it to its player, whose properties its info reads.
		if (!ai)
		{
			prefab.AddComponent<PhotonView>();
			prefab.AddComponent<JSetPhotonView>();
			prefab.AddComponent<JMngDestroy>().LiveSceneLevel = new[] { 5 };
		}
		prefab.AddComponent(ai ? typeof(ItemAIManager) : typeof(ItemCharManager));
		CSpriteControl sprite = Child(prefab, "Img", typeof(MeshRenderer), typeof(CSpriteControl)).GetComponent<CSpriteControl>();
		foreach (string loop in new[] { "stand", "walk", "aim", "sp_aim" })
			sprite.SpriteList.Add(new CSetSprite { Motion = loop, Time = 0.5f });
		foreach (string once in new[] { "shot", "sp_shot", "hit", "jumpup", "jumpdown", "die" })
			sprite.SpriteList.Add(new CSetSprite { Motion = once, Time = 0.5f, Loop = 0 });
		// The box a touch starts the aim on: the character's size.
		Child(prefab, "AimCollision", typeof(BoxCollider)).transform.localScale = new Vector3(40f, 40f, 10f);
		GameObject ui = Child(prefab, "CharUI", typeof(DamageCreateUI));
		// Over the head, on its back sprite, the nick (IDLabel), the arrow of the turn's owner, and
		// the player's aim circle and hint.
		GameObject back = Child(ui, "IDLabelBack", typeof(UISprite));
		IDLabel nick = Label(back, "IDLabel", typeof(IDLabel)).GetComponent<IDLabel>();
		nick.CharInfo = prefab.GetComponent<UserInfo>();
		nick.IDBack = back.GetComponent<UISprite>();
		MyTurnUI turn = Child(back, "MyTurn", typeof(MyTurnUI)).GetComponent<MyTurnUI>();
		turn.Arrow = Sprite(turn.gameObject, "Arrow");
		turn.Circle = Sprite(turn.gameObject, "Circle");
		turn.TouchText = Sprite(turn.gameObject, "TouchText");
		ui.GetComponent<DamageCreateUI>().DamageUIText = Resources.Load("5_Game/1_Prefabs/UI/DamageUI") as GameObject;
		ui.GetComponent<DamageCreateUI>().CriticalUISprite = Resources.Load("5_Game/1_Prefabs/UI/CriticalUI") as GameObject;
		GameObject effect = Child(prefab, "ItemEffect", typeof(CItemStartEffect));
		CItemStartEffect itemEffect = effect.GetComponent<CItemStartEffect>();
		itemEffect.StateEvent = Child(effect, "StateEvent", typeof(UISlicedSprite));
		itemEffect.ItemEffectFront = Child(effect, "ItemEffectFront");
		itemEffect.ItemEffectBack = Child(effect, "ItemEffectBack");
		itemEffect.UseItemKind = new Item { ItemName = ItemEnum.NULL };

		GameObject motion = Child(prefab, "MotionState", typeof(BoxCollider), typeof(CMotionMng), typeof(CMotionAim), typeof(CMotionJump),
			typeof(CMotionFall), typeof(CMotionShot), typeof(CMotionDie), typeof(CMotionDamage));
		motion.tag = "Character";
		nick.Motion = motion.GetComponent<CMotionMng>();
		// The hit box that shells burst on: the character's size, about its centre.
		motion.GetComponent<BoxCollider>().size = new Vector3(40f, 40f, 10f);
		if (ai)
		{
			CAIControlManager control = motion.AddComponent<CAIControlManager>();
			for (int i = 0; i < control.AIItem.Length; i++)
				control.AIItem[i] = new CAIItem();
		}
		motion.GetComponent<CMotionMng>().AimGame = Resources.Load("5_Game/1_Prefabs/Effect/AimMarker") as GameObject;
		// A jump starts faster than the class's gravity (fGravity 80), so that it rises before it falls (CMotionJump).
		motion.GetComponent<CMotionMng>().cCharRoot = new CCharRoot
		{
			nMaxLife = 1000, nLife = 1000, fRadius = 20f, fSpeed = 30f, fJump = 120f, fDistancePower = 100f, fPowerBasic = 0f,
			GaugeBar = new StateGaugeBar(),
			Missile = new MissileRoot
			{
				Missile1Game = Resources.Load("5_Game/1_Prefabs/Missile/Missile1" + (character == (int)ECharNum.SELEN ? "_Selen" : "")) as GameObject,
				Missile2Game = Resources.Load("5_Game/1_Prefabs/Missile/Missile2" + (character == (int)ECharNum.SELEN ? "_Selen" : "")) as GameObject,
			},
		};
	}

	/// <summary>A missile: flight, event and boom states, its damage, its explosion, its image.</summary>
	static void Missile(GameObject prefab)
	{
		prefab.AddComponent<Rigidbody>();
		Shell(prefab);
		CMissileMng mng = prefab.AddComponent<CMissileMng>();
		mng.pcStates[0] = prefab.AddComponent<CMissileWing>();
		mng.pcStates[1] = prefab.AddComponent<CMissileEvent>();
		mng.pcStates[2] = prefab.AddComponent<CMissileBoom>();
		mng.fDamage = 100;
		mng.BoomShape = E_HOLE.E_HOLE_105;
		mng.ExplosionGame = Resources.Load("5_Game/1_Prefabs/Explosion/Explosion1") as GameObject;
		Child(prefab, "Img", typeof(NcBillboard));
	}

	/// <summary>A shell's collider: a trigger (its scripts burst it on the characters it enters), on the missiles' layer.</summary>
	static void Shell(GameObject prefab)
	{
		prefab.AddComponent<SphereCollider>().isTrigger = true;
		prefab.layer = LayerMask.NameToLayer("Missile");
	}

	/// <summary>
	/// A button: a child of the panel at a place on the screen (pixels from its middle), its
	/// collider of the width and height given, with the scripts given.
	/// </summary>
	static GameObject Button(GameObject prefab, string name, float x, float y, float width, float height, params Type[] scripts)
	{
		GameObject button = Child(prefab, name, scripts);
		button.AddComponent<BoxCollider>();
		button.transform.localPosition = new Vector3(x, y, 0f);
		button.transform.localScale = new Vector3(width, height, 1f);
		return button;
	}

	/// <summary>The map image: a band of ground (opaque), open air above it and below.</summary>
	static Texture2D Ground()
	{
		Texture2D tex = new Texture2D(Scenes.MapWidth, Scenes.MapHeight);
		for (int x = 0; x < Scenes.MapWidth; x++)
			for (int y = Scenes.GroundFrom; y < Scenes.GroundTo + (x < Scenes.MapWidth / 2 ? Scenes.LeftRise : 0); y++)
				tex.SetPixel(x, y, Color.white);
		return tex;
	}
}
