/*
 * Shows up to five ticket icons and a timer label from the player's ticket count. Start hides
 * every icon, loads TicketMng from the user table, shows one icon per ticket and then calls
 * CalcTicketUpdate. OnTicketTimeMessage refreshes the label from TicketMng.nCalcTime. Five tickets
 * show 'Max', fewer show the time, and more than five show the extra count.
 */
using UnityEngine;
using System.Collections.Generic;

public class HMM_TicketGroup : MonoBehaviour {
    public List<GameObject> TiketGameList;
    public UILabel TimeLabel;

    void Start () {
        foreach(var CurrTicket in TiketGameList)
        {
            CurrTicket.SetActiveRecursively(false);
        }

        OnSetTicketMessage();
        HEtcMng.I.CalcTicketUpdate();
    }

    void Update () 
    {
    }
    void OnTicketTimeMessage()
    {
       
        TimeLabel.text = HEtcMng.I.ChangeTimeData_MinSec(HEtcMng.I.TicketMng.nCalcTime.ToString());
    }
    void OnSetTicketMessage()
    {
        // 티켓 정보 불러오기       
        HEtcMng.I.TicketMng.nTotalTickets = System.Convert.ToInt16(Mng.I.MeUserInfo.UserTable.ticket);
        
        
        // 현재 티켓 사이즈를 구함
        int nCurTicket = 0;
        // Counts the icons shown now. TiketGameList needs at least five entries, because this loop
        // and the ones below index up to 4.
        for (short i = 0; i < 5; ++i)
        {
            if(TiketGameList[i].active)
                nCurTicket++;
        }

        // 현재 티켓 사이즈가 서버 티켓 사이즈보다 크며, 최대 티켓 수보다 크지 않으면.
        if(HEtcMng.I.TicketMng.nTotalTickets < nCurTicket &&
            (nCurTicket - 1 <= 4) &&
            (nCurTicket - 1 >= 0))
        {
            // Called from Start, every icon is already hidden, so nCurTicket is zero and this step
            // is skipped. On a later call with fewer tickets than shown icons, it hides the
            // highest shown icon.
            TiketGameList[nCurTicket - 1].SetActiveRecursively(false);
        }

            

        HEtcMng.I.TicketMng.nTotalTime = System.Convert.ToInt64(Mng.I.MeUserInfo.UserTable.tickettime);

        // The branches below only turn icons on, never off.
        if (HEtcMng.I.TicketMng.nTotalTickets == 5)
        {
            for (short i = 0; i < HEtcMng.I.TicketMng.nTotalTickets; ++i)
            {
                if(TiketGameList[i].active == false)
                    TiketGameList[i].SetActiveRecursively(true);
            }
            TimeLabel.text = "Max";
            // A full count clears TicketMng.bStartTime.
            HEtcMng.I.TicketMng.bStartTime = false;

        }
        else if (HEtcMng.I.TicketMng.nTotalTickets < 5)
        {
            
            for (short i = 0; i < HEtcMng.I.TicketMng.nTotalTickets; ++i)
            {
                if (TiketGameList[i].active == false)
                    TiketGameList[i].SetActiveRecursively(true);
            }

            TimeLabel.text = HEtcMng.I.ChangeTimeData_MinSec(HEtcMng.I.TicketMng.nCalcTime.ToString());
        }
        else if (HEtcMng.I.TicketMng.nTotalTickets > 5)
        {
            for (short i = 0; i < 5; ++i)
            {
                if (TiketGameList[i].active == false)
                    TiketGameList[i].SetActiveRecursively(true);
            }
            // For example, 7 tickets show all five icons and the label '+ 2'.
            TimeLabel.text = "+ " + (HEtcMng.I.TicketMng.nTotalTickets - 5).ToString();
        }
    }
}
