// Does Unity's part for the lobby's social prefabs (3_Lobby): the community list, a player's profile
// popup and the friends' ranking, with the children and fields that their scripts read.
using UnityEngine;

public static partial class Prefabs
{
	static partial void RegisterSocialPrefabs()
	{
		// The community popup: the friends and Facebook tabs with the mark on the open one, search and close.
		Resources.RegisterPrefab("HFP_CommunityPopup", prefab =>
		{
			// Each tab button gets a BoxCollider next to its script; the Child helper adds the
			// types in the order given, so the script is added before the collider.
			Child(prefab, "HFP_CateFriendBtn", typeof(HFP_CateFriendBtn), typeof(BoxCollider));
			Child(prefab, "HFP_CateFaceBtn", typeof(HFP_CateFaceBtn), typeof(BoxCollider));
			// The mark over the open tab is only a UISprite child, with no script or collider, so
			// it takes no clicks.
			Child(prefab, "HFP_SelSprite", typeof(UISprite));
			Child(prefab, "HFP_SearchBtn", typeof(HFP_SearchBtn), typeof(BoxCollider));
			Child(prefab, "HFP_Common_ExitBtn", typeof(HFP_Common_ExitBtn), typeof(BoxCollider));
		});
		// Both scroll views have the same two parts: a Camera with NGUI's UIDraggableCamera that
		// the rows' UIDragCamera drags, and a UITable child that lays out the rows put under it.
		Resources.RegisterPrefab("HFP_CommunityPopupFriendScrollView", prefab =>
		{
			Child(prefab, "HFP_FriendSCrollViewCamera", typeof(Camera), typeof(UIDraggableCamera));
			Child(prefab, "HFP_FriendList_Offset", typeof(UITable));
		});
		Resources.RegisterPrefab("HFP_CommunityPopupFaceFriendScrollView", prefab =>
		{
			Child(prefab, "HFP_FaceFriendSCrollViewCamera", typeof(Camera), typeof(UIDraggableCamera));
			Child(prefab, "HFP_FaceFriendList_Offset", typeof(UITable));
		});
		Resources.RegisterPrefab("HFP_CommunitySearchPopup", prefab =>
		{
			Child(prefab, "HFP_SearchPopupBtn", typeof(HFP_SearchPopupBtn), typeof(BoxCollider));
			// Buttons adds the BtnGroup child with its HCommon_ExitBtn, so the search popup's
			// close sits two levels below the popup, where that button acts.
			Buttons(prefab);
		});

		// A game friend's row, and a Facebook friend's row with the marks of a sent invitation.
		Resources.RegisterPrefab("HFP_FriendBtn", prefab =>
		{
			// The row script is fetched, not added, so the prefab must already carry
			// HFP_FriendBtn; without it, row is null and the next line throws a
			// NullReferenceException.
			prefab.AddComponent<BoxCollider>();
			HFP_FriendBtn row = prefab.GetComponent<HFP_FriendBtn>();
			// The row's own UIDragCamera goes into DragCam, so a drag that starts on a row can
			// move the list's draggable camera.
			row.DragCam = prefab.AddComponent<UIDragCamera>();
			row.CharSprite = Sprite(prefab, "CharSprite");
			row.RankSprite = Sprite(prefab, "RankSprite");
			row.RankNumSprite = Sprite(prefab, "RankNumSprite");
			row.SphereSprite = Sprite(prefab, "SphereSprite");
			row.NameLabel = Label(prefab, "NameLabel");
			row.NickLabel = Label(prefab, "NickLabel");
		});
		Resources.RegisterPrefab("HFP_FaceFriendBtn", prefab =>
		{
			prefab.AddComponent<BoxCollider>();
			HFP_FaceFriendBtn row = prefab.GetComponent<HFP_FaceFriendBtn>();
			row.DragCam = prefab.AddComponent<UIDragCamera>();
			row.NameLabel = Label(prefab, "NameLabel");
			row.PhotoBackSprite = Sprite(prefab, "PhotoBackSprite");
			// There is no helper for UITexture, so the child is made with Child and its texture is
			// fetched from it.
			row.Texture = Child(prefab, "Texture", typeof(UITexture)).GetComponent<UITexture>();
			row.HFP_InviteCheckBackSprite = Sprite(prefab, "HFP_InviteCheckBackSprite");
			row.HFP_InviteCheckSprite = Sprite(prefab, "HFP_InviteCheckSprite");
			// Both invitation marks start disabled, so a new row shows no sent invitation until
			// its script turns them on.
			row.HFP_InviteCheckBackSprite.enabled = false;
			row.HFP_InviteCheckSprite.enabled = false;
		});

		// The invitation: the friend's name and photo, the button that opens Facebook's dialog, and close.
		Resources.RegisterPrefab("HFP_CommunityInvitePopup", prefab =>
		{
			HFP_CommunityInvitePopup popup = prefab.GetComponent<HFP_CommunityInvitePopup>();
			popup.NameLabel = Label(prefab, "NameLabel");
			popup.Texture = Child(prefab, "Texture", typeof(UITexture)).GetComponent<UITexture>();
			// The confirm button goes into the same BtnGroup that Buttons returns, which keeps it
			// two levels below the popup like the close button.
			Child(Buttons(prefab), "HFP_ConfirmBtn", typeof(HFP_ConfirmBtn), typeof(BoxCollider));
		});

		// A player's profile: a friend's with challenge and ticket buttons, a battle opponent's with
		// its challenge button, a notice sender's with only close, which each has.
		Resources.RegisterPrefab("FPI_CharinfoPopup", prefab =>
		{
			// CharinfoPopup fills the fields that all three profile popups share and returns their
			// BtnGroup, so the challenge and ticket buttons go in beside close.
			GameObject btns = CharinfoPopup(prefab);
			FPI_CharinfoPopup popup = prefab.GetComponent<FPI_CharinfoPopup>();
			FPI_ChallengeBtn challenge = Child(btns, "FPI_ChallengeBtn", typeof(BoxCollider), typeof(FPI_ChallengeBtn)).GetComponent<FPI_ChallengeBtn>();
			// Each chained assignment gives the button script and the popup the same component, so
			// both refer to one collider, sprite or label rather than to two copies.
			challenge.BtnCollider = popup.FPI_ChallengeBtnColl = challenge.GetComponent<BoxCollider>();
			challenge.BackgroundSprite = popup.FPI_ChallengeBtnSprite = Sprite(challenge.gameObject, "Background");
			challenge.NoticeLabel = popup.FPI_ChallNoticeLabel = Label(challenge.gameObject, "NoticeLabel");
			challenge.TimerLabel = popup.FPI_ChallTimerLabel = Label(challenge.gameObject, "TimerLabel");
			FPI_TiocketBtn ticket = Child(btns, "FPI_TiocketBtn", typeof(BoxCollider), typeof(FPI_TiocketBtn)).GetComponent<FPI_TiocketBtn>();
			ticket.BtnCollider = popup.FPI_TiocketBtnColl = ticket.GetComponent<BoxCollider>();
			ticket.BackgroundSprite1 = popup.FPI_TiocketBtnSpirte1 = Sprite(ticket.gameObject, "Background1");
			ticket.BackgroundSprite2 = popup.FPI_TiocketBtnSpirte2 = Sprite(ticket.gameObject, "Background2");
			ticket.TicketTimerLabel = popup.FPI_TicketTimerLabel = Label(ticket.gameObject, "TicketTimerLabel");
		});
		Resources.RegisterPrefab("HB_CharinfoPopup", prefab =>
		{
			// CharinfoPopup fetches FPI_CharinfoPopup with GetComponent, so this prefab must have
			// the script added first. Here that happens on this line, unlike the FPI prefab, which
			// is expected to carry the script already.
			prefab.AddComponent<FPI_CharinfoPopup>();
			// The battle opponent's challenge button only gets its collider and script; none of
			// its fields are set here.
			Child(CharinfoPopup(prefab), "HB_ChallengeBtn", typeof(BoxCollider), typeof(HB_ChallengeBtn));
		});
		Resources.RegisterPrefab("HP_CharinfoPopup", prefab =>
		{
			prefab.AddComponent<FPI_CharinfoPopup>();
			// Nothing is added beyond the shared fields, so this popup's BtnGroup holds only the
			// close button.
			CharinfoPopup(prefab);
		});

		// The friends' ranking: the player's rank with its experience bar, and the list of rows.
		Resources.RegisterPrefab("HRP_RankInfoPopup", prefab =>
		{
			HRP_RankInfoPopup popup = prefab.GetComponent<HRP_RankInfoPopup>();
			popup.RankMyRankLabel = Label(prefab, "RankMyRankLabel");
			popup.HRP_RankSprite = Sprite(prefab, "HRP_RankSprite");
			popup.HRP_RankNumSprite = Sprite(prefab, "HRP_RankNumSprite");
			popup.HRP_RankSphereSpirte = Sprite(prefab, "HRP_RankSphereSpirte");
			popup.RankExpLabel = Label(prefab, "RankExpLabel");
			// The fill animation is added to the popup root itself, and its SpriteFill points at a
			// new child sprite that serves as the experience bar.
			prefab.AddComponent<HSpirteFillAnimation>().SpriteFill = Sprite(prefab, "SpriteFill");
			Child(prefab, "HRP_ExitBtn", typeof(HRP_ExitBtn), typeof(BoxCollider));
		});
		Resources.RegisterPrefab("HRP_RankingScrollView", prefab =>
		{
			HRP_RankingScrollView view = prefab.GetComponent<HRP_RankingScrollView>();
			view.RankMyRankingLabel = Label(prefab, "RankMyRankingLabel");
			view.RankOrdinalLabel = Label(prefab, "RankOrdinalLabel");
			view.RankResetTimeLabel = Label(prefab, "RankResetTimeLabel");
			// The ranking list uses the same camera-and-table pair as the friend lists, while the
			// three labels above hold the player's own ranking.
			Child(prefab, "HRP_ScrollViewCamera", typeof(Camera), typeof(UIDraggableCamera));
			Child(prefab, "HRP_FriendList_Offset", typeof(UITable));
		});
		Resources.RegisterPrefab("HRP_RankingBtn", prefab =>
		{
			prefab.AddComponent<BoxCollider>();
			HRP_RankingBtn row = prefab.GetComponent<HRP_RankingBtn>();
			row.DragCam = prefab.AddComponent<UIDragCamera>();
			row.RankingRankLabel = Label(prefab, "RankingRankLabel");
			row.RankingRankOrdinalLabel = Label(prefab, "RankingRankOrdinalLabel");
			row.RankNameLabel = Label(prefab, "RankNameLabel");
			// This field takes a UITexture child, so it is made with Child rather than with the
			// Sprite helper.
			row.RankPhotoSprite = Child(prefab, "RankPhotoSprite", typeof(UITexture)).GetComponent<UITexture>();
			// The Sprite helper would add a plain UISprite, so the UISlicedSprite is added
			// directly through Child.
			row.RankingRankSelectSprite = Child(prefab, "RankingRankSelectSprite", typeof(UISlicedSprite)).GetComponent<UISlicedSprite>();
			row.HRP_RankImgSpirte = Sprite(prefab, "HRP_RankImgSpirte");
			row.HRP_RankNumSpirte = Sprite(prefab, "HRP_RankNumSpirte");
			row.HRP_RankSphereSpirte = Sprite(prefab, "HRP_RankSphereSpirte");
		});
	}

	/// <summary>
	/// The profile's labels and sprites on FPI_CharinfoPopup; returns the group that holds its
	/// buttons.
	/// </summary>
	static GameObject CharinfoPopup(GameObject prefab)
	{
		// The component is fetched and not added, so each caller must make sure the popup script
		// is on the prefab before calling.
		FPI_CharinfoPopup popup = prefab.GetComponent<FPI_CharinfoPopup>();
		popup.FPI_0_AttackLabel = Label(prefab, "FPI_0_AttackLabel");
		popup.FPI_1_DefenceLabel = Label(prefab, "FPI_1_DefenceLabel");
		popup.FPI_2_RangeLabel = Label(prefab, "FPI_2_RangeLabel");
		popup.FPI_3_StaminaLabel = Label(prefab, "FPI_3_StaminaLabel");
		popup.FPI_AccImgSprite = Sprite(prefab, "FPI_AccImgSprite");
		popup.FPI_AccNameLabel = Label(prefab, "FPI_AccNameLabel");
		popup.FPI_ChCharSprite = Sprite(prefab, "FPI_ChCharSprite");
		popup.FPI_ChLevelLabel = Label(prefab, "FPI_ChLevelLabel");
		popup.FPI_ChNameLabel = Label(prefab, "FPI_ChNameLabel");
		popup.FPI_BattleRankingLabel = Label(prefab, "FPI_BattleRankingLabel");
		popup.FPI_BattleRankingOrdinalLabel = Label(prefab, "FPI_BattleRankingOrdinalLabel");
		popup.FPI_NickNameLabel = Label(prefab, "FPI_NickNameLabel");
		popup.FPI_RealNameLabel = Label(prefab, "FPI_RealNameLabel");
		// The photo is a UITexture, so it comes from Child; every other field here comes from the
		// Label or Sprite helpers.
		popup.FPI_PhotoSprite = Child(prefab, "FPI_PhotoSprite", typeof(UITexture)).GetComponent<UITexture>();
		popup.FPI_RankIconSprite = Sprite(prefab, "FPI_RankIconSprite");
		popup.FPI_RankLevelSprite = Sprite(prefab, "FPI_RankLevelSprite");
		popup.FPI_RankSphereSprite = Sprite(prefab, "FPI_RankSphereSprite");
		popup.FPI_RPointLabel = Label(prefab, "FPI_RPointLabel");
		// The returned group is the one that callers add their own buttons to.
		return Buttons(prefab);
	}

	/// <summary>A popup's button group, with the close button: its buttons act on the popup two levels up.</summary>
	static GameObject Buttons(GameObject prefab)
	{
		// The group is named BtnGroup and holds the close button, placing it two levels below the
		// popup.
		GameObject btns = Child(prefab, "BtnGroup");
		Child(btns, "HCommon_ExitBtn", typeof(HCommon_ExitBtn), typeof(BoxCollider));
		return btns;
	}
}
