// Does Unity's part for the lobby's menu prefabs (3_Lobby, and the top bar in 9_Room and 10_GameRoom):
// their children and scripts, found by the names and fields that the main menu, mail, mission,
// attendance, notice, option and battle-ready scripts read.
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
			tickets.TimeLabel = Label(tickets.gameObject, "TimeLabel");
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
			rank.RankLabel = Label(rank.gameObject, "RankLabel");
			rank.RankordinalLabel = Label(rank.gameObject, "RankordinalLabel");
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
			exp.ExpLabel = Label(exp.gameObject, "ExpLabel");
			exp.SpriteFill = Sprite(exp.gameObject, "SpriteFill");
			GameObject level = Child(prefab, "JMM_CharLevelLabel", typeof(UILabel), typeof(JMM_CharLevelLabel));
			level.GetComponent<JMM_CharLevelLabel>().RankLabel = level.GetComponent<UILabel>();
			GameObject reset = Child(prefab, "HUpdateServerResetDate", typeof(UILabel), typeof(HUpdateServerResetDate));
			reset.GetComponent<HUpdateServerResetDate>().DataLabel = reset.GetComponent<UILabel>();
			Child(prefab, "HMM_BattleBtn", typeof(HMM_BattleBtn), typeof(BoxCollider));
			Child(prefab, "HMM_AdventureBtn", typeof(HMM_AdventureBtn), typeof(BoxCollider));
			Child(prefab, "HMM_CustomBtn", typeof(HMM_CustomBtn), typeof(BoxCollider));
		});

		// The notice marquee: the joined notices on "Label" (NGUI's font scale, its pixel size), and the tail that starts the next one.
		Resources.RegisterPrefab("JMBotNoticeLabel", prefab =>
		{
			JNoticeLabel notice = prefab.AddComponent<JNoticeLabel>();
			notice.NoticeLabel = Label(prefab, "Label");
			notice.NoticeLabel.transform.localScale = new Vector3(24f, 24f, 1f);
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

		// The mailbox's frame: the notice and gift tabs with their "new" dots, and the close button.
		Resources.RegisterPrefab("HP_MailboxPopup", prefab =>
		{
			GameObject notice = Child(prefab, "PPTab_0_NoticeTabOffBtn", typeof(PPTab_0_NoticeTabOffBtn), typeof(BoxCollider));
			GameObject noticeNew = Child(notice, "NewSprite", typeof(UISprite), typeof(HUpdateNoticeNewSprite));
			noticeNew.GetComponent<HUpdateNoticeNewSprite>().NewSpirte = noticeNew.GetComponent<UISprite>();
			GameObject outbox = Child(prefab, "PPTab_1_OutboxTabOnBtn", typeof(PPTab_1_OutboxTabOnBtn), typeof(BoxCollider));
			GameObject outboxNew = Child(outbox, "NewSprite", typeof(UISprite), typeof(HUpdateOutBoxNewSprite));
			outboxNew.GetComponent<HUpdateOutBoxNewSprite>().NewSpirte = outboxNew.GetComponent<UISprite>();
			Child(prefab, "HP_ExitBtn", typeof(HP_ExitBtn), typeof(BoxCollider));
		});

		// The notice list, and one notice: the sender's character, the text, the date, and the
		// button that opens the sender's profile.
		Resources.RegisterPrefab("HP_TabNoticePopupScrollView", prefab =>
		{
			HP_TabNoticePopupScrollView view = prefab.GetComponent<HP_TabNoticePopupScrollView>();
			view.Ani = prefab.AddComponent<Animation>();
			view.PPTabNoticeList_Offset = Child(prefab, "PPTabNoticeList_Offset", typeof(UITable));
			view.UserTable = view.PPTabNoticeList_Offset.GetComponent<UITable>();
			view.DraggableCam = Child(prefab, "ScrollViewCamera", typeof(Camera), typeof(UIDraggableCamera)).GetComponent<UIDraggableCamera>();
		});
		Resources.RegisterPrefab("HP_TabNoticeBtnPreab", prefab =>
		{
			HP_TabNoticeBtnPreab row = prefab.GetComponent<HP_TabNoticeBtnPreab>();
			row.PNP_CharSprite = Sprite(prefab, "PNP_CharSprite");
			row.PNP_MessageLabel = Label(prefab, "PNP_MessageLabel");
			row.PNP_TimeLabel = Label(prefab, "PNP_TimeLabel");
			Child(prefab, "PNP_CharInfoBtn", typeof(PNP_CharInfoBtn), typeof(BoxCollider));
		});

		// The gift list, and one gift: its text, date, up to seven goods and the receive button.
		Resources.RegisterPrefab("HP_TabOutboxPopupScrollView", prefab =>
		{
			HP_TabOutboxPopupScrollView view = prefab.GetComponent<HP_TabOutboxPopupScrollView>();
			view.PPTatOutboxList_Offset = Child(prefab, "PPTatOutboxList_Offset", typeof(UITable));
			view.UserTable = view.PPTatOutboxList_Offset.GetComponent<UITable>();
			view.DraggableCam = Child(prefab, "ScrollViewCamera", typeof(Camera), typeof(UIDraggableCamera)).GetComponent<UIDraggableCamera>();
			view.HP_LoadingGam = Child(prefab, "HP_Loading", typeof(HCharacterLoadingSpirteCtrl));
		});
		Resources.RegisterPrefab("HP_TabOutBoxBtnPreab", prefab =>
		{
			prefab.AddComponent<UIDragCamera>();
			HP_TabOutBoxBtnPreab row = prefab.GetComponent<HP_TabOutBoxBtnPreab>();
			row.POP_DataLabel = Label(prefab, "POP_DataLabel");
			row.POP_MessageLabel = Label(prefab, "POP_MessageLabel");
			row.OffsetList = new List<GameObject>();
			for (int i = 0; i < 7; i++)
				row.OffsetList.Add(Child(prefab, "Offset" + i));
			row.ReceiveBtnCs = Child(prefab, "Pop_ReceiveBtn", typeof(Pop_ReceiveBtn), typeof(BoxCollider)).GetComponent<Pop_ReceiveBtn>();
		});

		// A gift's or attendance day's goods: icon, count and background.
		foreach (string group in new[] { "POP_TicketGroupPrefab", "POP_SkillGroupPrefab", "POP_ItemGroupPrefab", "POP_AccGroupPrefab", "POP_CoinGroupPrefab", "POP_GemGroupPrefab" })
		{
			Resources.RegisterPrefab(group, prefab =>
			{
				POP_GroupPreafb goods = prefab.AddComponent<POP_GroupPreafb>();
				goods.BackSprite = Sprite(prefab, "BackSprite");
				goods.ObjectSprite = Sprite(prefab, "ObjectSprite");
				goods.CountLabel = Label(prefab, "CountLabel");
			});
		}

		// The missions popup: today's and this week's lists in their panels (each row looks three
		// levels up for the scroll camera), the daily, weekly and journal tabs, and close.
		Resources.RegisterPrefab("J_MissionPopup", prefab =>
		{
			JCreateMission missions = prefab.AddComponent<JCreateMission>();
			Child(prefab, "ScrollCamera", typeof(Camera), typeof(UIDraggableCamera));
			missions.TodayTable = Child(Child(prefab, "TodayPanel"), "TodayMissionOffset", typeof(UITable)).GetComponent<UITable>();
			missions.WeekTable = Child(Child(prefab, "WeekPanel"), "WeekMissionOffset", typeof(UITable)).GetComponent<UITable>();
			Child(prefab, "HMPD_DailyOffTabBtn", typeof(HMPD_DailyOffTabBtn), typeof(BoxCollider));
			Child(prefab, "HMPW_WeeklyOffTabBtn", typeof(HMPW_WeeklyOffTabBtn), typeof(BoxCollider));
			Child(prefab, "HMPJ_JournalOffTabBtn", typeof(HMPJ_JournalOffTabBtn), typeof(BoxCollider));
			Child(prefab, "HMP_ExitBtn", typeof(HMP_ExitBtn), typeof(BoxCollider));
		});
		Resources.RegisterPrefab("J_MissionInfo", prefab =>
		{
			prefab.AddComponent<UIDragCamera>();
			JMissionInfo mission = prefab.AddComponent<JMissionInfo>();
			mission.Logo = Sprite(prefab, "Logo");
			mission.Clear = Sprite(prefab, "Clear");
			mission.Clear.enabled = false;
			mission.ItemNumber = Label(prefab, "ItemNumber");
			mission.MissionTitle = Label(prefab, "MissionTitle");
			mission.ProgressBar = Sprite(prefab, "ProgressBar");
		});
		Resources.RegisterPrefab("HMPD_TabDailyMissionScrollView", prefab =>
		{
			prefab.GetComponent<HMPD_TabDailyMissionScrollView>().PopupAniCtrl = prefab.AddComponent<Animation>();
		});

		// The attendance board and its stamp layer: seven day slots each, and the confirm button.
		Resources.RegisterPrefab("HA_AttendancePopup", prefab =>
		{
			AttendanceDays(prefab);
			Child(Child(prefab, "BtnGroup"), "AP_ConfirmBtn", typeof(AP_ConfirmBtn), typeof(BoxCollider));
		});
		Resources.RegisterPrefab("HA_AttendanceStampPopup", prefab =>
		{
			prefab.AddComponent<HA_AttendancePopup>();
			AttendanceDays(prefab);
		});

		// Battle Ready 1's ranking list, and one opponent's row with the button to their profile.
		Resources.RegisterPrefab("HB_BattleRankingPanelScrollViewPrefab", prefab =>
		{
			HB_BattleRankingPanelScrollViewPrefab view = prefab.GetComponent<HB_BattleRankingPanelScrollViewPrefab>();
			view.UserCollider = prefab.AddComponent<BoxCollider>();
			view.Panel = Child(prefab, "Panel", typeof(UIPanel)).GetComponent<UIPanel>();
			view.GridOffsetGam = Child(view.Panel.gameObject, "Grid", typeof(UIGrid));
		});
		Resources.RegisterPrefab("HB_BattleRankListPrefab", prefab =>
		{
			HB_BattleRankListPrefab row = prefab.GetComponent<HB_BattleRankListPrefab>();
			row.CharSprite = Sprite(prefab, "CharSprite");
			row.NickNameLabel = Label(prefab, "NickNameLabel");
			row.PointLabel = Label(prefab, "PointLabel");
			row.HB_RankIconNumSprite = Sprite(prefab, "HB_RankIconNumSprite");
			row.HB_RankIconSprite = Sprite(prefab, "HB_RankIconSprite");
			row.HB_RankSphereSprite = Sprite(prefab, "HB_RankSphereSprite");
			row.CHLvLabel = Label(prefab, "CHLvLabel");
			row.CHNameLabel = Label(prefab, "CHNameLabel");
			Child(prefab, "HB_CharInfoPopupBtn", typeof(UISprite), typeof(BoxCollider), typeof(HB_CharInfoPopupBtn)).GetComponent<HB_CharInfoPopupBtn>().BRankingListSc = row;
		});

		// Last week's result: the player's place and the best players'.
		Resources.RegisterPrefab("JWeekRankResultPrefab", prefab =>
		{
			JWeekRankPrefab result = prefab.AddComponent<JWeekRankPrefab>();
			result.MeInfo = WeekRankRow(prefab, "Me");
			result.RankPlayerInfo = new WeekRankPrefabInfo[3];
			for (int i = 0; i < 3; i++)
				result.RankPlayerInfo[i] = WeekRankRow(prefab, "Rank" + (i + 1));
		});

		// The options popup: sound and push switches (wired by UIButtonMessage), the Facebook id, log out,
		// delete the account, contact, close.
		Resources.RegisterPrefab("J_OptionInfo", prefab =>
		{
			JOptionMng option = prefab.AddComponent<JOptionMng>();
			option.BgOnBtn = Switch(prefab, "BgOn");
			option.BgOffBtn = Switch(prefab, "BgOff");
			option.EffectOnBtn = Switch(prefab, "EffectOn");
			option.EffectOffBtn = Switch(prefab, "EffectOff");
			option.MsgOnBtn = Switch(prefab, "MsgOn");
			option.MsgOffBtn = Switch(prefab, "MsgOff");
			GameObject id = Child(prefab, "J_OptionInfoFBIdLabel", typeof(UILabel), typeof(J_OptionInfoFBIdLabel));
			id.GetComponent<J_OptionInfoFBIdLabel>().FBIdLabel = id.GetComponent<UILabel>();
			Child(prefab, "JFaceBookLogOutBtn", typeof(JFaceBookLogOutBtn), typeof(BoxCollider));
			Child(prefab, "JSignOutBtn", typeof(JSignOutBtn), typeof(BoxCollider));
			Child(prefab, "S_OptionContactBtn", typeof(S_OptionContactBtn), typeof(BoxCollider));
			Child(prefab, "J_OptionExitBtn", typeof(J_OptionExitBtn), typeof(BoxCollider));
		});

		// Deleting the account: the word typed in, and the button that checks it.
		Resources.RegisterPrefab("S_AccountDeletePopup", prefab =>
		{
			UIInput input = Child(prefab, "Input", typeof(UIInput)).GetComponent<UIInput>();
			input.label = Label(input.gameObject, "Label");
			Child(prefab, "S_accountDelegeOkBtn", typeof(S_accountDelegeOkBtn), typeof(BoxCollider)).GetComponent<S_accountDelegeOkBtn>().textInput = input;
		});
	}

	/// <summary>An option switch (METHOD + "Btn"): its sprite, and a tap that sends METHOD to the popup's JOptionMng.</summary>
	static UISprite Switch(GameObject prefab, string method)
	{
		UISprite sprite = Sprite(prefab, method + "Btn", typeof(BoxCollider), typeof(UIButtonMessage));
		sprite.GetComponent<UIButtonMessage>().target = prefab;
		sprite.GetComponent<UIButtonMessage>().functionName = method;
		return sprite;
	}

	/// <summary>The seven day slots: the goods' place, the count and day labels, the stamp and its animation.</summary>
	static void AttendanceDays(GameObject prefab)
	{
		HA_AttendancePopup popup = prefab.GetComponent<HA_AttendancePopup>();
		popup.OffsetList = new List<ApInfo>();
		for (int i = 1; i <= 7; i++)
		{
			GameObject day = Child(prefab, "Day" + i);
			ApInfo info = new ApInfo();
			info.Offset = Child(day, "Offset");
			info.CountLabel = Label(day, "CountLabel");
			info.DayLabel = Label(day, "DayLabel");
			info.StampSprite = Sprite(day, "StampSprite");
			info.StampSprite.enabled = false;
			info.AniCtrl = info.StampSprite.gameObject.AddComponent<Animation>();
			info.AniCtrl.enabled = false;
			popup.OffsetList.Add(info);
		}
	}

	static WeekRankPrefabInfo WeekRankRow(GameObject prefab, string name)
	{
		GameObject row = Child(prefab, name);
		WeekRankPrefabInfo info = new WeekRankPrefabInfo();
		info.charImg = Sprite(row, "charImg");
		info.Nick = Label(row, "Nick");
		info.Ranking = Label(row, "Ranking");
		info.Socre = Label(row, "Socre");
		info.RankNum = Sprite(row, "RankNum");
		info.RankImg = Sprite(row, "RankImg");
		info.RankSphere = Sprite(row, "RankSphere");
		return info;
	}
}
