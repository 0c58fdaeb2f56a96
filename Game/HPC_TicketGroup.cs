/*
 * Mirrors the ticket display of the object named "HMM_TicketGroup". The time text is copied every
 * frame, while the five ticket objects are synced only after bUpdateFlag is set. The flag is
 * raised at start, on the set-ticket message and on success callbacks. Failure and error callbacks
 * show message popups instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class HPC_TicketGroup : MonoBehaviour 
{
    public List<GameObject> TiketGameList;
    public UILabel TimeLabel;

    HMM_TicketGroup TicketGroup;
    bool bUpdateFlag;

    #region UnityEngine
    // Use this for initialization
    void Start()
    {
        TicketGroup = GameObject.Find("HMM_TicketGroup").GetComponent<HMM_TicketGroup>();  
        bUpdateFlag = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Copied every frame, whatever the flag.
        TimeLabel.text = TicketGroup.TimeLabel.text;
        if(bUpdateFlag)
        {
            // Both lists need at least five entries. Only objects whose state differs are toggled,
            // so repeat passes do not reactivate whole hierarchies.
            for(int i = 0; i < 5; i++)
            {
                if(TicketGroup.TiketGameList[i].active)
                {
                    if(TiketGameList[i].active == false)
                    {
                        TiketGameList[i].SetActiveRecursively(true);
                    }
                }
                else
                {
                    if(TiketGameList[i].active == true)
                    {
                        TiketGameList[i].SetActiveRecursively(false);
                    }
                }

            }
            // Cleared after one pass. Later source changes show only after another callback raises
            // the flag.
            bUpdateFlag = false;
        }
    }


    void OnSetTicketMessage()
    {
        bUpdateFlag = true;
    }
    #endregion

    #region 성공 메시지
    void OnTicketTimeUpdateSuccess()
    {
        bUpdateFlag = true;
    }
    void OnTicketTimeUpdateFail()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0,0,-5), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);

        // Also logs the failure with the user id and a method tag.
        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnTicketTimeUpdateFail() [HPC_TicketGroup.cs]");
    }
    void OnTicketTimeUpdateError()
    {
        // Errors use a different popup prefab from failures and send no log.
        HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0,0,-5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);

    }

    void OnBattleGameStartSuccess()
    {
        bUpdateFlag = true;
    }
    void OnBattleGameStartFail()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0,0,-5), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);

        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnBattleGameStartFail() [HPC_TicketGroup.cs]");
    }
    void OnBattleGameStartError()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0,0,-5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);

    }
    #endregion
}
