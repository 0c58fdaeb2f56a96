/*
 * Shows exactly one of the Start, Ready and Cancel buttons in a room and keeps the local user's
 * ready state in step with it. Start reports a failed game start once and sets the first ready
 * state. BtnModeCheck then runs every frame, picks a mode from master-client status and the ready
 * state, and restyles the buttons only when that mode changes.
 */
using UnityEngine;

public class JRoomBtnMng : MonoBehaviour {

    public BoxCollider StartCol;                                                //콜라이더 : 스타트, 레디, 캔슬
    public BoxCollider ReadyCol;
    public BoxCollider CancelCol;

    public UISprite StartSprite;                                                //스프라이트 : 스타트, 레디, 캔슬
    public UISprite ReadySprite;
    public UISprite CancelSprite;

    /// <summary>
    /// Mode is recomputed each frame and CurMode holds the last applied one; both start at E_MAX,
    /// so the first mode that is actually picked always counts as a change.
    /// </summary>
    public E_J_ROOMBTN Mode = E_J_ROOMBTN.E_MAX;                                //버튼에 대한 상태를 가져오기 위한 E_J_ROOMBTN
    E_J_ROOMBTN CurMode = E_J_ROOMBTN.E_MAX;

	void Start ()
    {
        // On a failed start the master reopens the room, and the flag is cleared so the popup
        // appears only once.
        if (Mng.I.MeUserInfo.GameStartFail == true)                                                                     
        {
            if (PhotonNetwork.isMasterClient)
            {
                PhotonNetwork.room.open = true;
            }

            Mng.I.MeUserInfo.GameStartFail = false;
            HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f), 56 ,-1, false, E_H_POPUPWINDOWTYPE.E_OK);                                             //게임 시작 실패 알림 팝업
        }

        // The master waits as E_NOSTART, everyone else as E_NOREADY.
        if (PhotonNetwork.isMasterClient == false)
        {
            Mng.I.MeUserInfo.SetStartReady(E_STARTREADY.E_NOREADY);
        }
		else if (PhotonNetwork.isMasterClient == true)
		{
			Mng.I.MeUserInfo.SetStartReady(E_STARTREADY.E_NOSTART);
		}
	}
	 
    void Update () 
    {
        BtnModeCheck();
    }

    void BtnModeCheck()                                                                                                 //버튼 상태 결정하기
    {
        if (PhotonNetwork.isMasterClient == true)
        {
            Mode = E_J_ROOMBTN.E_J_ROOMBTN_START;
        }
        else if (Mng.I.MeUserInfo.GetStartReady() == E_STARTREADY.E_NOREADY)
        {
            Mode = E_J_ROOMBTN.E_J_ROOMBTN_READY;
        }
        else if (Mng.I.MeUserInfo.GetStartReady() == E_STARTREADY.E_CLICKREADY)
        {
            Mode = E_J_ROOMBTN.E_J_ROOMBTN_CANCEL;
        }


        // A non-master in any ready state other than E_NOREADY or E_CLICKREADY keeps the previous
        // Mode, so nothing is restyled.
        if (Mode != CurMode)                                                                                            //상태가 다르면
        {
            CurMode = Mode;                                                                                             //현재 상태 갱신해주고

            // All three are disabled and made transparent first, so only the case below ends up
            // visible and clickable.
            StartCol.enabled = false;                                                                                   //모든 버튼에 대한 콜라이더 비활성화
            ReadyCol.enabled = false;
            CancelCol.enabled = false;

            StartSprite.alpha = 0.0f;
            ReadySprite.alpha = 0.0f;
            CancelSprite.alpha = 0.0f;

            // Each case also writes the matching ready state back; for example, a client that
            // becomes master is moved to E_NOSTART.
            switch (Mode)
            {
                case E_J_ROOMBTN.E_J_ROOMBTN_START:
                    {
                        Mng.I.MeUserInfo.SetStartReady(E_STARTREADY.E_NOSTART);
                        StartCol.enabled = true;
                        StartSprite.alpha = 1.0f;
                    } break;
                case E_J_ROOMBTN.E_J_ROOMBTN_READY:
                    {
                        Mng.I.MeUserInfo.SetStartReady(E_STARTREADY.E_NOREADY);
                        ReadyCol.enabled = true;
                        ReadySprite.alpha = 1.0f;
                    } break;
                case E_J_ROOMBTN.E_J_ROOMBTN_CANCEL:
                    {
                        Mng.I.MeUserInfo.SetStartReady(E_STARTREADY.E_CLICKREADY);
                        CancelCol.enabled = true;
                        CancelSprite.alpha = 1.0f;
                    } break;
            }
        }
    }

}
