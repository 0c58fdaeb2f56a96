/*
 * Starts a battle from the character info popup, either against the friend whose Facebook ID the
 * parent FPI_CharinfoPopup holds or against the user's AI opponent, once it has checked that the
 * user has a ticket left. Start looks up the friend, and if that friend has a nonzero matchtime,
 * Update counts it down once per second and re-enables the button at zero. OnClick copies the
 * three slotted skills into MeUserInfo, sends the battle request and sets bCheck. The response
 * handlers act only while bCheck is set; on success they close the popup and enter the loading
 * scene in battle mode.
 */
using UnityEngine;

/// <summary>
/// [FPI_ChallengeBtn]
/// 대전 요청 버튼
/// </summary>
public class FPI_ChallengeBtn : MonoBehaviour 
{
	FPI_CharinfoPopup			CharinfoPopupSc;
	GameCommon.PTypes_Friend	Friend;

	public BoxCollider			BtnCollider;
	public UISprite				BackgroundSprite;
	public UILabel				NoticeLabel;
	public UILabel				TimerLabel;

	TicketCtrl					TimeCtrl;

	bool						bCalcFlat;

	bool						bCheck;

	// Use this for initialization
	void Start() 
	{
		// The popup script sits two levels up, and its sFaceBookID must already be set, because
		// that ID decides whether a friend countdown runs.
		CharinfoPopupSc = transform.parent.parent.GetComponent<FPI_CharinfoPopup>();

		// With no ID there is no friend, TimeCtrl stays null and Update does nothing.
		if(CharinfoPopupSc.sFaceBookID == string.Empty)
		{
			bCalcFlat = false;
		}
		else
		{
			Friend = Mng.I.GetFriendInfo(CharinfoPopupSc.sFaceBookID);

			TimeCtrl = new TicketCtrl();

			// An ID with no matching friend returns with bCalcFlat still false, so no countdown
			// runs even though TimeCtrl exists.
			if(null == Friend)
			{
				return;
			}

			if(Friend.matchtime != 0)
			{
				TimeCtrl.nCalcTime = Friend.matchtime;
				TimeCtrl.bStartTime = true;
			}

			bCalcFlat = true;
		}
	}

	// Update is called once per frame
	void Update()
	{
		if(bCalcFlat)
		{
			if( null != TimeCtrl )
			{
				if( TimeCtrl.bStartTime )
				{
					TicketTimeUpdate();
				}
			}
		}
	}

	void OnClick()
	{
		// With zero tickets no battle request is sent; a message popup naming HRunShopPopup and
		// HMsgPopupCancel2Btn is shown instead.
		if(Mng.I.MeUserInfo.UserTable.ticket == 0)
		{
			HPrefabMng.I.CreateMessagePopupPrefab(new Vector3(0.0f, 0.0f, -15.0f), 20, 14, true, E_H_POPUPWINDOWTYPE.E_OK_CALCEL, "HRunShopPopup", "HMsgPopupCancel2Btn");
		}
		else
		{
			GameObject friendScrollView = GameObject.Find("HFP_CommunityPopupFriendScrollView(Clone)");
			GameObject InfoPopup = GameObject.Find("FPI_CharinfoPopup(Clone)");

			// Without the friend scroll view, the target depends on whether an info popup exists:
			// with one it is a friend battle against Friend, without one it is a battle against
			// UserTable.Ai.
			if(friendScrollView == null)
			{
				// SlotSkillDic must hold keys 1, 2 and 3, or this lookup throws before any request
				// is sent.
				Mng.I.MeUserInfo.Skill1 = Mng.I.MeUserInfo.UserTable.SlotSkillDic[1].num;
				Mng.I.MeUserInfo.Skill2 = Mng.I.MeUserInfo.UserTable.SlotSkillDic[2].num;
				Mng.I.MeUserInfo.Skill3 = Mng.I.MeUserInfo.UserTable.SlotSkillDic[3].num;

				//친구정보 팝업 떠있을때
				if(InfoPopup != null)
				{
					if(null == Friend)
					{
						return;
					}

					HEtcMng.I.BattleRequest.SendBattleFriendStart(Mng.I.MeUserInfo.UserTable.user.ToString(), Friend.index.ToString());
					Mng.I.MeUserInfo.BattleIndex = Friend.index;
					bCheck = true;
				}
				else
				{
					HEtcMng.I.BattleRequest.SendBattleStart(Mng.I.MeUserInfo.UserTable.user.ToString(), Mng.I.MeUserInfo.UserTable.Ai.index.ToString());
					Mng.I.MeUserInfo.BattleIndex = Mng.I.MeUserInfo.UserTable.Ai.index;
				}
			}
			else
			{
				Mng.I.MeUserInfo.Skill1 = Mng.I.MeUserInfo.UserTable.SlotSkillDic[1].num;
				Mng.I.MeUserInfo.Skill2 = Mng.I.MeUserInfo.UserTable.SlotSkillDic[2].num;
				Mng.I.MeUserInfo.Skill3 = Mng.I.MeUserInfo.UserTable.SlotSkillDic[3].num;
				
				//회원 리스트에서 친구대전 요청
				if(null == Friend)
				{
					return;
				}

				HEtcMng.I.BattleRequest.SendBattleFriendStart(Mng.I.MeUserInfo.UserTable.user.ToString(), Friend.index.ToString());
				Mng.I.MeUserInfo.BattleIndex = Friend.index;
			}

			// bCheck marks this button as the sender so that the handlers below react; the earlier
			// returns on a null Friend leave it unchanged.
			bCheck = true;
		}
	}

	//// battlefriend /////////////////////////////////////////////////////////////////////////////////////////////////////////////////
	
	void OnBattleGameFriendStartSuccess()
	{
		// The ticket count is recalculated and announced before the popup is destroyed, and
		// networking is switched off before the loading scene starts.
		if(bCheck)
		{
			HEtcMng.I.CalcTicketUpdate();
			
			HEtcMng.I.SendResponseMessage("OnSetTicketMessage");
			
			HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
			
			Mng.I.MeUserInfo.GameMode = E_J_GAMEMODE.E_J_GAMEMODE_BATTLE;

			ServerFunction.I.UseNetwork = false;
			HEtcMng.I.LoadLevelAsync("4_Loading");
		}

		bCheck = false;
	}

	void OnBattleGameFriendStartFail()
	{
		if(bCheck)
		{
			bCheck = false;
			HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
			HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnBattleGameFriendStartFail() [FPI_ChallengeBtn.cs]");
		}

		bCheck = false;
	}

	void OnBattleGameFriendStartError()
	{
		if(bCheck)
		{
			bCheck = false;
			HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
		}
	}

	void TicketTimeUpdate()
	{
		// Each second of accumulated frame time removes one from nCalcTime. For example, a
		// matchtime of 3 re-enables the button after about three seconds, and at that point the
		// notice and timer labels are hidden and the countdown stops. Any time past 1.0 is dropped
		// when fDeltaTime resets.
		if(TimeCtrl.fDeltaTime >= 1.0f)
		{		
			TimeCtrl.nCalcTime--;
			
			if(TimeCtrl.nCalcTime <= 0)
			{
				BtnCollider.enabled = true;
				BackgroundSprite.color = Color.white;
				NoticeLabel.enabled = false;
				TimerLabel.enabled = false;

				TimeCtrl.bStartTime = false;
			}	

			TimeCtrl.fDeltaTime = 0.0f;
		}
		else
		{
			TimeCtrl.fDeltaTime += Time.deltaTime;
		}
		
		// The label is refreshed on every counting frame, including the final zero value.
		TimerLabel.text = HEtcMng.I.ChangeTimeData(TimeCtrl.nCalcTime.ToString());
	}

	void OnBattleGameStartSuccess()
	{
		if(bCheck)
		{
			HEtcMng.I.CalcTicketUpdate();			
			HEtcMng.I.SendResponseMessage("OnSetTicketMessage");			
			HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
			
			Mng.I.MeUserInfo.GameMode = E_J_GAMEMODE.E_J_GAMEMODE_BATTLE;

			ServerFunction.I.UseNetwork = false;
			HEtcMng.I.LoadLevelAsync("4_Loading");
		}

		bCheck = false;
	}

	void OnBattleGameStartFail()
	{
		if(bCheck)
		{
			bCheck = false;
			HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
			HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnBattleGameStartFail() [FPI_ChallengeBtn.cs]");
		}
	}

	void OnBattleGameStartError()
	{
		if(bCheck)
		{
			bCheck = false;
			HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
		}
	}
}
