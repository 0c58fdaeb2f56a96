/*
 * Friend-list button that, when clicked, asks the server for that friend's details and, on a
 * success message, fills a character-info popup with them. Start derives the friend's ID from the
 * object name. OnClick sends the request and raises bCallbackFlag. The OnFriendSelect handlers act
 * only while that flag is set and then clear it, so a reply is handled only by a button with a
 * request outstanding. Success runs SetCharInfo, which builds the popup from Mng.I's friend
 * record; fail and error show message popups instead.
 */
using UnityEngine;

public class HFP_FriendBtn : MonoBehaviour
{
	
	public UISprite		CharSprite;
	public UISprite		RankSprite;
	public UISprite		RankNumSprite;
	public UISprite		SphereSprite;
	public UILabel		NameLabel;
	public UILabel		NickLabel;
	public UIDragCamera	DragCam;
	
	/// <summary>
	/// Popup instance made by SetCharInfo; a new one is created on each successful reply.
	/// </summary>
	private GameObject	PopupGam = null;
	private FPI_CharinfoPopup CharinfoPopupSc = null;
	public string		sID = string.Empty;
	/// <summary>
	/// True from OnClick until the first success, fail or error message is handled; while false,
	/// all three handlers do nothing.
	/// </summary>
	private bool		bCallbackFlag = false;
	
	// Use this for initialization
	void Start ()
	{
		// Drops the last seven characters of the object name, so "12345(Clone)" becomes "12345"; a
		// name shorter than seven characters makes Substring throw.
		int nLen = this.transform.name.Length - 7;
		this.sID = this.transform.name.Substring(0, nLen);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	
	////////////////////////////////////////////////////////////////////////////////////////////
	/// callback function
	////////////////////////////////////////////////////////////////////////////////////////////	
	private void OnClick()
	{
		// Clicking the player's own entry does nothing: no request is sent and the flag is not
		// raised.
		if (this.sID == HFBookMng.I.sFacebookID)
			return;
		
		// The friend's user number is sent together with the player's own user number.
		string sNum = Mng.I.GetFriendUserNum(this.sID);
					
		// Raised before the send so the handlers accept the reply to this request.
		this.bCallbackFlag = true;
		HEtcMng.I.FriendRequest.SendFriendSelect(Mng.I.MeUserInfo.UserTable.user.ToString(), sNum);
					
	}
	
	private void SetCharInfo()
	{
		this.PopupGam = HPrefabMng.I.CreatePrefab("PopupOffset_III", E_H_RESOURCELOAD.E_CURRENTSCENE, "FPI_CharinfoPopup", -1f, string.Empty, string.Empty); 
		this.CharinfoPopupSc = PopupGam.GetComponent<FPI_CharinfoPopup>();
		
		// Without the expected component, the created popup stays on screen unfilled.
		if (null == this.CharinfoPopupSc)
			return;
		
		CharinfoPopupSc.sFaceBookID = sID;
		
		// If no friend record is found, the popup keeps its prefab contents; only sFaceBookID has
		// been set.
		GameCommon.PTypes_Friend pData = Mng.I.GetFriendInfo(this.sID);
		if (null != pData)
		{
			// Icon and sphere share the CalcRankImg index; the level digit comes from
			// CalcRankNumImg.
			this.CharinfoPopupSc.FPI_RankIconSprite.spriteName 			= "RankIcon"	+ HEtcMng.I.CalcRankImg(pData.rank).ToString();
			this.CharinfoPopupSc.FPI_RankLevelSprite.spriteName 		= "RankNo"		+ HEtcMng.I.CalcRankNumImg(pData.rank).ToString();
			this.CharinfoPopupSc.FPI_RankSphereSprite.spriteName 		= "RankSphere"	+ HEtcMng.I.CalcRankImg(pData.rank).ToString();
			
			this.CharinfoPopupSc.FPI_RealNameLabel.text 				= pData.name;
			this.CharinfoPopupSc.FPI_NickNameLabel.text 				= pData.nick;
			this.CharinfoPopupSc.FPI_BattleRankingLabel.text			= pData.battleRanking.ToString();
			this.CharinfoPopupSc.FPI_BattleRankingOrdinalLabel.text 	= Mng.I.SetRankOrdinal(pData.battleRanking);
			
			// The "#,###" format prints nothing for zero, so zero is written as plain "0"; 12345
			// becomes "12,345" using the current culture's group separator.
			if (0 == pData.battleScore)
				this.CharinfoPopupSc.FPI_RPointLabel.text = pData.battleScore.ToString();
			
			else 
				this.CharinfoPopupSc.FPI_RPointLabel.text = string.Format("{0:#,###}", pData.battleScore);
			
			this.CharinfoPopupSc.FPI_ChLevelLabel.text = "Lv. " + pData.level.ToString();
							
				
			
			this.CharinfoPopupSc.FPI_ChNameLabel.text = pData.charactername;
				
							
			// Each stat shows base plus bonus when the bonus is non-zero, e.g. attack 50 with
			// bonus 10 gives "50 (+10)", and with bonus 0 just "50"; defence, range and stamina
			// follow the same rule.
			if (0 != pData.addition_attributes.attack)
				this.CharinfoPopupSc.FPI_0_AttackLabel.text = pData.attributes.attack + " (+" + pData.addition_attributes.attack + ")";
			
			else 									
				this.CharinfoPopupSc.FPI_0_AttackLabel.text = pData.attributes.attack.ToString();
			
			
			
			if (0 != pData.addition_attributes.defence)
				this.CharinfoPopupSc.FPI_1_DefenceLabel.text = pData.attributes.defence + " (+" + pData.addition_attributes.defence + ")";
			
			else 									
				this.CharinfoPopupSc.FPI_1_DefenceLabel.text = pData.attributes.defence.ToString();
				
			
			
			if (0 != pData.addition_attributes.range)
				this.CharinfoPopupSc.FPI_2_RangeLabel.text = pData.attributes.range + " (+" + pData.addition_attributes.range + ")";
			
			else 									
				this.CharinfoPopupSc.FPI_2_RangeLabel.text = pData.attributes.range.ToString();
				
			
			
			if (0 != pData.addition_attributes.stamina)
				this.CharinfoPopupSc.FPI_3_StaminaLabel.text = pData.attributes.stamina + " (+" + pData.addition_attributes.stamina + ")";
			
			else 									
				this.CharinfoPopupSc.FPI_3_StaminaLabel.text = pData.attributes.stamina.ToString();
				
			// A positive accessory number selects sprite "Acc" plus that number and a label such
			// as "+3 " followed by accname; zero or below hides the sprite and clears the label.
			if (pData.acc > 0)
			{
				CharinfoPopupSc.FPI_AccImgSprite.spriteName = "Acc" + pData.acc;
				CharinfoPopupSc.FPI_AccNameLabel.text = "+" + pData.enchant + " " + pData.accname;
			}
			else
			{
				CharinfoPopupSc.FPI_AccImgSprite.enabled = false;
				CharinfoPopupSc.FPI_AccNameLabel.text = string.Empty;
			}
			
			CharinfoPopupSc.FPI_ChCharSprite.spriteName = HEtcMng.I.CalcCharSpriteName(pData.character.ToString());
			
			//ChallengeBtn
			if (pData.matchtime == 0)
			{
				// A zero matchtime leaves the challenge button clickable and hides its notice and
				// timer.
				CharinfoPopupSc.FPI_ChallNoticeLabel.enabled = false;
				CharinfoPopupSc.FPI_ChallTimerLabel.enabled = false;
			}
			else
			{
				// A non-zero matchtime disables the collider so clicks stop, greys the button, and
				// shows the notice and timer.
				CharinfoPopupSc.FPI_ChallengeBtnColl.enabled = false;
				CharinfoPopupSc.FPI_ChallengeBtnSprite.color = Color.gray;
				CharinfoPopupSc.FPI_ChallNoticeLabel.enabled = true;
				CharinfoPopupSc.FPI_ChallTimerLabel.enabled = true;
			}
			
			//Ticket
			if (pData.tickettime == 0)
			{
				// A zero tickettime hides the timer and the second ticket sprite.
				CharinfoPopupSc.FPI_TicketTimerLabel.enabled = false;
				CharinfoPopupSc.FPI_TiocketBtnSpirte2.enabled = false;
			}
			else
			{
				// A non-zero tickettime disables the collider, swaps the first ticket sprite for
				// the second, and shows the timer.
				CharinfoPopupSc.FPI_TiocketBtnColl.enabled = false;
				CharinfoPopupSc.FPI_TiocketBtnSpirte1.enabled = false;
				CharinfoPopupSc.FPI_TicketTimerLabel.enabled = true;
				CharinfoPopupSc.FPI_TiocketBtnSpirte2.enabled = true;
			}
			
		}
	}
	
	
	////////////////////////////////////////////////////////////////////////////////////////////
	/// handle messages
	////////////////////////////////////////////////////////////////////////////////////////////	
	private void OnFriendSelectSuccess()
	{
		if (bCallbackFlag)
		{
			this.SetCharInfo();
			bCallbackFlag = false;
		}
	}
	
	
	private void OnFriendSelectFail()
	{
		if (bCallbackFlag)
		{
			// Cleared first, so a repeated message cannot log twice or open a second popup.
			bCallbackFlag = false;
			HPrefabMng.I.CreateMessagePopupPrefab(
													"HCommon_Exit3Btn",
													new Vector3(0,0,-5),
													(int)E_H_INFOMESSAGE_LINE.E_INFOMESSAGE_LINE_26_SYSTEMERROR,
													(int)E_H_INFOMESSAGE_LINE.E_INFOMESSAGE_LINE_27_RESTART,
													false,
													E_H_POPUPWINDOWTYPE.E_OK );
			HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnFriendSelectFail() [HFP_FriendBtn.cs]");			
		}
	}
	
	
	private void OnFriendSelectError()
	{
		if (bCallbackFlag)
		{
			// Error shows a server-not-responding / try-later popup through the HGotoFirstScene
			// prefab and, unlike the fail handler, sends no failure log.
			bCallbackFlag = false;
			HPrefabMng.I.CreateMessagePopupPrefab(
													"HGotoFirstScene",
													new Vector3(0,0,-5),
													(int)E_H_INFOMESSAGE_LINE.E_INFOMESSAGE_LINE_01_SERVERNOTRESPONSING,
													(int)E_H_INFOMESSAGE_LINE.E_INFOMESSAGE_LINE_41_TRYLATER,
													false,
													E_H_POPUPWINDOWTYPE.E_OK );
		}
	}
}
