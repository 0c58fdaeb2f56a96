// Does Unity's part for the lobby's menu prefabs (3_Lobby, and the top bar in 9_Room and 10_GameRoom):
// their children and scripts, found by the names and fields that the main menu, mail, mission,
// attendance, notice, option, battle-ready and loading scripts read.
using System.Collections.Generic;
using UnityEngine;

public static partial class Prefabs
{
	static partial void RegisterMenuPrefabs()
	{
		// The bars that HMainMenuSceneMng builds in every scene it manages: the player's header and
		// tickets on top, the screen buttons top right, ranking and community at the bottom.
		Resources.RegisterPrefab("1_MainMenus", prefab =>
		{
			GameObject center = Child(prefab, "0_TopCenterAnchor");
			HMM_TicketGroup tickets = Child(center, "HMM_TicketGroup", typeof(HMM_TicketGroup)).GetComponent<HMM_TicketGroup>();
			tickets.TiketGameList = new List<GameObject>();
			for (int i = 1; i <= 5; i++)
				tickets.TiketGameList.Add(Child(tickets.gameObject, "Ticket" + i, typeof(UISprite)));
			tickets.TimeLabel = MenuLabel(tickets.gameObject, "TimeLabel");
			Child(center, "HMM_TopTicketBtn", typeof(HMM_TopTicketBtn), typeof(BoxCollider));
			// The coin and gem labels hold a number from the start: an update parses the old value.
			GameObject coin = Child(center, "HM_TopCoinLabel", typeof(UILabel), typeof(HM_TopCoinLabel_Update));
			coin.GetComponent<HM_TopCoinLabel_Update>().Label = coin.GetComponent<UILabel>();
			coin.GetComponent<UILabel>().text = "0";
			Child(center, "HM_TopCoinAniLabel", typeof(UILabel), typeof(Animation));
			GameObject gem = Child(center, "HM_TopGemLabel", typeof(UILabel), typeof(HM_TopGemLabel_Update));
			gem.GetComponent<HM_TopGemLabel_Update>().Label = gem.GetComponent<UILabel>();
			gem.GetComponent<UILabel>().text = "0";
			Child(center, "HM_TopGemAniLabel", typeof(UILabel), typeof(Animation));

			GameObject left = Child(Child(prefab, "1_TopLeftAnchor"), "HMM_TopLeftGroup");
			GameObject name = Child(left, "HMM_TopNameLabel", typeof(UILabel), typeof(HMM_TopNameLabel));
			name.GetComponent<HMM_TopNameLabel>().NameLabel = name.GetComponent<UILabel>();
			HMM_TopRankLabel rank = Child(left, "HMM_TopRankLabel", typeof(HMM_TopRankLabel)).GetComponent<HMM_TopRankLabel>();
			rank.RankLabel = MenuLabel(rank.gameObject, "RankLabel");
			rank.RankordinalLabel = MenuLabel(rank.gameObject, "RankordinalLabel");
			GameObject point = Child(left, "HMM_TopRankPointLabel", typeof(UILabel), typeof(HMM_TopRankPointLabel));
			point.GetComponent<HMM_TopRankPointLabel>().PointLabel = point.GetComponent<UILabel>();
			GameObject rankNum = Child(left, "HMM_TopRankNumSprite", typeof(UISprite), typeof(HMM_TopRankNumSprite));
			rankNum.GetComponent<HMM_TopRankNumSprite>().RankNumSprite = rankNum.GetComponent<UISprite>();
			GameObject rankIcon = Child(left, "HMM_TopRankSprite", typeof(UISprite), typeof(HMM_TopRankSprite));
			rankIcon.GetComponent<HMM_TopRankSprite>().RankSprite = rankIcon.GetComponent<UISprite>();
			GameObject sphere = Child(left, "HMM_TopRankShpereSprite", typeof(UISprite), typeof(HMM_TopRankShpereSprite));
			sphere.GetComponent<HMM_TopRankShpereSprite>().RankSprite = sphere.GetComponent<UISprite>();
			Child(left, "HMS_CharSelBtn", typeof(HMS_CharSelBtn), typeof(BoxCollider));

			GameObject right = Child(Child(prefab, "2_TopRightAnchor"), "HMM_TopRightGroup");
			Child(right, "HMM_TopExitBtn", typeof(HMM_TopExitBtn), typeof(BoxCollider));
			Child(right, "HMM_TopMissionBtn", typeof(HMM_TopMissionBtn), typeof(BoxCollider));
			Child(right, "HMM_TopOptionBtn", typeof(HMM_TopOptionBtn), typeof(BoxCollider));
			Child(right, "HMM_TopMyRoomBtn", typeof(HMM_TopMyRoomBtn), typeof(BoxCollider));
			Child(right, "HMM_TopShopBtn", typeof(HMM_TopShopBtn), typeof(BoxCollider));
			GameObject mail = Child(right, "HMM_TopMailBoxBtn", typeof(HMM_TopMailBoxBtn), typeof(BoxCollider));
			GameObject mailNew = Child(mail, "NewSprite", typeof(UISprite), typeof(HNewSpriteUpdate));
			mailNew.GetComponent<HNewSpriteUpdate>().NewSpirte = mailNew.GetComponent<UISprite>();

			GameObject bottom = Child(prefab, "4_BottomCenterAnchor");
			Child(bottom, "HMM_RankBtn", typeof(HMM_RankBtn), typeof(BoxCollider));
			Child(bottom, "HMM_BotCommunityBtn", typeof(HMM_BotCommunityBtn), typeof(BoxCollider));
			Child(prefab, "5_BottomRightAnchor");
		});

		// The main menu screen: the player's character with its name, level and experience, the
		// weekly reset countdown, and the game mode buttons.
		Resources.RegisterPrefab("HMM_MainMenuScene", prefab =>
		{
			prefab.GetComponent<HMM_MainMenuScene>().HMM_SelectCharacterOffset = Child(prefab, "HMM_SelectCharacterOffset", typeof(HMM_SelectCharacterOffset_Update));
			GameObject chName = Child(prefab, "HMM_ChNameLabel", typeof(UILabel), typeof(HMM_ChNameLabel_Update));
			chName.GetComponent<HMM_ChNameLabel_Update>().Label = chName.GetComponent<UILabel>();
			GameObject chLevel = Child(prefab, "HMM_ChLvLabel", typeof(UILabel), typeof(HMM_ChLvLabel_Update));
			chLevel.GetComponent<HMM_ChLvLabel_Update>().Label = chLevel.GetComponent<UILabel>();
			HMM_ChExpLabel_Update exp = Child(prefab, "HMM_ChExpLabel", typeof(HMM_ChExpLabel_Update)).GetComponent<HMM_ChExpLabel_Update>();
			exp.ExpLabel = MenuLabel(exp.gameObject, "ExpLabel");
			exp.SpriteFill = MenuSprite(exp.gameObject, "SpriteFill");
			GameObject level = Child(prefab, "JMM_CharLevelLabel", typeof(UILabel), typeof(JMM_CharLevelLabel));
			level.GetComponent<JMM_CharLevelLabel>().RankLabel = level.GetComponent<UILabel>();
			GameObject reset = Child(prefab, "HUpdateServerResetDate", typeof(UILabel), typeof(HUpdateServerResetDate));
			reset.GetComponent<HUpdateServerResetDate>().DataLabel = reset.GetComponent<UILabel>();
			Child(prefab, "HMM_BattleBtn", typeof(HMM_BattleBtn), typeof(BoxCollider));
			Child(prefab, "HMM_AdventureBtn", typeof(HMM_AdventureBtn), typeof(BoxCollider));
			Child(prefab, "HMM_CustomBtn", typeof(HMM_CustomBtn), typeof(BoxCollider));
		});

		// The notice marquee: the joined notices on "Label", and the tail that starts the next one.
		Resources.RegisterPrefab("JMBotNoticeLabel", prefab =>
		{
			JNoticeLabel notice = prefab.AddComponent<JNoticeLabel>();
			notice.NoticeLabel = MenuLabel(prefab, "Label");
			notice.Tail = Child(prefab, "Tail").transform;
		});

		// Up to three banners; each opens its notice popup when tapped.
		Resources.RegisterPrefab("JUrlViewBannerPrefab", prefab =>
		{
			JUrlViewBannerMng banners = prefab.AddComponent<JUrlViewBannerMng>();
			banners.Banner = new JUrlViewBanner[3];
			for (int i = 0; i < 3; i++)
				banners.Banner[i] = Child(prefab, "JUrlViewBanner" + i, typeof(MeshRenderer), typeof(BoxCollider), typeof(JUrlViewBanner)).GetComponent<JUrlViewBanner>();
		});

		// A notice popup: its picture (JUrlView on ImgOffset) and close button under the animated root.
		Resources.RegisterPrefab("JUrlViewPopupPrefab", prefab =>
		{
			prefab.AddComponent<Animation>();
			Child(prefab, "ImgOffset", typeof(MeshRenderer), typeof(BoxCollider), typeof(JUrlView));
			Child(prefab, "JUrlExitBtn", typeof(JUrlExitBtn), typeof(BoxCollider));
		});
	}

	static UILabel MenuLabel(GameObject parent, string name)
	{
		return Child(parent, name, typeof(UILabel)).GetComponent<UILabel>();
	}

	static UISprite MenuSprite(GameObject parent, string name)
	{
		return Child(parent, name, typeof(UISprite)).GetComponent<UISprite>();
	}
}
