// Does Unity's part for the adventure's prefabs (7_Adventure, 8_DAdvScene): their children and
// scripts, found by the names and fields that the adventure scripts read. The scenes' own objects
// that carry scripts (the sound players, the round timer, the block board) come with the prefabs
// that each scene's manager makes in its Awake, as the scene builders make only blank parents.
using System;
using System.Reflection;
using UnityEngine;

public static partial class Prefabs
{
	static partial void RegisterAdventurePrefabs()
	{
		// The ready screen's booster boxes "1".."5" (5: all four), their prices, the start button.
		Resources.RegisterPrefab("DItemSelectOffset", prefab =>
		{
			SoundPlayers(prefab);
			DItemBtnGroupCtrl group = Child(prefab, "DItemBtnGroupCtrl", typeof(DItemBtnGroupCtrl)).GetComponent<DItemBtnGroupCtrl>();
			group.ItemComment = Child(group.gameObject, "ItemComment", typeof(UILabel)).GetComponent<UILabel>();
			for (int i = 0; i < 5; i++)
			{
				GameObject box = Child(group.gameObject, (i + 1).ToString(), typeof(UICheckbox), typeof(BoxCollider), i < 4 ? typeof(NormalItemBtn) : typeof(AllItemBtn));
				group.ItemCheckBox[i] = box.GetComponent<UICheckbox>();
				GameObject price = Child(box, "PriceLabel", typeof(UILabel), typeof(DItemPriceLabel));
				price.GetComponent<DItemPriceLabel>().pLabel = price.GetComponent<UILabel>();
			}
			Child(prefab, "GameStartBtn", typeof(GameStartBtn), typeof(BoxCollider));
		});

		Resources.RegisterPrefab("DAR_AdvRankingPanleScrollViewPrefab", prefab =>
		{
			DAR_AdvRankingPanleScrollViewPrefab panel = prefab.GetComponent<DAR_AdvRankingPanleScrollViewPrefab>();
			panel.GridOffsetGam = Child(prefab, "Grid", typeof(UIGrid));
			panel.Grid = panel.GridOffsetGam.GetComponent<UIGrid>();
		});

		Resources.RegisterPrefab("DAR_AdvRankingScrollViewListItem", prefab =>
		{
			DAR_AdventureScrollViewListItem row = prefab.AddComponent<DAR_AdventureScrollViewListItem>();
			row.RankNumLabel = Child(prefab, "RankNumLabel", typeof(UILabel)).GetComponent<UILabel>();
			row.TopRankNumSprite = Child(prefab, "TopRankNumSprite", typeof(UISprite)).GetComponent<UISprite>();
			row.CharSprite = Child(prefab, "CharSprite", typeof(UISprite)).GetComponent<UISprite>();
			row.NickName = Child(prefab, "NickName", typeof(UILabel)).GetComponent<UILabel>();
			row.Score = Child(prefab, "Score", typeof(UILabel)).GetComponent<UILabel>();
			row.FPI_PhotoSprite = Child(prefab, "FPI_PhotoSprite", typeof(UITexture)).GetComponent<UITexture>();
			// The button that sends the row's friend a ticket, its two backgrounds (the second, with the timer, while it cools down).
			GameObject ticket = Child(Child(prefab, "BtnGroup"), "DAR_TicketBtn", typeof(DAR_TicketBtn), typeof(BoxCollider));
			DAR_TicketBtn button = ticket.GetComponent<DAR_TicketBtn>();
			button.BtnCollider = ticket.GetComponent<BoxCollider>();
			button.BackgroundSprite1 = Sprite(ticket, "Background1");
			button.BackgroundSprite2 = Sprite(ticket, "Background2");
			button.TicketTimerLabel = Label(ticket, "TicketTimerLabel");
			button.BackgroundSprite2.enabled = button.TicketTimerLabel.enabled = false;
		});

		// The player's level, which the round's final score adds as a percentage, and the way back to the lobby.
		Resources.RegisterPrefab("DTopInfoOffset", prefab =>
		{
			GameObject level = Child(prefab, "LevelLabel", typeof(UILabel), typeof(DTopRankLevelLabel));
			level.GetComponent<DTopRankLevelLabel>().pLabel = level.GetComponent<UILabel>();
			Child(prefab, "DExitBtn", typeof(DExitBtn), typeof(BoxCollider));
		});

		// The puzzle's top bar, with the scene's sound players, round timer and pause button.
		Resources.RegisterPrefab("DTop_Offset_UI", prefab =>
		{
			SoundPlayers(prefab);
			Child(prefab, "DGameTimer", typeof(DGameTimer));
			Child(prefab, "TimeLabel", typeof(UILabel));
			Child(prefab, "TimeBar", typeof(UISlider), typeof(DTimeBar));
			Child(prefab, "ScoreLabel", typeof(UILabel), typeof(Animation));
			Child(prefab, "EnermyHP", typeof(UISlider));
			UILabel kills = Label(prefab, "KillCountLabel", typeof(DKillEnermyCount));
			kills.GetComponent<DKillEnermyCount>().pLabel = kills;
			UILabel boxes = Label(prefab, "TreasureBoxLabel", typeof(DTreasureBoxCount));
			boxes.GetComponent<DTreasureBoxCount>().pLabel = boxes;
			GameObject fever = Child(prefab, "FeverGauge", typeof(UISprite), typeof(DFeverCtrl));
			fever.GetComponent<DFeverCtrl>().Slider = fever.GetComponent<UISprite>();
			Child(prefab, "DPauseBtn", typeof(DPauseBtn), typeof(BoxCollider));
		});
		// The pause popup's way back into the round and out to 7_Adventure.
		Resources.RegisterPrefab("DPause_Popup", prefab =>
		{
			Child(prefab, "DResumeBtn", typeof(DResumeBtn), typeof(BoxCollider));
			Child(prefab, "DExitPopupBtn", typeof(DExitPopupBtn), typeof(BoxCollider));
		});

		// The block board: seven columns and seven rows of spawn points on a hex grid (odd columns
		// half a cell up, DBlockMotionMove), the blocks' parent with its wave animation, and the
		// parent of their effects.
		Resources.RegisterPrefab("DBottom_Offset_UI", prefab =>
		{
			GameObject board = Child(prefab, "BlockObject", typeof(Animation));
			for (int x = 1; x <= 7; x++)
				Child(board, "XSpawn" + x).transform.localPosition = new Vector3(-240f + 80f * (x - 1), 0f, 0f);
			for (int y = 0; y < 7; y++)
				Child(board, "YSpawn" + y).transform.localPosition = new Vector3(0f, 300f - 60f * y, 0f);
			Child(prefab, "BlockPosObject");
		});

		// One block: its sprites, its collider (on the tiles' layer, which the board's rays hit) and its motion states, with the effects it clones.
		Resources.RegisterPrefab("DBlockObject", prefab =>
		{
			prefab.layer = LayerMask.NameToLayer("ObjectTile");
			Child(prefab, "Block", typeof(UISprite));
			Child(prefab, "Select", typeof(UISprite));
			Child(prefab, "SkillOver", typeof(UISprite), typeof(UISpriteAnimation));
			prefab.AddComponent<SphereCollider>().radius = 23f;
			DBlockMotionMng block = prefab.AddComponent<DBlockMotionMng>();
			block.PangMissileGam = Effect("DPangMissile");
			DBlockMotionPang pang = prefab.AddComponent<DBlockMotionPang>();
			pang.NormalPangGam = Effect("NormalPang");
			pang.WavePangGam = Effect("WavePang");
			pang.SuperPangGam = Effect("SuperPang");
			foreach (Type state in new[] { typeof(DBlockMotionNone), typeof(DBlockMotionClick), typeof(DBlockMotionMove), typeof(DBlockMotionBomb), typeof(DBlockMotionSBomb) })
				prefab.AddComponent(state);
			prefab.AddComponent<DBlockMotionRBomb>().RainbowMissileGam = Effect("DRainbowMissileMove");
		});

		Resources.RegisterPrefab("DComboUI", prefab =>
		{
			prefab.AddComponent<Animation>();
			prefab.AddComponent<DComboScript>();
			Child(prefab, "ComboLabel", typeof(UILabel));
			Child(prefab, "ComboSprite", typeof(UISprite));
		});
		Resources.RegisterPrefab("DPreviewScore", prefab =>
		{
			prefab.AddComponent<UILabel>();
			prefab.AddComponent<DPreviewLabel>();
		});
		Resources.RegisterPrefab("DDragBarSprite", prefab => prefab.AddComponent<UISprite>());
		Resources.RegisterPrefab("DPangEffect", prefab => Child(prefab, "Sprite", typeof(UISprite), typeof(UISpriteAnimation)));
		Resources.RegisterPrefab("DFeverUI", prefab => prefab.AddComponent<Animation>());
		Resources.RegisterPrefab("DTimeExtendUI", prefab =>
		{
			prefab.AddComponent<DTimeExtendAnimScript>();
			Child(prefab, "Sprite", typeof(UISprite));
		});
		// The countdown, time-up and finale banners go when their animation ends.
		Resources.RegisterPrefab("DCountDown", prefab =>
		{
			Banner(prefab);
			Child(prefab, "Sprite", typeof(UISprite));
		});
		Resources.RegisterPrefab("DUITimeUp", Banner);
		Resources.RegisterPrefab("DUIFinale", Banner);

		// The monsters: the hit bar's colour, the motion that the missiles' hits play, the death clip's event and the body that
		// the missiles hit, which marks each hit with an effect.
		for (int i = 0; i < 15; i++)
		{
			Resources.RegisterPrefab("DEChar" + i, prefab =>
			{
				prefab.AddComponent<UISprite>();
				DMonsterMng monster = prefab.AddComponent<DMonsterMng>();
				monster.nSprite = prefab.AddComponent<DNGUI_Color>();
				monster.MyAni = prefab.AddComponent<Animation>();
				prefab.AddComponent<DAnimationCtrlEvent>();
				GameObject body = Child(prefab, "HitBody", typeof(DEnermyHit));
				body.AddComponent<SphereCollider>().radius = 100f;
				body.GetComponent<DEnermyHit>().MonsterMng = monster;
				body.GetComponent<DEnermyHit>().HitEffect = Effect("DHitEffect");
			});
		}
		Resources.RegisterPrefab("DHitEffect", Banner);
		// A block's missile, which flies to the monster and hits it.
		Resources.RegisterPrefab("DPangMissile", prefab =>
		{
			prefab.tag = "Missile";
			prefab.AddComponent<SphereCollider>().radius = 10f;
			prefab.AddComponent<Rigidbody>().useGravity = false;
		});

		RegisterResultPrefabs();
	}

	// The round's result: the popup whose clip (Scenes.Adventure) fills in the score, the time and the kills, the button back,
	// the treasure boxes that open into the popup's six slots, the missions just completed, and the popup that shows the
	// player passing a friend in the ranking.
	static void RegisterResultPrefabs()
	{
		Resources.RegisterPrefab("JResultPopup", prefab =>
		{
			prefab.AddComponent<Animation>();
			prefab.AddComponent<AnimationCtrlEvent>();
			foreach (string offset in new[] { "1_TotalScore_Offset", "PlayTimeNum_Offset", "KillCountNum_Offset", "11_OkBtn", "ItemGetOffset_Panel" })
				Child(prefab, offset);
			DGetItemPreviewPrefab slots = prefab.AddComponent<DGetItemPreviewPrefab>();
			slots.ParentObj = new GameObject[6];
			for (int i = 0; i < 6; i++)
				slots.ParentObj[i] = Child(prefab, "ItemList" + i);
		});
		Resources.RegisterPrefab("DTotalLabel_Offset", prefab => Label(prefab, "TotalScoreNum", typeof(DTotalScoreNumLabel)));
		Resources.RegisterPrefab("DPlayTimeNum_Offset", prefab =>
		{
			UILabel time = Label(prefab, "PlayTimeNum", typeof(DPlayTimeNumLabel));
			time.GetComponent<DPlayTimeNumLabel>().pLabel = time;
		});
		Resources.RegisterPrefab("DKillCountNum_Offset", prefab =>
		{
			UILabel kills = Label(prefab, "KillCountNum", typeof(DKillCountNumLabel));
			kills.GetComponent<DKillCountNumLabel>().pLabel = kills;
		});
		Resources.RegisterPrefab("Button", prefab => { prefab.AddComponent<DOKBtn>(); prefab.AddComponent<BoxCollider>(); });

		// The box being opened (its third child holds the reward shown), a reward of coins or gems (name, amount, icon) and
		// them in their slot (amount, icon), a skill, item or accessory (name, icon) and its icon in its slot.
		Resources.RegisterPrefab("JItemGetPopup", prefab =>
		{
			prefab.AddComponent<Animation>();
			prefab.AddComponent<DItemAnimationEvent>();
			Sprite(prefab, "Bg");
			Sprite(prefab, "Box");
			Child(prefab, "ItemOffset");
		});
		Resources.RegisterPrefab("JItemGetMoneyPrefab", prefab =>
		{
			prefab.AddComponent<DGetMoneyPrefab>();
			prefab.AddComponent<DGetItemDestroy>();
			Label(prefab, "NameLabel");
			Label(prefab, "MoneyLabel");
			Sprite(prefab, "Icon");
		});
		Resources.RegisterPrefab("JResultMoneyPrefab", prefab =>
		{
			Label(prefab, "MoneyLabel");
			Sprite(prefab, "Icon");
		});
		foreach (string goods in new[] { "Skill", "Item", "Acc" })
		{
			Resources.RegisterPrefab("JItemGet" + goods + "Prefab", prefab =>
			{
				prefab.AddComponent<DGetItemPrefab>();
				prefab.AddComponent<DGetItemDestroy>();
				Label(prefab, "NameLabel");
				Sprite(prefab, "Icon");
			});
			Resources.RegisterPrefab("JResut" + goods + "Prefab", prefab => Sprite(prefab, "Icon"));
		}

		// A completed mission, one at a time, with the button to the next.
		Resources.RegisterPrefab("DCenter_Offset(MissionComplete)", prefab =>
		{
			prefab.AddComponent<DCreateMissionComplete>();
			Child(prefab, "MissionInfoOffset");
			Child(prefab, "OkBtn", typeof(DMissionCompletePopUpOkBtn), typeof(BoxCollider));
		});
		Resources.RegisterPrefab("D_MissionInfo", prefab => Parts(prefab.AddComponent<DMissionInfo>()).Clear.enabled = false);

		// The rank-up popup: its clip (Scenes.Adventure) puts the player and the friend passed on their offsets; the
		// player's walk ends with the button back.
		Resources.RegisterPrefab("DRankChangePopup", prefab =>
		{
			prefab.AddComponent<Animation>();
			prefab.AddComponent<AnimationCtrlEvent>();
			foreach (string offset in new[] { "PlayerPrefInfo", "2_RankMove_Offset", "4_OkBtn_Offset" })
				Child(prefab, offset);
		});
		Resources.RegisterPrefab("DPlayerPref", prefab => prefab.AddComponent<DPlayerInfo>().RankSprite = RankInfo(prefab));
		Resources.RegisterPrefab("DFriendPref", prefab => prefab.AddComponent<DFriendInfo>().RankSprite = RankInfo(prefab));
		Resources.RegisterPrefab("DRankUpOkButton", prefab => { prefab.AddComponent<DRankUpOkBtn>(); prefab.AddComponent<BoxCollider>(); });
		foreach (int character in Enum.GetValues(typeof(ECharNum)))
			for (int skin = 0; skin < 10; skin++)
				Resources.RegisterPrefab("DChar" + (character + skin), prefab => Child(prefab, "Img", typeof(CSpriteControl)));
	}

	// Each label and sprite of the script on a child named after its field.
	static T Parts<T>(T script) where T : MonoBehaviour
	{
		foreach (FieldInfo field in typeof(T).GetFields())
			if (field.FieldType == typeof(UILabel) || field.FieldType == typeof(UISprite))
				field.SetValue(script, Child(script.gameObject, field.Name).AddComponent(field.FieldType));
		return script;
	}

	// A player's place in the rank-up popup: the character's offset and the rank, the photo, nick and score, and the
	// medal sprite of the top three.
	static UISprite RankInfo(GameObject prefab)
	{
		GameObject rank = Child(prefab, "CharRank_Offset");
		Child(rank, "CharOffset");
		Label(rank, "RankLabel");
		GameObject info = Child(prefab, "Info_Offset");
		Child(info, "Photo", typeof(UITexture));
		Label(info, "NickLabel");
		Label(info, "ScoreLabel");
		return Sprite(prefab, "RankSprite");
	}

	// DGameSoundManager with one player for each E_D_SOUND_GAME sound (turning one on plays it), and
	// the music player SoundBGM.
	static void SoundPlayers(GameObject prefab)
	{
		Child(prefab, "SoundBGM", typeof(AudioSource)).AddComponent<JSetVolume>().type = E_J_AUDIO.E_J_AUDIO_BG;
		GameObject sounds = Child(prefab, "DGameSoundManager", typeof(DGameSoundManager));
		for (int i = 0; i < (int)E_D_SOUND_GAME.E_D_SOUND_MAX; i++)
		{
			GameObject sound = Child(sounds, "Sound" + i, typeof(AudioSource));
			sound.AddComponent<JSetVolume>().type = E_J_AUDIO.E_J_AUDIO_EFFECT;
			sound.active = false;
		}
	}

	static void Banner(GameObject prefab)
	{
		prefab.AddComponent<Animation>();
		prefab.AddComponent<DAutoDestroy>();
	}

	// An effect prefab that a block clones.
	static GameObject Effect(string name)
	{
		return (GameObject)Resources.Load("8_DAdvScene/1_Prefabs/" + name, typeof(GameObject));
	}
}
