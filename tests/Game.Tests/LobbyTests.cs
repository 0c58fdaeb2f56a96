/*
 * Drives the lobby scene end to end against an in-process game server. Each test signs a fresh
 * account in through ToLobby, changes that account's server-side records directly, and then either
 * reloads the lobby with Reenter or clicks named buttons through World and Engine. It checks both
 * the live UI objects and the server's records. Settle follows every click that sends a web
 * request, so replies and their handlers have run before any assertion. Each test uses its own
 * fbid strings, so every test works on accounts of its own.
 */
using GameServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The lobby's jobs (3_Lobby): the main menu's refresh and header, mail, missions, attendance,
	/// friends, rankings, options, and the AI battle's ready screens up to the loading scene.
	/// </summary>
	public class LobbyTests : System.IDisposable
	{
		/// <summary>The Facebook friends that a test gave the sign-in are not left to the next one.</summary>
		public void Dispose()
		{
			// ToLobbyWithFriend sets this variable for the whole process before sign-in, so it is
			// cleared after each test.
			System.Environment.SetEnvironmentVariable("FACEBOOK_TEST_FRIENDS", null);
		}

		[Fact]
		public void TheHeaderShowsTheAccountAndTheRefreshLightsTheMailDot()
		{
			// The account is read back from the server after Settle, so its Nick and Gem are
			// exactly what the header must display.
			Account account = ToLobby("310001");
			Assert.Equal(account.Nick, Find<HMM_TopNameLabel>().NameLabel.text);
			Assert.Equal(account.Gem.ToString(), Find<HM_TopGemLabel_Update>().Label.text);
			// A freshly signed-up account's ticket timer reads Max rather than a countdown.
			Assert.Equal("Max", Find<HMM_TicketGroup>().TimeLabel.text);
			// The shop data requests answered without an error popup.
			Assert.Null(Object.FindObjectOfType(typeof(HCommon_Exit3Btn)));
			// The day's attendance gift lights the mail dot; once it has gone, a notice does.
			Assert.True(Find<HNewSpriteUpdate>().NewSpirte.enabled);
			// Emptying Storage and reloading turns the dot off, which shows the dot follows the
			// server's stored gifts rather than a flag kept from the earlier refresh.
			account.Storage.Clear();
			Reenter();
			Assert.False(Find<HNewSpriteUpdate>().NewSpirte.enabled);

			// Storage is still empty here, so only this entry in Alrimee can relight the dot after
			// the next refresh.
			account.Alrimee.Add(new Mail { User = account.User, Msg = "hello", Who = account.User, Character = 1000 });
			Reenter();
			Assert.True(Find<HNewSpriteUpdate>().NewSpirte.enabled);
		}

		[Fact]
		public void ExitFromASubScreenGoesBackToTheMainMenuAndSwapsTheTopButtons()
		{
			// The rival exists before the lobby loads so the battle-ready ranking has a row;
			// ToBattleReady throws when no row carries the nick.
			Player("310211", "Rival211");
			ToLobby("310212");
			ToBattleReady("Rival211");
			// In a sub-screen the top bar shows the exit button in place of options.
			Assert.True(HMainMenuSceneMng.I.TopExitBtnGam.active);
			Assert.False(HMainMenuSceneMng.I.TopOptionBtnGam.active);

			World.Click("HMM_TopExitBtn");
			Settle();
			Assert.IsType<HMainMenuScene>(HMainMenuSceneMng.I.GetCurrentScene());
			Assert.False(HMainMenuSceneMng.I.TopExitBtnGam.active);
			Assert.True(HMainMenuSceneMng.I.TopOptionBtnGam.active);
			// Leaving battle ready removes its ranking scroll view clone, and the main menu's
			// battle button is live again.
			Assert.Null(GameObject.Find("HB_BattleRankingPanelScrollViewPrefab(Clone)"));
			Assert.NotNull(Find<HMM_BattleBtn>());
		}

		[Fact]
		public void TheMarqueeRunsTheNoticesAndABannerOpensItsPopup()
		{
			// The server's published notices and banner; the refresh has brought the notices when the lobby starts again.
			ToLobby("310191", new[] { "notice", "Welcome" }, new[] { "notice", "Double coins today" },
				new[] { "banner", "notice.example/b.png", "notice.example/p.png", "notice.example/event" });
			Reenter();
			// The marquee joins the notices in published order with a run of spaces between them;
			// StartsWith tolerates whatever the label appends after them.
			Assert.StartsWith("Welcome            Double coins today", Find<JNoticeLabel>().NoticeLabel.text);

			// The first banner slot holds the published banner, and its enabled collider is what
			// lets the click reach it.
			JUrlViewBanner banner = Find<JUrlViewBannerMng>().Banner[0];
			Assert.True(banner.GetComponent<BoxCollider>().enabled);
			Engine.Click(banner.gameObject);
			Assert.Equal("http://notice.example/event", Find<JUrlView>().Link);
		}

		[Fact]
		public void TheMailboxListsNoticesAndOpensTheSendersProfileAndTheGiftsStay()
		{
			// The sender is a separate account, so the profile popup must show someone other than
			// the signed-in player.
			Account sender = Player("310011", "Sender");
			Account account = ToLobby("310012");
			account.Alrimee.Add(new Mail { User = account.User, Msg = "a ticket for you", Who = sender.User, Character = 1000 });
			// Clearing Storage drops the day's attendance gift, so the ticket mail is the only
			// outbox row checked later.
			account.Storage.Clear();
			account.Storage.Add(new Mail { Index = World.Server.NewMailIndex(), User = account.User, Msg = "a ticket", Who = sender.User, Ticket = 1 });
			Reenter();

			World.Click("HMM_TopMailBoxBtn");
			// The notice tab is the mailbox's first view, so its row exists straight after the
			// click, before any Settle.
			HP_TabNoticeBtnPreab row = Find<HP_TabNoticeBtnPreab>();
			Assert.Equal("a ticket for you", row.PNP_MessageLabel.text);
			Settle();
			// Read is set on the server only once the read request has settled.
			Assert.True(account.Alrimee[0].Read);

			World.Click("PNP_CharInfoBtn");
			Settle();
			Assert.Equal("Sender", GameObject.Find("HP_CharinfoPopup(Clone)").GetComponent<FPI_CharinfoPopup>().FPI_NickNameLabel.text);

			// The profile's reply leaves the gift box as the refresh brought it.
			World.Click("HCommon_ExitBtn");
			// The profile popup is closed before the tab switch, and the outbox row still shows
			// the gift from the last refresh.
			World.Click("PPTab_1_OutboxTabOnBtn");
			Assert.Null(GameObject.Find("HP_CharinfoPopup(Clone)"));
			Assert.Equal("a ticket", Find<HP_TabOutBoxBtnPreab>().POP_MessageLabel.text);
		}

		[Fact]
		public void ReceivingAGiftPaysItAndEmptiesTheGiftList()
		{
			Account account = ToLobby("310021");
			Mail gift = new Mail { Index = World.Server.NewMailIndex(), User = account.User, Msg = "coins", Who = account.User };
			// Slot 0 of Coins carries the amount; the receive step later must add exactly this to
			// the balance.
			gift.Coins[0] = 700;
			account.Storage.Clear();
			account.Storage.Add(gift);
			// The balance is captured before Reenter, so the payout is checked as a difference,
			// not as an absolute value.
			int coin = account.Coin;
			Reenter();

			World.Click("HMM_TopMailBoxBtn");
			World.Click("PPTab_1_OutboxTabOnBtn");
			Assert.Equal("coins", Find<HP_TabOutBoxBtnPreab>().POP_MessageLabel.text);
			Assert.Equal("700", GameObject.Find("POP_CoinGroupPrefab00(Clone)").GetComponent<POP_GroupPreafb>().CountLabel.text);

			World.Click("Pop_ReceiveBtn");
			Settle();
			// Receipt is checked in four places: the server balance, the emptied Storage, the
			// client's UserTable copy, and the removed row.
			Assert.Equal(coin + 700, account.Coin);
			Assert.Empty(account.Storage);
			Assert.Equal(coin + 700, Mng.I.MeUserInfo.UserTable.coin);
			Assert.Null(Object.FindObjectOfType(typeof(HP_TabOutBoxBtnPreab)));
		}

		[Fact]
		public void AttendanceAndMissionRewardsAreGiftsThatTheHeaderShowsOnceReceived()
		{
			Account account = ToLobby("310022");
			// The day's attendance gift holds an accessory; an adventure's result completes a mission.
			account.Progress(World.Server, "adventure_play", 3);
			// Captured after the mission completes; the header still shows this value because
			// rewards wait as gifts until they are received.
			int gem = account.Gem;
			Reenter();
			Assert.Equal(gem.ToString(), Find<HM_TopGemLabel_Update>().Label.text);

			World.Click("HMM_TopMailBoxBtn");
			World.Click("PPTab_1_OutboxTabOnBtn");
			// Rows go latest first, so the accessory's row is the first or, when the mission's gift came a second later, the second.
			Assert.NotNull(GameObject.Find("POP_AccGroupPrefab00(Clone)") ?? GameObject.Find("POP_AccGroupPrefab01(Clone)"));
			// There is one click per gift, the attendance gift and the mission gift. Each click is
			// settled before the next because each receipt removes a row.
			for (int i = 0; i < 2; i++)
			{
				World.Click("Pop_ReceiveBtn");
				Settle();
			}
			Assert.Empty(account.Storage);
			// The server's first inventory slot and the client's dictionary entry under key 1 both
			// hold 5000 after the receipts.
			Assert.Equal(5000, account.Inven[0].Num);
			Assert.Equal(5000, Mng.I.MeUserInfo.UserTable.InvenItemDic[1].num);
			// The header counts up to it.
			Assert.True(Engine.RunUntil(() => Find<HM_TopGemLabel_Update>().Label.text == (gem + 1).ToString(), 60));
		}

		[Fact]
		public void TheMissionButtonShowsTheServersMissionProgress()
		{
			Account account = ToLobby("310031");
			// The count is changed on the server without Reenter, because the mission button
			// requests progress when clicked. The title reads count over target, here 2 of 3.
			account.Missions.Find(m => m.Num == 1).Count = 2;

			World.Click("HMM_TopMissionBtn");
			Settle();
			Assert.Equal("Play 3 battles (2/3)", GameObject.Find("TodayMission0(Clone)").GetComponent<JMissionInfo>().MissionTitle.text);
			Assert.Equal("Win 10 battles (0/10)", GameObject.Find("WeekMission0(Clone)").GetComponent<JMissionInfo>().MissionTitle.text);

			World.Click("HMPW_WeeklyOffTabBtn");
			// Selecting weekly and then daily again removes the weekly scroll view and leaves the
			// daily one without its popup animation running.
			World.Click("HMPD_DailyOffTabBtn");
			Assert.Null(GameObject.Find("HMPW_TabWeeklyMissionScrollView(Clone)"));
			Assert.False(Find<HMPD_TabDailyMissionScrollView>().PopupAniCtrl.enabled);
		}

		[Fact]
		public void ClosingTheLastNoticePopupOpensTheAttendanceBoardAndStampsToday()
		{
			// The server's published notice popup, which the account info reply brought.
			Account account = ToLobby("310041", new[] { "popup", "notice.example/1.png", "" });
			// The next day.
			account.LastAttendance = System.DateTime.MinValue;
			// The flag is reset before Reenter so the reloaded lobby shows the notice popup again.
			JUrlViewMng.I.bShowNoticePopup = false;
			Reenter();

			World.Click("JUrlExitBtn");
			HA_AttendancePopup board = GameObject.Find("HA_AttendancePopup(Clone)").GetComponent<HA_AttendancePopup>();
			Assert.Equal("1", board.OffsetList[0].CountLabel.text);
			// The reward clones carry their day offset in their names: an accessory for offset 0
			// and a ticket for offset 1.
			Assert.NotNull(GameObject.Find("POP_AccGroupPrefab0(Clone)"));
			Assert.NotNull(GameObject.Find("POP_TicketGroupPrefab1(Clone)"));
			HA_AttendancePopup stamps = GameObject.Find("HA_AttendanceStampPopup(Clone)").GetComponent<HA_AttendancePopup>();
			// Offset 0 is the day stamped at sign-up. Today's stamp at offset 1 appears only once
			// HEtcMng raises bAttendanceFlag, up to 200 frames later.
			Assert.True(stamps.OffsetList[0].StampSprite.enabled);
			Assert.False(stamps.OffsetList[1].StampSprite.enabled);
			Assert.True(Engine.RunUntil(() => HEtcMng.I.bAttendanceFlag, 200));
			Assert.True(stamps.OffsetList[1].StampSprite.enabled);
			Assert.False(Mng.I.MeUserInfo.UserTable.attendance);

			World.Click("AP_ConfirmBtn");
			Assert.Null(GameObject.Find("HA_AttendancePopup(Clone)"));
			Assert.Null(GameObject.Find("HA_AttendanceStampPopup(Clone)"));
		}

		[Fact]
		public void TheCommunityListsTheFriendsWhoPlay()
		{
			ToLobbyWithFriend("310051", "310052", "Bob");

			World.Click("HMM_BotCommunityBtn");
			Settle();
			// Community rows are named by the friend's fbid. NameLabel shows the Name that Player
			// built, nick plus " Name".
			HFP_FriendBtn row = GameObject.Find("310052(Clone)").GetComponent<HFP_FriendBtn>();
			Assert.Equal("Bob", row.NickLabel.text);
			Assert.Equal("Bob Name", row.NameLabel.text);
		}

		[Fact]
		public void AClosedNoticePopupLeavesAndTheOthersStay()
		{
			ToLobby("310231");
			// Two popups are added straight to the client's list, so the reloaded lobby shows
			// both.
			JUrlViewMng.I.NoticePopupInfo.Add(new UrlViewInfo { UrlPopup = "http://notice.example/1.png", Link = string.Empty });
			JUrlViewMng.I.NoticePopupInfo.Add(new UrlViewInfo { UrlPopup = "http://notice.example/2.png", Link = string.Empty });
			JUrlViewMng.I.bShowNoticePopup = false;
			Reenter();

			JUrlExitBtn closed = Find<JUrlExitBtn>();
			Engine.Click(closed.gameObject);
			// Unity's overloaded equality makes the destroyed component compare equal to null, and
			// destruction lands at a frame's end, hence the polling.
			Assert.True(Engine.RunUntil(() => closed == null, 60));
			Assert.Single(Object.FindObjectsOfType(typeof(JUrlExitBtn)));
		}

		[Fact]
		public void AFriendsRowOpensTheirProfile()
		{
			ToLobbyWithFriend("310061", "310062", "Bob");
			FPI_CharinfoPopup popup = OpenFriendProfile("310062");
			Assert.Equal("Bob", popup.FPI_NickNameLabel.text);
			// Player creates a fresh account, so the level reads 1.
			Assert.Equal("Lv. 1", popup.FPI_ChLevelLabel.text);
			// The ticket button takes clicks because no ticket has been sent to this friend yet.
			Assert.True(popup.FPI_TiocketBtnColl.enabled);
		}

		[Fact]
		public void SendingATicketGivesTheFriendAGiftAndStartsTheCooldown()
		{
			Account friend = ToLobbyWithFriend("310071", "310072", "Bob");
			FPI_CharinfoPopup popup = OpenFriendProfile("310072");

			World.Click("FPI_TiocketBtn");
			Settle();
			// Exactly one ticket mail from this player lands in the friend's Storage; Who is
			// matched against the client's own user id.
			Assert.Single(friend.Storage, m => m.Ticket == 1 && m.Who == Mng.I.MeUserInfo.UserTable.user);
			Assert.False(popup.FPI_TiocketBtnColl.enabled);
			Assert.True(popup.FPI_TicketTimerLabel.enabled);
		}

		[Fact]
		public void InvitingAFacebookFriendPaysATicketAndMarksTheRow()
		{
			ToLobbyWithFriend("310081", "310082", "Bob");
			// ToLobbyWithFriend returns the friend, so the signed-in account is looked up by its
			// fbid.
			Account account = World.Server.FindByFbId("310081");
			short tickets = account.Ticket;
			World.Click("HMM_BotCommunityBtn");
			Settle();
			World.Click("HFP_CateFaceBtn");
			// One frame lets the Facebook category list build before its button is clicked.
			Engine.Frame();

			World.Click("HFP_FaceFriendBtn");
			World.Click("HFP_ConfirmBtn");
			Settle();
			Assert.Equal(tickets + 1, account.Ticket);
			// After the invite, the friend's row no longer takes clicks.
			Assert.False(GameObject.Find("310082(Clone)").collider.enabled);
			Assert.Null(GameObject.Find("HFP_CommunityInvitePopup(Clone)"));
		}

		[Fact]
		public void TheFriendsRankingPutsTheBetterFriendFirstAndMarksThePlayer()
		{
			Account friend = ToLobbyWithFriend("310091", "310092", "Bob");
			// The score is changed after sign-in and is read by the ranking request at click time.
			friend.Score = 100000;

			World.Click("HMM_RankBtn");
			Settle();
			// Ranking rows are named by zero-based position and fbid, so the prefix 0_ is first
			// place. The player's own row at 1_ carries the select sprite.
			HRP_RankingBtn first = GameObject.Find("0_310092(Clone)").GetComponent<HRP_RankingBtn>();
			Assert.Equal("1", first.RankingRankLabel.text);
			Assert.Equal("Bob Name", first.RankNameLabel.text);
			Assert.False(first.RankingRankSelectSprite.enabled);
			Assert.True(GameObject.Find("1_310091(Clone)").GetComponent<HRP_RankingBtn>().RankingRankSelectSprite.enabled);
		}

		[Fact]
		public void PickingAnOpponentInBattleReadyOpensTheirProfile()
		{
			Player("310101", "Rival101");
			ToLobby("310102");

			HB_BattleRankListPrefab row = ToBattleReady("Rival101");
			Assert.Equal("1", row.CHLvLabel.text);
			Engine.Click(row.transform.FindChild("HB_CharInfoPopupBtn").gameObject);
			Settle();
			FPI_CharinfoPopup popup = GameObject.Find("HB_CharinfoPopup(Clone)").GetComponent<FPI_CharinfoPopup>();
			Assert.Equal("Rival101", popup.FPI_NickNameLabel.text);
			// The popup keeps the row's nIndex, which the challenge later uses as BattleIndex.
			Assert.Equal(row.nIndex, popup.nIndex);
		}

		[Fact]
		public void ChallengingTheOpponentSpendsATicketAndLoadsTheBattle()
		{
			Player("310111", "Rival111");
			Account account = ToLobby("310112");
			short tickets = account.Ticket;
			HB_BattleRankListPrefab row = ToBattleReady("Rival111");
			Engine.Click(row.transform.FindChild("HB_CharInfoPopupBtn").gameObject);
			Settle();

			World.Click("HB_ChallengeBtn");
			World.Until("4_Loading");
			Assert.Equal(tickets - 1, account.Ticket);
			Assert.Equal(E_J_GAMEMODE.E_J_GAMEMODE_BATTLE, Mng.I.MeUserInfo.GameMode);
			Assert.Equal(row.nIndex, Mng.I.MeUserInfo.BattleIndex);
			// One frame lets the loading scene's manager enter its first state.
			Engine.Frame();
			Assert.IsType<HLoadingScene>(HLoadingSceneMng.I.GetCurrentScene());
			World.Until("5_Game");
		}

		[Fact]
		public void WithoutTicketsTheChallengeOffersTheChargeShopInstead()
		{
			Player("310201", "Rival201");
			Account account = ToLobby("310202");
			// The ticket count is zeroed with its timer starting at the server's current time,
			// then the lobby is reloaded so the client also holds zero.
			account.Ticket = 0;
			account.TicketFrom = World.Server.Clock();
			Reenter();
			HB_BattleRankListPrefab row = ToBattleReady("Rival201");
			Engine.Click(row.transform.FindChild("HB_CharInfoPopupBtn").gameObject);
			Settle();

			World.Click("HB_ChallengeBtn");
			Settle();
			Assert.Equal(0, account.Ticket);
			// With no ticket nothing is spent and the level stays the lobby; the popup offers the
			// shop instead.
			Assert.Equal("3_Lobby", Application.loadedLevelName);
			World.Click("HRunShopPopup");
			Settle();
			Assert.NotNull(GameObject.Find("HPC_ChargePopup(Clone)"));
		}

		[Fact]
		public void ChallengingAFriendStartsTheFriendBattleCooldown()
		{
			Account friend = ToLobbyWithFriend("310121", "310122", "Bob");
			Account account = World.Server.FindByFbId("310121");
			OpenFriendProfile("310122");

			World.Click("FPI_ChallengeBtn");
			World.Until("4_Loading");
			// The challenge records the friend's User in MatchedAt, which is what the cooldown
			// rests on.
			Assert.True(account.MatchedAt.ContainsKey(friend.User));
			// For a friend battle BattleIndex is the friend's User, not a ranking row's nIndex.
			Assert.Equal(friend.User, Mng.I.MeUserInfo.BattleIndex);
		}

		[Fact]
		public void LastWeeksResultShowsOnceOnEnteringBattleReady()
		{
			// A score this high puts Best at the top of last week's board.
			Player("310132", "Best").Score = 1000000;
			Account account = ToLobby("310131");
			account.Score = 30;
			// The first login after the weekly reset brings last week's board.
			World.Server.Clock = () => System.DateTime.Now + World.Server.Week;
			// The finally restores real time even if the login fails, so later tests see the
			// normal clock.
			try
			{
				ToLobby("310131");
			}
			finally
			{
				World.Server.Clock = () => System.DateTime.Now;
			}
			// The reset zeroed the week's score; the 30 points now appear only in last week's
			// result.
			Assert.Equal(0, account.Score);

			World.Click("HMM_BattleBtn");
			Settle();
			Transform result = GameObject.Find("JWeekRankResultPrefab(Clone)").transform;
			// A signed-up account's nick is Nick followed by its fbid. Child paths such as
			// Me/Socre are used as the prefab names them.
			Assert.Equal("Nick310131", result.FindChild("Me/Nick").GetComponent<UILabel>().text);
			Assert.Equal("30", result.FindChild("Me/Socre").GetComponent<UILabel>().text);
			Assert.Equal("Best", result.FindChild("Rank1/Nick").GetComponent<UILabel>().text);
			Assert.Equal("1th", result.FindChild("Rank1/Ranking").GetComponent<UILabel>().text);
			// WeekRank is cleared once the result has been shown, so the popup shows only once.
			Assert.False(JWeekRankMng.I.WeekRank);
		}

		[Fact]
		public void SoundSwitchedOffInTheOptionsStaysOff()
		{
			ToLobby("310141");
			World.Click("HMM_TopOptionBtn");
			Engine.Click(Find<JOptionMng>().BgOffBtn.gameObject);
			Engine.Click(Find<JOptionMng>().EffectOffBtn.gameObject);
			// The background setting persists through PlayerPrefs, while the effect setting shows
			// up as the audio manager's volume.
			Assert.Equal(0f, PlayerPrefs.GetFloat("GameSoundBg"));
			Assert.Equal(0f, JAudioManager.I.volumeEffect);
			World.Click("J_OptionExitBtn");
			Engine.Frame();
			Assert.Null(Object.FindObjectOfType(typeof(JOptionMng)));

			World.Click("HMM_TopOptionBtn");
			Engine.Frame();
			// The reopened options read the saved state: the background off button and the effect
			// on button carry these sprites.
			Assert.Equal("OPOff1Btn", Find<JOptionMng>().BgOffBtn.spriteName);
			Assert.Equal("OPOn2Btn", Find<JOptionMng>().EffectOnBtn.spriteName);
		}

		[Fact]
		public void PushSwitchedOffReachesTheServerAndTheSwitch()
		{
			Account account = ToLobby("310151");
			World.Click("HMM_TopOptionBtn");
			Engine.Frame();
			Engine.Click(Find<JOptionMng>().MsgOffBtn.gameObject);
			Settle();
			// Switching push off goes through a server request, so both the account's GcmOnOff and
			// the client's flag must read false.
			Assert.False(account.GcmOnOff);
			Assert.False(Mng.I.bGCMOnOffFlag);
			Assert.Equal("OPOff1Btn", Find<JOptionMng>().MsgOffBtn.spriteName);
		}

		[Fact]
		public void LoggingOutEndsTheFacebookSessionAndGoesBackToItsLogin()
		{
			ToLobby("310161");
			World.Click("HMM_TopOptionBtn");
			World.Click("JFaceBookLogOutBtn");
			World.Until("1_FacebookLogin");
			Assert.False(FacebookAndroid.isSessionValid());
		}

		[Fact]
		public void TheBackKeyAsksFirstAndOkQuitsWithALogout()
		{
			ToLobby("310221");
			Engine.PressKey(KeyCode.Escape);
			Engine.Frame();
			Assert.Equal(HConfigMng.I.MessageTextList[49], GameObject.Find("Line1Label").GetComponent<UILabel>().text);
			// The back key opens a confirmation, message 49 of the config list, and quits only
			// once it is confirmed.
			Assert.False(Engine.QuitRequested);

			Engine.Click(Find<JCommon_AndBackBtn>().gameObject);
			Assert.True(Engine.QuitRequested);
			// The logout that HEtcMng sends as the application quits.
			Assert.Equal(1, WWW.PendingCount);
		}

		[Fact]
		public void TheBackKeysPopupClosesOnCancel()
		{
			ToLobby("310251");
			Engine.PressKey(KeyCode.Escape);
			Engine.Frame();
			World.Click("HMsgPopupCancel2Btn");
			Assert.Null(GameObject.Find("HMsgPopup(Clone)"));
			Assert.False(Engine.QuitRequested);
		}

		[Fact]
		public void SigningInAgainBringsOnlyThisLoginsLists()
		{
			ToLobby("310241", new[] { "banner", "notice.example/b.png", "notice.example/p.png", "" });
			// A stray row left in the week rank list before logging out must not survive the next
			// sign-in.
			JWeekRankMng.I._Info.Add(new WeekRankInfo());
			World.Click("HMM_TopOptionBtn");
			World.Click("JFaceBookLogOutBtn");
			World.Until("1_FacebookLogin");
			World.Click("HFBLoginBtn");
			World.Until("3_Lobby");
			Assert.Empty(JWeekRankMng.I._Info);
			// The banner is published again at the second sign-in, yet only one entry is kept.
			Assert.Single(JUrlViewMng.I.BannerInfo);
		}

		[Fact]
		public void DeletingTheAccountTakesTheWordDeleteThenRemovesIt()
		{
			ToLobby("310171");
			World.Click("HMM_TopOptionBtn");
			World.Click("JSignOutBtn");
			UIInput input = Find<S_accountDelegeOkBtn>().textInput;
			// Any word other than Delete is refused: the field is emptied and the account stays on
			// the server.
			input.label.text = "remove";
			World.Click("S_accountDelegeOkBtn");
			Settle();
			Assert.Equal(string.Empty, input.label.text);
			Assert.NotNull(World.Server.FindByFbId("310171"));

			input.label.text = "Delete";
			World.Click("S_accountDelegeOkBtn");
			World.Until("1_FacebookLogin");
			Assert.Null(World.Server.FindByFbId("310171"));
		}

		[Fact]
		public void ContactOpensTheCommunityPageOnceItHasLoaded()
		{
			ToLobby("310181");
			World.Click("HMM_TopOptionBtn");
			// Settle lets the options finish loading before the contact button is clicked. Engine
			// logs the OpenURL call instead of opening a browser.
			Settle();
			World.Click("S_OptionContactBtn");
			Assert.Contains("Application.OpenURL: https://www.gamepage.example/community", Engine.LogLines);
		}

		[Fact]
		public void ALoginWithoutLastWeeksRowsOpensBattleReadyWithNoLastWeekPopup()
		{
			ToLobby("310261");
			// As an earlier login of this run left it, with last week's rows not yet shown.
			JWeekRankMng.I.WeekRank = true;
			World.Click("HMM_TopOptionBtn");
			World.Click("JFaceBookLogOutBtn");
			World.Until("1_FacebookLogin");
			World.Click("HFBLoginBtn");
			World.Until("3_Lobby");
			Settle();
			World.Click("HMM_BattleBtn");
			Settle();
			Assert.IsType<HBattleReady1Scene>(HMainMenuSceneMng.I.GetCurrentScene());
			Assert.Null(GameObject.Find("JWeekRankResultPrefab(Clone)"));
		}

		[Fact]
		public void PagingBackTheRoomListShowsEachRoomsOwnState()
		{
			ToLobby("310271");
			World.Click("HMM_CustomBtn");
			World.Until("9_Room");
			// Eight rooms are announced through OtherPlayers; a trailing "started" marks a room
			// already in play.
			foreach (string room in new[] { "Ann,4,1", "Bob,4,1,started", "Cid,4,1", "Dan,4,1", "Eve,4,1", "Fay,4,1", "Gus,4,1,started", "Hal,4,1" })
				Assert.True(OtherPlayers.Step("room", room));
			// Paging right and then back left returns to the first page, whose buttons must show
			// their own rooms' states.
			World.Click("HULJ_RBtn");
			World.Click("HULJ_LBtn");
			HULJ_RoomBtnGroup group = Find<HULJ_RoomBtnGroup>();
			// Room 1 is open (Waiting, text 32), room 2 in play (Playing, text 31).
			Assert.Equal(HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 32), group.RoomBtnList[0].GetComponent<HULJ_RoomBtn>().UIRoomModeLabel.text);
			Assert.Equal(HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 31), group.RoomBtnList[1].GetComponent<HULJ_RoomBtn>().UIRoomModeLabel.text);
		}

		/// <summary>A new account signed up and in the lobby, with the main menu's requests answered.</summary>
		static Account ToLobby(string fbid, params string[][] published)
		{
			// Settle waits until the main menu's requests have been answered before the account is
			// read back.
			World.ToLobby(fbid, published);
			Settle();
			return World.Server.FindByFbId(fbid);
		}

		/// <summary>
		/// A new account whose Facebook friend fbid plays as nick: the sign-in's friend list makes them
		/// friends on the server. Returns the friend.
		/// </summary>
		static Account ToLobbyWithFriend(string fbid, string friendFbId, string nick)
		{
			Account friend = Player(friendFbId, nick);
			// The value has the form fbid:nick, which the sign-in reads as its friend list.
			System.Environment.SetEnvironmentVariable("FACEBOOK_TEST_FRIENDS", friendFbId + ":" + nick);
			ToLobby(fbid);
			return friend;
		}

		/// <summary>The community list, then the friend's row: their profile popup.</summary>
		static FPI_CharinfoPopup OpenFriendProfile(string friendFbId)
		{
			World.Click("HMM_BotCommunityBtn");
			Settle();
			// Rows are named by the friend's fbid plus (Clone).
			Engine.Click(GameObject.Find(friendFbId + "(Clone)"));
			Settle();
			return GameObject.Find("FPI_CharinfoPopup(Clone)").GetComponent<FPI_CharinfoPopup>();
		}

		/// <summary>The battle button: the ranking reply takes the menu to Battle Ready 1; returns the opponent's row.</summary>
		static HB_BattleRankListPrefab ToBattleReady(string nick)
		{
			World.Click("HMM_BattleBtn");
			Settle();
			Assert.IsType<HBattleReady1Scene>(HMainMenuSceneMng.I.GetCurrentScene());
			// FindObjectsOfType returns Object[], which is cast so the nick label can be read.
			foreach (HB_BattleRankListPrefab row in (HB_BattleRankListPrefab[])Object.FindObjectsOfType(typeof(HB_BattleRankListPrefab)))
			{
				if (row.NickNameLabel.text == nick)
					return row;
			}
			// Throwing here fails the test with the nick that had no row.
			throw new System.Exception("no row for " + nick);
		}

		/// <summary>Another player on the server, who has not signed in here.</summary>
		static Account Player(string fbid, string nick)
		{
			Account player = World.Server.NewAccount();
			player.FbId = fbid;
			player.Nick = nick;
			player.Name = nick + " Name";
			// AddCharacter gives the account the character, and setting Character selects it.
			player.AddCharacter(1000);
			player.Character = 1000;
			return player;
		}

		/// <summary>Loads the lobby again, so the main menu's refresh brings what changed on the server.</summary>
		static void Reenter()
		{
			// The load takes place at the end of this frame.
			Application.LoadLevel("3_Lobby");
			// The frame lets the queued load happen; Settle then waits for the new main menu's
			// requests.
			Engine.Frame();
			Settle();
		}

		/// <summary>Runs frames until no web request is out and the replies' handlers have run.</summary>
		static void Settle()
		{
			// Replies can trigger follow-up requests, so the wait repeats while any request is
			// pending. The 3 frames let reply handlers run, and the Assert fails the test if
			// RunUntil gives up.
			do
			{
				Assert.True(Engine.RunUntil(() => WWW.PendingCount == 0));
				Engine.RunFrames(3);
			}
			while (WWW.PendingCount > 0);
		}

		static T Find<T>() where T : Object
		{
			// Casting with as yields null when nothing is found, and the assertion then names the
			// missing type.
			T found = Object.FindObjectOfType(typeof(T)) as T;
			Assert.True(found != null, "no live " + typeof(T).Name);
			return found;
		}
	}
}
