/*
 * Drives the ticket-send button on an adventure ranking row. Start finds the row two parents up,
 * looks up that row's friend by nickname, and hides the button on the player's own row. While a
 * ticket cooldown is running, the button is disabled and the remaining time counts down once per
 * second in Update. OnClick sends the request, and the three OnFriendTicketSend handlers react to
 * the result. bClick makes sure only the button that was clicked handles the result.
 */
using UnityEngine;

public class DAR_TicketBtn : MonoBehaviour
{
    private DAR_AdventureScrollViewListItem AListPrefabSc;
    public BoxCollider BtnCollider;
    public UISprite BackgroundSprite1;
    public UISprite BackgroundSprite2;
    public UILabel TicketTimerLabel;

    /// <summary>
    /// The ranking entry for this row. It is looked up by nickname in Start and looked up again by
    /// fbId after a successful send.
    /// </summary>
    private GameCommon.PTypes_Friend Friend;
    /// <summary>
    /// Holds the countdown state: the remaining seconds (nCalcTime), whether the countdown is
    /// running (bStartTime) and the time accumulated toward the next tick (fDeltaTime).
    /// </summary>
    private TicketCtrl TimeCtrl;

    private bool bClick;
	// Use this for initialization
	void Start () 
    {
        AListPrefabSc = this.transform.parent.parent.GetComponent<DAR_AdventureScrollViewListItem>();
        Friend =Mng.I.MeUserInfo.UserTable.AdventureRanking[AListPrefabSc.NickName.text];
        TimeCtrl = new TicketCtrl();
        if (Mng.I.MeUserInfo.UserTable.nick == AListPrefabSc.NickName.text)
        {
            BtnCollider.enabled = false;
            BackgroundSprite1.enabled = false;
            BackgroundSprite2.enabled = false;
            TicketTimerLabel.enabled = false;
        }
        else
        {
            // A friend whose tickettime is not 0 is still on cooldown, so the countdown starts at
            // that value and the button stays unclickable.
            if(Friend != null && Friend.tickettime != 0)
            {
                TimeCtrl.nCalcTime = Friend.tickettime;
                TimeCtrl.bStartTime = true;
                BtnCollider.enabled = false;
                BackgroundSprite1.enabled = false;
                BackgroundSprite2.enabled = true;
                TicketTimerLabel.enabled = true;
            }
        }
	}

    void OnClick()
    {
        // No request is sent for a row with no ranking entry. bClick is set before sending so that
        // this instance handles the reply.
        if (Friend != null)
        {
            bClick = true;
            HEtcMng.I.FriendRequest.SendFriendTicketSend(Mng.I.MeUserInfo.UserTable.user.ToString(), Friend.index.ToString());
        }
    }


	// Update is called once per frame
	void Update () 
    {
        if (TimeCtrl.bStartTime == true)
            TicketTimeUpdate();
	}


    /// <summary>
    /// Frame time is added to fDeltaTime until it reaches 1. Then one second is taken off and
    /// fDeltaTime goes back to 0, so the leftover fraction is dropped. For example, nCalcTime 2
    /// reaches 0 after about two seconds, and at that point the button and its normal background
    /// come back and the countdown stops. The label is refreshed on every call.
    /// </summary>
    void TicketTimeUpdate()
    {
        if (TimeCtrl.fDeltaTime >= 1.0f)
        {
            TimeCtrl.nCalcTime--;
           
            if (TimeCtrl.nCalcTime <= 0)
            {
                BtnCollider.enabled = true;
                BackgroundSprite1.enabled = true;
                BackgroundSprite1.color = Color.white;
                BackgroundSprite2.enabled = false;
                TicketTimerLabel.enabled = false;
                TimeCtrl.bStartTime = false;
            }

            TimeCtrl.fDeltaTime = 0;

        }
        else
            TimeCtrl.fDeltaTime += Time.deltaTime;

        TicketTimerLabel.text = HEtcMng.I.ChangeTimeData(TimeCtrl.nCalcTime.ToString());
    }

    void OnFriendTicketSendSuccess()
    {
        // The gate keeps the success popup and the new cooldown on the clicked row only. The
        // cooldown is restarted from the friend data fetched again by fbId.
        if (bClick == true)
        {
            bClick = false;

            HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit2Btn", new Vector3(0, 0, -5.0f), 50, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
            Friend = Mng.I.GetFriendInfo(AListPrefabSc.fbId);
            TimeCtrl.nCalcTime = Friend.tickettime;
            TimeCtrl.bStartTime = true;
            BtnCollider.enabled = false;
            BackgroundSprite1.enabled = false;
            BackgroundSprite2.enabled = true;
            TicketTimerLabel.enabled = true;
        }
    }

    void OnFriendTicketSendFail()
    {
        // On failure, the player sees a popup and the failure is also reported through SendLogFail
        // with the player's user id.
        if (bClick == true)
        {
            bClick = false;

            HPrefabMng.I.CreateMessagePopupPrefab(
           "HCommon_Exit3Btn", new Vector3(0, 0, -5.0f), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);

            HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnFriendTicketSendFail() [DAR_TicketBtn.cs]");
        }
    }
    void OnFriendTicketSendError()
    {
        // An error opens the popup that leads back to the first scene.
        if (bClick == true)
        {
            bClick = false;
            HPrefabMng.I.CreateMessagePopupPrefab(
           "HGotoFirstScene", new Vector3(0, 0, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        }
    }
}
