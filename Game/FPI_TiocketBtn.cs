/*
 * Lets the user send a free ticket to the friend shown in the parent FPI_CharinfoPopup, and keeps
 * the button locked while that friend's tickettime counts down. Start loads the countdown from the
 * friend record, and Update ticks it once per 60 seconds of frame time. A successful send reloads
 * the friend record, so the new tickettime restarts the lock.
 */
using UnityEngine;

/// <summary>
/// [FPI_TiocketBtn]
/// 티켓 무료 받기
/// </summary>
public class FPI_TiocketBtn : MonoBehaviour 
{
	FPI_CharinfoPopup	CharinfoPopupSc;
	GameCommon.PTypes_Friend	Friend;

	public BoxCollider	BtnCollider;
	public UISprite		BackgroundSprite1;
	public UISprite		BackgroundSprite2;
	public UILabel		TicketTimerLabel;

	TicketCtrl			TimeCtrl;

	// Use this for initialization
	void Start() 
	{

		CharinfoPopupSc = transform.parent.parent.GetComponent<FPI_CharinfoPopup>();
		
		// This runs even when sFaceBookID is empty; a null Friend leaves the countdown off and
		// makes OnClick do nothing.
		Friend = Mng.I.GetFriendInfo(CharinfoPopupSc.sFaceBookID);

		TimeCtrl = new TicketCtrl();

		if(null != Friend && Friend.tickettime != 0)
		{
			TimeCtrl.nCalcTime = Friend.tickettime;
			TimeCtrl.bStartTime = true;
		}
	}

	// Update is called once per frame
	void Update()
	{
		if( TimeCtrl.bStartTime )
		{
			TicketTimeUpdate();
		}
	}

	void OnClick()
	{
		if(null != Friend)
		{
			HEtcMng.I.FriendRequest.SendFriendTicketSend(Mng.I.MeUserInfo.UserTable.user.ToString(),  Friend.index.ToString());
		}
	}

	void TicketTimeUpdate()
	{
		// One unit of nCalcTime passes per 60 seconds, so a tickettime of 2 unlocks the button
		// after about two minutes, showing the first background again and hiding the second one
		// and the timer label.
		if(TimeCtrl.fDeltaTime >= 60.0f) //60초 
		{		
			TimeCtrl.nCalcTime--;
			
			if(TimeCtrl.nCalcTime <= 0)
			{
				BtnCollider.enabled = true;

				BackgroundSprite1.enabled = true;
				BackgroundSprite1.color = Color.white;
				BackgroundSprite2.enabled = false;

				TicketTimerLabel.enabled = false;

				TimeCtrl.bStartTime = false;
			}	
			
			TimeCtrl.fDeltaTime = 0.0f;
		}
		else
		{
			TimeCtrl.fDeltaTime+= Time.deltaTime;
		}	
		
		TicketTimerLabel.text = HEtcMng.I.ChangeTimeData(TimeCtrl.nCalcTime.ToString());
	}
	
	//// ticketsend ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////
	
	void OnFriendTicketSendSuccess()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit2Btn", new Vector3(0.0f, 0.0f, -5.0f), 50, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
		
		// The friend record is fetched again to read the tickettime after the send, and the button
		// stays disabled until that countdown reaches zero.
		Friend = Mng.I.GetFriendInfo(CharinfoPopupSc.sFaceBookID);
		
		TimeCtrl.nCalcTime = Friend.tickettime;
		TimeCtrl.bStartTime = true;
		
		BtnCollider.enabled = false;
		BackgroundSprite1.enabled = false;
		BackgroundSprite2.enabled = true;
		TicketTimerLabel.enabled = true;
	}
	
	void OnFriendTicketSendFail()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnFriendTicketSendFail() [FPI_TiocketBtn.cs]");
	}
	
	void OnFriendTicketSendError()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
	}
}
